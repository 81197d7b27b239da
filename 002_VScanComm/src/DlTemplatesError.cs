namespace VScanComm
{
	/// <summary>
	/// Possible error codes for the DownloadTemplates function.
	/// </summary>
	public enum DlTemplatesError
	{
		/// <summary>
		/// No error.
		/// </summary>
		NO_ERROR = 0,
		/// <summary>
		/// One of object, which is necessary for the process, is not reacheble in the scan instrument.
		/// </summary>
		GALLATEC_OBJECT_NOT_FOUND,
		/// <summary>
		/// Timeout (20 s) by the instrument objects.
		/// </summary>
		COMMUNICATION_ERROR
	}
}
