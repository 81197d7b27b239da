namespace VScanComm
{
	/// <summary>
	/// Possible error codes for the DownloadRecords function
	/// </summary>
	public enum DlRecordsError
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
		/// Timeout (20 s) by the instrument object.
		/// </summary>
		COMMUNICATION_ERROR
	};
}
