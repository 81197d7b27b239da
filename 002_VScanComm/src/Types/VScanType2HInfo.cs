/*
 * Converts the one-byte 2Hrs Info column type, file-type code vsactinfo, between Byte values, text
 * and a single record byte.
 */
using System;

namespace VScanComm.Types
{
    public class VScanType2HInfo : DBType
    {
        public VScanType2HInfo()
            : base()
        {
            m_Content = DBTypeContent.BYTE;
            m_DataLength = 1;
            m_Index = DBTypes.VTYPE_2H_INFO;
            m_StdHeader = "2Hrs Info";
            m_Type = typeof(Byte);
            m_FileType = "vsactinfo";
        }

        public override object FromString(string val)
        {
            try
            {
                // Text that Byte.Parse rejects, such as "300" or "x", gives the Int32 value 0
                // instead of the string, unlike the two-byte types.
                return Byte.Parse(val);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public override String ToString(object val)
        {
            // A value that is not exactly a Byte gives an empty string rather than null.
            if (val.GetType().Equals(m_Type))
            {
                return val.ToString();
            }
            else
            {
                return "";
            }
        }
        public override object FromRecordData(byte[] data)
        {
            // Data of any length other than one byte gives null.
            if (data.Length == m_DataLength)
            {
                return data[0];
            }
            else
            {
                return null;
            }
        }
        public override byte[] ToRecordData(object val)
        {
            byte[] data = new byte[m_DataLength];
            // A value that is not a Byte gives a single zero byte.
            if (val.GetType().Equals(m_Type))
            {
                data[0] = (byte)val;
            }
            return data;
        }

    }
}
