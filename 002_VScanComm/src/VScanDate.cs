using System;

namespace VScanComm
{
	/// <summary>
	/// Day and month are zero-based. The year is a full year, kept between 1900 and 2099 by the
	/// setter.
	/// </summary>
	public class VScanDate {
        /// Number of days from year 0 up to 1-1-1960.
        const int START_DATE_1960 = 715890;
        const int DAYS_IN_YEAR = 365;
        const int DAYS_IN_LEAP_YEAR = 366;
        const int DAYS_IN_FOUR_YEAR = 1461;

		/// <summary>
		/// Cumulative day offsets at the start of each month in a non-leap year.
		/// </summary>
		int[] Months2DaysTable={0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334};

		public VScanDate()
		{
			m_Day = 0;
			m_Month = 0;
			m_Year = 1900;
		}
		
		// day is [0..30]
		int m_Day;
		public int Day {
			get {
				return(m_Day);
			}
			set {
				if(value>=0 && value<=30)
					m_Day=value;
			}
		}
		
		// month is [0..11]
		int m_Month;
		public int Month {
			get {
				return(m_Month);
			}
			set {
				if(value>=0 && value <=11)
					m_Month=value;
			}
		}
		
		int m_Year;
		public int Year {
			get {
				return(m_Year);
			}
			set {
				if(value>=1900 && value <=2099)
					m_Year=value;
			}
		}

		// converters
		public byte[] GetAsBCD() {
			// Packed decimal: byte 0 holds the day, byte 1 the month, byte 2 the last two digits
			// of the year, and byte 3 the century flag (1 for the 1900s, 0 for the 2000s). For
			// example, 1985 gives 0x85 with flag 1.
			byte[] val=new byte[4];
			
			val[0]=(byte) ((m_Day/10)<<4);
			val[0]|=(byte) (m_Day%10);
			val[1]=(byte) ((m_Month/10)<<4);
			val[1]|=(byte) (m_Month%10);

			if(m_Year>=1900 && m_Year <=1999) {
				val[2]=(byte) (((m_Year-1900)/10)<<4);
				val[2]|=(byte) ((m_Year-1900)%10);
				val[3]=1;
			}
			else if(m_Year>=2000 && m_Year <=2099) {
				val[2]=(byte) (((m_Year-2000)/10)<<4);
				val[2]|=(byte) ((m_Year-2000)%10);
				val[3]=0;
			}
			
			return(val);
		}

		public void SetAsBCD(byte[] bcd) {
			// The day and month are taken as stored, so they stay zero-based just like the packed
			// bytes written by GetAsBCD.
			m_Day=((bcd[0] & 0xf0)>>4)*10;
			m_Day+=(bcd[0] & 0x0f);
			
			m_Month=((bcd[1] & 0xf0)>>4)*10;
			m_Month+=(bcd[1] & 0x0f);
			
			m_Year=((bcd[2] & 0xf0)>>4)*10;
			m_Year+=(bcd[2] & 0x0f);
			
			// the year in bcd is given as 0-99, the fourth byte selects the century
			if(bcd[3]==0)
				m_Year+=2000;
			else if (bcd[3]==1)
				m_Year+=1900;
		}

                
		public void SetFromRecordData(byte[] data) {
			if(data.Length!=2)
				return;
			
			// The date information is a 2 byte integer in little endian format,
			// the number of days since 1 jan 1960.
			int daysSince1960=(data[1]<<8)+data[0];
            
			Int32 days=daysSince1960+START_DATE_1960;
			// 1461 days in the four years period 1960-1963
			Int32 yearcounter=(days/DAYS_IN_FOUR_YEAR)*4;
			// Remove the packets of four years 
			days-=((days/DAYS_IN_FOUR_YEAR)*DAYS_IN_FOUR_YEAR);
			// Then remove the leap year that starts the packet and the number of 365day years
			int leap=days<DAYS_IN_LEAP_YEAR ? 1 : 0;
			if(leap==0) {
				days-=DAYS_IN_LEAP_YEAR;
				yearcounter+=1+days/DAYS_IN_YEAR;
				days-=((days/DAYS_IN_YEAR)*DAYS_IN_YEAR);
			}
            
			int find_month=0;
            
			for(int i=11;i>=0;i--) {
				// from March on, a leap year has one day more
				int offset=Months2DaysTable[i]+(i>=2 ? leap : 0);
				if(days>=offset) {
					find_month=i;
					days-=offset;
					break;
				}
			}
			int find_day=days;
            
			m_Year=yearcounter;
			m_Month=find_month;
			m_Day=find_day;
		}

		/// <summary>
		/// The inverse of SetFromRecordData using the same block arithmetic; the result is
		/// truncated to 16 bits.
		/// </summary>
		public byte[] ToRecordData() {

			int day=0;
            
			day+=m_Day; // the day of month
			day+=Months2DaysTable[m_Month]; // the offset into the year
			if(m_Month>=2 && m_Year%4==0) day++; // the 29th of February of a leap year
            
			day+=(m_Year/4)*DAYS_IN_FOUR_YEAR; // the rest of the four year periods
			if(m_Year%4>0) day+=DAYS_IN_LEAP_YEAR+(m_Year%4-1)*DAYS_IN_YEAR; // the possibly unfinished four year period, which starts with a leap year
			             
			// Remove the bias in dates up to 1960
			day-=START_DATE_1960;

			byte[] d=new byte[2];
			d[1]=(byte) ((day & 0xff00)>>8);
			d[0]=(byte) ((day & 0x00ff));

			return d;
		}

		// returns success if the string is correct
		public bool SetFromString(string s) {

			try {
				char[] separators={'/', '-'};
				int index1 = s.IndexOfAny(separators);
				int index2 = s.LastIndexOfAny(separators);

				if ((index1 < 0) || (index2 < 0))
				{
					this.m_Day = 0;
					this.m_Month = 0;
					this.m_Year = 1960;
					return (false);
				}
				else
				{
					// A first separator at position 2 or earlier means the string starts with the
					// day rather than the year.
					if (index1 <= 2) 
					{
						this.m_Day = Int32.Parse(s.Substring(0,index1))-1;
						this.m_Month = Int32.Parse(s.Substring(index1+1,index2-index1-1))-1;
						this.m_Year = Int32.Parse(s.Substring(index2+1,4));
					}
					else 
					{
						this.m_Year = Int32.Parse(s.Substring(0,index1));
						this.m_Month = Int32.Parse(s.Substring(index1+1,index2-index1-1))-1;
						this.m_Day = Int32.Parse(s.Substring(index2+1,2))-1;
					}
				}
			}
			catch (Exception e) {
				m_Day=0;
				m_Month=0;
				m_Year=1960;
				throw (new System.ArgumentException("Invalid input string"));
			}
			return(true);
		}

		public override string ToString() {

			return ToStringYYMMDD();
		}

		public string ToStringYYMMDD() {
			string s="";
			// Years before 1970 give an empty string.
			if(m_Year>=1970) {
				s+=m_Year;
				// add in with - as the separator in case of SQL server possibility.
				s+="-";
				if((m_Month+1)<10) {
					s+="0";
				}
				s+=m_Month+1;

				s+="-";
				if((m_Day+1)<10) {
					s+="0";
				}
				s+=m_Day+1;
			}
			return s;
		}
	}
}
