namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// This is a class representing the Antenna GALLATEC OBJECT. The object handles power settings
	/// and HF ON/OFF control
	/// </summary>
	public class AntennaObject : GallatecObject
	{

		#region Constructors

		/// <summary>
		/// Sets the specific GallatecObject parameters
		/// </summary>
		/// <param name="address">P3E address of OBJECT</param>
		/// <param name="commHandler">Reference to active P3E communication handler</param>
		public AntennaObject(byte address, P3eCommHandler commHandler)
			: base(OBJECTID_ANTENNA, address, commHandler) { }
		#endregion

		#region Public properties

		/// <summary>
        /// Sets HF ON/OFF information
		/// </summary>
        public bool HfOnOff { set { SetHfOnOff(value); } }

		#endregion

		#region Private variables

		/// <summary>
		/// Written as a single byte: 1 switches the field on, 0 switches it off.
		/// </summary>
		private const byte PROP_HF_ON_OFF		= 0x0C;
		
		#endregion

		#region Private methods

        /// <summary>
        /// Sets HF On/Off state in device
        /// </summary>
        /// <param name="val">Indicating whether HF is to be ON(true) or OFF(false)</param>
        private void SetHfOnOff(bool val)
		{
			byte onOff = 0;
			if(val) onOff = 1;

			byte[] propvals	= new byte[1]; 

			propvals[0] = onOff;

            // The setter returns nothing, and the result of SetProperty is not passed on.
            SetProperty(PROP_HF_ON_OFF, propvals);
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
