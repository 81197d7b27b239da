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
}
