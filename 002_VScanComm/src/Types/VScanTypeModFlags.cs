/*
 * Converts a one-byte modification flag value between record data, Byte and text.
 */
using System;


namespace VScanComm.Types
{   
	public class VScanTypeModFlags : DBType
	{
		
		public VScanTypeModFlags() : base()
		{
			m_Content	= DBTypeContent.BYTE;
			m_DataLength= 1;
            m_Index = DBTypes.VTYPE_MODFLAGS;
			m_StdHeader	= "ModFlag";
            m_Type = typeof(System.Byte);
			m_FileType	= "vsmf";
           
		}
        public override object FromString(string val)
        {
            try
            {
                // Only 0 to 255 parse; other text such as "-1" or "256" is returned as the
                // original string.
                return byte.Parse(val);
            }
            catch (Exception)
            {
                return val; //casting exception or other value types
            }
        }

        public override string ToString(object val)
        {
            // Type check
            if (val.GetType().Equals(m_Type))
            {
                return val.ToString();
            }
            // Unlike the numeric types, a non-Byte value gives an empty string rather than null.
            return "";
        }

        public override object FromRecordData(byte[] data)
        {
            if (data.Length == m_DataLength)
            {
                // A 1-byte array yields its byte; any other length gives null.
                return data[0];
            }
            else
                return null;
        }
        public override byte[] ToRecordData(object val)
        {
            // A non-Byte value, even an int, encodes as a single zero byte.
            byte[] data = new byte[m_DataLength];

            // Type check
            if (val.GetType().Equals(m_Type))
            {
                data[0] = (Byte)val;
            }

            return data;
		}
	}
}
