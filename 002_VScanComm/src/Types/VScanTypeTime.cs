/*
 * Converts the two-byte scan time column type, file-type code vst, between strings, VScanTime
 * objects and record bytes; parsing and byte layout belong to VScanTime.
 */
using System;

namespace VScanComm.Types
{
    public class VScanTypeTime : DBType
    {
        public VScanTypeTime()
        {
            m_Content = DBTypeContent.TIME;
            m_DataLength = 2;
            m_Index = DBTypes.VTYPE_TIME;
            m_StdHeader = "Scan time";
            m_Type = typeof(VScanTime);
            m_FileType = "vst"; // 12:59:59
        }

        /// <summary>
        /// SetFromString throws on a rejected time, so that returns the raw string.
        /// </summary>
        public override object FromString(string val)
        {
            try
            {
                // Unlike UserTypeDate, an empty string gets no special case and is passed to
                // SetFromString too.
                VScanTime d = new VScanTime();
                d.SetFromString(val);
                return d;
            }
            catch (Exception)
            {
                return val;
            }
        }
        public override String ToString(object val)
        {
            // A value that is not a VScanTime gives an empty string, not the null that
            // UserTypeDate returns.
            if (val.GetType().Equals(m_Type))
            {
                VScanTime vt = (VScanTime)val;
                return vt.ToString();
            }
            else
            {
                return "";
            }
        }
        public override object FromRecordData(byte[] data)
        {
            // Exactly two bytes are required; any other length gives null.
            if (data.Length == m_DataLength)
            {
                VScanTime vt = new VScanTime();
                vt.SetFromRecordData (data);
                return vt;
            }
            else
            {
                return null;
            }
        }
        public override byte[] ToRecordData(object val)
        {
            byte[] data = new byte[m_DataLength];
            // A value that is not a VScanTime gives two zero bytes; otherwise the array from
            // VScanTime.ToRecordData replaces the preallocated one.
            if (val.GetType().Equals(m_Type))
            {
                VScanTime vt = (VScanTime)val;
                data = vt.ToRecordData();
            }
            return data;
        }

    }
}
