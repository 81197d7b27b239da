using System;
using VScanComm.GallatecObjects;

namespace VScanComm.Types
{
	/// <summary>
	/// Summary description for UserTypeTime.
	/// </summary>
	public class UserTypeTime: DBType
	{
		/// <summary>
		/// Column 3: a 2-byte time. All conversion is delegated to VScanTime.
		/// </summary>
		public UserTypeTime()
		{
			m_Content		= DBTypeContent.TIME;
			m_DataLength	= 2;
			m_Index			= DBTypes.UTYPE_TIME;
			m_StdHeader		= "Time";
			m_Type			= typeof(VScanTime);
			m_FileType		= "t";
		}

		/// <summary>
		/// Converts a string to a time
		/// </summary>
		/// <param name="val">Input data</param>
		/// <returns>The time value of the input, or the input itself if invalid.</returns>
		public override object FromString(string val)
		{
			// Any exception from SetFromString makes this return the input string instead of a
			// time.
			try
			{
				VScanTime timeobj= new VScanTime();
				timeobj.SetFromString(val);
				return timeobj;
			}
			catch(System.Exception)
			{
				return val;
			}
		}
		
		public override string ToString(object val)
		{
			if(val.GetType().Equals(m_Type))
			{
				VScanTime timeobj= (VScanTime)val;
				return timeobj.ToString();
			}
			return null;
		}

		public override object FromRecordData(byte[] data)
		{
			if(data.Length == m_DataLength)
			{
				VScanTime timeobj= new VScanTime();
				timeobj.SetFromRecordData(data);
				return timeobj;
			}
			return null;
		}
		
		public override byte[] ToRecordData(object val)
		{
			// A non-VScanTime value gives two zero bytes. Otherwise the array from
			// VScanTime.ToRecordData is returned without a length check.
			byte[] data = new byte[m_DataLength];
			if(val.GetType().Equals(m_Type))
			{
				VScanTime timeobj= (VScanTime)val;
				data = timeobj.ToRecordData();
			}
			return data;
		}
}
}
