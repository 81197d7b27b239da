/*
 * Reads and writes a device object's application firmware properties through the inherited
 * GetProperty and SetProperty, choosing each property by one of the PROP_ byte codes. The text
 * getters skip the first two reply bytes and turn every remaining byte into one char. LoadState
 * and LoadResult instead check the reply length, take the byte at index 2, and fall back to 0xFF.
 * The setters pass their value, converted to bytes where needed, to SetProperty.
 */
namespace VScanComm.GallatecObjects
{
    public class ApplFirmwareObject : GallatecObject
    {
        const byte PROP_LOADSTATE = 0x00;  	//L_state;
        const byte PROP_LOADRECORD = 0x01;  //L_record;
        const byte PROP_APPNAME = 0x02;     //Appl_name[MISO_LENGTH]; [APPL_NAME_LENGTH-1:0];
        const byte PROP_APPDATE = 0x03;     //Appl_date[9];
        const byte PROP_APPVERSION = 0x04;  //Appl_version[5];
        const byte PROP_LOADRESULT = 0x05;  //Loadresult;    L_result; 
        const byte PROP_UPROC_LIST = 0x06;  //List of microcontrollers; Uproc_list[3]; //[UPROC_LIST_LENGTH-1:0];
        const byte PROP_NOTUSED = 0x07;     //byte
        const byte PROP_PACKAGE_VERSION = 0x08;  //Package_version[5]

        /// <summary>
        /// PackageVersion returns this when no reply arrives; Name, Date and Version return null in
        /// that case.
        /// </summary>
        public const string NO_APPLICATION = "?.??";

        /// <summary>
        /// These are the values the LoadState getter can return, apart from its 0xff fallback.
        /// </summary>
        public const byte LS_EMPTY = 0;         //L_state empty
        public const byte LS_BEINGLOADED = 1;   //L_state being loaded
        public const byte LS_NOTACTIVE = 2;     //L_state not active (=> try another file to be loaded!)
        public const byte LS_ACTIVE = 3;        //L_state active



        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="address">Destination address.</param>
        /// <param name="commHandler">P3Ecommhandler</param>
        public ApplFirmwareObject(byte address, P3eCommHandler commHandler) : base(OBJECTID_APPLICATION_FIRMWARE, address, commHandler)
        {
        }

        /// <summary>
        /// Application loading state.
        /// </summary>
        public byte LoadState
        {

            // Tries up to three times for a 3-byte reply. The state is the byte at index 2; with
            // no such reply it is 0xff, which ApplicationLoader treats as "no answer".
            get
            {
                byte[] state = null;
                int tries = 3;
                do
                {
                    state = GetProperty(PROP_LOADSTATE);
                }
                while ((state == null || state.Length != 3) && --tries > 0);
                if (state == null || state.Length != 3)
                    return 0xff;
                return state[2];
            }
            set
            {
                // The state is sent as a one-byte payload.
                byte[] val = new byte[1];
                val[0] = value;

                SetProperty(PROP_LOADSTATE, val);
            }
        }
        /// <summary>
        /// Application loading record.
        /// </summary>
        public byte[] LoadRecord
        {

            set
            {
                // The array is sent unchanged as the payload.
                SetProperty(PROP_LOADRECORD, value);
            }
        }

        public byte[] GetLoadRecord(byte[] address)
        {
            // The reply is returned as received, without skipping the first two bytes as the text
            // getters do; address is passed on to GetProperty.
            return GetProperty(PROP_LOADRECORD, address);
        }

        /// <summary>
        /// Application name.
        /// </summary>
        public string Name
        {

            get
            {
                byte[] temp = GetProperty(PROP_APPNAME);
                if (temp != null)
                {
                    string val = "";
                    // Starting at 2 skips the reply's first two bytes, so a reply of two bytes or
                    // fewer gives an empty string, not null.
                    for (int i = 2; i < temp.Length; i++)
                    {
                        // Each byte becomes the char with the same code, from 0 to 255.
                        val += (char)temp[i];
                    }
                    return val;
                }
                return null;
            }
        }
        /// <summary>
        /// Application build date.
        /// </summary>
        public string Date
        {

            get
            {
                byte[] temp = GetProperty(PROP_APPDATE);
                if (temp != null)
                {
                    string val = "";
                    for (int i = 2; i < temp.Length; i++)
                    {
                        val += (char)temp[i];
                    }
                    return val;
                }
                return null;
            }
        }
        /// <summary>
        /// Application version.
        /// </summary>
        public string Version
        {

            get
            {
                byte[] temp = GetProperty(PROP_APPVERSION);
                if (temp != null)
                {
                    string val = "";
                    for (int i = 2; i < temp.Length; i++)
                    {
                        val += (char)temp[i];
                    }
                    return val;
                }
                return null;
            }
        }
        public byte LoadResult
        {
            get
            {
                byte[] temp = GetProperty(PROP_LOADRESULT);
                // Only a 4-byte reply counts, and the result is its byte at index 2; a null or
                // other-length reply gives 0xFF.
                if (temp != null && temp.Length == 4)
                {
                    return temp[2];
                }
                return 0xFF;

            }
        }

        /// <summary>
        /// Software package version.
        /// </summary>
        public string PackageVersion
        {
            get
            {
                byte[] temp = GetProperty(PROP_PACKAGE_VERSION);
                if (temp != null)
                {
                    string val = "";
                    for (int i = 2; i < temp.Length; i++)
                    {
                        val += (char)temp[i];
                    }
                    return val;
                }
                else
                {
                    return NO_APPLICATION;
                }
            }
            set
            {
                // Values of any other length are dropped without notice: "1.2" sends nothing,
                // while "1.02" is converted by Utils.ConvertStringToASCIIBytes and sent.
                if (value.Length == 4)
                {
                    byte[] temp = Utils.ConvertStringToASCIIBytes(value);
                    SetProperty(PROP_PACKAGE_VERSION, temp);
                }

            }
        }

        protected override void OnEventMessageReceived(byte[] msg)
        {
        }
    }
}
