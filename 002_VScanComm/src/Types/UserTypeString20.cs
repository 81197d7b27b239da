using System;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for UserTypeString20.
	/// </summary>
	public class UserTypeString20 : DBType
	{
		/// <summary>
		/// Column 7: text stored as exactly 20 bytes, one byte per character.
		/// </summary>
		public UserTypeString20()
		{
			m_Content		= DBTypeContent.STRING;
			m_DataLength	= 20;
			m_Index			= DBTypes.UTYPE_STRING20;
			m_StdHeader		= "Text20";
			m_Type			= typeof(System.String);
			m_FileType		= "s20";
		}

		public override object FromString(string val)
		{
			// Removes NUL and double-quote characters from both ends, then keeps at most 20
			// characters.
			val = val.Trim(new char[] { '\0', '"' });
			if(val.Length > 20)
				val = val.Substring(0,20);
			return val;
		}
		
		public override string ToString(object val)
		{
			if(val.GetType().Equals(m_Type))
			{
				string x = (string)val;
				if(x.Length > 20)
					x = x.Substring(0,20);
				return x;
			}
			// Unlike the 10-character type, a non-string gives an empty string here, not null.
			return "";
		}

		/// <summary>
		/// Each byte becomes the character with that code. Surrounding NULs and quotes are removed.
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
			// non-strings give 20 zero bytes.
			byte[] data = new byte[m_DataLength];
			if(val.GetType().Equals(m_Type))
			{
				string str = (string)val;
				for(int i = 0; (i < 20 && i < str.Length); i++)
				{
					data[i] = (byte)str[i];
				}
			}
			return data;
		}
	}
}
