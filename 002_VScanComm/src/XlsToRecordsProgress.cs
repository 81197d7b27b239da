using System;
using VScanComm.Database;

namespace VScanComm
{
	/// <summary>
	/// Delegate for reporting of XlsToRecords function.
	/// </summary>
	public delegate void XlsToRecordsProgress(ProgressStatus status, string msg, int total, int current, VScanTable table);
}
