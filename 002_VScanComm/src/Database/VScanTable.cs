/*
 * Holds a list of fixed-length byte records whose layout comes from a VScanTemplate. Each column's
 * type, looked up through DBTypes, gives its byte length, and the columns sit back to back in
 * template order. AddRecord keeps only records that report IsValidRecord. AddRecordAsString parses
 * one string per column and packs the bytes. GetField walks the same column order to find a
 * field's offset and decode it, so the template must not change between writing records and
 * reading them.
 */
using System;
using System.Collections;
using VScanComm.Database;
using VScanComm.Types;
using CarlosAg.ExcelXmlWriter;


namespace VScanComm.Database
{
	public class VScanTable
	{
		#region Class constants

		public enum TableStatus {NormalTable, TableHasNoHeader, TableHasOldTypeHeader};

		#endregion

		#region Class variables

		private string			m_TableVersion;
		private VScanTemplate	m_Template;
		private ArrayList		m_Records;	
		private TableStatus		m_Status;

		#endregion

		public VScanTable()
		{
			m_Template = new VScanTemplate();
			m_Records = new ArrayList();
			m_Status = TableStatus.NormalTable;
		}

		public string TableVersion
		{
			get
			{
				return m_TableVersion;
			}
			set
			{
				m_TableVersion = value;
			}
		}
		public VScanTemplate Template
		{
			get
			{
				return m_Template;
			}
			set
			{
				m_Template = value;
			}
		}

		public int Count
		{
			get{ return m_Records.Count; }
		}

		public TableStatus Status
		{
			get
			{
				return m_Status;
			}
			set
			{
				m_Status = value;
			}
		}

		/// <summary>
		/// Store VScanRecord into a loadarray
		/// </summary>
		/// <param name="record"></param>
		public void AddRecord(VScanRecord record)
		{
			int index = m_Records.Count;
			// Records whose IsValidRecord is false are dropped without notice, so Count can grow
			// by less than the number of calls.
			if(record.IsValidRecord)
			{
				m_Records.Add(record);
			}
		}

		public void AddRecord(int recindex, VScanRecord record)
		{
			record.Index=recindex;
			AddRecord(record);
		}

		public VScanRecord GetRecord(int index)
		{
			return (VScanRecord) m_Records[index];
		}
		
		/// <summary>
		/// Searches by the record's own Index, not by its list position, and returns the first
		/// match or null if none matches.
		/// </summary>
		public VScanRecord GetRecordUsingRecordIndex(int index)
		{
			foreach (VScanRecord r in m_Records)
			{
				if (r.Index == index)
				{
					return r;
				}
			}
			return null;
		}

		public void RemoveRecord(int index)
		{
			if (index >= 0 && index < m_Records.Count)
				m_Records.RemoveAt(index);
		}
		
		public int GetRecordLength()		// SELV Code uses this
		{
			int length = 0;

			// The record length is the sum of the column lengths; for example, two 2-byte columns
			// and one 10-byte text column give 2 + 2 + 10 = 14 bytes.
			for(int i = 0; i < m_Template.Count; i++ )
			{
				DBType type = DBTypes.GetDBType(m_Template.GetColumnType(i));
				length += type.DataLength;
			}

			return length;
		}


		public void AddRecordAsString(string[] recordstring)
		{
			int lastpos = 0;
			byte[] record = new byte[GetRecordLength()];

			// recordstring needs at least one entry per template column. Each entry is parsed by
			// FromString, encoded by ToRecordData and copied at the running offset lastpos.
			for(int i = 0; i < m_Template.Count; i++)
			{
				DBType type = DBTypes.GetDBType(m_Template.GetColumnType(i));
				byte[] data = type.ToRecordData(type.FromString(recordstring[i]));

				for(int o = 0; o < data.Length; o++)
				{
					record[o+lastpos] = data[o];
				}
				lastpos += data.Length;
			}

			VScanRecord rec = new VScanRecord();
			rec.RecordData = record;
			AddRecord(rec);
		}
		
		public object GetField(int recordNr, int columnNr)
		{
			VScanRecord rec = this.GetRecord(recordNr);
			int startpos = 0;

			for(int i = 0; i < m_Template.Count; i++)
			{
				DBType type = DBTypes.GetDBType(m_Template.GetColumnType(i));

				// Earlier columns are skipped by adding their lengths; with columns of 2 and 10
				// bytes, column 2 starts at byte 12. A columnNr past the last column falls through
				// and returns null.
				if(i != columnNr)
				{
					startpos += type.DataLength;
				}	
				else
				{
					byte[] data = new byte[type.DataLength];

					for(int o = startpos; o < startpos+type.DataLength; o++)
					{
						data[o-startpos] = rec.RecordData[o];
					}
					return type.FromRecordData(data);
				}
			}
			return null;
		}

		public string GetFieldAsString(int recordNr, int columnNr)
		{
			object readData =  GetField(recordNr, columnNr);
			if (readData != null )
			{
				// A float whose text is exactly "0" is shown as "0,00"; every other value uses its
				// default ToString.
				if (readData.GetType().Equals(typeof(float)) && readData.ToString().Equals("0"))
					return "0,00";
				else
					return readData.ToString();
			}
			else return null;
		}

		public void AddModItem(int recordindex, byte itemnr)
		{
			VScanRecord rec = GetRecordUsingRecordIndex(recordindex);
			// An index that matches no record is ignored.
			if (rec != null) rec.AddModItem(itemnr);
		}

	}
}
