namespace VScanComm
{
	/// <summary>
	/// Delegate for reporting of RecordsToXls function.
	/// </summary>
	public delegate void RecordsToXlsProgress(ProgressStatus status, string msg, int total, int current);
	
}
