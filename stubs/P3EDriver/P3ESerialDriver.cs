// Replacement for the maker's serial driver P3EDriver.P3ESerialDriver, which is not available:
// only the members that the V-Scan parts call. Its ports COM1 to COM4 are simulated; the one that
// VSCAN_PORT names (COM3 when unset) has the simulated V-Scan (SimulatedVScan) behind it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace P3EDriver
{
    public class P3ESerialDriver
    {
        public enum ConnStatus { ACTIVE, NOT_ACTIVE }

        public delegate void DataReceivedEventHandler(byte[] data);
        public delegate void NodePresenceChangedHandler(ConnStatus status);
        public delegate void FatalErrorEventHandler(string message);

        public event DataReceivedEventHandler DataReceived;
        public event NodePresenceChangedHandler NodePresenceChanged;
        public event FatalErrorEventHandler FatalErrorReceived;

        private static readonly string[] PORTS = { "COM1", "COM2", "COM3", "COM4" };

        private readonly object m_Lock = new object();
        private readonly List<KeyValuePair<DateTime, byte[]>> m_Incoming = new List<KeyValuePair<DateTime, byte[]>>();
        private SimulatedVScan m_Node;
        private Thread m_Thread;
        private bool m_Frozen;
        private bool m_ReportedPresent;

        public static string[] GetAvailableComports()
        {
            return (string[])PORTS.Clone();
        }

        public bool IsComportAvailable(string comport)
        {
            return Array.IndexOf(PORTS, comport) >= 0;
        }

        /// <summary>
        /// Opens the port; presence of a node is reported by NodePresenceChanged from the driver's
        /// own thread.
        /// </summary>
        public bool OpenComport(string comport, int baudRate)
        {
            CloseComport();
            if (!IsComportAvailable(comport)) return false;
            m_Node = comport == SimulatedVScan.Port ? SimulatedVScan.Device : null;
            m_Thread = new Thread(DriverThread);
            m_Thread.Name = "P3E driver " + comport;
            m_Thread.IsBackground = true;
            m_Thread.Start();
            return true;
        }

        public void CloseComport()
        {
            m_Thread = null;
            m_Node = null;
            m_ReportedPresent = false;
            lock (m_Lock) m_Incoming.Clear();
        }

        /// <summary>
        /// Hands the frame to the node; true while a node is present.
        /// </summary>
        public bool SendConfirmed(byte[] frame)
        {
            SimulatedVScan node = m_Node;
            if (node == null) return false;
            node.Receive(frame, this);
            return true;
        }

        public bool IsNodePresent()
        {
            return m_Node != null;
        }

        /// <summary>
        /// Pauses the presence checking (the node reboots while firmware is loaded).
        /// </summary>
        public void FreezeConnection()
        {
            m_Frozen = true;
        }

        public void UnFreezeConnection()
        {
            m_Frozen = false;
        }

        /// <summary>
        /// Queues a frame of the node, to reach DataReceived after the given delay.
        /// </summary>
        internal void Deliver(byte[] frame, int delayMs)
        {
            lock (m_Lock) m_Incoming.Add(new KeyValuePair<DateTime, byte[]>(DateTime.Now.AddMilliseconds(delayMs), frame));
        }

        private void DriverThread()
        {
            Thread.Sleep(100);
            while (m_Thread == Thread.CurrentThread)
            {
                bool present = m_Node != null;
                if (!m_Frozen && present != m_ReportedPresent)
                {
                    m_ReportedPresent = present;
                    if (NodePresenceChanged != null) NodePresenceChanged(present ? ConnStatus.ACTIVE : ConnStatus.NOT_ACTIVE);
                }
                byte[] frame = null;
                lock (m_Lock)
                {
                    if (m_Incoming.Count > 0 && m_Incoming[0].Key <= DateTime.Now)
                    {
                        frame = m_Incoming[0].Value;
                        m_Incoming.RemoveAt(0);
                    }
                }
                if (frame == null) Thread.Sleep(2);
                else if (DataReceived != null) DataReceived(frame);
            }
        }
    }
}
