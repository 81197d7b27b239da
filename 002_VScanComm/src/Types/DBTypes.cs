/*
 * Keeps one shared list of DBType instances, built on the first call to any lookup, and finds
 * entries by numeric Index, by file type string or by standard header. Each lookup scans the list
 * in order and returns the first match, or null when nothing matches. A type's position in the
 * list and its Index are separate numbers, and GetDBTypesListIndex reports only the position.
 */
using System;
using System.Collections;

namespace VScanComm.Types
{
	
	/// <summary>
	/// This class holds all the DB types and methods to retrieve them.
	/// </summary>
	public class DBTypes
	{
		/// <summary>
		/// These values are stored in each DBType's Index and matched by GetDBType(int). They are
		/// not list positions.
		/// </summary>
		public const int UTYPE_NUMERIC = 0;
		public const int UTYPE_BOOLEAN = 1;
		public const int UTYPE_DATE = 2;
		public const int UTYPE_TIME = 3;
		public const int UTYPE_FLOAT = 4;
		public const int UTYPE_STRING5 = 5;
		public const int UTYPE_STRING10 = 6;
		public const int UTYPE_STRING20 = 7;
		public const int UTYPE_NUMERIC_LONG = 8;
		public const int VTYPE_TAG_NUMBER = 9;
		public const int VTYPE_RECORD_COUNTER = 10;
		public const int UTYPE_BATCH_NR = 11;
		public const int VTYPE_REC_CR_PR_BATCH = 12;
		public const int VTYPE_DATE = 13;
		public const int VTYPE_TIME = 14;
		public const int VTYPE_CLAS_ACT = 15;
		
		public const int VTYPE_2H_ACTA = 16;
		public const int VTYPE_2H_ACTB		= 17;
		public const int VTYPE_2H_ACT1		= 18;
		public const int VTYPE_2H_ACT2		= 19;
		public const int VTYPE_2H_ACT3		= 20;
		public const int VTYPE_2H_ACT4		= 21;
		public const int VTYPE_2H_ACT5		= 22;
		public const int VTYPE_2H_ACT6		= 23;
		public const int VTYPE_2H_ACT7		= 24;
		public const int VTYPE_2H_ACT8		= 25;
		public const int VTYPE_2H_ACT9		= 26;
		public const int VTYPE_2H_ACT10	= 27;
		public const int VTYPE_2H_ACT11	= 28;
		public const int VTYPE_2H_ACT12	= 29;
		public const int VTYPE_2H_ACT13	= 30;
		public const int VTYPE_2H_ACT14	= 31;
		public const int VTYPE_2H_INFO     = 32;
		public const int VTYPE_MODFLAGS    = 33;
		
		public const int TYPECOUNT = 34;
		/// <summary>
		/// Stays null until CreateDbTypes runs, and each public method checks it first.
		/// </summary>
		private static ArrayList m_DBTypes;

		public static DBType GetDBType(int index)
		{
			if (m_DBTypes == null)
			{
				CreateDbTypes();
			}
			foreach (DBType type in m_DBTypes)
			{
				if (type.Index == index)return type;
			}
			return null;
		}

		public static DBType GetDBType(string filetype)
		{
			if (m_DBTypes == null)
			{
				CreateDbTypes();
			}
			foreach (DBType type in m_DBTypes)
			{
				// The comparison is exact and case-sensitive, e.g. "s5" finds the five-character
				// string type but "S5" finds nothing.
				if (type.FileType.Equals(filetype)) return type;
			}
			return null;
		}

		public static DBType GetDBTypeUsingStdHeader(string typename)
		{
			if (m_DBTypes == null)
			{
				CreateDbTypes();
			}
			foreach (DBType type in m_DBTypes)
			{
				if (type.StdHeader.Equals(typename)) return type;
			}
			return null;
		}
		/// <summary>
		/// Gets the position of the type in the types-list
		/// </summary>
		public static int GetDBTypesListIndex(DBType type)
		{
			if (m_DBTypes == null)
			{
				CreateDbTypes();
			}
			int i = 0;
			foreach(DBType dbtype in m_DBTypes)
			{
				if(dbtype.Equals(type)) return i;
				i++;
			}
			return -1;
		}

		public static DBType[] GetDBTypes()
		{
			if (m_DBTypes == null)
			{
				CreateDbTypes();
			}
			// Copies the references into a new array, so callers can't reorder the shared list,
			// though the DBType entries themselves are shared.
			DBType[] types = new DBType[m_DBTypes.Count];
			for (int i = 0; i < m_DBTypes.Count; i++)
			{
				types[i] = (DBType) m_DBTypes[i];
			}
			return types;
		}

		private static void CreateDbTypes()
		{
		
			// The order of insertion sets the positions reported by GetDBTypesListIndex and the
			// order in which every lookup scans.
			m_DBTypes = new ArrayList();
			m_DBTypes.Add(new UserTypeNumeric());
			m_DBTypes.Add(new UserTypeBoolean());
			m_DBTypes.Add(new UserTypeDate());
			m_DBTypes.Add(new UserTypeTime());
			m_DBTypes.Add(new UserTypeString5());
			m_DBTypes.Add(new UserTypeString10());
			m_DBTypes.Add(new UserTypeString20());
			m_DBTypes.Add(new UserTypeFloat());
			m_DBTypes.Add(new UserTypeNumericLong());
			m_DBTypes.Add(new VScanTypeTagNumber());
			m_DBTypes.Add(new VScanTypeDate());
			m_DBTypes.Add(new VScanTypeTime());
			m_DBTypes.Add(new VScanTypeRecordCounter());
			m_DBTypes.Add(new UserTypeBatchNr());
			m_DBTypes.Add(new VScanTypeRecordCounterPerBatch());
			m_DBTypes.Add(new VScanType2HInfo());
			m_DBTypes.Add(new VScanTypeActivity());

			m_DBTypes.Add(new VScanType2HActivityA());
			m_DBTypes.Add(new VScanType2HActivityB());
			m_DBTypes.Add(new VScanType2HActivity1());
			m_DBTypes.Add(new VScanType2HActivity2());
			m_DBTypes.Add(new VScanType2HActivity3());
			m_DBTypes.Add(new VScanType2HActivity4());
			m_DBTypes.Add(new VScanType2HActivity5());
			m_DBTypes.Add(new VScanType2HActivity6());
			m_DBTypes.Add(new VScanType2HActivity7());
			m_DBTypes.Add(new VScanType2HActivity8());
			m_DBTypes.Add(new VScanType2HActivity9());
			m_DBTypes.Add(new VScanType2HActivity10());
			m_DBTypes.Add(new VScanType2HActivity11());
			m_DBTypes.Add(new VScanType2HActivity12());
			m_DBTypes.Add(new VScanType2HActivity13());
			m_DBTypes.Add(new VScanType2HActivity14());
		}
	}
}
