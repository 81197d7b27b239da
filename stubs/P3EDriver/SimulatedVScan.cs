// Simulated V-Scan: the plain stand-in of the device behind the P3EDriver replacement, in the
// process. It answers the frames of ../shared/device-protocol.md: a GET is answered from the
// values that SET frames wrote, starting from the values of a V-Scan with package VP5002 1.23.
using System;
using System.Collections.Generic;
using System.Text;

namespace P3EDriver
{
    public class SimulatedVScan
    {
        /// <summary>The port the V-Scan answers on: VSCAN_PORT, COM3 when unset.</summary>
        public static string Port
        {
            get { return Environment.GetEnvironmentVariable("VSCAN_PORT") ?? "COM3"; }
        }

        // The address of an object is the index of its code in the capability list.
        private static readonly int[] CAPABILITIES = { 0, 2, 3, 6, 10003, 10004, 10010, 10011, 10012, 10014, 10016, 10017 };
        public const byte IDENTITY = 0, APPL_FIRMWARE = 1, BOOT_FIRMWARE = 2, DIAGNOSIS = 3, ANTENNA = 4, TAGREADER = 5,
            BATT_MANAGER = 6, CLOCK = 7, DATABASE = 8, SETTINGS = 9, LCD_DISPLAY = 10, KEYBOARD = 11;
        private const byte LCD_TEXTLINE = 3, SETTINGS_FACTORYDEFAULTS = 9;

        /// <summary>The one simulated V-Scan.</summary>
        public static readonly SimulatedVScan Device = new SimulatedVScan();

        private readonly Dictionary<int, byte[]> m_Values = new Dictionary<int, byte[]>();

        private SimulatedVScan()
        {
            byte[] caps = new byte[CAPABILITIES.Length * 2];
            for (int i = 0; i < CAPABILITIES.Length; i++)
            {
                caps[2 * i] = (byte)(CAPABILITIES[i] >> 8);
                caps[2 * i + 1] = (byte)CAPABILITIES[i];
            }
            m_Values[Key(IDENTITY, 0)] = caps;
            m_Values[Key(IDENTITY, 2)] = Ascii("VP5002");
            m_Values[Key(IDENTITY, 5)] = Ascii("    VP5002");
            m_Values[Key(APPL_FIRMWARE, 0)] = new byte[] { 3 };
            m_Values[Key(APPL_FIRMWARE, 2)] = Ascii("VP5002");
            m_Values[Key(APPL_FIRMWARE, 3)] = Ascii("01-12-26");
            m_Values[Key(APPL_FIRMWARE, 4)] = Ascii("1.23");
            m_Values[Key(APPL_FIRMWARE, 5)] = new byte[] { 0, 0 };
            m_Values[Key(APPL_FIRMWARE, 8)] = Ascii("1.23");
            m_Values[Key(BOOT_FIRMWARE, 0)] = Ascii("VB5002");
            m_Values[Key(BOOT_FIRMWARE, 1)] = Ascii("01-06-26");
            m_Values[Key(BOOT_FIRMWARE, 2)] = Ascii("1.01");
            m_Values[Key(DIAGNOSIS, 6)] = new byte[] { 1 };
            m_Values[Key(TAGREADER, 0)] = new byte[] { 3 };
            m_Values[Key(TAGREADER, 2)] = Ascii("MMv021");
            m_Values[Key(TAGREADER, 3)] = Ascii("MBv010");
            m_Values[Key(BATT_MANAGER, 0)] = new byte[] { 3 };
            m_Values[Key(BATT_MANAGER, 2)] = Ascii("BMv017");
            m_Values[Key(BATT_MANAGER, 3)] = new byte[] { 0x00 };
            m_Values[Key(BATT_MANAGER, 4)] = new byte[] { 80 };
            m_Values[Key(BATT_MANAGER, 5)] = new byte[] { 41 };
            m_Values[Key(BATT_MANAGER, 6)] = new byte[] { 50 };
            m_Values[Key(BATT_MANAGER, 7)] = new byte[] { 0 };
            // BatteryObject, little endian: ubatt 4100, uin 5000, state 1, 80 %, then zeroes and
            // the charge status 1 at byte 24.
            byte[] battery = new byte[28];
            battery[0] = 0x04; battery[1] = 0x10; battery[2] = 0x88; battery[3] = 0x13;
            battery[4] = 1; battery[5] = 80; battery[24] = 1;
            m_Values[Key(BATT_MANAGER, 8)] = battery;
            // 12:00:00 on 1 January 2026, day and month counted from 0
            m_Values[Key(CLOCK, 0)] = new byte[] { 0x00, 0x00, 0x12 };
            m_Values[Key(CLOCK, 1)] = new byte[] { 0x00, 0x00, 0x26, 0x00 };
            m_Values[Key(DATABASE, 3)] = new byte[] { 0, 0 };
            FactoryDefaults();
            m_Values[Key(KEYBOARD, 0)] = new byte[] { 0 };
            m_Values[Key(KEYBOARD, 1)] = new byte[] { 0 };
        }

        private void FactoryDefaults()
        {
            m_Values[Key(SETTINGS, 0)] = new byte[] { 0 };
            m_Values[Key(SETTINGS, 1)] = new byte[] { 1 };
            m_Values[Key(SETTINGS, 2)] = new byte[] { 1 };
            m_Values[Key(SETTINGS, 3)] = new byte[] { 1 };
            m_Values[Key(SETTINGS, 4)] = new byte[] { 0 };
            m_Values[Key(SETTINGS, 5)] = new byte[] { 0, 10 };
            m_Values[Key(SETTINGS, 6)] = new byte[] { 0 };
            m_Values[Key(SETTINGS, 7)] = new byte[] { 164 };
            m_Values[Key(SETTINGS, 8)] = new byte[] { 0 };
            m_Values[Key(SETTINGS, 10)] = Ascii("V-Scan");
        }

        /// <summary>The bytes that the last SET wrote to a property (null when none).</summary>
        public byte[] GetValue(byte address, byte property)
        {
            lock (this)
            {
                byte[] value;
                return m_Values.TryGetValue(Key(address, property), out value) ? value : null;
            }
        }

        private static int Key(int address, int property)
        {
            return (address << 16) | (property << 8);
        }

        private static byte[] Ascii(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        /// <summary>
        /// Takes one frame of the PC; answers go back through the driver.
        /// </summary>
        internal void Receive(byte[] frame, P3ESerialDriver driver)
        {
            if (frame.Length < 2) return;
            lock (this)
            {
                byte address = frame[0];
                byte property = (byte)(frame[1] & 0x3F);
                int key = Key(address, property);
                // The LCD keeps one text per line: the first byte is the line number.
                bool perLine = address == LCD_DISPLAY && property == LCD_TEXTLINE && frame.Length > 2;
                if (perLine) key |= frame[2];

                if ((frame[1] & 0x40) != 0)
                {
                    byte[] value;
                    if (m_Values.TryGetValue(key, out value) || perLine)
                    {
                        int head = perLine ? 3 : 2;
                        value = value ?? new byte[0];
                        byte[] reply = new byte[head + value.Length];
                        Array.Copy(frame, reply, head);
                        reply[1] = (byte)(property | 0x80);
                        Array.Copy(value, 0, reply, head, value.Length);
                        driver.Deliver(reply, 5);
                    }
                }
                else if (address == SETTINGS && property == SETTINGS_FACTORYDEFAULTS)
                {
                    FactoryDefaults();
                }
                else
                {
                    int head = perLine ? 3 : 2;
                    byte[] value = new byte[frame.Length - head];
                    Array.Copy(frame, head, value, 0, value.Length);
                    m_Values[key] = value;
                }
            }
        }
    }
}
