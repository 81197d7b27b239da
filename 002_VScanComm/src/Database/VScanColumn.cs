/*
 * Holds one column's definition: a type byte, a name, and the numeric properties that match the
 * column property list. Equality compares every field. All constructors chain to the
 * three-argument one, which cuts the name to MAX_NR_OF_COLUMN_NAME_CHARS (14). Fields it does not
 * set start at zero or false.
 */
using System;

namespace VScanComm.Database {
	public class VScanColumn {
		private byte m_Type;
		private bool m_ReadOnly;
		private string m_Name;
		private short m_Link;
		private short m_SubLink;
		private byte m_Action;
		private byte m_Visibility;
		private byte m_Default;
		private byte m_DisplayLength;
		private int m_MinimumValue;
		private int m_MaximumValue;

		/// <summary>
		/// Type 0 and name "colname".
		/// </summary>
		public VScanColumn() : this("colname") {
		}

		public VScanColumn(string name) : this("", 0, name) {
		}

		public VScanColumn(byte type, string name) : this("", type, name) {
		}
		
		/// <summary>
		/// A 20-character name keeps its first 14 characters; the name must not be null because its
		/// Length is read.
		/// </summary>
		public VScanColumn(string id, byte type, string name) {
			m_Type = type;
			if(name.Length>VScanColumnInfoBlock.MAX_NR_OF_COLUMN_NAME_CHARS)
				m_Name = name.Substring(0,VScanColumnInfoBlock.MAX_NR_OF_COLUMN_NAME_CHARS);
			else
				m_Name = name;
		}

		public byte Type {
			get {
				return m_Type;
			}
			set {
				m_Type= value;
			}
		}
		
		public string Name {
			get {	
				return(m_Name);
			}
			// Stores the value as given, without the 14-character cut the constructor applies.
			set {
				m_Name = value;
			}
		}
		
		public short Link {
			get {
				return(m_Link);
			}
			set {
				m_Link = value;
			}
		}

		public short SubLink {
			get {
				return(m_SubLink);
			}
			set {
				m_SubLink = value;
			}
		}

		public byte Action {
			get {
				return(m_Action);
			}
			set {
				m_Action = value;
			}
		}
		
		public bool ReadOnly {
			get {
				return(m_ReadOnly);
			}
			set {
				m_ReadOnly=value;
			}
		}
		
		public byte Visibility {
			get {
				return(m_Visibility);
			}
			set {
				m_Visibility=value;
			}
		}
		
		public byte Default {
			get {
				return(m_Default);
			}
			set {
				m_Default = value;
			}
		}
		
		public byte DisplayLength {
			get {
				return(m_DisplayLength);
			}
			set {
				m_DisplayLength = value;
			}
		}
		
		public int MinimumValue {
			get {
				return(m_MinimumValue);
			}
			set {
				m_MinimumValue = value;
			}
		}
		
		public int MaximumValue {
			get {
				return(m_MaximumValue);
			}
			set {
				m_MaximumValue = value;
			}
		}

		/// <summary>
		/// Compares every field; any object that is not exactly a VScanColumn, and null, falls
		/// back to reference equality.
		/// </summary>
		public override bool Equals(Object obj) {
			if(obj != null && obj.GetType().Equals(typeof(VScanColumn))) {
				VScanColumn col = (VScanColumn) obj;
				if(m_Type.Equals(col.m_Type) &&
					m_Name.Equals(col.m_Name) &&
					m_Link.Equals(col.m_Link) &&
					m_SubLink.Equals(col.m_SubLink) &&
					m_ReadOnly.Equals(col.m_ReadOnly) &&
					m_Action.Equals(col.m_Action) &&
					m_Visibility.Equals(col.m_Visibility) &&
					m_Default.Equals(col.m_Default) &&
					m_DisplayLength.Equals(col.m_DisplayLength) &&
					m_MinimumValue.Equals(col.m_MinimumValue) &&
					m_MaximumValue.Equals(col.m_MaximumValue)) {
						return(true);
					}
				else
					return(false);
			}
			return(base.Equals(obj));
		}

		/// <summary>
		/// Built from the type and name, so two columns that are Equals hash the same.
		/// </summary>
		public override int GetHashCode()
		{
			// Equal columns have equal type and name, so they hash alike.
			return m_Type ^ (m_Name == null ? 0 : m_Name.GetHashCode());
		}
	}
}
