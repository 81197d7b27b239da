/*
 * Wraps the device keyboard object. KeyInput writes one key code byte, and ReportKey turns key
 * reporting on or off and can read the setting back as a flag.
 */
using P3EDriver;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// Gallatec V5 keyboard class
	/// </summary>
	/// 

	public class KeyboardObject : GallatecObject
	{
		/// <summary>
		/// The values are implicit and count up from 0 at NO_KEY, so inserting a member shifts the
		/// value of every member after it.
		/// </summary>
		public enum Key {NO_KEY, KEY_0, KEY_1, KEY_2, KEY_3, KEY_4, KEY_5, KEY_6, KEY_7, KEY_8, KEY_9, KEY_SCAN, KEY_OK, KEY_BACK, KEY_UP,
							KEY_DOWN, KEY_OK_LP, KEY_BACK_LP, KEY_UP_LP, KEY_START_TRANSFER, KEY_SCAN_DOUBLE_PRESS};

		private const byte	PROP_KEY_INPUT	= 0;
		private const byte	PROP_REPORT_KEY	= 1;

		public	KeyboardObject(byte address, P3eCommHandler commHandler)
			: base((int)V5ObjectTypes.V5_KEYBOARD, address, commHandler)
		{
		}

		/// <summary>
		///		Senad Key Input
		/// </summary>
		public byte KeyInput
		{
			set
			{
				byte[] data = new byte[1];
				data[0] = value;
				SetProperty(PROP_KEY_INPUT, data);
			}
		}

		/// <summary>
		///		Enable/Disable Key Input to Reader Module
		/// </summary>
		public bool ReportKey
		{
			set
			{
				byte report = 0;
				// true is sent as 1 and false as 0.
				if(value == true) report = 1;
				byte [] data = new byte[1];
				data[0] = report;
				SetProperty(PROP_REPORT_KEY, data);
			}
			get
			{
				byte[] resp = GetProperty(PROP_REPORT_KEY);
				// Only a 3-byte reply is decoded, and a non-zero third byte means reporting is on;
				// a null reply or any other length reads as false.
				if(resp != null && resp.Length == 3)
				{
					return resp[2] > 0 ? true : false;
				}
				return false;
			}
		}

		protected override void OnEventMessageReceived( byte[] msg){}
	}
}
