using System;

namespace VScanComm
{
	/// <summary>
	/// A time of day as hours, minutes and seconds. It converts to BCD bytes and to a 2-byte
	/// minutes-since-midnight record.
	/// </summary>
	public class VScanTime
	{
		private int m_Seconds;
		private int m_Minutes;
		private int m_Hours;

		public VScanTime()
		{
			m_Seconds = 0;
			m_Minutes = 0;
			m_Hours = 0;
		}

		#region Properties

		public int Seconds
		{
			get { return m_Seconds; }
			set { 
				// Out-of-range values are ignored silently, and the old value is kept.
				if(value >= 0 && value <= 59) {
					m_Seconds = value;
				}
			}
		}

		public int Minutes
		{
			get { return m_Minutes; }
			set { 
				if(value >= 0 && value <= 59) {
					m_Minutes = value;
				}
			}
		}

		public int Hours
		{
			get { return m_Hours; }
			set { 
				if(value >= 0 && value <= 23) {
					m_Hours = value;
				}
			}
		}

		#endregion

		#region Time conversion methods

		public byte[] GetAsBCD()
		{
			byte[] retBytes = new byte[3];
			// One BCD byte per field in the order seconds, minutes, hours. For example, 45 seconds
			// becomes 0x45.
			retBytes[0] = (byte)((m_Seconds / 10) << 4);
			retBytes[0] |= (byte)(m_Seconds % 10);

			retBytes[1] = (byte)((m_Minutes / 10) << 4);
			retBytes[1] |= (byte)(m_Minutes % 10);

			retBytes[2] = (byte)((m_Hours / 10) << 4);
			retBytes[2] |= (byte)(m_Hours % 10);
			return retBytes;
		}

		/// <summary>
		/// Needs at least 3 bytes. Digits are not range-checked, so 0x99 becomes 99 and bypasses
		/// the property limits.
		/// </summary>
		public void SetAsBCD(byte[] bcd)
		{
			m_Seconds = ((bcd[0] & 0xF0) >> 4) * 10;
			m_Seconds += (bcd[0] & 0x0F);

			m_Minutes = ((bcd[1] & 0xF0) >> 4) * 10;
			m_Minutes += (bcd[1] & 0x0F);

			m_Hours = ((bcd[2] & 0xF0) >> 4) * 10;
			m_Hours += (bcd[2] & 0x0F);
		}

		/// <summary>
		/// Parses a string in HH:mm or H:mm format and sets it.
		/// </summary>
		/// <param name="s">Time string to be parsed.</param>
		public void SetFromString(string s)
		{
			try
			{
				// "9:30" has 4 characters and "09:30" has 5. The separator position is not
				// checked.
				if (s.Length == 4)
				{
					m_Hours = Int32.Parse(s.Substring(0, 1));
					m_Minutes = Int32.Parse(s.Substring(2, 2));
				}
				else if (s.Length  == 5)
				{
					m_Hours = Int32.Parse(s.Substring(0, 2));
					m_Minutes = Int32.Parse(s.Substring(3, 2));
				}
				else
				{
					throw new FormatException();
				}
				if (m_Hours < 0 || m_Hours > 23 || m_Minutes < 0 || m_Minutes > 59)
				{
					throw new FormatException();
				}
			}
			catch(Exception)
			{
				// Null input, another length, digits that do not parse and hours or minutes out of
				// range all reset hours and minutes and throw ArgumentException.
				m_Hours = 0;
				m_Minutes = 0;

				throw new ArgumentException("Invalid input string");
			}
		}

		/// <summary>
		/// Sets the time representation from a short
		/// </summary>
		/// <param name="data">The data in two byte format.</param>
		public void SetFromRecordData(byte[] data)
		{
			if(data.Length != 2) {
				return;
			}

			// Little-endian minutes since midnight. For example, 0x2A 0x02 is 554, which gives
			// 9:14. Values of 1440 or more give hours above 23.
			int val = (data[1] << 8) + data[0];
			m_Hours = val / 60;
			m_Minutes = val % 60;
			m_Seconds = 0;
		}

		public byte[] ToRecordData() {
			int val = 0;
			val += m_Minutes;
			// Seconds are dropped. For example, 23:59 is 1439, stored as 0x9F 0x05.
			val += m_Hours * 60;

			byte[] data = new byte[2];
			data[1] = (byte)((val & 0xFF00) >> 8);
			data[0] = (byte)(val & 0xFF);
            return data;
		}

		public override string ToString()
		{
			string s = "";
			if (m_Hours < 10) s += "0";
			s += m_Hours;
			s += ":";
			if (m_Minutes < 10) s += "0";
			s += m_Minutes;

			return s;
		}

		#endregion
	}
}
