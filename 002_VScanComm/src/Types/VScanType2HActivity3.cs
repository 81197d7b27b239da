/*
 * Database column type for a signed 16-bit value kept as two little-endian record bytes, with
 * conversions to and from text and Int16.
 */
using System;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for VScanType2HActivity3.
	/// </summary>
	public class VScanType2HActivity3 : DBType
	{

		public VScanType2HActivity3()
		{
			m_Content		= DBTypeContent.SHORT;
			m_DataLength	= 2;
			m_Index			= DBTypes.VTYPE_2H_ACT3;
			m_StdHeader		= "2Hrs Act3";
			m_Type			= typeof(Int16);
			m_FileType		= "vsact3";
		}

		public override object FromString(string val)
		{
			try
			{
				// When parsing fails, the original string comes back instead of an Int16, and
				// ToRecordData then turns it into two zero bytes.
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
			// Data of any length other than two bytes yields null.
			if(data.Length == m_DataLength)
			{
				System.Int16 val = 0;
				// Bytes 0x10, 0x00 decode to 16, and 0x00, 0x80 decode to -32768.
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
				// The low byte is stored first, so 300 (0x012C) becomes 0x2C, 0x01.
				data[0] = (byte)(tmp & 0xff);
				data[1] = (byte)((tmp & 0xff00) >> 8);
			}
			return data;
		}
}
}
