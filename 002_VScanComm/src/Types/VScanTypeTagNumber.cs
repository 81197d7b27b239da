/*
 * Stores a tag number as 8 bytes of packed BCD, two decimal digits per byte, and exposes it as an
 * Int64 or as text.
 */
using System;
using System.Globalization;


namespace VScanComm.Types
{   
	/// <summary>
	/// VScanType for tag numbers. 
	/// The internal length property is fixed to 8 bytes.
	/// </summary>
	public class VScanTypeTagNumber : DBType
	{
		public VScanTypeTagNumber() : base()
		{
			// tag number is a BCD array
			m_Content	= DBTypeContent.BCD;
			m_DataLength= 8;
            m_Index = DBTypes.VTYPE_TAG_NUMBER;
			m_StdHeader	= "Tag Nr";
			m_Type		= typeof(System.Int64);
			m_FileType	= "vsid";
		}

		public string TagConvertBcdToString(byte[] bcd)
		{
			// Returns the 16-digit string with its leading zeros kept, or null for any array that
			// is not 8 bytes long.
			if (bcd.Length == m_DataLength)
			{
				return BcdToString(bcd);
			}
			else
				return null;
		}

		public override object FromString(string val)
		{
			try
			{
				return System.Int64.Parse(val);
			}
			catch(Exception)
			{
				return val; //casting exception or other value types
			}
		}

		public override string ToString(object val)
		{
            if (val.GetType().Equals(m_Type))
            {
                return val.ToString();
            }
			else
				return "";
		}

		public override object FromRecordData(byte[] data)
		{
			if (data.Length == m_DataLength)
			{
				// Decodes to a 16-character digit string and parses it, so bytes 00 00 00 00 00 00
				// 12 34 give 1234; a nibble above 9 becomes a letter, and the string is returned
				// instead.
				return FromString(BcdToString(data));
			}
			else
				return null;
		}
		public override byte[] ToRecordData(object val)
		{
			byte[] data = new byte[m_DataLength];
            if (val.GetType().Equals(m_Type))
            {
                System.Int64 id = (System.Int64)val;
                string cval = id.ToString();
                // Padding to 16 digits gives every byte two digits: 1234 becomes
                // "0000000000001234" and then 00 00 00 00 00 00 12 34.
                cval = cval.PadLeft(m_DataLength * 2, '0');
                data = StringToBcd(cval);
            }
			return data;
		}
		private static string BcdToString(byte[] data)
		{
			// A fixed culture keeps the hex digit formatting independent of the machine's
			// settings.
			CultureInfo culture = new CultureInfo("en-US", false);
			System.Globalization.NumberFormatInfo nfi = culture.NumberFormat;
			string val = "";
			for (int i = 0; i< data.Length; i++)
			{
				int tmpVal = (data[i] & 0xF0) >> 4;
				val = val + tmpVal.ToString("X", nfi);
                tmpVal = (data[i] & 0x0F);
				val = val + tmpVal.ToString("X", nfi);
			}
			return val;
		}
		private static byte[] StringToBcd(string data)
		{
            // An odd-length string gets a leading zero so that the digits pair up into whole
            // bytes.
            if (data.Length % 2 != 0)
            {
                data = data.Insert(0, "0");
            }
			byte[] val = new byte[data.Length/2];
			for (int i = 0; i<data.Length; i+=2)
			{
				byte cval;
				char c = data[i];
                ulong digit = (ulong)int.Parse(c.ToString());
                cval = (byte)(digit << 4);
                digit = (ulong)int.Parse(data[i + 1].ToString());
				cval += (byte)digit;
				val[i/2] = cval;
			}
			return val;
		}
	}
}
