using System;
using System.Collections;

namespace VScanComm.Database
{
	/// <summary>
	/// Class for bulding up a record definition
	/// </summary>
	public class VScanRecord
	{

		private byte[] m_Data;
		private int m_Index;
		private byte m_ModFlags;
		private ArrayList m_ModifiedItems;
	

		public VScanRecord()
		{
			m_Data = new byte[0];
			m_Index = 0;
			m_ModifiedItems = new ArrayList(4);
		}

		/// <summary>
		/// Property for access to the binary data of the record
		/// </summary>
		public byte[] RecordData
		{
			get
			{
				return m_Data;
			}
			set
			{
				m_Data = value;
			}
		}
		/// <summary>
		/// Get length of the record data in byte
		/// </summary>
		public int Length
		{
			get
			{
				// Throws if RecordData was set to null.
				return m_Data.Length;
			}
		}
		/// <summary>
		/// Index becomes interesting when the records are for instance in a table
		/// </summary>
		public int Index
		{
			get
			{
				return m_Index;
			}
			set
			{
				m_Index = value;
			}
		}
		/// <summary>
		/// Modification flags of the record
		/// </summary>
		public byte ModFlags
		{
			get
			{
				return m_ModFlags;
			}
			set
			{
				m_ModFlags = value;
			}
		}
		/// <summary>
		/// Check if the record is valid by a heuristic checker. 
		/// If any byte of the record is not zero - 
		/// then the record is valid.
		/// </summary>
		public bool IsValidRecord
		{
			get
			{
				// An empty record counts as invalid.
				foreach (byte itm in m_Data)
				{
					if (itm > 0)
						return true;
				}
				return false;
			}
			
		}

		public bool IsRecordCreated
		{
			get
			{
				// Created means the SETFROMPC bit is clear.
				if((m_ModFlags & MODFLAG_SETFROMPC) > 0)
					return false;
				else
					return true;
			}
		}
		
		public bool IsRecordModified
		{
			get
			{
				if((m_ModFlags & MODFLAG_MODIFIED) > 0)
					return true;
				else
					return false;
			}
		}

		public bool IsRecordDeleted
		{
			get
			{
				if((m_ModFlags & MODFLAG_DELETED) > 0)
					return true;
				else
					return false;
			}
		}
		public void AddModItem(byte itemnr)
		{
			m_ModifiedItems.Add(itemnr);
		}
		public byte[] GetModItemsList()
		{
			// Only bytes are ever added, so this cast holds. The result is a new array.
			return (byte[])m_ModifiedItems.ToArray(typeof(byte));
		}
		public void ClearModItems()
		{
			m_ModifiedItems.Clear();
		}
		/// <summary>
		/// Bit flags within ModFlags; a record can carry several at once.
		/// </summary>
		private static byte MODFLAG_SETFROMPC = 0x01;
		private static byte MODFLAG_MODIFIED = 0x02;
		private static byte MODFLAG_DELETED = 0x04;
	}
}
