/*
 * Converts a 2-byte signed value between string, boxed Int16 and little-endian record bytes.
 */
using System;

namespace VScanComm.Types
{
	public class VScanType2HActivity9 : DBType
	{
		public VScanType2HActivity9()
		{
			m_Content=DBTypeContent.SHORT;
			m_DataLength = 2;
			m_Index=DBTypes.VTYPE_2H_ACT9; 
			m_StdHeader="2Hrs Act9";
			m_Type=typeof(Int16);
			m_FileType="vsact9";
		}

		#region DBType Interface implementation
		/// <summary>
		/// An unparsable string is returned unchanged rather than throwing.
		/// </summary>
		public override object FromString(string val) {
			try {
				return(Int16.Parse(val));
			}
			catch(Exception) {
				return(val);
			}
		}
		
		public override string ToString(Object val) {
			if(val.GetType().Equals(m_Type))
				return(val.ToString());
			return(null);
		}
		
		/// <summary>
		/// Bytes {0x34,0x12} give 0x1234 = 4660; any other length gives null.
		/// </summary>
		public override object FromRecordData(byte[] data) {
			if(data.Length==m_DataLength) {
				Int16 tmpvar=0;
				tmpvar+=data[0];
				tmpvar+=(Int16) (data[1]<<8);
				return(tmpvar);
			}
			return(null);
		}

		/// <summary>
		/// A value that is not an Int16 yields two zero bytes.
		/// </summary>
		public override byte[] ToRecordData(object val) {
			byte[] data=new byte[m_DataLength];
			if(val.GetType().Equals(m_Type)) {
				Int16 tmpvar=(Int16) val;
				data[0]=(byte) (tmpvar & 0x00ff);
				data[1]=(byte) ((tmpvar & 0xff00)>>8);
			}
			return(data);
		}
		#endregion
	}
}
