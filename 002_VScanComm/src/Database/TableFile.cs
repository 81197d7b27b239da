/*
 * Reads and writes a VScanTable as tab-separated text or as an XML document. Text save writes the
 * table name, then one line per column property (the property name followed by one value per
 * column), then one line per record led by a change marker. Text load walks the non-comment lines
 * through a ReaderState state machine, fed by ReadLn. XML save puts column values in "id"+index
 * attributes, and XML load pairs them back through each column element's id attribute. The loaders
 * build a fresh table and assign it to the ref parameter only after the whole input has been read.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using VScanComm.Database;
using VScanComm.Exceptions;
using VScanComm.Types;

namespace VScanComm.Database
{
	/// <summary>
	/// Holds no instance state, so one instance can serve any number of save and load calls.
	/// </summary>
	public class TableFile
	{
		/// <summary>
		/// Attribute on the root table element; save always writes "1.0", and XML load copies it
		/// into TableVersion.
		/// </summary>
		private const string TABLEVERSION = "version";

		public TableFile()
		{
		}
		/// <summary>
		/// The text loader moves from table properties to column properties to records and never
		/// goes back.
		/// </summary>
		enum ReaderState {
			READING_TABLE_PROPERTIES,
			READING_CREATE_COLUMNS,
			READING_COLUMN_PROPERTIES,
			READING_RECORDS
		};
		/// <summary>
		/// Tested only at the very start of a line, so an indented "//" line is kept as data.
		/// </summary>
		const string COMMENT_LINE_INDICATOR="//";
		const char SEPARATOR='\t';

		#region Public Members

		/// <summary>
		/// Overwrites any existing file, and returns false instead of throwing on any failure,
		/// including a failure to open the file. The marker field and the property lines are
		/// written only when the template has at least two properties.
		/// </summary>
		public bool SaveRecordsToText(string filename, VScanTable table) {
			StreamWriter sw=null;
			try {
				FileStream fs=File.Open(filename, FileMode.Create, FileAccess.Write);
				sw=new StreamWriter(fs);
				int nrofrecords = table.Count;

				sw.WriteLine("// Table header info");
				sw.WriteLine("tname"+SEPARATOR+table.Template.Name);

				sw.WriteLine("// Column header info");
				VScanColumnInfoBlock ci = table.Template.ColumnPropertyInfo;
				int nrofcolumns = table.Template.Count;
				int ntypes = ci.GetNumberOfProperties();

				if ( ntypes >= 2 ) {
					VScanColumnInfoBlock.ColumnPropertyNumber[] columnProperties = ci.GetColumnPropertyList();
					for(int cpi = 0; cpi < ntypes; cpi++) {
						string buffer="";
						// With two columns this gives lines such as "itype<TAB>3<TAB>5".
						buffer+=ci.PropertyName(columnProperties[cpi])+SEPARATOR;
						for(int i=0;i<nrofcolumns;i++) {
							buffer+=(table.Template.GetColumnPropertyValue(columnProperties[cpi], i, false)).ToString();
							if(i<nrofcolumns-1)
								buffer+=SEPARATOR;
						}
						sw.WriteLine(buffer);
					}
				}
				sw.WriteLine("// Records");
				for(int i=0;i<nrofrecords;i++) {
					string buffer="";
					if ( ntypes >= 2 ) {
						VScanRecord record = table.GetRecord(i);
						// Created wins over deleted, and deleted wins over a modified-item list;
						// '=' marks an unchanged record.
						if( record.IsRecordCreated)
							buffer += '+';
						else if ( record.IsRecordDeleted)
							buffer += '-';
						else {
							byte[] mod=record.GetModItemsList();
							if(mod.Length>0) {
								// Items {0,2} are written as "#1,3".
								buffer += '#';
								for(int j=0; j<mod.Length; j++) {
									if ( j > 0)
										buffer += ",";
									// The item number is printed one higher than it is indexed within the program.
									buffer+=(mod[j]+1);
								}
							}
							else
								buffer+='=';
						}
						// Separates the marker from the first field; the loader strips everything
						// up to this first tab.
						buffer+=SEPARATOR;
					}
					for(int col=0;col<nrofcolumns;col++) {
						buffer+=table.GetFieldAsString(i, col);
						if(col<nrofcolumns-1)
							buffer+=SEPARATOR;
					}
					sw.WriteLine(buffer);
				}
				// A failure while flushing or closing still reaches the catch, which tries Close
				// once more.
				sw.Flush();
				sw.Close();
			}
			catch(Exception) {
				// Closes the file, also where flushing its last part fails again.
				try {
					if(sw!=null)
						sw.Close();
				}
				catch(Exception) {
				}
                // A partly written file may stay on disk.
                return false;
			}
			return true;
		}



		/// <summary>
		/// Returns the next line that is neither a comment nor whitespace only, or null at end of
		/// file.
		/// </summary>
		string ReadLn(StreamReader r)
		{
			string s;

			while(true){
				try{
					s = r.ReadLine();
				}
				catch(IOException e){
					throw e;
				}
				if(s==null)
					return(null);
				if(s.StartsWith(COMMENT_LINE_INDICATOR)||s.Trim().Length==0)
					continue;
				return(s);
			}
		}

		/// <summary>
		/// Throws TextFileParsingException when a record has the wrong number of fields or a value
		/// fails to parse; otherwise it returns true. The table name defaults to the file name
		/// without extension unless a tname line overrides it.
		/// </summary>
		public bool LoadRecordsFromText(string filename, ref VScanTable table) {

			VScanTable t=new VScanTable();
			t.Template = new VScanTemplate();
			t.Template.Name = Path.GetFileNameWithoutExtension(filename);
			// Counts only lines returned by ReadLn, so skipped comment and blank lines make it lag
			// the physical line number. column keeps the last index reached in the property loop
			// for the error message.
			int linenumber = 0;
			int column = 0;
			StreamReader sr=null;
			try {
				ReaderState state;
				FileStream fs=File.OpenRead(filename);
				sr=new StreamReader(fs);

				state = ReaderState.READING_TABLE_PROPERTIES;

                string s;
				string[] columns;
				// One-based record count used in the error message.
				int currentrec = 1;
				int numberOfColumns = 0;
				// 1 means each record line starts with a marker field to strip; 0 means it has
				// none, as set by the name-and-type header form.
				int columnid = 1;
				// When false, the current line is handed to the next state without a new one being
				// read.
				bool firstLoop = true;

                s="";
				while(true){
					if (firstLoop) {
						s = ReadLn(sr);
						linenumber++;
						if (s==null)
							break;
					}
					firstLoop = true; // Set it true for the next loop.
					switch(state) {
						case ReaderState.READING_TABLE_PROPERTIES:
							// Any line starting with "t" keeps the reader in this state, but only
							// "tname<TAB>" sets anything. The first other line switches state and
							// is processed again.
							if (s.StartsWith("t")) {
								if (s.StartsWith("tname"+SEPARATOR)) {
									string[] tname = s.Split(SEPARATOR);
									if (tname.Length < 2)
										continue;
									t.Template.Name = tname[1];
								}
							}
							else {
								state = ReaderState.READING_COLUMN_PROPERTIES;
								firstLoop = false;
							}										
							break;
						case ReaderState.READING_CREATE_COLUMNS:
							break;
						case ReaderState.READING_COLUMN_PROPERTIES:
							// Lines written by save, such as "iname<TAB>A<TAB>B"; property names
							// that are not recognised are skipped.
							if(s.StartsWith("i")) {
								string[] propertyparts = s.Split(SEPARATOR);

								VScanColumnInfoBlock.ColumnPropertyNumber propertyobj = VScanColumnInfoBlock.ConvertStringToNumber(propertyparts[0]);
								if (propertyobj == VScanColumnInfoBlock.ColumnPropertyNumber.CP_INVALID_PROPERTY)
									continue;
								// The first valid property line fixes the column count: one column
								// per value after the name.
								if (numberOfColumns == 0) {
									// Create columns
									for(int i=1;i<propertyparts.Length;i++) {
										t.Template.AddColumn(new VScanColumn());
										numberOfColumns++;
									}
								}
								// Lines with a different number of values are skipped silently.
								if (numberOfColumns+1 != propertyparts.Length)
									continue;
								for (column=0;column<numberOfColumns;column++) {
									t.Template.SetColumnPropertyValue(propertyobj, column, propertyparts[column+1]);
								}
							}
							else {
								// Without property lines, the file is read as a line of column
								// names, then a line of column types, then records that have no
								// marker field.
								if (numberOfColumns == 0) {
									string[] colnames = s.Split(SEPARATOR);
									VScanColumnInfoBlock.ColumnPropertyNumber colnameobj = VScanColumnInfoBlock.ColumnPropertyNumber.CP_NAME;
									for (int i = 0; i < colnames.Length; i++) {
										t.Template.AddColumn(new VScanColumn());
										t.Template.SetColumnPropertyValue(colnameobj, i, colnames[i]);
									}
									// The types line is read directly, without the state switch.
									s = ReadLn(sr);
									linenumber++;
									string[] coltypes = s.Split(SEPARATOR);
									VScanColumnInfoBlock.ColumnPropertyNumber coltypeobj = VScanColumnInfoBlock.ColumnPropertyNumber.CP_TYPE;
									for (int i = 0; i < coltypes.Length; i++) {
										t.Template.SetColumnPropertyValue(coltypeobj, i, coltypes[i]);
									}
									columnid = 0;
									state = ReaderState.READING_RECORDS;
									firstLoop = true;
								}
								else {
									// The line is already the first record, so it is processed
									// again in the records state.
									state = ReaderState.READING_RECORDS;									
									firstLoop = false;
								}
							}						
							break;
						case ReaderState.READING_RECORDS:
							// Record numbering removal
							int recordOnlyIndex;
							if( columnid == 0)
								recordOnlyIndex = 0;
							else {
								// "#1,3<TAB>5<TAB>7" becomes "5<TAB>7"; a line with no tab gives
								// -1+1 = 0 and is kept whole.
								recordOnlyIndex = s.IndexOf(SEPARATOR)+1;
							}
							string recordOnly = s.Substring(recordOnlyIndex);
							columns = recordOnly.Split(SEPARATOR);
							
							if(columns.Length != t.Template.Count) {
								// Wrong number of columns
								sr.Close();
								// The reader is closed here and again in finally.
								throw new Exceptions.TextFileParsingException("Error parsing textfile: Number of items of record "+currentrec+" is "+columns.Length+", must be "+t.Template.Count);
							}
							// The stripped marker is not applied, so loaded records carry no
							// created, deleted or modified state from the file.
							t.AddRecordAsString(columns);
							currentrec++;
							break;
						default:
							continue;
					}
				}
				sr.Close();
			}
			catch (FormatException) {
				// Column is one-based in the message.
				string s="Error parsing textfile: Line="+linenumber+" Column="+(column+1);
				throw new Exceptions.TextFileParsingException(s);
			}
			catch(Exception e) {
				throw e;
			}
			finally {
				if(sr!=null)
					sr.Close();
			}
			// Reached only after the whole file has parsed, so a failed load leaves the caller's
			// table untouched.
			table=t;
			return true;
		}


		/// <summary>
		/// The template is written when it holds at least the type and name properties, as in the
		/// text layout; records are written in every case.
		/// </summary>
		public XmlDocument SaveRecordsToXml(VScanTable table)
		{
			//Create the xml document container
			XmlDocument doc = new XmlDocument();

			//Create the xml declaration
			XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "utf-8", null);

			//Add the new node to the document.
			XmlElement root = doc.DocumentElement;
			// A new document has no DocumentElement, so the null reference child makes the
			// declaration the first node.
			doc.InsertBefore(decl, root);

			XmlElement tableEl = doc.CreateElement( "table");
			tableEl.SetAttribute( TABLEVERSION, "1.0");
			XmlElement template = doc.CreateElement( "template");
			template.SetAttribute( "tname", table.Template.Name);

			ArrayList columns=table.Template.getColumns();
			int nrofcolumns = table.Template.Count;
			VScanColumnInfoBlock ci = table.Template.ColumnPropertyInfo;
			int ntypes = ci.GetNumberOfProperties();

			if ( ntypes >= 2 ) {
				VScanColumnInfoBlock.ColumnPropertyNumber[] columnProperties = ci.GetColumnPropertyList();
				for(int i=0; i<nrofcolumns; i++) {
					XmlElement columnEl = doc.CreateElement( "column");
					// The ids "id0", "id1", … name the record attributes that hold each column's
					// values.
					columnEl.SetAttribute("id", "id"+i);
					for(int j=0; j<ntypes; j++) {
						string name = ci.PropertyName(columnProperties[j]);
						string value = table.Template.GetColumnPropertyValue(columnProperties[j], i, false).ToString();
						// Each property becomes an attribute named after it, such as iname="A".
						columnEl.SetAttribute(name, value);
					}
					template.AppendChild(columnEl);
				}
				tableEl.AppendChild(template);
			}

			XmlElement records = doc.CreateElement( "records");
			for(int recidx=0;recidx<table.Count;recidx++) {
				XmlElement record = doc.CreateElement( "record");
				VScanRecord rec = table.GetRecord(recidx);
				byte[] mods = rec.GetModItemsList();
				if(rec.IsRecordCreated)
					record.SetAttribute("mod", "+");
				else if(rec.IsRecordDeleted)
					record.SetAttribute("mod", "-");
				else if (mods.Length > 0) {
						// Items {0,2} give "#,id0,id2": a leading comma, and indices without the
						// +1 used in text files.
						string fieldMod = "#";
						for(int j=0; j<mods.Length; j++) {
							fieldMod += ",id"+mods[j];
						}
						record.SetAttribute("mod", fieldMod);
					}
				else
					record.SetAttribute("mod", "=");

				for(int col=0;col<nrofcolumns;col++) {
					VScanColumn column=(VScanColumn)columns[col];
					// Values come from GetFieldAsString, the same as in text files.
					record.SetAttribute("id"+col, table.GetFieldAsString(recidx, col));
				}
				records.AppendChild(record);
			}

			tableEl.AppendChild(records);

			doc.AppendChild(tableEl);
			return doc;
		}

		/// <summary>
		/// Returns true on success; an error from Save is thrown again.
		/// </summary>
		public bool SaveRecordsToXml(string filename, VScanTable table) {
			XmlDocument doc=SaveRecordsToXml(table);
			try{
				doc.Save(filename);
			}
			catch {
				throw;
			}
			return true;
		}

		/// <summary>
		/// Returns false and leaves the table unchanged unless there is exactly one table, one
		/// template and one records element, searched among all descendants. The version and tname
		/// attributes must be present.
		/// </summary>
		public bool LoadRecordsFromXml(XmlDocument doc, ref VScanTable table) {
			VScanTable t=new VScanTable();
            
			XmlNodeList tableNodes=doc.GetElementsByTagName("table");
			if(tableNodes.Count!=1) {
				return(false);
			}
            
			t.TableVersion=tableNodes[0].Attributes[TABLEVERSION].Value;
            
			XmlNodeList templateList=((XmlElement)tableNodes[0]).GetElementsByTagName("template");
			if(templateList.Count!=1) {
				return(false);
			}
			t.Template=new VScanTemplate();
			t.Template.Name = templateList[0].Attributes["tname"].Value;
			XmlNodeList columnlist=((XmlElement) templateList[0]).GetElementsByTagName("column");
			int nrofcolumns = columnlist.Count;
			// One column per column element, in document order.
			for(int i= 0; i< nrofcolumns; i++) {
				t.Template.AddColumn(new VScanColumn());
			}
			string[] columnids=new string[nrofcolumns];
			for (int i=0;i<nrofcolumns; i++) {
				int nrofproperties = columnlist[i].Attributes.Count;
				for (int prop = 0; prop < nrofproperties; prop++) {
					string propertyname = columnlist[i].Attributes[prop].Name;
					// The id attribute is also passed to ConvertStringToNumber, which does not
					// recognise it, so it sets no property.
					if (propertyname == "id")
						columnids[i] = columnlist[i].Attributes[prop].Value;
					VScanColumnInfoBlock.ColumnPropertyNumber propertyobj = VScanColumnInfoBlock.ConvertStringToNumber(propertyname);
					if (propertyobj != VScanColumnInfoBlock.ColumnPropertyNumber.CP_INVALID_PROPERTY) {
						string t_prop_value = columnlist[i].Attributes[prop].Value;
						t.Template.SetColumnPropertyValue(propertyobj, i, t_prop_value);
					}
				}
			}

			XmlNodeList recordslist=((XmlElement)tableNodes[0]).GetElementsByTagName("records");
			if(recordslist.Count!=1) {
				return(false);
			}
            
			XmlNodeList recordlist=((XmlElement)recordslist[0]).GetElementsByTagName("record");
			int nrofrecs=recordlist.Count;
			ArrayList columns=t.Template.getColumns();
			int localNrOfColumns=columns.Count;

			for(int nrec=0;nrec<nrofrecs;nrec++) {
				string[] fieldValue=new string[nrofcolumns];
				for(int col=0;col<localNrOfColumns;col++) {
					string id=columnids[col];
					// A missing attribute gives an empty field; the mod attribute is not read.
					if(recordlist[nrec].Attributes[id]!=null)
						fieldValue[col]=recordlist[nrec].Attributes[id].Value;
					else
						fieldValue[col]="";
				}
				t.AddRecordAsString(fieldValue);
			}
			table=t;
			return(true);
		}

		public bool LoadRecordsFromXml(string filename, ref VScanTable table) {
			XmlDocument doc=new XmlDocument();
			// External resources such as a DTD are not fetched while loading.
			doc.XmlResolver=null;
			doc.Load(filename);
			return LoadRecordsFromXml(doc, ref table);
		}
		#endregion


	}
}
