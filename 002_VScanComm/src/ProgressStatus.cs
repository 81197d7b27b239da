namespace VScanComm
{
	/// <summary>
	/// States of the long time operations.
	/// </summary>
	public enum ProgressStatus
	{
		/// <summary>
		/// Beginning the operation.
		/// </summary>
		STARTING = 0,
		/// <summary>
		/// Executing the operation.
		/// </summary>
		INPROGRESS,
		/// <summary>
		/// Finishing the operation.
		/// </summary>
        FINISHING,
		/// <summary>
		/// Last operation successfully finished.
		/// </summary>
        FINISHED,
		/// <summary>
		/// Operation failed.
		/// </summary>
		ERROR
	}
}
