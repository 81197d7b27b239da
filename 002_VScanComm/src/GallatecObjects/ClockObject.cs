/*
 * Wraps the device clock object. Time and date are sent as BCD through SetProperty. They are read
 * back through GetProperty, where the first two reply bytes are skipped and the rest become a
 * VScanTime or VScanDate.
 */
using P3EDriver;
using VScanComm.GallatecObjects;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// Gallatec V5 clock class
	/// </summary>
	public class ClockObject : GallatecObject
	{
		private const byte	PROP_TIME	= 0;
		private const byte	PROP_DATE	= 1;

		public ClockObject(byte address, P3eCommHandler commHandler) : base((int)V5ObjectTypes.V5_CLOCK, address, commHandler)
		{
		}

		/// <summary>
		///		Set current time 
		/// </summary>
		public VScanTime CurrentTime
		{
			set 
			{
				SetProperty(PROP_TIME, value.GetAsBCD());							 
			}
			get
			{
				byte[] tmp;
				byte[] bcd = GetProperty(PROP_TIME);
				// Only a 5-byte reply is decoded, and its last three bytes hold the BCD time; a
				// null reply or any other length returns null.
				if(bcd != null && bcd.Length == 5)
				{
					VScanTime time = new VScanTime();
					tmp = new byte[3];
					tmp[0]=bcd[2];
					tmp[1]=bcd[3];
					tmp[2]=bcd[4];
					time.SetAsBCD(tmp);
					return time;
				}
				return null;
			}
		}

		public VScanDate CurrentDate
		{
			set
			{
				SetProperty(PROP_DATE, value.GetAsBCD());
			}
			get
			{
				byte[] tmp;
				byte[] bcd = GetProperty(PROP_DATE);
				// Only a 6-byte reply is decoded, and its last four bytes hold the BCD date; any
				// other reply returns null.
				if(bcd != null && bcd.Length == 6)
				{
					VScanDate date = new VScanDate();
					tmp = new byte[4];
					tmp[0]=bcd[2];
					tmp[1]=bcd[3];
					tmp[2]=bcd[4];
					tmp[3]=bcd[5];
					date.SetAsBCD(tmp);
					return date;
				}
				return null;
			}
		}


		protected override void OnEventMessageReceived( byte[] msg){}
	}
}
