/*
 * Opens a P3eCommHandler on the simulated V-Scan and blocks until it reports CONNECTED, then
 * closes it on Dispose, so each test gets a fresh connection. Test parallelization is disabled for
 * the whole assembly because all tests share one simulated device.
 */
using System;
using System.Threading;
using P3EDriver;
using VScanComm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VScan.Tests
{
    /// <summary>A P3eCommHandler opened as the main window opens it, connected to the simulated V-Scan.</summary>
    public class Connection : IDisposable
    {
        public readonly P3eCommHandler Handler = new P3eCommHandler();
        private readonly ManualResetEvent m_Connected = new ManualResetEvent(false);

        public Connection() : this(false) { }

        public Connection(bool autoSetClock)
        {
            Handler.AutoSetClockAtConnection = autoSetClock;
            // The handler is subscribed before Open, so a CONNECTED report raised early is not
            // missed.
            Handler.OnConnectionStatusChanged += delegate (P3eCommHandler.ConnectionStatus status)
            {
                if (status == P3eCommHandler.ConnectionStatus.CONNECTED) m_Connected.Set();
            };
            Handler.Open();
            Assert.True(m_Connected.WaitOne(20000), "no connection to the simulated V-Scan");
        }

        public T Get<T>() where T : class
        {
            // Returns null when the handler holds no object of that type.
            return Handler.GetGallatecObject(typeof(T)) as T;
        }

        public void Dispose()
        {
            Handler.Close();
        }
    }
}
