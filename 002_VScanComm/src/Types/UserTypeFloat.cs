using System;
using System.Globalization;

namespace VScanComm.Types
{
    /// <summary>
    /// Represents FLOAT in VPACK (DBRecord) and float representation
    /// </summary>
    public class UserTypeFloat : DBType
    {
        #region Constructors

		/// <summary>
		/// Sets DBType specific information for this type
		/// </summary>
		public UserTypeFloat()
		{
			m_Content = DBTypeContent.FLOAT;

			// The value is stored as up to 10 ASCII characters of text, not as a binary float.
			m_DataLength = 10;

			m_Index = DBTypes.UTYPE_FLOAT;

			m_StdHeader = "Float";

			m_Type = typeof(Single);

			m_FileType = "f";
		}

        #endregion


        #region Public Methods

        /// <summary>
        /// Converts a string value to an instance of this type
        /// </summary>
        /// <param name="val">The value as string</param>
        /// <returns></returns>
        public override object FromString(string val)
        {
            try
            {
                // Dont convert if val is a string of length 0
                if (val.Length == 0) return val;

                // parse the string
                string tmpVal = val.Replace(',', '.');

                // create a culture info we need because we parse a string
                // containing "." instead of ","
                float f = float.Parse(tmpVal, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                
                return f;
            }
            catch (System.Exception)
            {
                // Couldn't parse, return val, but don't touch it
                return val;
            }
        }

        /// <summary>
        /// Converts a value of this type to a string representation
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public override string ToString(object val)
        {
            if (val.GetType().Equals(m_Type))
                return val.ToString();

            return null;
        }

        /// <summary>
        /// Converts the record data into an instance of this type
        /// </summary>
        /// <param name="data"></param>
        /// <returns>VScanType (with value)</returns>
        public override object FromRecordData(byte[] data)
        {
            if (data.Length == m_DataLength)
            {
                string val = "";
                for (int i = 0; i < data.Length; i++)
                {
                    // Reading stops at the first zero byte, so the text ends there even if bytes
                    // follow.
                    if (data[i] == 0) break;
                    val += (char)data[i];
                }

                val = val.Trim('\0');

				if(val.Length == 0) return 0f;
				else
					return FromString(val);
            }
            return null;
        }

        /// <summary>
        /// Converts a VScanType to VPackRecord bytes
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public override byte[] ToRecordData(object val)
        {
            byte[] ret = new byte[m_DataLength];
            if (val.GetType().Equals(m_Type))
            {
                float f = (float)val;
                // The current culture may produce a decimal comma. It is replaced below so the
                // stored text always uses a dot.
                string s = f.ToString();
				// Zero is written as "0.00".
				if(s.Equals("0")) s = "0,00";
				s = s.Replace(',', '.');

                // Only the first 10 characters are stored, and unused bytes stay zero. Example:
                // "3.5" takes 3 bytes followed by 7 zeros.
                for (int i = 0; i < m_DataLength && i < s.Length; i++)
                    ret[i] = (byte)s[i];
            }
            return ret;
        }
        #endregion
    }
}
