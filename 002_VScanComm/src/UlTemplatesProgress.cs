namespace VScanComm
{
	/// <summary>
	/// Delegate into the VScanConfigurator for UploadTemplates process.
	/// </summary>
	/// <param name="status">The process status.</param>
    /// <param name="error">The error code.</param>
	/// <param name="total">Number of the templates.</param>
	/// <param name="current">The current template index.</param>
	public delegate void UlTemplatesProgress(ProgressStatus status, UlTemplatesError error, int total, int current);
}
