using System;
using VScanComm.Database;

namespace VScanComm
{
	/// <summary>
	/// Delegate into VScanConfigurator for information about DownloadTemplates process.
	/// </summary>
	/// <param name="status">The download state.</param>
    /// <param name="error">The error in code.</param>
	/// <param name="total">Number of the templates.</param>
	/// <param name="current">The current template index.</param>
	/// <param name="template">The database template object.</param>
	public delegate void DlTemplatesProgress(ProgressStatus status, DlTemplatesError error, int total, int current, VScanTemplate template);
}
