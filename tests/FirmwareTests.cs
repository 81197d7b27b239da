/*
 * Builds firmware packages as zip files of S-record text and sends them to the simulated V-Scan
 * through FirmwarePackageLoader, which reads package and part versions from the entry names. S
 * creates one record line with its count and checksum, Application is the shared application
 * image, and Package or PackageOf write a .vpp zip into a fresh temp folder. Each download runs as
 * a FIRMWARE_PACKAGE_DOWNLOAD progress run. Afterwards the test reads from SimulatedVScan.Device
 * the records it received for each part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using General_V_Scan_Controls;
using ICSharpCode.SharpZipLib.Zip;
using P3EDriver;
using VScanComm;
using VScanComm.GallatecObjects;
using Xunit;

namespace VScan.Tests
{
    public class FirmwareTests
    {
        /// <summary>An S-record line: type, count, address, data and checksum, in hex.</summary>
        private static string S(string type, int address, int addressBytes, params byte[] data)
        {
            // The count covers address, data and the checksum byte: for S("S2", 0x1000, 3, 0,
            // 0xAA) it is 3 + 2 + 1 = 6.
            List<byte> bytes = new List<byte> { (byte)(addressBytes + data.Length + 1) };
            // The address is written most significant byte first, so 0x1000 in three bytes is 00
            // 10 00.
            for (int i = addressBytes - 1; i >= 0; i--) bytes.Add((byte)(address >> (8 * i)));
            bytes.AddRange(data);
            // The checksum is the low byte of the ones' complement of the sum of count, address
            // and data: 6 + 0x10 + 0xAA = 0xC0 gives 0x3F, so the line reads S20600100000AA3F.
            bytes.Add((byte)~bytes.Sum(b => b));
            return type + string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        // Four S2 records 16 apart after a first one, one after a gap, and the end record.
        private static readonly string Application = string.Join("\n", new[] { S("S0", 0, 2, 0x41) }
            .Concat(Enumerable.Range(0, 5).Select(i => S("S2", 0x1000 + 16 * i, 3, (byte)i, 0xAA)))
            .Concat(new[] { S("S2", 0x2000, 3, 0x55), S("S5", 6, 2), S("S8", 0x1000, 3) }));

        /// <summary>A package in a folder of its own, as the Firmware folder beside the program.</summary>
        private static string Package(string name, params string[] entries)
        {
            // Uses the shared application image for every entry whose name starts with VP.
            return PackageOf(name, Application, entries);
        }

        private static string PackageOf(string name, string application, params string[] entries)
        {
            string dir = Path.Combine(Path.GetTempPath(), "vscan-firmware-" + name);
            // The folder is emptied first, so only the package written now is found in it.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(dir, name + ".vpp"))))
            {
                foreach (string entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry + ".mhx"));
                    // Entries starting with VP get the application image; any other entry gets a
                    // two-line file of one S1 data record and an S9 end record.
                    byte[] text = Encoding.ASCII.GetBytes(entry.StartsWith("VP") ? application : S("S1", 0x100, 2, 1, 2) + "\n" + S("S9", 0, 2));
                    zip.Write(text, 0, text.Length);
                }
            }
            return dir;
        }

        [Fact]
        public void PackageUpdateLoadsItsPartsAndTheVScanReportsItsVersion()
        {
            // v124 in the package name is read as version 1.24, and MMv022 and BMv018 as 0.22 and
            // 0.18.
            string dir = Package("VP5002v124", "VP5002v124", "MMv022", "BMv018");
            using (Connection c = new Connection())
            {
                FirmwarePackageLoader loader = new FirmwarePackageLoader(c.Handler, dir);
                // An update is offered because the device reports package version 1.23 and the
                // file holds 1.24.
                Assert.True(loader.isUpdateAvailable());
                Assert.Equal(new[] { "VP5002", "1.24", "VP5002", "1.24", "0.22", "0.18", "VP5002", "1.23" },
                    new[] { loader.FilePackageName, loader.FilePackageVersion, loader.FileApplName, loader.FileApplVersion,
                        loader.FileTRVersion, loader.FileBMVersion, loader.VScanPackageName, loader.VScanPackageVersion });

                Ui.Run(c.Handler, ProgressTypes.FIRMWARE_PACKAGE_DOWNLOAD, loader);

                Assert.Equal("1.24", c.Get<ApplFirmwareObject>().PackageVersion);
                // The application arrives as 4 records, and each of the other two parts as 2: its
                // S1 and S9 records.
                Assert.Equal(4, SimulatedVScan.Device.GetLoadedRecords(SimulatedVScan.APPL_FIRMWARE).Count);
                Assert.Equal(2, SimulatedVScan.Device.GetLoadedRecords(SimulatedVScan.TAGREADER).Count);
                Assert.Equal(2, SimulatedVScan.Device.GetLoadedRecords(SimulatedVScan.BATT_MANAGER).Count);
                // Once the device holds 1.24, the same package no longer counts as an update.
                Assert.False(new FirmwarePackageLoader(c.Handler, dir).isUpdateAvailable());
                // A version with a dot keeps two decimals.
                Assert.Equal("1.18", new FirmwarePackageLoader(c.Handler, Package("VP5002v127", "VP5002v127", "BM1.18")).FileBMVersion);
            }
        }

        [Fact]
        public void ApplicationUpdateSendsTheFirstRecordAloneThenConsecutiveRecordsJoined()
        {
            string dir = Package("VP5002v125", "VP5002v125");
            using (Connection c = new Connection())
            {
                FirmwarePackageLoader loader = new FirmwarePackageLoader(c.Handler, dir);
                loader.DownloadMode = FirmwarePackageLoader.DownloadModes.ApplicationOnly;
                // The expected records are 0x1000 alone; then the four records from 0x1010 to
                // 0x1040 joined under 0x1010 with data 01 AA 02 AA 03 AA 04 AA; then 0x2000 alone
                // after the gap; then the S8 end address. The S0 and S5 lines are not sent.
                Ui.Run(c.Handler, ProgressTypes.FIRMWARE_PACKAGE_DOWNLOAD, loader);

                // Each record is its address and data, without type, count and checksum.
                Assert.Equal(new[] { "00100000AA", "00101001AA02AA03AA04AA", "00200055", "001000" },
                    SimulatedVScan.Device.GetLoadedRecords(SimulatedVScan.APPL_FIRMWARE).Select(r => Utils.ByteArrayToHexString(r).Replace(" ", "")));
                // With only the application sent, the package version reads "-.--".
                Assert.Equal("-.--", c.Get<ApplFirmwareObject>().PackageVersion);

                // Consecutive records at the end of the file are sent joined too.
                loader = new FirmwarePackageLoader(c.Handler, PackageOf("VP5002v129",
                    string.Join("\n", Enumerable.Range(0, 3).Select(i => S("S2", 0x1000 + 16 * i, 3, (byte)i, 0xAA))), "VP5002v129"));
                // Three records with no end record: the last two are still joined under 0x1010.
                loader.DownloadMode = FirmwarePackageLoader.DownloadModes.ApplicationOnly;
                Ui.Run(c.Handler, ProgressTypes.FIRMWARE_PACKAGE_DOWNLOAD, loader);
                Assert.Equal(new[] { "00100000AA", "00101001AA02AA" },
                    SimulatedVScan.Device.GetLoadedRecords(SimulatedVScan.APPL_FIRMWARE).Select(r => Utils.ByteArrayToHexString(r).Replace(" ", "")));

                // A file with no records fails.
                loader = new FirmwarePackageLoader(c.Handler, PackageOf("VP5002v130", S("S0", 0, 2, 0x41), "VP5002v130"));
                // A file with only the S0 header leaves nothing to send; the run is expected to
                // end with Abort and a message reporting the failure.
                loader.DownloadMode = FirmwarePackageLoader.DownloadModes.ApplicationOnly;
                Assert.Equal("Download application failed!!",
                    Ui.Run(c.Handler, ProgressTypes.FIRMWARE_PACKAGE_DOWNLOAD, loader, null, DialogResult.Abort).Message);

                // A V-Scan that no longer answers has no load state.
                ApplFirmwareObject appl = c.Get<ApplFirmwareObject>();
                c.Handler.Close();
                // LoadState is read on a separate Task, so a call that never returns fails the
                // test after 10 seconds instead of hanging it.
                Task<byte> state = Task.Run(() => appl.LoadState);
                Assert.True(state.Wait(10000), "LoadState does not return");
                // 0xff is the value read once the connection is closed.
                Assert.Equal(0xff, state.Result);
            }
        }

        [Fact]
        public void APackageThatIsNoZipFailsWithTheLoadersError()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vscan-firmware-nozip");
            Directory.CreateDirectory(dir);
            // This .vpp file holds plain S-record text instead of a zip.
            File.WriteAllText(Path.Combine(dir, "VP5002v126.vpp"), Application);
            using (Connection c = new Connection())
            {
                FirmwarePackageLoader loader = new FirmwarePackageLoader(c.Handler, dir);
                ProgressDialog pd = Ui.Run(c.Handler, ProgressTypes.FIRMWARE_PACKAGE_DOWNLOAD, loader, null, DialogResult.Abort);
                // The loader's error message names the package file.
                Assert.StartsWith("No firmware package VP5002v126.vpp", pd.Message);

                // A folder with no package has no name and does not start.
                string none = Path.Combine(Path.GetTempPath(), "vscan-firmware-none");
                Directory.CreateDirectory(none);
                loader = new FirmwarePackageLoader(c.Handler, none);
                Assert.Equal("", loader.FilePackageName);
                // DownloadPackage returns -1 when no package was found.
                Assert.Equal(-1, loader.DownloadPackage());

                // A package that another program holds open fails.
                string locked = Package("VP5002v128", "VP5002v128");
                loader = new FirmwarePackageLoader(c.Handler, locked);
                // FileShare.None keeps the file locked until the using block ends, so the download
                // runs while the file is held.
                using (File.Open(Path.Combine(locked, "VP5002v128.vpp"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    pd = Ui.Run(c.Handler, ProgressTypes.FIRMWARE_PACKAGE_DOWNLOAD, loader, null, DialogResult.Abort);
                }
                Assert.StartsWith("No firmware package VP5002v128.vpp", pd.Message);
            }
        }
    }
}
