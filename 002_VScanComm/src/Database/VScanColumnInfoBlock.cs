using System;
using System.Collections;

namespace VScanComm.Database
{
	/// <summary>
	/// Keeps an ordered list of the properties present in a table's columns, along with their
	/// combined byte size.
	/// </summary>
	public class VScanColumnInfoBlock
	{
		public enum ColumnPropertyNumber {
			CP_TYPE,
			CP_NAME,
			CP_READONLY,
			CP_ILINK,
			CP_SUBLINK,
			CP_ACTION,
			CP_VISIBILITY,
			CP_DEFAULT,
			CP_DISP_LEN,
			CP_MIN_VAL,
			CP_MAX_VAL,
			/// <summary>
			/// This marks the count of real properties; it and anything after it have no size or
			/// name.
			/// </summary>
			CP_NR_OF_PROPERTIES,
			CP_INVALID_PROPERTY
		};

		public const string COLUMN_PROPERTY_INDICATOR = "i";
		public const int MAX_NR_OF_COLUMN_NAME_CHARS = 14; 
		// The following constant arrays are used to know what the names and
		// sizes are of each column property in V-Scan tables. The name indices
		// correspond with the names of the ColumnPropertyNumbers.
		static int[] ColumnPropertySize = {1, 14, 1, 2, 2, 1, 1, 1, 1, 4, 4};
		static string[] ColumnPropertyName = {"itype", "iname", "ireadonly", "ilink",
												 "isublink", "iaction", "ivisibility", "idefault",
												 "idisplen", "iminval", "imaxval"};

		private ArrayList m_PropertyList;
		
		/// initial creation of Column property info block
		/// automagically adds type and name columns
		public VScanColumnInfoBlock() {
			m_PropertyList = new ArrayList();
			m_Size = 0;
			AddProperty(ColumnPropertyNumber.CP_TYPE);
			AddProperty(ColumnPropertyNumber.CP_NAME);
		}
		
		/// add a new member (if not already there)
		
		public void AddProperty(ColumnPropertyNumber propertynr) {
			// A duplicate property is ignored, so it is never counted twice in Size.
			if(m_PropertyList.Contains(propertynr))
				return; // already here...
            
			m_PropertyList.Add(propertynr);
			m_Size+=PropertySize(propertynr);
		}

		private int m_Size;

		/// ColumnPropertyList -- size in bytes each entry has
		public int Size {
			get {
				return(m_Size);
			}
		}

		/// The size of a property at index Property. 0 is returned
		/// if property is not defined.
		public int PropertySize(ColumnPropertyNumber propertynr) {
			if(propertynr>=ColumnPropertyNumber.CP_NR_OF_PROPERTIES)
				return(0);
			return(ColumnPropertySize[(int) propertynr]);
		}

		/// The name of a property at index Property. Strange string is returned
		/// if property is not defined.
		public string PropertyName(ColumnPropertyNumber propertynr) {
			if(propertynr>=ColumnPropertyNumber.CP_NR_OF_PROPERTIES)
				return("cp??");
			return(ColumnPropertyName[(int) propertynr]);
		}

		public ColumnPropertyNumber[] GetColumnPropertyList() {
			ColumnPropertyNumber[] returnlist=new ColumnPropertyNumber[m_PropertyList.Count];
			for(int i=0;i<returnlist.Length;i++) {
				returnlist[i]=(ColumnPropertyNumber) m_PropertyList[i];
			}
			return(returnlist);
		}

        public int GetNumberOfProperties()
        {
            return(m_PropertyList.Count);
        }

        /// <summary>
        /// Matching is exact and case-sensitive; the match position becomes the enum value.
        /// </summary>
        static public ColumnPropertyNumber ConvertStringToNumber(string propertyname) {
			int i=0;
			foreach(string element in ColumnPropertyName) {
				if(element.Equals(propertyname))
					return((ColumnPropertyNumber) i);
				i++;
			}
			return(ColumnPropertyNumber.CP_INVALID_PROPERTY);
		}

		public VScanColumnInfoBlock.ColumnPropertyNumber GetColumnPropertyNumber(int index) {
			return((ColumnPropertyNumber) m_PropertyList[index]);
		}

	}
}
