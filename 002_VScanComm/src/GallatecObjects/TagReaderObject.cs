/*
 * Wraps the device object that loads and reports the application program. LoadState reads and
 * writes a one-byte state taken from the LS_ constants, and LoadRecord sends one block of program
 * data. The two name getters read six ASCII characters each. Replies carry two leading bytes
 * before the data, and each getter skips them.
 */
using System;
using System.Text;
using P3EDriver;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// V5 Configuration Tag reader class
	/// </summary>
	public class TagReaderObject : GallatecObject
	{
		private const byte	PROP_LOADSTATE					= 0;
		private const byte	PROP_LOADRECORD					= 1;
		private const byte	PROP_PROGRAM_NAME_AND_VERSION	= 2;
		private const byte	PROP_BOOT_PROGRAM_NAME_AND_VERSION	= 3;
		private const byte	PROP_PRODUCTION_INFO			= 4;
		private const byte	PROP_ERROR						= 5;
		private const byte	PROP_MAXIMUM_HF_POWER_LEVEL		= 6;
		private const byte	PROP_MODE						= 7;
		private const byte	PROP_ELECTRICAL_VALUES			= 8;

		public	TagReaderObject(byte address, P3eCommHandler commHandler)
			: base((int)V5ObjectTypes.V5_TAGREADER, address, commHandler)
		{
		}
		/// <summary>
		/// These are the load-state values exchanged through PROP_LOADSTATE. 0xff is not one of
		/// them and is what LoadState returns for a bad reply.
		/// </summary>
		public const byte LS_EMPTY = 0x00;
		public const byte LS_BEINGLOADED = 0x01;
		public const byte LS_NOTACTIVE  = 0x02;
		public const byte LS_ACTIVE  = 0x03;
		public const byte LS_ERASED = 0x04;


		/// <summary>
		///		Get application handler state property
		/// </summary>
		public byte LoadState
		{
			get
			{
				byte[] resp = GetProperty(PROP_LOADSTATE);
				// A 3-byte reply is needed; any other reply yields 0xff.
				if(resp != null && resp.Length == 3)
				{
					return resp[2];
				}
				else
					return 0xff;
			}
			set
			{
				byte[] tmp = new byte[1];
				tmp[0] = value;
				SetProperty(PROP_LOADSTATE, tmp);
			}
		}

		/// <summary>
		///		Write application loaddata property
		/// </summary>
		public byte[] LoadRecord
		{
			set
			{
				// The byte array is passed on as given, with no length check here.
				SetProperty(PROP_LOADRECORD, value);
			}
		}

		/// <summary>
		///		Read program name and version
		/// </summary>
		/// <returns>Program name and version</returns>
		public string ProgNameAndVersion
		{
			get
			{
				byte[] resp = GetProperty(PROP_PROGRAM_NAME_AND_VERSION);
				// An 8-byte reply has its bytes 2 to 7 decoded as ASCII; otherwise the placeholder
				// "?.??" is returned.
				if(resp != null && resp.Length == 8)
				{
					byte[] b = new byte[6];
					Array.Copy(resp, 2, b, 0, 6);
					return Encoding.ASCII.GetString(b);
				}
				return "?.??";
			}
		}
		public string BootProgNameAndVersion
		{
			get
			{
				byte[] resp = GetProperty(PROP_BOOT_PROGRAM_NAME_AND_VERSION);
				if(resp != null && resp.Length == 8)
				{
					byte[] b = new byte[6];
					Array.Copy(resp, 2, b, 0, 6);
					return Encoding.ASCII.GetString(b);
				}
				return "?.??";
			}
		}


		protected override void OnEventMessageReceived( byte[] msg)
		{
		}
	}
}
