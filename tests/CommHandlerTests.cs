using System;
using P3EDriver;
using VScanComm;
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
                Assert.Equal(SimulatedVScan.Port, c.Handler.Comport);
                Assert.Equal(SettingsObject.CommunicationType.CT_USB, c.Handler.getCommType);
                foreach (Type t in new[] { typeof(IdentityObject), typeof(ApplFirmwareObject), typeof(BootFirmwareObject),
                    typeof(DiagnosisObject), typeof(AntennaObject), typeof(TagReaderObject), typeof(BattManagerObject),
                    typeof(ClockObject), typeof(DatabaseObject), typeof(SettingsObject), typeof(LcdDisplayObject), typeof(KeyboardObject) })
                {
                    Assert.NotNull(c.Handler.GetGallatecObject(t));
                }
                Assert.Null(c.Handler.GetGallatecObject(typeof(CounterObject)));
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
                settings.ScanOnTime = 300;
                settings.BluetoothName = "Barn 2";
                settings.SoundOn = false;
                Assert.Equal(300, settings.ScanOnTime);
                Assert.Equal("Barn 2", settings.BluetoothName);
                Assert.False(settings.SoundOn);
            }
        }
    }
}
