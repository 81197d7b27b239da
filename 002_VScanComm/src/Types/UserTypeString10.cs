using System;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for UserTypeString10.
	/// </summary>
	public class UserTypeString10 : DBType
	{
		/// <summary>
		/// Column 6: text stored as exactly 10 bytes, one byte per character.
		/// </summary>
		public UserTypeString10()
		{
			m_Content		= DBTypeContent.STRING;
			m_DataLength	= 10;
			m_Index			= DBTypes.UTYPE_STRING10;
			m_StdHeader		= "Text10";
			m_Type			= typeof(System.String);
			m_FileType		= "s10";
		}

		public override object FromString(string val)
		{
			// Removes NUL and double-quote characters from both ends, then keeps at most 10
			// characters.
			val = val.Trim(new char[] { '\0', '"' });
			if(val.Length > 10)
				val = val.Substring(0,10);

			return val;
		}

		
		public override string ToString(object val)
		{
			if(val.GetType().Equals(m_Type))
			{
				string x = (string)val;
				if(x.Length > 10)
					x = x.Substring(0,10);
				return x;
			}
			return null;
		}

		
		/// <summary>
		/// Each byte becomes the character with that code (0 to 255). Padding NULs and quotes at
		/// either end are removed.
		/// </summary>
		public override object FromRecordData(byte[] data)
		{			
			if(data.Length == m_DataLength)
			{
				string strdata = "";
				for(int i=0; i<data.Length; i++)
					strdata += (char)(data[i]);
				return strdata.Trim(new char[] { '\0', '"' });				
			}
			return null;
		}

		/// <summary>
		/// Converts the database type to a database record.
		/// </summary>
		/// <param name="val">Input data</param>
		/// <returns>An array containing the rdata representation of the value, zero-filled if invalid input.</returns>
		public override byte[] ToRecordData(object val)
		{
			// Keeps only the low byte of each character. Short strings are zero-padded, and
			// non-strings give 10 zero bytes.
			byte[] data = new byte[m_DataLength];
			if(val.GetType().Equals(m_Type))
			{
				string str = (string)val;
				for(int i = 0; (i < 10 && i < str.Length); i++)
				{
					data[i] = (byte)str[i];
				}
			}
			return data;
		}
	}
}
