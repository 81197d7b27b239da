/*
 * Holds an ordered list of column definitions for a template and converts each column between a
 * fixed-size byte block and typed property values. The shared VScanColumnInfoBlock decides which
 * properties a column block holds, in what order, and how many bytes each takes. AddColumn(byte[])
 * reads a block in that layout and GetColumnAsByteArray writes one back. Both go through
 * SetColumnPropertyValue and GetColumnPropertyValue, which map a property number to the matching
 * VScanColumn field, with text as the common form on the way in. Equality and hashing look only at
 * the columns.
 */
using System;
using System.Collections;
using VScanComm.Types;

namespace VScanComm.Database
{
	/// <summary>
	/// This contains a template for a new pass.
	/// </summary>
	public class VScanTemplate
	{
		public const string TEMPLATE_PROPERTY_INDICATOR = "t";
		public const string TEMPLATENAME = "tname";
		public int MAX_TEMPLATE_NAME_LENGTH = 14;
		private string m_Name;
		/// <summary>
		/// Layout of a serialized column: the order of its properties and the byte size of each.
		/// Every SetColumnPropertyValue call also passes its property number to this block's
		/// AddProperty.
		/// </summary>
		private VScanColumnInfoBlock m_VScanColumnPropertyInfo;
		private ArrayList m_Columns;
		private int m_TemplateIndex;

		public VScanTemplate()
		{
			m_Columns = new ArrayList();
			m_VScanColumnPropertyInfo = new VScanColumnInfoBlock();
			m_TemplateIndex = 0;
		}

		/// <summary>
		/// Maps "0" and "1" directly and otherwise defers to bool.Parse, so "True" or "false" work
		/// in any letter case. Any other text, or null, ends in the catch and gives 0.
		/// </summary>
		private byte ParseBoolean(string sval)
		{
			byte val = 0;
			try
			{
				if (sval.Equals("0"))
				{
					val = 0;
				}
				else if (sval.Equals("1"))
				{
					val = 1;
				}
				else
				{
					bool bval = bool.Parse(sval);
					if (bval)
					{
						val = 1;
					}
					else
					{
						val = 0;
					}
				}
			}
			catch
			{
				val = 0;
			}
			return val;
		}

		public int Count
		{
			get
			{
				return m_Columns.Count;
			}
		}

		public int TemplateIndex
		{
			get
			{
				return m_TemplateIndex;
			}
			set
			{
				m_TemplateIndex = value;
			}
		}

		/// <summary>
		/// Size of a data record for this template
		/// Ignore batch and time section.
		/// </summary>
		public int RecordSize
		{
			get
			{
				// Sums the DataLength of each column's DBType, e.g. a String5 column (5 bytes)
				// plus a BatchNr column (2 bytes) gives 7.
				int size = 0;
				foreach (VScanColumn vcol in m_Columns)
				{
					size += (DBTypes.GetDBType(vcol.Type)).DataLength;
				}
				return size;
			}
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				// Names shorter than 10 characters are padded with spaces to 10, and longer names
				// are kept whole.
				m_Name = value.PadRight(10,' ');
			}
		}

		/// <summary>
		/// Returns 1 and adds nothing when the block length differs from the info block's Size.
		/// Otherwise it appends a new column, fills it from the block, and returns 0.
		/// </summary>
		public int AddColumn(byte[] coldata)
		{
			if(coldata.Length != m_VScanColumnPropertyInfo.Size)
			{
				return 1;
			}
			VScanColumn vscanCol = new VScanColumn();
			m_Columns.Add(vscanCol);
			// After the Add above, Count is at least 1, so index is the new column's position.
			int index = (Count - 1);
			if(index < 0)
			{
				index = 0;
			}
			// byteindex walks the block in the info block's property order and advances by each
			// property's size, even for properties the switch skips.
			int byteindex = 0;
			for(int i = 0; i < m_VScanColumnPropertyInfo.GetNumberOfProperties(); i++)
			{
				VScanColumnInfoBlock.ColumnPropertyNumber propnr =  m_VScanColumnPropertyInfo.GetColumnPropertyNumber(i);
				{
					switch(propnr)
					{
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_NAME:
							string colname = "";
							// Reads at most MAX_NR_OF_COLUMN_NAME_CHARS bytes, stops at the first
							// zero byte, and takes each byte as one character.
							for(int j = 0; j < VScanColumnInfoBlock.MAX_NR_OF_COLUMN_NAME_CHARS; j++)
							{
								if(coldata[byteindex +j] == 0)break;
								colname += (char) coldata[byteindex + j];
							}
							SetColumnPropertyValue(propnr, index, colname);
							break;
							// Bytes
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_TYPE:
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY:
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_ACTION:
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_VISIBILITY:
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_DEFAULT:
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_DISP_LEN:
							// Single-byte properties are passed on as decimal text, e.g. 0x0A
							// becomes "10", and SetColumnPropertyValue parses them back.
							SetColumnPropertyValue(propnr, index, coldata[byteindex].ToString());
							break;
							// Shorts
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_ILINK:
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_SUBLINK:
							// Big-endian order: the bytes 0x01, 0x02 give 258.
							short s = (short)((coldata[byteindex] << 8) + coldata[byteindex + 1]);
							SetColumnPropertyValue(propnr, index, s.ToString());
							break;
							// Integers
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_MIN_VAL:
						case VScanColumnInfoBlock.ColumnPropertyNumber.CP_MAX_VAL:
							// Big-endian 32-bit value: the bytes 0x00, 0x00, 0x01, 0x02 give 258.
							int k = (coldata[byteindex] << 24) + (coldata[byteindex + 1] << 16) + (coldata[byteindex + 2] << 8) + coldata[byteindex + 3];
							SetColumnPropertyValue(propnr, index, k.ToString());
							break;
						default: break;
					}
				}
				byteindex += m_VScanColumnPropertyInfo.PropertySize(propnr);
			}
			return 0;
		}
		/// <summary>
		/// Creates and returns a VScan conform byte array of a column
		/// Parameter: Column index
		/// </summary>
		public byte[] GetColumnAsByteArray(int colindex)
		{
			// The output has the same layout that AddColumn(byte[]) reads, with each property
			// written at its running offset.
			byte[] retval = new byte[m_VScanColumnPropertyInfo.Size];
			VScanColumn vc = (VScanColumn)m_Columns[colindex];
			int byteindex = 0;
			for(int i =0; i< m_VScanColumnPropertyInfo.GetNumberOfProperties(); i++)
			{
				VScanColumnInfoBlock.ColumnPropertyNumber propnr = m_VScanColumnPropertyInfo.GetColumnPropertyNumber(i);
				// With VScanFormat true, CP_TYPE comes back as a byte and lands in the Byte case,
				// not as a file type string.
				object retObj = GetColumnPropertyValue(propnr, colindex, true);
				switch(Type.GetTypeCode(retObj.GetType()))
				{
					case TypeCode.Int32:
						int i32 = (int)retObj;
						// Written high byte first, the reverse of the read in AddColumn(byte[]),
						// so 258 becomes 0x00, 0x00, 0x01, 0x02.
						retval[byteindex] =(byte)((i32 & 0xff000000L) >> 24);
						retval[byteindex + 1] = (byte)((i32 & 0x00ff0000) >> 16);
						retval[byteindex + 2] = (byte)((i32 & 0x0000ff00) >> 8);
						retval[byteindex + 3] = (byte)((i32 & 0x000000ff));
						break;
					case TypeCode.Int16:
						short i16 = (short) retObj;
						retval[byteindex] = (byte)((i16 & 0xff00) >> 8);
						retval[byteindex + 1] = (byte)((i16 & 0x00ff));
						break;
					case TypeCode.Byte:
						retval[byteindex] = (byte) retObj;
						break;
					case TypeCode.Boolean:
						retval[byteindex] = ((bool)retObj) ? (byte)1 : (byte)0;
						break;
					case TypeCode.String:
						string name = retObj.ToString();
						// Names are padded with zero bytes to the fixed name length, which matches
						// the zero byte that AddColumn(byte[]) stops at.
						name = name.PadRight(VScanColumnInfoBlock.MAX_NR_OF_COLUMN_NAME_CHARS, '\0');
						byte[] nameBytes = Utils.ConvertStringToASCIIBytes(name);
						Array.Copy(nameBytes, 0, retval, byteindex, VScanColumnInfoBlock.MAX_NR_OF_COLUMN_NAME_CHARS);
						break;
					default:
						// A value of any other type abandons the whole array and returns null.
						return null;
				}
				byteindex += m_VScanColumnPropertyInfo.PropertySize(propnr);
			}
			return retval;
		}
		/// <summary>
		/// Add a column to this template (i.e. at the end of the column list)
		/// </summary>
		/// <param name="col"></param>
		public void AddColumn(VScanColumn col)
		{
			m_Columns.Add(col);
		}
		/// <summary>
		/// Removes a column from the template
		/// </summary>
		/// <param name="index">Index of the column</param>
		public void RemoveColumn(int index)
		{
			m_Columns.RemoveAt(index);
		}
		/// <summary>
		/// Get column at index.
		/// </summary>
		/// <param name="index">Index of column</param>
		public VScanColumn GetColumn(int index)
		{
			return (VScanColumn)m_Columns[index];
		}
		/// <summary>
		/// GetColumns
		/// </summary>
		public ArrayList getColumns()
		{
			// Returns the live list, so changes made through it change this template.
			return m_Columns;
		}

		/// <summary>
		/// Reads the property from the column at colindex, and property numbers not listed return
		/// null.
		/// </summary>
		public object GetColumnPropertyValue(VScanColumnInfoBlock.ColumnPropertyNumber propnr, int colindex, bool VScanFormat)
		{
			VScanColumn col = (VScanColumn)m_Columns[colindex];
			DBType dbtype;
			switch(propnr)
			{
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_TYPE:
					dbtype = DBTypes.GetDBType(GetColumnType(colindex));
					// VScanFormat picks between the numeric type index, used by the byte block,
					// and the DBType's file type string, e.g. "s5" for type 5.
					if(VScanFormat)
					{
						return (byte)GetColumnType(colindex);
						
					}
					else
					{
						return dbtype.FileType;
					}
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_NAME:
					return col.Name;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY:
					return col.ReadOnly;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_ILINK:
					return col.Link;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_SUBLINK:
					return col.SubLink;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_ACTION:
					return col.Action;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_VISIBILITY:
					return col.Visibility;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_DEFAULT:
					return col.Default;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_DISP_LEN:
					return col.DisplayLength;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_MIN_VAL:
					return col.MinimumValue;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_MAX_VAL:
					return col.MaximumValue;
				default: return null;
			}
		}

		public void SetColumnPropertyValue(VScanColumnInfoBlock.ColumnPropertyNumber propnr, int colindex, string value)
		{
			// Each call passes the property number to the info block's AddProperty before the
			// column is changed.
			m_VScanColumnPropertyInfo.AddProperty(propnr);
			VScanColumn col = (VScanColumn)m_Columns[colindex];
			DBType dbtype;
			switch(propnr)
			{
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_TYPE:
					// numeric?
					dbtype = null;
					// The text is tried as a numeric type index, then as a file type, then as a
					// standard header, so "5", "s5" and "Text5" all select index 5. If none of
					// them matches, the column keeps its type.
					try
					{
						dbtype = DBTypes.GetDBType(byte.Parse(value));
					}
					catch(FormatException)
					{
						dbtype = DBTypes.GetDBType(value);
					}
					if(dbtype == null)
					{
						dbtype = DBTypes.GetDBTypeUsingStdHeader(value);
					}
					if(dbtype != null)
					{
						col.Type = (byte) dbtype.Index;
					}
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_NAME:
					col.Name = value;
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY:
					// ReadOnly accepts the same text as ParseBoolean, and anything unrecognised
					// becomes false.
					col.ReadOnly = (ParseBoolean(value) > 0 ? true : false);
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_ILINK:
					// The numeric properties use short, byte or int parsing, which throws on text
					// that is not a number in range.
					col.Link = short.Parse(value);
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_SUBLINK:
					col.SubLink = short.Parse(value);
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_ACTION:
					col.Action = byte.Parse(value);
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_VISIBILITY:
					// Visibility keeps the 0 or 1 value from ParseBoolean rather than a bool.
					col.Visibility = ParseBoolean(value);
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_DEFAULT:
					col.Default = byte.Parse(value);
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_DISP_LEN:
					col.DisplayLength = byte.Parse(value);
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_MIN_VAL:
					col.MinimumValue = int.Parse(value);
					break;
				case VScanColumnInfoBlock.ColumnPropertyNumber.CP_MAX_VAL:
					col.MaximumValue = int.Parse(value);
					break;
				default: break;
			}
		}

		public string GetColumnName(int index)
		{
			VScanColumn vscanCol = (VScanColumn)m_Columns[index];
			return vscanCol.Name;
		}

		public int GetColumnType(int index)
		{
			VScanColumn vscanCol = (VScanColumn)m_Columns[index];
			return vscanCol.Type;
		}

		/// <summary>
		/// Columns are compared as an unordered set of equal columns, so the order of columns does
		/// not matter. Duplicates on one side can still match different counts on the other. A null
		/// obj gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Only an object of exactly the VScanTemplate type gets the column comparison, and any
			// other object falls to base.Equals.
			if(obj != null && obj.GetType().Equals(typeof(VScanTemplate)))
			{
				VScanTemplate template = (VScanTemplate)obj;

				// go through the columns and check if they are equals
				if(this.m_Columns.Count != template.m_Columns.Count)return false;
				foreach(VScanColumn col in this.m_Columns)
				{
					bool ok = false;
					foreach(VScanColumn newcol in template.m_Columns)
					{
						if(col.Equals(newcol))
						{
							ok = true;
							break;
						}
					}
					if(!ok)return false;
				}
				return true;
			}
			return base.Equals (obj);
		}

		/// <summary>
		/// The column count, the one thing that two templates comparing equal always share.
		/// </summary>
		public override int GetHashCode()
		{
			return m_Columns.Count;
		}


		/// <summary>
		/// Replacing the info block changes the layout that both AddColumn(byte[]) and
		/// GetColumnAsByteArray use.
		/// </summary>
		public VScanColumnInfoBlock ColumnPropertyInfo
		{
			get
			{
				return m_VScanColumnPropertyInfo;
			}
			set
			{
				m_VScanColumnPropertyInfo = value;
			}
		}
	}
}
