/*
 * Exercises P3eCommHandler against the simulated V-Scan: connecting through the Connection helper,
 * setting the clock on connect, writing settings, searching ports and converting record dates. The
 * search tests build their own handler, start StartSearchVScan through the private Search helper
 * and wait on the handler's search thread, so each search has ended before the next one starts.
 * Global state such as the CP210xSIChipWrap.Attached list and the VSCAN_PORT variable is restored
 * in finally blocks, because later tests run in the same process and would see it otherwise.
 */
using System;
using System.IO;
using System.Threading;
using General_V_Scan_Controls;
using P3EDriver;
using SilabUsbIdDllWrapper;
using VScanComm;
using VScanComm.Database;
using VScanComm.GallatecObjects;
using Xunit;

namespace VScan.Tests
{
    public class CommHandlerTests
    {
        [Fact]
        public void ConnectsOnTheVScanPortAndCreatesItsObjects()
        {
            using (Connection c = new Connection())
            {
                // The handler opens on the simulated device's port and reports USB as its
                // communication type.
                Assert.Equal(SimulatedVScan.Port, c.Handler.Comport);
                Assert.Equal(SettingsObject.CommunicationType.CT_USB, c.Handler.getCommType);
                // Each of these twelve object types must exist after connect; the CounterObject
                // check after the loop shows that not every type is created.
                foreach (Type t in new[] { typeof(IdentityObject), typeof(ApplFirmwareObject), typeof(BootFirmwareObject),
                    typeof(DiagnosisObject), typeof(AntennaObject), typeof(TagReaderObject), typeof(BattManagerObject),
                    typeof(ClockObject), typeof(DatabaseObject), typeof(SettingsObject), typeof(LcdDisplayObject), typeof(KeyboardObject) })
                {
                    Assert.NotNull(c.Handler.GetGallatecObject(t));
                }
                Assert.Null(c.Handler.GetGallatecObject(typeof(CounterObject)));
                // The application firmware version comes from the simulated device; the firmware
                // tests compare package versions against this same "1.23".
                Assert.Equal("1.23", c.Get<ApplFirmwareObject>().Version);

                // A V-Scan that no longer answers shows an empty display line.
                LcdDisplayObject lcd = c.Get<LcdDisplayObject>();
                c.Handler.Close();
                Assert.Equal("", lcd.GetTextLine(0));
            }
        }

        [Fact]
        public void AutoSetClockSetsTheVScanClockOnConnect()
        {
            using (Connection c = new Connection(true))
            {
                // Now is read after the connection is up, so the device clock, set during connect,
                // can be up to a minute behind; that is why minutes are checked as a 0 to 1 range.
                DateTime now = DateTime.Now;
                VScanDate date = c.Get<ClockObject>().CurrentDate;
                VScanTime time = c.Get<ClockObject>().CurrentTime;
                // Day and month are counted from 0 on the device; seconds are not set.
                Assert.Equal(new[] { now.Day - 1, now.Month - 1, now.Year }, new[] { date.Day, date.Month, date.Year });
                Assert.Equal(now.Hour, time.Hours);
                Assert.InRange(now.Minute - time.Minutes, 0, 1);
                Assert.Equal(0, time.Seconds);
            }
        }

        [Fact]
        public void SettingsWrittenThroughSettingsObjectReadBack()
        {
            using (Connection c = new Connection())
            {
                SettingsObject settings = c.Get<SettingsObject>();
                // Each property is set and then read back through the same object, so the value
                // has to survive the round trip to the device.
                settings.ScanOnTime = 300;
                settings.BluetoothName = "Barn 2";
                settings.SoundOn = false;
                Assert.Equal(300, settings.ScanOnTime);
                Assert.Equal("Barn 2", settings.BluetoothName);
                Assert.False(settings.SoundOn);
            }
        }

        /// <summary>Runs a search for the V-Scan to its end; cancel is called while it tries its first port.</summary>
        private static string Search(P3eCommHandler handler, Action cancel = null)
        {
            // "none" marks that no FINISHED event arrived, which differs from a FINISHED event
            // carrying a null port, as a search that finds no V-Scan reports.
            string found = "none";
            handler.OnSearchComportProgress += delegate (ProgressStatus status, SearchVScanError error, int total, int current, string comport)
            {
                // Cancel runs on its own thread after 300 ms, once the first port is being tried,
                // so the progress callback returns at once and the search is still working when it
                // is cancelled.
                if (status == ProgressStatus.INPROGRESS && current == 1 && cancel != null)
                    new Thread(() => { Thread.Sleep(300); cancel(); }).Start();
                if (status == ProgressStatus.FINISHED) found = comport;
            };
            handler.StartSearchVScan(115200);
            // The search runs on the handler's private m_SearchVScanThread, reached by reflection;
            // joining it with a 20 second limit makes found final before it is returned.
            Assert.True(Ui.Field<Thread>(handler, "m_SearchVScanThread").Join(20000), "search still running");
            return found;
        }

        [Fact]
        public void UsbChipInfoIsReadOnSearchAndNotKeptOnceUnplugged()
        {
            P3eCommHandler handler = new P3eCommHandler();
            // Adds a fake CP210x chip to the wrapper's list of attached chips, so the search has a
            // serial number to read.
            CP210xSIChipWrap.Attached.Add(new CP210xSIChipWrap.Chip { Product = "V-Scan", Serial = "VS0001", Vid = 0x10C4, Pid = 0x8334 });
            try
            {
                Assert.Equal(SimulatedVScan.Port, Search(handler));
                Assert.Equal("VS0001", handler.SilabSerUSBId.SerialString);
                // With the chip removed, a second search must not report the serial number read by
                // the first.
                CP210xSIChipWrap.Attached.Clear();
                Assert.Equal(SimulatedVScan.Port, Search(handler));
                Assert.True(handler.SilabSerUSBId == null || handler.SilabSerUSBId.SerialString == "");
            }
            finally
            {
                // Cleared again here so a failing assertion does not leave the chip attached for
                // later tests.
                CP210xSIChipWrap.Attached.Clear();
                handler.Close();
            }
        }

        [Fact]
        public void SearchWithNoVScanSearchesAgainUnlessCancelled()
        {
            P3eCommHandler handler = new P3eCommHandler();
            P3eCommHandler.ConnectionStatus last = P3eCommHandler.ConnectionStatus.IDLE;
            handler.OnConnectionStatusChanged += delegate (P3eCommHandler.ConnectionStatus status) { last = status; };
            // With VSCAN_PORT set to COM9 the search finds no V-Scan, as the null results show.
            Environment.SetEnvironmentVariable("VSCAN_PORT", "COM9");
            try
            {
                Assert.Null(Search(handler));
                // Without a cancel, a search that found nothing leaves the handler in SEARCHING;
                // the cancelled one ends in CLOSED.
                Assert.Equal(P3eCommHandler.ConnectionStatus.SEARCHING, last);
                Assert.Null(Search(handler, handler.CancelSearch));
                Assert.Equal(P3eCommHandler.ConnectionStatus.CLOSED, last);
            }
            finally
            {
                Environment.SetEnvironmentVariable("VSCAN_PORT", null);
                handler.Close();
            }
        }

        [Fact]
        public void RecordDatesAreDaysSince1960AndAnEmptyFloatReadsAsZero()
        {
            string dates = Path.Combine(Path.GetTempPath(), "Dates.txt"), days = Path.Combine(Path.GetTempPath(), "Days.txt");
            // Day counts run from 1 January 1960: for 1971-01-01 that is 11 years plus the leap
            // days of 1960, 1964 and 1968, so 4018; 2024-03-01 lies after 29 February 2024, so
            // that leap day is counted too.
            int leapMarch = (new DateTime(2024, 3, 1) - new DateTime(1960, 1, 1)).Days, afterLeap = (new DateTime(1971, 1, 1) - new DateTime(1960, 1, 1)).Days;
            // Both files hold the same two records with an empty Weight; in the first Born is
            // typed d with dates written yyyy/MM/dd, in the second it is typed n with the day
            // counts.
            File.WriteAllText(dates, "tname\tBorn\nitype\tn\td\tf\niname\tNr\tBorn\tWeight\n=\t1\t2024/03/01\t\n=\t2\t1971/01/01\t\n");
            File.WriteAllText(days, "tname\tBorn\nitype\tn\tn\tf\niname\tNr\tBorn\tWeight\n=\t1\t" + leapMarch + "\t\n=\t2\t" + afterLeap + "\t\n");
            using (Connection c = new Connection())
            {
                // The dates go as day counts, which a template typing Born as a number shows.
                DatabaseTests.Upload(c, DatabaseTests.Load(dates));
                // Uploading only the template that types Born as a number makes the download show
                // the stored day counts instead of dates.
                Ui.Run(c.Handler, ProgressTypes.TEMPLATE_UPLOAD, DatabaseTests.Load(days));
                VScanTable back = Ui.Run(c.Handler, ProgressTypes.RECORD_DOWNLOAD, false).Table;
                // The empty float field of record 0 comes back as "0,00".
                Assert.Equal(new[] { leapMarch.ToString(), afterLeap.ToString(), "0,00" },
                    new[] { back.GetFieldAsString(0, 1), back.GetFieldAsString(1, 1), back.GetFieldAsString(0, 2) });

                // The reverse direction: day counts are stored, and a date-typed template turns
                // them into dates written yyyy-MM-dd.
                DatabaseTests.Upload(c, DatabaseTests.Load(days));
                Ui.Run(c.Handler, ProgressTypes.TEMPLATE_UPLOAD, DatabaseTests.Load(dates));
                back = Ui.Run(c.Handler, ProgressTypes.RECORD_DOWNLOAD, false).Table;
                Assert.Equal(new[] { "2024-03-01", "1971-01-01" }, new[] { back.GetFieldAsString(0, 1), back.GetFieldAsString(1, 1) });
            }
        }
    }
}
