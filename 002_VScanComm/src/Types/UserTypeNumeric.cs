/*
 * Converts the numeric column type, file-type code n, between Int32 values, text and two
 * little-endian record bytes.
 */
using System;

namespace VScanComm.Types
{
    public class UserTypeNumeric : DBType
    {
        public UserTypeNumeric()
            : base()
        {
            m_Content = DBTypeContent.SHORT;
            m_DataLength = 2;
            m_Index = DBTypes.UTYPE_NUMERIC;
            m_StdHeader = "Number";
            m_Type = typeof(Int32);
            m_FileType = "n";
        }
        public override object FromString(string val)
        {
            try
            {
                // Text that Int32.Parse rejects is returned unchanged as a string.
                return Int32.Parse(val);
            }
            catch (Exception)
            {
                return val;
            }
        }
        public override String ToString(object val)
        {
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
                // The low byte comes first, so {0x34, 0x12} gives 0x1234 = 4660; results always
                // lie between 0 and 65535.
                Int32 ret = 0;
                ret += data[0];
                ret += data[1] << 8;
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
                // Only the low 16 bits are stored, so 70000 (0x11170) becomes {0x70, 0x11}. A
                // value that is not exactly Int32 gives two zero bytes.
                Int32 newval = (Int32)val;
                data[0] = (byte)((newval) & 0x00FF);
                data[1] = (byte)((newval & 0xFF00) >> 8);
            }
            return data;
        }
    }
}
