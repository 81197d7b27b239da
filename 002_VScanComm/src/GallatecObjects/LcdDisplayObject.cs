using System;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// Operate on the Gallatec-Display of the v-scan
	/// </summary>
	public class LcdDisplayObject: GallatecObject
	{
		/// <summary>
		/// Creates a new LCD Display instance.
		/// </summary>
		/// <param name="address">Gallatec-address of the object.</param>
		/// <param name="commHandler">Is associated with this object.</param>
		public LcdDisplayObject(byte address, P3eCommHandler commHandler): base(OBJECTID_LCDDISPLAY, address, commHandler)
		{
		}

		public bool BacklightOnOff
		{
			set
			{
				// Each switch is sent as a single byte, 1 for on and 0 for off. This pattern
				// repeats in the next two properties.
				byte bval = 0x00;
				if(value)bval = 0x01;
				byte[] propdata = new byte[1];
				propdata[0] = bval;
				SetProperty(PROP_BACKLIGHTONOFF, propdata);
			}
		}

		public bool LedOnOff
		{
			set
			{
				byte bval = 0x00;
				if(value)bval = 0x01;
				byte[] propdata = new byte[1];
				propdata[0] = bval;
				SetProperty(PROP_LEDONOFF, propdata);
			}
		}

		public bool SoundOnOff
		{
			set
			{
				byte bval = 0x00;
				if(value)bval = 0x01;
				byte[] propdata = new byte[1];
				propdata[0] = bval;
				SetProperty(PROP_SOUNDONOFF, propdata);
			}
		}

		/// <summary>
		/// The payload is the line number as one byte, followed by the text's ASCII bytes. A line
		/// number above 255 is truncated by the cast.
		/// </summary>
		public void SetTextLine(int linenr, string Text)
		{
			byte[] ascbytes = Utils.ConvertStringToASCIIBytes(Text);
			byte[] propdata = new byte[ascbytes.Length + 1];
			propdata[0] = (byte)linenr;
			Array.Copy(ascbytes, 0, propdata, 1, ascbytes.Length);
			SetProperty(PROP_TEXTLINE, propdata);
		}

		public string GetTextLine(int linenr)
		{
			byte bval = (byte) linenr;
			byte[] propdata = new byte[1];
			propdata[0] = bval;
			// The reply starts with a 3-byte header before the text. No reply, or a reply of 3
			// bytes or fewer, gives an empty string.
			byte[] retdata = GetProperty(PROP_TEXTLINE, propdata);
			if(retdata != null && retdata.Length > 3)
			{
				byte[] retval = new byte[retdata.Length - 3];
				Array.Copy(retdata, 3, retval, 0, retdata.Length -3);
				return Utils.ByteArrayToString(retval);
			}
			else
			{
				return "";
			}
		}


		#region Properties
		private const byte PROP_BACKLIGHTONOFF = 0x00;
		private const byte PROP_LEDONOFF = 0x01;
		private const byte PROP_SOUNDONOFF = 0x02;
		private const byte PROP_TEXTLINE = 0x03;
		#endregion

		#region Base class implementation
		protected override void OnEventMessageReceived(byte[] msg)
		{
			// not implemented
		}
		#endregion
	}
}
