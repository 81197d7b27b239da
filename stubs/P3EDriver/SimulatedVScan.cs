// Simulated V-Scan: the plain stand-in of the device behind the P3EDriver replacement, in the
// process. It answers the frames of ../shared/device-protocol.md: a GET is answered from the
// values that SET frames wrote, starting from the values of a V-Scan with package VP5002 1.23.
using System;
using System.Collections.Generic;
using System.Text;

namespace P3EDriver
{
    /// <summary>
    /// Keeps one shared device whose property values sit in a dictionary keyed by object address
    /// and property number, with the line number added for LCD text lines, and filled with fixed
    /// values at construction. Receive, called through the driver's SendConfirmed, reads the
    /// address from the first byte and the property from the low six bits of the second. When bit
    /// 0x40 is set it asks for a value, which goes back through the driver's Deliver after 5 ms
    /// with bit 0x80 set; otherwise the payload is stored, except for firmware load records, the
    /// factory-default reset and database frames. Load records are kept per object and read back by
    /// GetLoadedRecords, while database uploads build a template, columns and records that a read
    /// of property 0 or 1 replays as counted frames with rising delays. GetValue, GetLoadedRecords,
    /// ModifyRecord and Receive all lock on the instance, and Port comes from VSCAN_PORT, COM3 when
    /// unset.
    /// </summary>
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
                int head = perLine ? 3 : 2;

                if (address == DATABASE)
                {
                    ReceiveDatabase(frame, driver);
                }
                else if ((frame[1] & 0x40) != 0)
                {
                    if (property == LOADSTATE) SettleLoadState(address);
                    byte[] value;
                    if (m_Values.TryGetValue(key, out value) || perLine)
                    {
                        value = value ?? new byte[0];
                        byte[] reply = new byte[head + value.Length];
                        Array.Copy(frame, reply, head);
                        reply[1] = (byte)(property | 0x80);
                        Array.Copy(value, 0, reply, head, value.Length);
                        driver.Deliver(reply, 5);
                    }
                }
                else if (property == LOADRECORD && (address == APPL_FIRMWARE || address == TAGREADER || address == BATT_MANAGER))
                {
                    LoadRecord(address, frame, driver);
                }
                else if (address == SETTINGS && property == SETTINGS_FACTORYDEFAULTS)
                {
                    FactoryDefaults();
                }
                else
                {
                    m_Values[key] = Slice(frame, head, frame.Length - head);
                }
            }
        }
    
        #region Firmware loads

        private const byte LOADSTATE = 0, LOADRECORD = 1, LS_BEINGLOADED = 1, LS_ACTIVE = 3;
        private readonly Dictionary<byte, List<byte[]>> m_Loads = new Dictionary<byte, List<byte[]>>();
        private DateTime m_LastRecord;

        /// <summary>The records of the last load of the application, tag reader or battery manager.</summary>
        public List<byte[]> GetLoadedRecords(byte address)
        {
            lock (this)
            {
                List<byte[]> records;
                return m_Loads.TryGetValue(address, out records) ? new List<byte[]>(records) : new List<byte[]>();
            }
        }

        /// <summary>
        /// The first record starts a new load; the application then reports that it is being
        /// loaded.
        /// </summary>
        private void LoadRecord(byte address, byte[] frame, P3ESerialDriver driver)
        {
            if (m_Values[Key(address, LOADSTATE)][0] != LS_BEINGLOADED)
            {
                m_Loads[address] = new List<byte[]>();
                m_Values[Key(address, LOADSTATE)] = new byte[] { LS_BEINGLOADED };
                if (address == APPL_FIRMWARE) driver.Deliver(new byte[] { address, 0x80, LS_BEINGLOADED }, 10);
            }
            m_Loads[address].Add(Slice(frame, 2, frame.Length - 2));
            m_LastRecord = DateTime.Now;
        }

        /// <summary>
        /// The tag reader and battery manager check a loaded program themselves: it is active once
        /// no record came for 200 ms. The application is set active by the PC.
        /// </summary>
        private void SettleLoadState(byte address)
        {
            if ((address == TAGREADER || address == BATT_MANAGER) && m_Values[Key(address, LOADSTATE)][0] == LS_BEINGLOADED
                && (DateTime.Now - m_LastRecord).TotalMilliseconds > 200)
            {
                m_Values[Key(address, LOADSTATE)] = new byte[] { LS_ACTIVE };
            }
        }

        #endregion

        #region Database

        // Sizes of the column properties, by property number.
        private static readonly int[] PROPERTY_SIZE = { 1, 14, 1, 2, 2, 1, 1, 1, 1, 4, 4 };
        // Record bytes of each column type, by type number.
        private static readonly int[] TYPE_SIZE = { 2, 1, 2, 2, 10, 5, 10, 20, 4, 8, 2, 2, 2, 2, 2, 2,
            2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 1, 1 };
        private const int PAYLOAD = 246;
        private const byte MOD_SETFROMPC = 0x01, MOD_MODIFIED = 0x02;

        private byte[] m_TemplateName = Ascii("          ");
        private byte[] m_TemplateProperties = { 0, 1 };
        private readonly List<byte> m_Columns = new List<byte>();
        private readonly List<byte> m_Upload = new List<byte>();
        private int m_UploadCount;
        private readonly List<byte[]> m_Records = new List<byte[]>();
        private readonly List<byte> m_ModFlags = new List<byte>();
        private readonly List<List<byte>> m_ModColumns = new List<List<byte>>();

        /// <summary>
        /// Marks a record as modified on the V-Scan in the given column, as a user would by
        /// editing it there.
        /// </summary>
        public void ModifyRecord(int index, byte column)
        {
            lock (this)
            {
                m_ModFlags[index] |= MOD_MODIFIED;
                m_ModColumns[index].Add(column);
            }
        }

        private void ReceiveDatabase(byte[] frame, P3ESerialDriver driver)
        {
            byte property = (byte)(frame[1] & 0x3F);
            if ((frame[1] & 0x40) != 0)
            {
                if (property == 3)
                    driver.Deliver(new byte[] { DATABASE, 0x83, (byte)(m_Records.Count >> 8), (byte)m_Records.Count }, 5);
                else if (property <= 1)
                    SendDatabase(property, driver);
                return;
            }
            if (frame.Length < 4) return;
            int counter = (frame[2] << 8) | frame[3];
            if (property == 2)
            {
                if (counter == 0)
                {
                    m_TemplateName = Slice(frame, 4, 10);
                    m_TemplateProperties = Slice(frame, 15, frame[14]);
                    m_Columns.Clear();
                }
                else if (counter != 0xFFFF)
                {
                    m_Columns.AddRange(Slice(frame, 4, frame.Length - 4));
                }
            }
            else if (property == 1)
            {
                if (counter == 0)
                {
                    m_UploadCount = (frame[4] << 8) | frame[5];
                    m_Upload.Clear();
                }
                else if (counter != 0xFFFE)
                {
                    m_Upload.AddRange(Slice(frame, 4, frame.Length - 4));
                }
                else
                {
                    // Records come without a prefix, each the size of the template's types.
                    m_Records.Clear();
                    m_ModFlags.Clear();
                    m_ModColumns.Clear();
                    int size = 0, blockSize = 0;
                    foreach (byte p in m_TemplateProperties) blockSize += PROPERTY_SIZE[p];
                    for (int c = 0; c < m_Columns.Count; c += blockSize) size += TYPE_SIZE[m_Columns[c]];
                    for (int i = 0; i < m_UploadCount && (i + 1) * size <= m_Upload.Count; i++)
                    {
                        m_Records.Add(m_Upload.GetRange(i * size, size).ToArray());
                        m_ModFlags.Add(MOD_SETFROMPC);
                        m_ModColumns.Add(new List<byte>());
                    }
                }
            }
        }

        /// <summary>
        /// Answers a download (property 0 changed records, 1 all records): the header reply, then
        /// the template, record and modification sections as event frames.
        /// </summary>
        private void SendDatabase(byte property, P3ESerialDriver driver)
        {
            List<byte> header = new List<byte> { DATABASE, (byte)(property | 0x80), 0, 0 };
            header.AddRange(m_TemplateName);
            header.Add((byte)m_TemplateProperties.Length);
            header.AddRange(m_TemplateProperties);
            driver.Deliver(header.ToArray(), 5);

            // Event frames must come after the PC has taken the header reply.
            int delay = 100;
            int blockSize = 0;
            foreach (byte p in m_TemplateProperties) blockSize += PROPERTY_SIZE[p];
            int counter = 1;
            int perFrame = PAYLOAD / blockSize * blockSize;
            for (int i = 0; i < m_Columns.Count; i += perFrame)
                driver.Deliver(Frame(property, counter++, m_Columns.GetRange(i, Math.Min(perFrame, m_Columns.Count - i))), delay++);
            driver.Deliver(Frame(property, 0xFFFF, new List<byte>()), delay++);

            List<int> selected = new List<int>();
            for (int i = 0; i < m_Records.Count; i++)
                if (property == 1 || m_ModFlags[i] != MOD_SETFROMPC) selected.Add(i);
            driver.Deliver(Frame(property, 0, new List<byte> { (byte)(selected.Count >> 8), (byte)selected.Count }), delay++);
            counter = 1;
            List<byte> data = new List<byte>();
            int perRecords = m_Records.Count == 0 ? 1 : Math.Max(1, PAYLOAD / (m_Records[0].Length + 3));
            for (int n = 0; n < selected.Count; n++)
            {
                int i = selected[n];
                data.AddRange(new byte[] { (byte)(i >> 8), (byte)i, m_ModFlags[i] });
                data.AddRange(m_Records[i]);
                if ((n + 1) % perRecords == 0 || n == selected.Count - 1)
                {
                    driver.Deliver(Frame(property, counter++, data), delay++);
                    data = new List<byte>();
                }
            }
            driver.Deliver(Frame(property, 0xFFFE, new List<byte>()), delay++);

            List<byte> items = new List<byte>();
            foreach (int i in selected)
                foreach (byte column in m_ModColumns[i])
                    items.AddRange(new byte[] { column, column, (byte)(i >> 8), (byte)i });
            driver.Deliver(Frame(property, 0, new List<byte> { (byte)(items.Count / 4 >> 8), (byte)(items.Count / 4) }), delay++);
            counter = 1;
            for (int i = 0; i < items.Count; i += PAYLOAD / 4 * 4)
                driver.Deliver(Frame(property, counter++, items.GetRange(i, Math.Min(PAYLOAD / 4 * 4, items.Count - i))), delay++);
            driver.Deliver(Frame(property, 0xFFFD, new List<byte>()), delay++);
        }

        private static byte[] Frame(byte property, int counter, List<byte> data)
        {
            List<byte> frame = new List<byte> { DATABASE, property, (byte)(counter >> 8), (byte)counter };
            frame.AddRange(data);
            return frame.ToArray();
        }

        private static byte[] Slice(byte[] frame, int start, int length)
        {
            byte[] part = new byte[length];
            Array.Copy(frame, start, part, 0, length);
            return part;
        }

        #endregion
    }
}
