namespace VScanComm
{
	/// <summary>
	///  Possible error codes returned by the DownloadProgramToVScan function
	/// </summary>
	public enum DLProgramError
	{
		/// <summary>
		/// No error.
		/// </summary>
		NO_ERROR = 0,
		/// <summary>
		/// Corse disconnected or wrong serial-number or the Gallatec application don't responsed during the object retrieve.
		/// </summary>
		GALLATEC_OBJECT_NOT_FOUND,
		/// <summary>
		/// the DLoadStMsg return with lrActive state.
		/// </summary>
		LOADSTATE_NOT_ACTIVE,
		/// <summary>
		/// the Acknowledg failed after DLoadStMsg messages.
		/// </summary>
		PREPARE_FAILED,
		/// <summary>
		/// the Acknowledg failed after download messages.
		/// </summary>
		DOWNLOAD_ABORTED,
		/// <summary>
		/// error code in the acknowledg message without PREPARE_FAILED, LOADSTATE_NOT_ACTIVE or DOWNLOAD_ABORTED error code.
		/// </summary>
		DOWNLOAD_REJECTED
	};
}
