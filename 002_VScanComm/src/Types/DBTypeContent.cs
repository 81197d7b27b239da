namespace VScanComm.Types
{
	/// <summary>
	/// Format of the data. Equal with GALLATEC definitions.
	/// </summary>
	public enum DBTypeContent
	{
		/// <summary>
		/// Implicit values 0 to 8 follow member order, so reordering breaks the instrument mapping.
		/// </summary>
		BCD,
		STRING,
		SHORT,
		FLOAT,
		DATE,
		TIME,
		BOOLEAN,
		BYTE,
		LONG
	}
}
