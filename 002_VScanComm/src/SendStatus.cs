namespace VScanComm
{
	/// <summary>
	/// GallatecSend return codes. Identical with GALLATEC defines (0-3).
	/// </summary>
	public enum SendStatus
	{
        /// <summary>
        /// Values 0 to 3 must stay equal to the instrument's send codes.
        /// </summary>
        UNKNOWN = 0x00,
		/// <summary>
		/// The communication is busy.
		/// </summary>
        BUSY =    0x01,
        TIMEOUT = 0x02,
        READY   = 0x03
	}	
}
