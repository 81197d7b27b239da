/*
 * Converts the 2Hrs Act12 column type, file-type code vsact12, between Int16 values, text and a
 * two-byte little-endian record field.
 */
using System;

namespace VScanComm.Types
{
    public class VScanType2HActivity12 : DBType
    {
        public VScanType2HActivity12()
            : base()
        {
            m_Content = DBTypeContent.SHORT;
            m_DataLength = 2;
            m_Index = DBTypes.VTYPE_2H_ACT12;
            m_StdHeader = "2Hrs Act12";
            m_Type = typeof(Int16);
            m_FileType = "vsact12";
        }
        public override object FromString(string val)
        {
            try
            {
                // Non-numeric text, or a number outside the Int16 range, returns the input string
                // instead of a number.
                return Int16.Parse(val);
            }
            catch (Exception)
            {
                return val;
            }
        }
        public override String ToString(object val)
        {
            // The type check compares GetType exactly, so only Int16 values produce text, and
            // anything else gives null.
            if (val.GetType().Equals(m_Type))
            {
                return val.ToString();
            }
            else
            {
                return null;
            }
        }
        public override object FromRecordData(byte[] data)
        {
            if (data.Length == m_DataLength)
            {
                Int16 ret = 0;
                ret += data[0];
                // For example, {0x2C, 0x01} gives 44 + 256 = 300; a high byte of 0x80 or more
                // yields a negative value.
                ret += (Int16)(data[1] << 8);
                return ret;
            }
            else
            {
                return null;
            }
        }
        public override byte[] ToRecordData(object val)
        {
            byte[] data = new byte[m_DataLength];
            if (val.GetType().Equals(m_Type))
            {
                // 300 is written as {0x2C, 0x01}, and a negative value keeps its two's-complement
                // bytes. A value that is not exactly Int16 yields {0, 0}.
                Int16 newval = (Int16)val;
                data[0] = (byte)((newval) & 0x00FF);
                data[1] = (byte)((newval & 0xFF00) >> 8);
            }
            return data;
        }
    }
}
