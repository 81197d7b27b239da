using System;

namespace VScanComm.Types
{
	/// <summary>
	/// A fixed 5-byte text field. Values are cut to 5 characters on every conversion.
	/// </summary>
	public class UserTypeString5 : DBType
	{
		public UserTypeString5()
		{
			m_Content		= DBTypeContent.STRING;
			m_DataLength	= 5;
			m_Index			= DBTypes.UTYPE_STRING5;
			m_StdHeader		= "Text5";
			m_Type			= typeof(System.String);
			m_FileType		= "s5";
		}
		
		/// <param name="val">String Value</param>
		/// <returns>String Value of data</returns>
		public override object FromString(string val)
		{
			// Strips zero bytes and quote characters from both ends before truncating. A null
			// value throws.
			val = val.Trim(new Char [] {'\0', '"'});
			if (val.Length > 5)
			{
				val = val.Substring(0, 5);
			}
			return val;
		}

		/// <param name="val">Object to convert to string</param>
		/// <returns>String Value of Data</returns>
		public override string ToString(object val)
		{
			if(val.GetType().Equals(m_Type))
			{
				string rvalue = val.ToString();
				if (rvalue.Length > 5)
				{
					rvalue = rvalue.Substring(0, 5);
				}
				return rvalue;
			}
			return "";
		}

		/// <param name="data">Data to extract from</param>
		/// <returns>Extracted value</returns>
		public override object FromRecordData(byte[] data)
		{
			// Returns null unless exactly 5 bytes are given. Each byte maps directly to one char.
			if(data.Length == m_DataLength)
			{
				string retval = "";
				for(int i = 0; i < data.Length; i++)
				{
					retval +=((char) data[i]);
				}
				return retval.Trim(new Char [] {'\0', '\"'});
			}
			return null;
		}
		/// <summary>
		/// Extracts a byte array from given values
		/// </summary>
		/// <param name="val">Value</param>
		public override byte[] ToRecordData(object val)
		{
			// Unused bytes stay 0. A value that is not a string gives all zeros, and a null value
			// throws.
			byte[] retval = new byte[m_DataLength];
			if(val.GetType().Equals(m_Type))
			{
				string strval = val.ToString();
				for(int i=0;((i < 5) &&(i < strval.Length));i++)
				{
					retval[i] = (byte)strval[i];
				}
			}
			return retval;
		}
	}

	/// <summary>
	/// This DbType holds 'BatchNr'
	/// </summary>
	public class UserTypeBatchNr : DBType
	{
		public UserTypeBatchNr()
		{
			m_Content		= DBTypeContent.SHORT;
			m_DataLength	= 2;
			m_Index			= DBTypes.UTYPE_BATCH_NR;
			m_StdHeader		= "BatchNr";
			m_Type			= typeof(System.Int16);
			m_FileType      = "vsb";    // VScan BatchNr
		}

		/// <param name="val">String Value</param>
		/// <returns>String Value of data</returns>
		public override object FromString(string val)
		{
			// Returns the original string, not a number, when parsing fails, so callers can get
			// either type back.
			try
			{
				return System.Int16.Parse(val);
			}
			catch(Exception)
			{
				return	val;
			}
		}

		/// <param name="val">Object to convert to string</param>
		/// <returns>String Value of Data</returns>
		public override string ToString(object val)
		{
			if(val.GetType().Equals(m_Type))
			{
				return val.ToString();
			}
			return null;
		}

		/// <param name="data">Data to extract from</param>
		/// <returns>Extracted value</returns>
		public override object FromRecordData(byte[] data)
		{
			if(data.Length == m_DataLength)
			{
				Int16 retval = 0;
				// The record is little-endian, the reverse of the template byte layout. For
				// example 0x02,0x01 gives 258.
				retval += data[0];
				retval += (Int16)(data[1] << 8);
				return retval;
			}
			return null;
		}

		/// <param name="val">Value</param>
		public override byte[] ToRecordData(object val)
		{
			byte[] retval = new byte[m_DataLength];
			if(val.GetType().Equals(m_Type))
			{
				// Writes the low byte first, which mirrors FromRecordData.
				Int16 inval = (System.Int16) val;
				retval[0] = (byte)(inval & 0xff);
				retval[1] = (byte)((inval & 0xff00) >> 8);
			}
			return retval;
		}
	}
}
