/*
 * Database column type for a signed 16-bit value. FromString and ToString handle text, and
 * FromRecordData and ToRecordData map it to two record bytes, low byte first.
 */
using System;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for VScaneType2HActivity4.
	/// </summary>
	public class VScanType2HActivity4 : DBType
	{

		public VScanType2HActivity4()
		{
			m_Content		= DBTypeContent.SHORT;
			m_DataLength	= 2;
			m_Index			= DBTypes.VTYPE_2H_ACT4;
			m_StdHeader		= "2Hrs Act4";
			m_Type			= typeof(Int16);
			m_FileType		= "vsact4";
		}

		public override object FromString(string val)
		{
			try
			{
				// Text that will not parse is returned as the same string, and ToRecordData later
				// encodes such a value as two zero bytes.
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
			// Only a two-byte array is decoded; any other length gives null.
			if(data.Length == m_DataLength)
			{
				System.Int16 val = 0;
				// The first byte is the low byte, so 0x05, 0x01 decode to 0x0105 = 261.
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
				// The low byte goes into data[0]; 261 is stored as 0x05, 0x01.
				data[0] = (byte)(tmp & 0xff);
				data[1] = (byte)((tmp & 0xff00) >> 8);
			}
			return data;
		}
}
}
