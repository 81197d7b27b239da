/*
 * Converts the 2Hrs Act1 column type, file-type code vsact1, between Int16 values, text and two
 * little-endian record bytes.
 */
using System;

namespace VScanComm.Types
{
    public class VScanType2HActivity1 : DBType
    {
        public VScanType2HActivity1()
            : base()
        {
            m_Content = DBTypeContent.SHORT;
            m_DataLength = 2;
            m_Index = DBTypes.VTYPE_2H_ACT1;
            m_StdHeader = "2Hrs Act1";
            m_Type = typeof(Int16);
            m_FileType = "vsact1";
        }
        public override object FromString(string val)
        {
            try
            {
                // Text outside -32768 to 32767, or text that is not numeric, is returned as the
                // original string.
                return Int16.Parse(val);
            }
            catch (Exception)
            {
                return val;
            }
        }
        public override String ToString(object val)
        {
            // Only an exact Int16 is accepted; an Int32 holding the same number gives null.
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
                // The high byte is cast to Int16 before it is added, so {0xFF, 0xFF} reads as 255
                // + (-256) = -1 and signed values survive.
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
                // newval is sign-extended before masking, so -1 becomes {0xFF, 0xFF} and
                // round-trips through FromRecordData. A value that is not exactly Int16 gives two
                // zero bytes.
                Int16 newval = (Int16)val;
                data[0] = (byte)((newval) & 0x00FF);
                data[1] = (byte)((newval & 0xFF00) >> 8);
            }
            return data;
        }
    }
}
