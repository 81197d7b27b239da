/*
 * Converts a signed 32-bit value between four little-endian record bytes, Int32 and text.
 */
using System;

namespace VScanComm.Types
{
	/// <summary>
	/// User VScanType for numeric type UintLong
	/// </summary>
	public class UserTypeNumericLong : DBType
	{
		public UserTypeNumericLong() : base()
		{
			m_Content	= DBTypeContent.LONG;
			m_DataLength= 4;
            m_Index = DBTypes.UTYPE_NUMERIC_LONG;
			m_StdHeader	= "Long number";
			m_Type		= typeof(System.Int32);
			m_FileType	= "nl";

		}
		
		public override object FromString(string val)			
		{
			try
			{
				// Text that does not parse as Int32 is returned unchanged, so callers get either
				// an Int32 or the input string.
				return System.Int32.Parse(val);
			}
			catch(Exception)
			{
				return val; //casting exception or other value types
			}
		}

		public override string ToString(object val)
		{
            // Type check
            if (val.GetType().Equals(m_Type))
            {
                return val.ToString();
            }
            // Any value not boxed as Int32, including other integer types, gives null.
            return null;
		}
		
		public override object FromRecordData(byte[] data)
		{
			// Only a 4-byte array is decoded: 0x78, 0x56, 0x34, 0x12 give 0x12345678, and a last
			// byte of 0x80 or more makes the result negative.
			if (data.Length == m_DataLength)
			{
				System.Int32 val = 0;
				val += data[0];
				val += data[1] << 8;
				val += data[2] << 16;
				val += data[3] << 24;
				return val;
			}
			else
				return null;
		}
		public override byte[] ToRecordData(object val)
		{
			// A value that is not an Int32 leaves all four bytes at zero.
			byte[] data = new byte[m_DataLength];

            // Type check
            if (val.GetType().Equals(m_Type))
            {
                System.Int32 val32 = (System.Int32)val;
                data[0] = (byte)(val32 & 0xFF );          // LSB                
                data[1] = (byte)((val32 & 0xFF00) >> 8);
                data[2] = (byte)((val32 & 0xFF0000) >> 16);
                data[3] = (byte)((val32 & 0xFF000000) >> 24);  // MSB
            }

			return data;
		}
	}
}
