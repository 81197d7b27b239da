namespace VScanComm
{
	/// <summary>
	/// Possible error code for SearchVScan function.
	/// </summary>
	public enum SearchVScanError
	{
		/// <summary>
		/// No error.
		/// </summary>
		NO_ERROR = 0,
		/// <summary>
		/// The USB device with for ever installed driver has not found.
		/// </summary>
		VSCAN_NOT_FOUND,
		/// <summary>
		/// Stop pressed in the MessageBox.
		/// </summary>
		CANCELLED_SEARCH
	}
}
