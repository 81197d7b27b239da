using System;

namespace VScanComm.Types
{
    /// <summary>
    /// Represents DATE format in VPACK (DBRecord) and VScanDate representation
    /// </summary>
    public class VScanTypeDate : DBType
    {
        #region Constructors

		/// <summary>
		/// Sets DBType specific information for this type
		/// </summary>
		public VScanTypeDate()
		{
			m_Content = DBTypeContent.DATE;

			// FromRecordData accepts exactly 2 bytes and returns null for any other length.
			m_DataLength = 2;

			m_Index = DBTypes.VTYPE_DATE;

			m_StdHeader = "Scan date";

			m_Type = typeof(VScanDate);

			m_FileType = "vsd";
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
                // An empty string comes back unchanged as a string, not a VScanDate, so callers
                // must check the returned type.
                if (val.Length == 0) return val;

				// Dashes become slashes so both separators parse the same way.
				val = val.Replace("-", "/");

                VScanDate vsd = new VScanDate();

                if (vsd.SetFromString(val))
                    return vsd;
                else
                    return val;
            }
            catch (System.Exception)
            {
                // Couldn't parse, return val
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
            // Returns null for anything not a VScanDate, including the unparsed strings FromString
            // returns.
            if (val.GetType().Equals(m_Type))
            {
                VScanDate vsd = (VScanDate)val;
                return (vsd.ToString());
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
                VScanDate vsd = new VScanDate();
                vsd.SetFromRecordData(data);
                return vsd;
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
            // A value of another type yields two zero bytes.
            byte[] ret = new byte[m_DataLength];
            if (val.GetType().Equals(m_Type))
            {
                VScanDate vsd = (VScanDate)val;
                ret = vsd.ToRecordData();
            }
            return ret;
        }

        #endregion
    }
}
