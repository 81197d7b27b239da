namespace VScanComm
{
	/// <summary>
	/// Possible error code for the UploadTemplates function.
	/// </summary>
	public enum UlTemplatesError
	{
		/// <summary>
		/// No error.
		/// </summary>
		NO_ERROR = 0,
		/// <summary>
		/// One of object, which is necessary for the process, is not available in the scan instrument.
		/// </summary>
		GALLATEC_OBJECT_NOT_FOUND,
		/// <summary>
		/// Timeout (20 s) by the instrument objects.
		/// </summary>
		COMMUNICATION_ERROR
	}
}
