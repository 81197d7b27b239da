/*
 * Converts the 2Hrs ActB column type, file-type code vsactB, between Int16 values, text and two
 * record bytes stored low byte first.
 */
using System;

namespace VScanComm.Types
{
    public class VScanType2HActivityB : DBType
    {
        public VScanType2HActivityB()
            : base()
        {
            m_Content = DBTypeContent.SHORT;
            m_DataLength = 2;
            m_Index = DBTypes.VTYPE_2H_ACTB;
            m_StdHeader = "2Hrs ActB";
            m_Type = typeof(Int16);
            m_FileType = "vsactB";
        }
        public override object FromString(string val)
        {
            try
            {
                // When parsing as Int16 fails, the input string is returned as it was.
                return Int16.Parse(val);
            }
            catch (Exception)
            {
                return val;
            }
        }
        public override String ToString(object val)
        {
            // The type must be exactly Int16; any other type gives null.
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
                // With the Int16 cast on the high byte, {0x00, 0x80} gives -32768 and {0xFF, 0x7F}
                // gives 32767.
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
                // 32767 is written as {0xFF, 0x7F} and -32768 as {0x00, 0x80}. A value of another
                // type leaves both bytes zero.
                Int16 newval = (Int16)val;
                data[0] = (byte)((newval) & 0x00FF);
                data[1] = (byte)((newval & 0xFF00) >> 8);
            }
            return data;
        }
    }
}
