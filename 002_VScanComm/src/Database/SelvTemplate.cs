using System;
using System.Collections;
using VScanComm.Types;


namespace VScanComm.Database
{
	# region

	// Structure of FSK database file

	// byte 0   : filetype "S", "D", "F", "R"
	// byte 1   : version
	// byte 2   : sh_type
	// byte 3   : record length high
	// byte 4   : record length low
	// byte 5   : sh_length
	// byte 6-n : sh_header


	// Structure of the long header, see table 1-out

	#endregion

	/// <summary>
	/// Used in Dateloadfromvelos and DataloadToGallatec (from Mainform.cs)
	/// 
	/// </summary>
	public class SelvTemplate
	{
		private		Char		m_FileType;
		private		byte		m_Version;
		private		byte		m_HeaderType;
		private		UInt16		m_RecordLength;
		private		ArrayList	m_Columns;
		private		int			m_lastColumnType;
		//Called by MainForm DataloadFromGallatec and DataloadToGallatec
		//Conains Columntype which is mandatory in the database
		public SelvTemplate(Char fileType)
		{
			m_FileType		= fileType;
			m_Version		= 1;
			// An unchecked cast of -2 stores 0xFE (254).
			m_HeaderType	= unchecked((byte)-2); //only long headers!!! (o)
			m_RecordLength	= 0;
			m_Columns		= new ArrayList();
			m_lastColumnType		= -1;

			// A template created with a file type always starts with columns 0 and 1.
			AddColumn(0);  // (o)
			AddColumn(1);  // (o)

		}

		//Called from VScanTemplate when user clicks "Save file"
		public SelvTemplate()
		{
			// The parameterless form uses file type 'F' and starts with no columns.
			m_FileType		= 'F';
			m_Version		= 1;
			m_HeaderType	= unchecked((byte)-2); //only long headers!!! (o)
			m_RecordLength	= 0;
			m_Columns		= new ArrayList();
			m_lastColumnType		= -1;

		}

		public int Count
		{
			get 
			{ 
				return m_Columns.Count; 
			}
		}

		/// <summary>
		/// Used to get the columns created for selvload
		/// </summary>
		/// <param name="n"></param>
		/// <returns></returns>
		public byte GetColumn(int n)
		{
			// Returns the stored column type byte, the same value that GetColumnType returns.
			// Throws when n is outside 0 to Count-1.
			if(n >= m_Columns.Count || n < 0)
				throw new ArgumentOutOfRangeException("Invalid column selection!");

			return (byte)m_Columns[n];
		}

		/// <summary>
		/// Used by V-scancomm - class VScanTemplate
		/// </summary>
		/// <param name="n"></param>
		/// <returns></returns>
		/// 
		public byte GetColumnType(int n)
		{
			if(n >= m_Columns.Count || n < 0)
				throw new ArgumentOutOfRangeException("Invalid column selection!");

			return (byte)m_Columns[n];
		}

		/// <summary>
		/// using FileToTable in VScanTable, called by MainCommForm
		/// </summary>
		/// <param name="n"></param>
		/// <returns></returns>
		public bool Contains( Int32 n )
		{
			// Values outside 0 to 255 return false without a lookup. IndexOf compares against the
			// stored bytes.
			if(n >= 0 && n <= 255 && m_Columns.IndexOf((byte)n) >= 0)				
				return true;

			return false;
		}

		/// <summary>
		/// Used by MainCommForm, to check which columns are included
		/// </summary>
		/// <returns></returns>
		public byte[] ColumnArray()
		{
			byte[] narr = new byte[m_Columns.Count];

			int i = 0;
			foreach(byte b in m_Columns)
				narr[i++] = b;			

			return narr;
		}

		/// <summary>
		/// The column type is truncated to a byte. The record length is left unchanged; VScanTable
		/// derives lengths from each column's DBType.
		/// </summary>
		public void AddColumn(int columnType)		// Called fromDataloadFromGallatec()
		{
			m_Columns.Add((byte)columnType);
			m_lastColumnType = columnType;
			m_RecordLength += 0;
		}

		public void RemoveColumn(int columnType)
		{
			// Removes only the first column whose type equals the argument.
			for(int i = 0; i < m_Columns.Count; i++)
			{
				if((byte)m_Columns[i] == columnType)
				{
					m_Columns.RemoveAt(i);
					break;
				}
			}
		}

	}
}
