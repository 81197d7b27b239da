/*
 * Exposes the device's boot firmware name, build date and version as strings, each read on demand
 * through the base object's GetProperty with its own property code.
 */
using System;

namespace VScanComm.GallatecObjects
{
	public class BootFirmwareObject : GallatecObject
	{
		private const byte PROP_KERNEL_NAME		    = 0x00;
		private const byte PROP_KERNEL_DATE		    = 0x01;
		private const byte PROP_KERNEL_VERSION		= 0x02;

		/// <summary>
		/// Constructor
		/// </summary>
        public BootFirmwareObject(byte address, P3eCommHandler commHandler)
            : base(OBJECTID_BOOT_FIRMWARE, address, commHandler)
		{
		}

		/// <summary>
		/// Identification string of the firmware
		/// </summary>
		public string Name
		{
			get
			{
				byte[] data = GetProperty(PROP_KERNEL_NAME);
				if(data != null)
				{
					string result = "";
					// A null reply gives null; otherwise the first two bytes are skipped and each
					// later byte becomes one character, so a 7-byte reply yields a 5-character
					// string.
					for(int i=2; i < data.Length; i++)
					{
						result += (char)data[i];
					}
					return result;
				}
				else
				{
					return null;
				}
			}
		}
		/// <summary>
		/// Date of firmware build
		/// </summary>
		public string Date
		{
			get
			{
				byte[] data = GetProperty(PROP_KERNEL_DATE);
				if(data != null)
				{
					string result = "";
					// Same decoding as Name: one character per byte from index 2 on.
					for(int i=2; i < data.Length; i++)
					{
						result += (char)data[i];
					}
					return result;
				}
				else
				{
					return null;
				}
			}
		}
		/// <summary>
		/// Version descriptionstring
		/// </summary>
		public string Version
		{
			get
			{
				byte[] data = GetProperty(PROP_KERNEL_VERSION);
				if(data != null)
				{
					string result = "";
					// Same decoding again, so an empty text still needs the two leading bytes.
					for(int i=2; i < data.Length; i++)
					{
						result += (char)data[i];
					}
					return result;
				}
				else
				{
					return null;
				}
			}
		}

		protected override void OnEventMessageReceived(byte[] msg)
		{
			//not used
		}
	}
}
