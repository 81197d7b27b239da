/*
 * Converts the 2Hrs Act13 column type, file-type code vsact13, between Int16 values, text and two
 * record bytes stored low byte first.
 */
using System;

namespace VScanComm.Types
{
    public class VScanType2HActivity13 : DBType
    {
        public VScanType2HActivity13()
            : base()
        {
            m_Content = DBTypeContent.SHORT;
            m_DataLength = 2;
            m_Index = DBTypes.VTYPE_2H_ACT13;
            m_StdHeader = "2Hrs Act13";
            m_Type = typeof(Int16);
            m_FileType = "vsact13";
        }
        public override object FromString(string val)
        {
            try
            {
                // When Int16.Parse fails, for instance on "" or "70000", the original string is
                // returned.
                return Int16.Parse(val);
            }
            catch (Exception)
            {
                return val;
            }
        }
        public override String ToString(object val)
        {
            // Anything other than an exact Int16 gives null.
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
                // The Int16 cast on the high byte keeps the sign: {0xFF, 0xFF} gives -1, and
                // {0x01, 0x00} gives 1.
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
                // -1 is stored as {0xFF, 0xFF}, which reads back as -1. A value of another type
                // gives two zero bytes.
                Int16 newval = (Int16)val;
                data[0] = (byte)((newval) & 0x00FF);
                data[1] = (byte)((newval & 0xFF00) >> 8);
            }
            return data;
        }
    }
}
