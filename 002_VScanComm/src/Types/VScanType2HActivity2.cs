/*
 * Database column type for one signed 16-bit value, stored low byte first in two record bytes. It
 * converts between text, Int16 objects and those bytes.
 */
using System;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for VScanType2HActivity2.
	/// </summary>
	public class VScanType2HActivity2 : DBType
	{

		public VScanType2HActivity2()
		{
			m_Content		= DBTypeContent.SHORT;
			m_DataLength	= 2;
			m_Index			= DBTypes.VTYPE_2H_ACT2;
			m_StdHeader		= "2Hrs Act2";
			m_Type			= typeof(Int16);
			m_FileType		= "vsact2";
		}

		public override object FromString(string val)
		{
			try
			{
				// Text that will not parse is returned unchanged as a string, so a later
				// ToRecordData sees a value that is not Int16 and writes two zero bytes.
				return System.Int16.Parse(val);
			}
			catch(System.Exception)
			{
				return val;
			}
		}
		
		public override string ToString(object val)
		{
			if(val.GetType().Equals(m_Type))
			{
				return val.ToString();
			}
			return null;
		}

		public override object FromRecordData(byte[] data)
		{
			// Returns null unless exactly two bytes are given.
			if(data.Length == m_DataLength)
			{
				System.Int16 val = 0;
				// The low byte comes first; bytes 0x34, 0x12 give 0x1234 = 4660, and 0xFF, 0xFF
				// give -1.
				val += data[0];
				val += (System.Int16)(data[1] << 8);
				return val;
			}
			return null;
		}
		
		public override byte[] ToRecordData(object val)
		{
			byte[] data = new byte[m_DataLength];
			if(val.GetType().Equals(m_Type))
			{
				System.Int16 tmp = (System.Int16)val;
				// The value is split into its two's-complement bytes, low byte first; -1 becomes
				// 0xFF, 0xFF.
				data[0] = (byte)(tmp & 0xff);
				data[1] = (byte)((tmp & 0xff00) >> 8);
			}
			return data;
		}
}
}
