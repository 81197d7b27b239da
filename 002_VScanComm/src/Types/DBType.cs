/*
 * Describes one record field type: subclasses fill the protected fields in their constructor and
 * implement conversion between strings, objects and raw record bytes, while the base class exposes
 * the fields read-only.
 */
using System;

namespace VScanComm.Types {
    public abstract class DBType {
        protected string        m_StdHeader;
        protected int           m_DataLength;
		protected int			m_Index;
        protected DBTypeContent m_Content;
        /// <summary>
        /// Runtime type that subclasses compare incoming values against before converting them.
        /// </summary>
        protected System.Type    m_Type;
        protected string        m_FileType;

        // display
        protected int m_DisplayLength;

        // min & max
        protected int m_MinimumValue;
        protected int m_MaximumValue;

        // conversion
        public abstract object FromString(string val);
        /// <summary>
        /// Overload taking a value, separate from the parameterless object.ToString.
        /// </summary>
        public abstract string ToString(object val);

        // transform
        public abstract object FromRecordData(byte[] data);
        public abstract byte[] ToRecordData(object val);

        #region Properties

        public DBType() {}

        public string StdHeader {
			get {
				return m_StdHeader;
			}
        }

        public int DataLength {
			get {
				return m_DataLength;
			}
		}

        public int Index {
			get {
				return m_Index;
			}
		}
		
        public DBTypeContent Content {
			get {
				return m_Content;
			}
		}
		
        public System.Type Type {
			get {
				return m_Type;
			}
		}

		public string FileType {
			get {
				return m_FileType;
			}
		}

		public int DisplayLength {
			get {
				return m_DisplayLength;
			}
		}

		public int MinimumValue {
			get {
				return m_MinimumValue;
			}
		}

		public int MaximumValue {
			get {
				return m_MaximumValue;
			}
		}
        #endregion

        #region Public methods

        /// <summary>
        /// Compares only FileType strings; as an overload rather than an override of object.Equals,
        /// it is not used by default equality in collections.
        /// </summary>
        public bool Equals(DBType dbt) {
            return this.FileType.Equals(dbt.FileType);
        }

        #endregion
    }
}
