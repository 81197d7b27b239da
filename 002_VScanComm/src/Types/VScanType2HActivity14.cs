/*
 * Converts the VTYPE_2H_ACT14 database value, a signed 16-bit number, between text, boxed Int16
 * and two bytes of record data. The constructor sets the DBType fields the methods rely on.
 */
using System;

namespace VScanComm.Types
{
    public class VScanType2HActivity14 : DBType
    {
        public VScanType2HActivity14()
        {
            m_Content = DBTypeContent.SHORT;
            m_DataLength = 2;
            m_Index = DBTypes.VTYPE_2H_ACT14;
            m_StdHeader = "2Hrs Act14";
            m_Type = typeof(Int16);
            m_FileType = "vsact14";
        }

        public override System.Object FromString(string val)
        {
            try
            {
                // Text that is not a number comes back as the same string.
                return Int16.Parse(val);
            }
            catch (Exception)
            {
                return val;
            }
        }

        public override string ToString(System.Object val)
        {
            if (val.GetType().Equals(m_Type))
            {
                return val.ToString();
            }
            return null;
        }

        public override System.Object FromRecordData(byte[] data)
        {
            if (data.Length == m_DataLength)
            {
                Int16 val = 0;
                // Low byte first: {0x01, 0xFF} gives 1 + (-256) = -255. Any other data length
                // gives null.
                val += data[0];
                val += (Int16)(data[1] << 8);
                return val;
            }
            return null;
        }

        public override byte[] ToRecordData(System.Object val)
        {
            byte[] temp = new byte[m_DataLength];
            // A value that is not an Int16 yields two zero bytes.
            if (val.GetType().Equals(m_Type))
            {
                Int16 val1 = (Int16)val;
                temp[0] = (byte)(val1 & 0xFF);
                temp[1] = (byte)((val1 & 0xFF00) >> 8);
            }
            return temp;
        }

    }
}
