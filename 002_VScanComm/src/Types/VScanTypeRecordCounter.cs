/*
 * Database column type for a signed 16-bit record counter stored in two record bytes, low byte
 * first. FromString and ToString convert to and from text, and FromRecordData and ToRecordData
 * convert to and from the record bytes.
 */
using System;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for VScanTypeRecordCounter.
	/// </summary>
	public class VScanTypeRecordCounter : DBType
	{
		///to sort short and int.
		///unit = pcs
		///

		public VScanTypeRecordCounter()
		{
			m_Content		= DBTypeContent.SHORT;
			m_DataLength	= 2;
			m_Index			= DBTypes.VTYPE_RECORD_COUNTER;
			m_StdHeader		= "Recordcounter";
			m_Type			= typeof(Int16);
			m_FileType		= "vsrn";
		}

		public override object FromString(string val)
		{
			try
			{
				// Text that does not parse is returned as the string itself, and ToRecordData
				// later writes such a value as two zero bytes.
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
			// Data that is not exactly two bytes decodes to null.
			if(data.Length == m_DataLength)
			{
				System.Int16 val = 0;
				// The first byte is the low byte; 0x0A, 0x00 give 10, and counts above 32767 read
				// back as negative numbers.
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
				// Stored low byte first, so 10 becomes 0x0A, 0x00.
				System.Int16 tmp = (System.Int16)val;
				data[0] = (byte)(tmp & 0xff);
				data[1] = (byte)((tmp & 0xff00) >> 8);
			}
			return data;
		}
}
}
