using System;


namespace VScanComm.GallatecObjects
{
    /// <summary>
    /// This class is a type handler for Battery status data from the device.
    /// Currently the ToString() reutrns tab delimited string with battery status
    /// information.
    /// </summary>
    public class BatteryObjectType
    {
        /// <summary>
        /// Charge state enumeration.
        /// </summary>
        public enum ChargeState
        {
            NOT_CHARGING = 0x00,
            FASTCHARGING = 0x01,
            FASTCHARGING_PAUSED = 0x02,
            TRICKLECHARGING = 0x03,
            CHARGEREADY = 0x04,
            CRITICAL = 0x05,
            DEFECT = 0x06,
            UNKNOWN = 0x07,
            IDLE = 0x08
        }

        /// <summary>
        /// Charge state flags enumeration,not used currently.
        /// </summary>
        public enum ChargeStateFlags
        {
            /// <summary>
            /// The low nibble holds error codes, not single bits. For example 0x03 is its own code
            /// and is not 0x01 combined with 0x02.
            /// </summary>
            ERROR_FLAGS = 0x0F,                     //Critical faults, cannot continue charging...
            TEMPINCREASE_FLAG = 0x01,               //Battery temperature increasing too fast..
            TEMPMINIMUM_FLAG = 0x02,                //Battery temperature too low for charging..
            TEMPMAXIMUM_FLAG = 0x03,                //Battery temperature too high for charging..
            VOLTMAXIMUM_FLAG = 0x04,                //Battery voltage normal max reached/normand too high (overflow)
            VOLTDROP_FLAG = 0x08,                   //Battery voltage dropped ended charging..
            CHARGETIMEMAX_FLAG = 0x09,              //Maximum charging time reached..timer overflow..

            CHARGING_FLAGS = 0xF0,                  //Charging never started or stopped....non-critical flags...

            TRICKLECHARGE_FLAG = 0x10,              //Just trickle charging...
            FASTCHARGE_FLAG = 0x20,                 //Doing the fast charge...
            DONOTCHARGE_FLAG = 0x40,                //Do not charge now, it will be started later..
            STOPCHARGE_FLAG = 0x80                  //Stop charging for any reason...
        }

        /// <summary>
        /// Unregulated power voltage.
        /// </summary>
        public Int16 batt_ubatt;
        /// <summary>
        /// Regulated power voltage.
        /// </summary>
        public Int16 batt_uin;
        /// <summary>
        /// Battery state as byte( bits correspond to battery flags)
        /// </summary>
        public byte batt_state;
        /// <summary>
        /// Battery charge percentage
        /// </summary>
        public byte percentage;
        /// <summary>
        /// Battery charge cycles counter
        /// </summary>
        public Int16 icount;
        /// <summary>
        /// Battery Temperature
        /// </summary>
        public Int16 temp_batt;
        /// <summary>
        /// Device(vscan) temperature
        /// </summary>
        public Int16 temp_vscan;
        /// <summary>
        /// Total current used by the device
        /// </summary>
        public Int16 current_used;
        /// <summary>
        /// Auto discharge count
        /// </summary>
        public Int16 auto_discharge;
        /// <summary>
        /// Battery voltage as float..
        /// </summary>
        public Single voltage;
        /// <summary>
        /// Battery voltege drop
        /// </summary>
        public Single voltdrop;
        /// <summary>
        /// Battery charging state.
        /// </summary>
        public ChargeState status;
        /// <summary>
        /// Battery charging current.
        /// </summary>
        public Int16 icharge;


        /// <summary>
        /// Method for setting the values for this type. Used internally.
        /// </summary>
        /// <param name="value">Byte array of data.</param>
        public void SetValues(byte[] value)
        {
            // Fixed layout read with BitConverter in host byte order. The offsets are: 0 ubatt, 2
            // uin, 4 state, 5 percentage, 6 icount, 8 temp_batt, 10 temp_vscan, 12 current, 14
            // auto_discharge, 16 voltage, 20 voltdrop, 24 status, 26 icharge. The array needs at
            // least 28 bytes, or BitConverter throws.
            int p = 0;

            batt_ubatt = BitConverter.ToInt16(value, p);
            p += 2;
            batt_uin = BitConverter.ToInt16(value, p);
            p += 2;
            batt_state = value[p];
            p += 1;
            percentage = value[p];
            p += 1;
            icount = BitConverter.ToInt16(value, p);
            p += 2;
            temp_batt = BitConverter.ToInt16(value, p);
            p += 2;
            temp_vscan = BitConverter.ToInt16(value, p);
            p += 2;
            current_used = BitConverter.ToInt16(value, p);
            p += 2;
            auto_discharge = BitConverter.ToInt16(value, p);
            p += 2;
            voltage = BitConverter.ToSingle(value, p);
            p += 4;
            voltdrop = BitConverter.ToSingle(value, p);
            p += 4;
            // The status comes from one byte only. A value above 8 casts to an unnamed
            // ChargeState.
            status = (ChargeState)value[p];
            p += 2; //one byte is always 0x00
            icharge = ChargeValueTomA(BitConverter.ToInt16(value, p));
            p += 2;
        }
        /// <summary>
        /// Scales a raw reading to mA: x * 3.675 / 1024 * 2.2 / 20 * 5 * 1000. For example 1024
        /// gives 2021.25, which is truncated to 2021.
        /// </summary>
        private Int16 ChargeValueTomA(Int16 chargeValue)
        {
            double x = chargeValue;
            //taken from chk2m.c  "cur_conv"
            x *= 3.675;
            x /= 1024;
            x *= 2.2;
            x /= 20.0;
            x *= 5.0;
            x *= 1000;
            return (Int16)x;
        }

        /// <summary>
        /// Static method to get the header line for all tab delimeted values.
        /// </summary>
        /// <returns></returns>
        public static string Header()
        {
            return ("UBat\tUIn\tBatV\tChmA\tCSt\tTmpB\tTmpV\tICnt\tCused\tAuto\tPerc\tBSt\t");
        }

        /// <summary>
        /// Overriding ToString() to return data tabd delimited
        /// </summary>
        /// <returns>Battery status</returns>
        public override string ToString()
        {

            // The field order must stay in step with Header().
            return (batt_ubatt + "\t" +
                batt_uin + "\t" +
                string.Format("{0:0.00}", voltage) + "\t" +
                icharge + "\t" +
                string.Format("{0:X2}", batt_state) + "\t" +
                 temp_batt + "\t" +
                temp_vscan + "\t" +
                icount + "\t" +
                current_used + "\t" +
                auto_discharge + "\t" +
                percentage + "\t" +
                status + "\t");
        }
    }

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

        public const string NO_APPLICATION = "?.??";

        public const byte LS_EMPTY = 0;         //L_state empty
        public const byte LS_BEINGLOADED = 1;   //L_state being loaded
        public const byte LS_NOTACTIVE = 2;     //L_state not active (=> try another file to be loaded!)
        public const byte LS_ACTIVE = 3;        //L_state active



        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="address">Destination address.</param>
        /// <param name="commHandler">P3Ecommhandler</param>
        public ApplFirmwareObject(byte address, P3eCommHandler commHandler) : base(2, address, commHandler)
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
                int p = PROP_LOADSTATE;
                byte[] val = new byte[1];
                val[0] = value;

                SetProperty((byte)p, val);
            }
        }
        /// <summary>
        /// Application loading record.
        /// </summary>
        public byte[] LoadRecord
        {

            set
            {
                SetProperty(PROP_LOADRECORD, value);
            }
        }

        public byte[] GetLoadRecord(byte[] address)
        {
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
                    // Replies carry two leading bytes that are not part of the text, so characters
                    // start at index 2.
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
                if (temp != null && temp.Length == 4)
                {
                    return temp[2];
                }
                // 0xFF means there was no reply or the reply did not have 4 bytes.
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
                    // A missing reply is reported as NO_APPLICATION, which the loader treats as a
                    // device without an application.
                    return NO_APPLICATION;
                }
            }
            set
            {
                // Only 4-character values such as "1.23" or "-.--" are written. Anything else is
                // ignored without an error.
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
