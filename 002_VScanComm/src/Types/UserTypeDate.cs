/*
 * Converts the two-byte date column type, file-type code d, between strings, VScanDate objects and
 * raw record bytes; the actual parsing and byte layout are left to VScanDate.
 */
using System;

namespace VScanComm.Types
{
    public class UserTypeDate : DBType
    {
        public UserTypeDate()
        {
            m_Content = DBTypeContent.DATE;
            m_DataLength = 2;
            m_Index = DBTypes.UTYPE_DATE;
            m_StdHeader = "Date";
            m_Type = typeof(VScanDate);
            m_FileType = "d"; // 2009-02-30
        }

        /// <summary>
        /// An empty string is returned unchanged. Dashes become slashes before parsing, so
        /// "2009-02-28" is parsed as "2009/02/28". When parsing fails or throws, that slash form,
        /// not the original text, is returned as a string.
        /// </summary>
        public override object FromString(string val)
        {
            try
            {
                if (val.Length == 0)
                {
                    return val;
                }
                val = val.Replace("-", "/");
                VScanDate d = new VScanDate();
                if (d.SetFromString(val))
                {
                    return d;
                }
                else
                {
                    return val;
                }
            }
            catch (Exception)
            {
                return val;
            }
        }
        public override String ToString(object val)
        {
            // Only an exact VScanDate matches, because GetType is compared instead of trying a
            // cast; any other value gives null.
            if (val.GetType().Equals(m_Type))
            {
                VScanDate vd = (VScanDate)val;
                return vd.ToString();
            }
            else
            {
                return null;
            }
        }
        public override object FromRecordData(byte[] data)
        {
            // Record data must be exactly two bytes; any other length gives null.
            if (data.Length == m_DataLength)
            {
                VScanDate vd = new VScanDate();
                vd.SetFromRecordData(data);
                return vd;
            }
            else
            {
                return null;
            }
        }
        public override byte[] ToRecordData(object val)
        {
            byte[] data = new byte[m_DataLength];
            // A value that is not a VScanDate yields two zero bytes.
            if (val.GetType().Equals(m_Type))
            {
                VScanDate vd = (VScanDate)val;
                data = vd.ToRecordData();
            }
            return data;
        }

    }
}
