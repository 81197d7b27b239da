/*
 * Converts a signed 16-bit count between two little-endian record bytes, Int16 and text.
 */
using System;


namespace VScanComm.Types
{   
    public class VScanType2HActivity7 : DBType
    {

        public VScanType2HActivity7()
            : base()
        {
            m_Content = DBTypeContent.SHORT;
            m_DataLength = 2;
            m_Index = DBTypes.VTYPE_2H_ACT7;
            m_StdHeader = "2Hrs Act7";
            m_Type = typeof(System.Int16);
            m_FileType = "vsact7";

        }
        public override object FromString(string val)
        {
            try
            {
                // Text that is not a valid Int16, for example "-40000", is returned as the
                // original string.
                return System.Int16.Parse(val);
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
            // Values of any other type, even Int32, produce null.
            return null;
        }

        public override object FromRecordData(byte[] data)
        {
            if (data.Length == m_DataLength)
            {
                // Decodes only 2-byte arrays: 0x10, 0x27 gives 10000, and 0xFF, 0xFF gives -1
                // through the cast of the shifted high byte to Int16.
                System.Int16 val = 0;
                val += data[0];
                val += (System.Int16)(data[1] << 8);
                return val;
            }
            else
                return null;
        }
        public override byte[] ToRecordData(object val)
        {
            // Any non-Int16 value leaves both bytes zero; 256 encodes as 0x00, 0x01.
            byte[] data = new byte[m_DataLength];

            // Type check
            if (val.GetType().Equals(m_Type))
            {
                System.Int16 val16 = (System.Int16)val;
                data[0] = (byte)(val16 & 0xFF);          // LSB                
                data[1] = (byte)((val16 & 0xFF00) >> 8);  // MSB

            }

            return data;
        }
    }
}
