namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// This class is used to retrieve (and optionally set) special information from the 
	/// P3E identity register in GALLATEC
	/// </summary>
	public class IdentityObject : GallatecObject
	{
		
		#region Private variables

		private const byte PROP_CAPABILITIES				= 0x00;
		private const byte PROP_SERIAL_NUMBER				= 0x01;
		private const byte PROP_PRODUCT_NUMBER				= 0x02;
		private const byte PROP_HARDWARE_VERSION_NUMBER		= 0x03;
		private const byte PROP_PRODUCTION_DATE				= 0x04;
		private const byte PROP_VPACK_TYPE					= 0x05;

		#endregion

		#region Public properties

		/// <summary>
		/// Gets capability information in GALLATEC
		/// </summary>
		public int[] Capabilities
		{
			get
			{
				byte[] capabilities = GetProperty(PROP_CAPABILITIES);
				if(capabilities == null || capabilities.Length < 4) return null;
				// The first 2 reply bytes are skipped, and each capability is a big-endian 16-bit
				// value. Example: an 8-byte reply gives 3 values from bytes 2-3, 4-5 and 6-7.
				int[] caps = new int[(capabilities.Length / 2) - 1];
				int ci = 0;
				for(int i = 2; i < capabilities.Length; i += 2) 
				{
					caps[ci] = (capabilities[i] << 8) + (capabilities[i + 1]);
                    ci++;
				}
				return caps;
			}
		}

		/// <summary>
		/// Gets/sets the VPACK type written in GALLATEC
		/// </summary>
		public string VPackType { get { return GetVPackType(); } set { SetVPackType(value); } }

		/// <summary>
		/// Gets/sets the VPACK product number written in GALLATEC
		/// </summary>
		public string VPackProductNumber { get { return GetVPackProductNumber(); } set { SetVPackProductNumber(value); } }

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for setting constant GallatecObject-specific parameters
		/// </summary>
		/// <param name="commHandler">Reference to active P3E communication handler</param>
		public IdentityObject(P3eCommHandler commHandler)
			: base(OBJECTID_IDENTITY, 0, commHandler) { }

		#endregion

		#region Private methods

		private void SetVPackType(string vpacktype)
		{
			// Each char is cast to one byte, so characters above 0xFF lose their upper bits.
			byte[] bytes = new byte[vpacktype.Length];
			for(int i = 0; i < vpacktype.Length; i++)
			{
				bytes[i] = (byte)vpacktype[i];
			}
			SetProperty(PROP_VPACK_TYPE, bytes);
		}

		private string GetVPackType()
		{
			byte[] vpacktype = GetProperty(PROP_VPACK_TYPE);
			if(vpacktype != null)
			{
				string tmp = "";
				// The first 2 reply bytes are skipped, and each further byte becomes one char. A
				// null reply gives an empty string.
				for(int i = 2; i < vpacktype.Length; i++) tmp += (char)vpacktype[i];

				return tmp;
			}
			else return "";
		}


		private void SetVPackProductNumber(string vpackproductnumber)
		{
			// Same one-byte-per-char encoding as SetVPackType.
			byte[] bytes = new byte[vpackproductnumber.Length];
			for(int i = 0; i < vpackproductnumber.Length; i++)
			{
				bytes[i] = (byte)vpackproductnumber[i];
			}
			SetProperty(PROP_PRODUCT_NUMBER, bytes);
		}

		private string GetVPackProductNumber()
		{
			byte[] vpackproductnumber = GetProperty(PROP_PRODUCT_NUMBER);
			if(vpackproductnumber != null)
			{
				string tmp = "";
				for(int i = 2; i < vpackproductnumber.Length; i++) tmp += (char)vpackproductnumber[i];

				return tmp;
			}
			else return "";
		}


		#endregion

		/// <summary>
		/// Handles all event assigned messages and enqueues it in the message queue
		/// </summary>
		/// <param name="msg">The message to handle</param>
		protected override void OnEventMessageReceived(byte[] msg)
		{			
		}
	}
}
