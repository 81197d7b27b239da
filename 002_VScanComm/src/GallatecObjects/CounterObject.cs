using System;
using P3EDriver;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// Gallatec V5 Counters class
	/// </summary>
	public class CounterObject : GallatecObject
	{
		//return value to timerPoll
		protected const byte	PROP_STATUS		= 0;

		//preset data write
		protected const byte	PROP_NO_OF_CNT	= 1;
		protected const byte	PROP_PRESET_VAL	= 2;
		protected const byte	PROP_PRESET		= 3;


		/// <summary>
		///			Constructor
		/// </summary>
		/// <param name="address"></param>
		/// <param name="commHandler"></param>
		public	CounterObject(byte address, P3eCommHandler commHandler)
			: base((int)V5ObjectTypes.V5_COUNTERS, address, commHandler)
		{
		}

		/// <summary>
		///		Set preset value to limit counter
		/// </summary>
		public byte LimitCounterId
		{
			// Sent as a single byte to PROP_NO_OF_CNT.
			set
			{
				byte[] tmp = new byte[1];
				tmp[0] = value;
				SetProperty(PROP_NO_OF_CNT, tmp);
			}
		}

		/// <summary>
		///		Set preset value to limit counter
		/// </summary>
		public Int16 LimitCountValue
		{
			// Sent low byte first. For example, 300 becomes {0x2C, 0x01}.
			set
			{
				byte[] data = new byte[2];
				data[0] = (byte)(value & 0xff);
				data[1] = (byte)((value & 0xff00) >> 8);
				SetProperty(PROP_PRESET_VAL, data);
			}
		}

		/// <summary>
		///		Start current preset
		///		Sets the current preset limit to "limit" and flips value to receiver
		/// </summary>
		public byte LimitStart
		{
			set
			{
				byte[] data = new byte[1];
				data[0] = value;
				SetProperty(PROP_PRESET, data);
			}
		}

		/// <summary>
		///		Read counter status property
		/// </summary>
		/// <returns>0=no reached, 1=reached once, -1 error</returns>
		public int GetStatus()
		{
			byte[] resp = GetProperty(PROP_STATUS);
			if (resp != null && resp.Length == 3)
			{
				return resp[2];
			}
			return -1;			
		}
		

		protected override void OnEventMessageReceived( byte[] msg) { }
	}
}
