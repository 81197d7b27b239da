/*
 * Field type for a signed 16-bit value stored as two little-endian bytes under file type
 * "vsact10".
 */
using System;

namespace VScanComm.Types
{
	// timed events
    public class VScanType2HActivity10 : DBType {
        public VScanType2HActivity10() {
            m_Content = DBTypeContent.SHORT;
            m_DataLength = 2;
			m_Index = DBTypes.VTYPE_2H_ACT10;
            m_StdHeader = "2Hrs Act10";
            m_Type = typeof(Int16);
            m_FileType = "vsact10";
        }

        public override object FromString(string val)
        {
            try {
                // Text that does not parse or overflows Int16, such as "40000", is returned
                // unchanged as the string.
                return Int16.Parse(val);
            } catch (Exception) {
                return val;
            }
        }

        public override string ToString(object val) {
            // we hope for the best...
            if (val.GetType().Equals(m_Type))
            {
                // Returns null for any value whose runtime type is not exactly Int16, boxed int
                // included.
                return val.ToString();
            }

            return null;
        }

        public override object FromRecordData(byte[] data) {
            // Any length other than two bytes gives null.
            if (data.Length == m_DataLength) {
                Int16 retVal = 0;
                retVal += data[0];
                // The high byte is shifted and cast to short, so {0xFF, 0xFF} gives 255 + (-256) =
                // -1.
                retVal += (short)(data[1] << 8);
                return retVal;
            }

            // else return null
            return null;
        }

        public override byte[] ToRecordData(object val) {
            // allocate already
            byte[] data = new byte[m_DataLength];

            // downcast to short
            if (val.GetType().Equals(m_Type)) {
                // Example: 300 becomes 0x2C then 0x01; a value of another type leaves both bytes
                // at zero.
                Int16 tmpVal = (Int16)val;
                data[0] = (byte)(tmpVal & 0xFF);
                data[1] = (byte)((tmpVal & 0xFF00) >> 8);
            }

            return data;
        }
    }
}
