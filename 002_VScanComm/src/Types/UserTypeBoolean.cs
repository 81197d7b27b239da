using System;

namespace VScanComm.Types
{
    /// <summary>
    /// Represents BOOLEAN in VPACK (DBRecord) and Int16 representation
    /// </summary>
    public class UserTypeBoolean : DBType
    {
        #region Constructors

		/// <summary>
		/// Sets DBType specific information for this type
		/// </summary>
		public UserTypeBoolean()
		{
			m_Content = DBTypeContent.BOOLEAN;

			m_DataLength = 1;

			m_Index = DBTypes.UTYPE_BOOLEAN;

			m_StdHeader = "Boolean";

			// The value is held as Int16 1 or 0, not as bool.
			m_Type = typeof(Int16);

			m_FileType = "b";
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
            // Accepts "true"/"false" in any case and "1"/"0". Other text, such as "yes" or " 1",
            // is returned unchanged as a string.
            if((val.ToLower().Equals("true")) || (val.Equals("1")))
                return (Int16)1;
            else if((val.ToLower().Equals("false")) || (val.Equals("0")))
                return (Int16)0;
            else
                return val;
        }

        /// <summary>
        /// Converts a value of this type to a string representation
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public override string ToString(object val)
        {
            if (val.GetType().Equals(m_Type))
            {
                int bl = (Int16)val;
                // Any positive value counts as true. Zero and negative values give "0".
                if(bl > 0) return "1";
                else return "0";
            }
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
                // Any non-zero byte reads as 1.
                if (data[0] == 0) 
                    return Int16.Parse("0");
                else return Int16.Parse("1");
            }
            else return null;
        }

        /// <summary>
        /// Converts a VScanType to VPackRecord bytes
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public override byte[] ToRecordData(object val)
        {
            // A value that is not Int16 yields a zero byte, which reads back as false.
            byte[] ret = new byte[m_DataLength];
            if (val.GetType().Equals(m_Type))
            {
                int bl = (Int16)val;
                if(bl > 0) ret[0] = 1;
                else ret[0] = 0;
            }
            return ret;
        }

        #endregion
    }
}
