using System;
using VScanComm.Database;

namespace VScanComm
{
	/// <summary>
	/// Delegate into VScanConfigurator for information about DlRecords process.
	/// </summary>
	/// <param name="status">The process status.</param>
	/// <param name="error">The error code.</param>
	/// <param name="total">Number of the records.</param>
	/// <param name="current">The current record index.</param>
	/// <param name="table">The records.</param>
	public delegate void DlRecordsProgress(ProgressStatus status, DlRecordsError error, int total, int current, VScanTable table);
}
