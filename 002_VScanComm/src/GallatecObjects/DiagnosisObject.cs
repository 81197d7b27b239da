/*
 * Wraps the device diagnosis object. Reset and DisplayTest each write a single byte, RamTest reads
 * a result, and OnMessageRejected tells callers when the device reports a rejected message. Adding
 * a handler also hooks MessageReceived onto the comm handler's DataReceived, and removing a
 * handler unhooks it, so every add should be matched by a remove.
 */
using P3EDriver;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// Gallatec V5 diagnosis class
	/// </summary>
	public delegate void MessageRejectedHandler();


	public class DiagnosisObject : GallatecObject
	{
		private const byte	PROP_RESET				= 0;
		private const byte	PROP_EVENTOVERFLOW		= 1;
		public const byte	PROP_MESSAGEREJECTED	= 2;
		private const byte	PROP_RESETCAUSE			= 3;
		private const byte	PROP_WATCHDOGTEST		= 4;
		private const byte	PROP_FLAGDEBUGMESSAGE	= 5;
		private const byte	PROP_RAMTEST			= 6;
		private const byte	PROP_DISPLAY_TEST		= 7;

		private MessageRejectedHandler m_MessageRejected;

		public	DiagnosisObject(byte address, P3eCommHandler commHandler)
			: base((int)V5ObjectTypes.V5_DIAGNOSIS, address, commHandler)
		{
		}
		/// <summary>
		///		Reset Gallatec
		/// </summary>
		public byte Reset
		{
			set
			{
				byte[] data = new byte[1];
				data[0] = value;
				SetProperty(PROP_RESET, data);
			}
		}
		

		/// <summary>
		///		Run ram test
		/// </summary>
		/// <returns>True if ok, otherwise false</returns>
		public bool RamTest()
		{
			byte[] resp = GetProperty(PROP_RAMTEST);
			// A 3-byte reply counts as passed when its third byte is non-zero; any other reply
			// gives false.
			if(resp != null && resp.Length == 3)
			{
				return resp[2] > 0 ? true : false;
			}
			return false;
		}
		/// <summary>
		///		Set display test
		/// </summary>
		public byte DisplayTest
		{
			set
			{
				byte[] tmp = new byte[1];
				tmp[0] = value;
				SetProperty(PROP_DISPLAY_TEST, tmp);
			}
		}

		private void MessageReceived(byte[] msg)
		{
			// Reacts only to messages whose first byte is this object's address and whose second
			// byte, with its top two bits masked off by 0x3f, equals PROP_MESSAGEREJECTED.
			if(msg[0] == m_ObjectAddress && (msg[1] & 0x3f) == PROP_MESSAGEREJECTED)
				if (m_MessageRejected != null)
				{
					m_MessageRejected();
				}
		}

		/// <summary>
		/// Left empty; rejected messages reach callers through MessageReceived instead.
		/// </summary>
		protected override void OnEventMessageReceived( byte[] msg)
		{
		}

		public event MessageRejectedHandler OnMessageRejected
		{			
			add
			{
				this.m_MessageRejected += value;
				base.m_commHandler.DataReceived+= new P3EDriver.P3ESerialDriver.DataReceivedEventHandler(MessageReceived);				
			}
			remove
			{
				this.m_MessageRejected -= value;
				base.m_commHandler.DataReceived-= new P3EDriver.P3ESerialDriver.DataReceivedEventHandler(MessageReceived);				
			}
		}

	}
}
