using P3EDriver;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// Gallatec communication RS-232 class
	/// </summary>
	public class CommRs232Object : GallatecObject
	{
		//setup bit rate data query - write
		protected const byte	PROP_BIT_RATE	= 0;

		public	CommRs232Object(byte address, P3eCommHandler commHandler) : base((int)V5ObjectTypes.V5_COMM_RS232, address, commHandler){}
		
		/// <summary>
		/// Set dignostic remote bit rate property
		/// </summary>
		public int DiagnosticRemoteBitRate
		{
			// Sent as 4 bytes, low byte first. For example, 9600 becomes {0x80, 0x25, 0x00, 0x00}.
			set
			{
				byte[] resp = new byte[4];
				resp[0] = (byte)(value & 0xff);
				resp[1] = (byte)((value & 0xff00) >> 8);
				resp[2] = (byte)((value & 0xff0000) >> 16);
				resp[3] = (byte)((value & 0xff000000) >> 24);
				SetProperty(PROP_BIT_RATE, resp);
			}
		}

		/// <summary>
		/// Set remote application bit rate property
		/// </summary>
		public int RemoteApplicationBitRate
		{
			set
			{
				// Uses the same property as DiagnosticRemoteBitRate, but prefixes the 4
				// little-endian rate bytes with 0x01.
				byte[] data = new byte[5];
				data[0] = 0x01;
				data[1] = (byte)(value & 0xff);
				data[2] = (byte)((value & 0xff00) >> 8);
				data[3] = (byte)((value & 0xff0000) >> 16);
				data[4] = (byte)((value & 0xff000000) >> 24);
				SetProperty(PROP_BIT_RATE, data);
			}
		}

		protected override void OnEventMessageReceived( byte[] msg) { }
	}
}
