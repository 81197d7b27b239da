namespace VScanComm
{
	/// <summary>
	/// Delegate into the VScanConfigurator for information about the UploadRecords process.
	/// </summary>
	/// <param name="status">The state of the process.</param>
	/// <param name="error">The error code.</param>
	/// <param name="total">Number of the records.</param>
	/// <param name="current">The current record number.</param>
	public delegate void UlRecordsProgress(ProgressStatus status, UlRecordsError error, int total, int current);
}
