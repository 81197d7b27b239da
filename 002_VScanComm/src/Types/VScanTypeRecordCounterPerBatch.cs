/*
 * Database column type for a per-batch count, held as a signed 16-bit value in two record bytes
 * with the low byte first, with conversions to and from text.
 */
using System;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for VScanTypeRecordCounterPerBatch.
	/// </summary>
	public class VScanTypeRecordCounterPerBatch : DBType
	{

		public VScanTypeRecordCounterPerBatch()
		{
			m_Content		= DBTypeContent.SHORT;
			m_DataLength	= 2;
			m_Index			= DBTypes.VTYPE_REC_CR_PR_BATCH;
			m_StdHeader		= "Count per batch";
			m_Type			= typeof(Int16);
			m_FileType		= "vsrnb";
		}

		public override object FromString(string val)
		{
			try
			{
				// Text that cannot be parsed is returned as the same string, and ToRecordData then
				// encodes it as two zero bytes.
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
			// Only exactly two bytes are decoded; otherwise the result is null.
			if(data.Length == m_DataLength)
			{
				System.Int16 val = 0;
				// Little-endian decoding: 0x64, 0x00 give 100.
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
				// 100 is stored as 0x64, 0x00, matching how FromRecordData reads it back.
				data[0] = (byte)(tmp & 0xff);
				data[1] = (byte)((tmp & 0xff00) >> 8);
			}
			return data;
		}
}
}
