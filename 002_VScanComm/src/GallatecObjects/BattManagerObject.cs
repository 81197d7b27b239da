using System;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// Operate on the Battery manager of the v-scan
	/// </summary>
	public class BattManagerObject: GallatecObject
	{

		#region Properties
		private const byte PROP_LOADSTATE = 0x00;
		private const byte PROP_LOADRECORD = 0x01;
		private const byte PROP_VERSION = 0x02;
		private const byte PROP_STATUS = 0x03;
		private const byte PROP_PERCENTAGE = 0x04;
		private const byte PROP_BATTERY_VOLTAGE = 0x05;
		private const byte PROP_ADAPTER_VOLTAGE = 0x06;
		private const byte PROP_BATT_MEM = 0x07;
		private const byte PROP_BATT_OBJECT = 0x08;
		#endregion
		/// <summary>
		/// Creates a new instance of this Object
		/// </summary>
		/// <param name="address">Gallatec-address of instance</param>
		/// <param name="commHandler">that is associated with this object.</param>
		public BattManagerObject(byte address, P3eCommHandler commHandler):base(OBJECTID_BATTERY_MANAGER, address, commHandler)
		{
		}

		public byte LoadState
		{
			// 0xFF means there was no reply or the reply had an unexpected length. The other
			// single-byte getters below return 0 in that case, so 0 cannot be told apart from a
			// real zero reading.
			get
			{
				byte[] data = GetProperty(PROP_LOADSTATE);
				if(data != null)
				{
					if(data.Length == 3)
						return data[2];//Remove the 2 bytes of packettype and address
				}
				return 0xFF;
			}
		}

		public byte[] LoadRecord
		{
			set
			{
				SetProperty(PROP_LOADRECORD, value);
			}
		}

		public string Version
		{
			get
			{
				// Every byte after the 2-byte header becomes one character. Returns null if there
				// was no reply.
				byte[] data = GetProperty(PROP_VERSION);
				if(data != null)
				{
					string retval = "";
					for(int i = 2; i < data.Length; i++)
					{
						retval += (char)data[i]; // i=2 to remove the 2 bytes of packettype and address
					}
					return retval;
				}
				return null;
			}
		}

		public byte Status
		{
			get
			{
				byte[] data = GetProperty(PROP_STATUS);
				if(data != null)
				{
					if(data.Length == 3)
						return data[2];//Remove the 2 bytes of packettype and address
				}
				return 0;
			}
		}

		public byte Percentage
		{
			get
			{
				byte[] data = GetProperty(PROP_PERCENTAGE);
				if(data != null)
				{
					if(data.Length == 3)
						return data[2];//Remove the 2 bytes of packettype and address
				}
				return 0;
			}
		}

		public byte BatteryVoltage
		{
			get
			{
				byte[] data = GetProperty(PROP_BATTERY_VOLTAGE);
				if(data != null)
				{
					if(data.Length == 3)
						return data[2];//Remove the 2 bytes of packettype and address
				}
				return 0;
			}
		}

		public byte AdapterVoltage
		{
			get
			{
				byte[] data = GetProperty(PROP_ADAPTER_VOLTAGE);
				if(data != null)
				{
					if(data.Length == 3)
						return data[2];//Remove the 2 bytes of packettype and address
				}
				return 0;
			}
		}

		public byte[] Mem
		{
			get
			{
				byte[] data = GetProperty(PROP_BATT_MEM);
				if(data != null)
				{
					// Accepts replies of 3 to 6 bytes, which is 1 to 4 payload bytes. Any other
					// length gives null.
					if(data.Length <= 6 && data.Length >= 3)
					{
						int datalen = data.Length -2;
						byte[] retdata = new byte[datalen];
						Array.Copy(data, 2, retdata, 0, datalen);
						return retdata;
					}
				}
				return null;
			}
			set
			{
				SetProperty(PROP_BATT_MEM, value);
			}
		}

		public BatteryObjectType BatteryObject
		{
			// Returns null when there is no reply. A reply shorter than 2 bytes makes the array
			// length negative, which throws.
			get
			{
				byte[] data = GetProperty(PROP_BATT_OBJECT);
				BatteryObjectType retVal = new BatteryObjectType();

				if(data != null)
				{
					int datalen = data.Length -2;
					byte[] retData = new byte[datalen];
					Array.Copy(data, 2, retData, 0, datalen);
					retVal.SetValues(retData);

					return retVal;
				}
				return null;
			}
		}

		protected override void OnEventMessageReceived(byte[] msg)
		{
			// not implemented
		}
	}
}
