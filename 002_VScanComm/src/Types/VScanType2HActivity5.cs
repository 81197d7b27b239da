/*
 * Database column type for a signed 16-bit value stored in two record bytes, low byte first, with
 * conversions to and from text.
 */
using System;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for VScaneType2HActivity5.
	/// </summary>
	public class VScanType2HActivity5 : DBType
	{

		public VScanType2HActivity5()
		{
			m_Content		= DBTypeContent.SHORT;
			m_DataLength	= 2;
			m_Index			= DBTypes.VTYPE_2H_ACT5;
			m_StdHeader		= "2Hrs Act5";
			m_Type			= typeof(Int16);
			m_FileType		= "vsact5";
		}

		public override object FromString(string val)
		{
			try
			{
				// A string that is not a valid Int16 is handed back unchanged, and ToRecordData
				// then writes zeros for it.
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
			// Any length other than two bytes gives null.
			if(data.Length == m_DataLength)
			{
				System.Int16 val = 0;
				// Little-endian decoding: 0xE8, 0x03 give 1000, and 0xFE, 0xFF give -2.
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
				// Encoding mirrors FromRecordData, so 1000 is stored as 0xE8, 0x03.
				data[0] = (byte)(tmp & 0xff);
				data[1] = (byte)((tmp & 0xff00) >> 8);
			}
			return data;
		}
}
}
