/*
 * Feeds byte frames to the Recorder form through its private DisplayData method, found by
 * reflection. It then checks the tag table dt, the text boxes, the snapshot graph and the log.
 * DisplayData takes a read and a start index and returns the length of the frame it handled, or 0
 * for a frame it could not complete; Read uses that length to walk a read frame by frame. STX
 * frames and L frames carry tag data, while L frames with the O04P16 prefix carry numbered
 * snapshot parts that SnapshotData joins for the graph. SnapshotDataTests checks that joining
 * directly.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AxNTGRAPHLib;
using V_Scan_Recorder;
using Xunit;

namespace VScan.Tests
{
    /// <summary>The Recorder fed with the reader's frames through DisplayData, the method port_DataReceived calls.</summary>
    public class RecorderTests : IDisposable
    {
        /// <summary>
        /// xUnit creates the class anew for each test, so each test gets its own Recorder and no
        /// rows or snapshot parts carry over.
        /// </summary>
        private readonly Recorder m_Recorder = new Recorder();

        public RecorderTests()
        {
            // Log calls Invoke, which needs the window's handle, as a shown window has.
            IntPtr handle = m_Recorder.Handle;
        }

        public void Dispose()
        {
            // Disposes the form and its controls after each test.
            m_Recorder.Dispose();
        }

        private T Field<T>(string name)
        {
            // Reads a private instance field of the Recorder by name.
            return (T)typeof(Recorder).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Recorder);
        }

        private int Receive(byte[] read, int startindex)
        {
            // Invoke returns the method's int result boxed, hence the cast.
            return (int)typeof(Recorder).GetMethod("DisplayData", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_Recorder, new object[] { read, startindex });
        }

        /// <summary>Hands a read to DisplayData as port_DataReceived does.</summary>
        private void Read(byte[] read)
        {
            // length starts at 1 only so the loop is entered; a returned 0 stops it, as does
            // reaching the end of the read.
            for (int index = 0, length = 1; index < read.Length && length != 0; index += length)
            {
                length = Receive(read, index);
            }
        }

        /// <summary>An L frame: "L", the payload's length in two digits, the payload, CR.</summary>
        private static byte[] LFrame(string payload)
        {
            // Code page 28591 maps each character from 0 to 255 to one byte of the same value, so
            // raw sample bytes pass through unchanged; a 10-character payload gives a frame
            // starting "L10".
            return Encoding.GetEncoding(28591).GetBytes("L" + payload.Length.ToString("00") + payload + "\r");
        }

        private static byte[] SnapshotPart(byte id, byte[] samples)
        {
            // The part id goes as one character right after O04P16, followed by the samples.
            return LFrame("O04P16" + (char)id + Encoding.GetEncoding(28591).GetString(samples));
        }

        // STX, 7 characters, country code and ID, date YYMMDD, time hhmmss, activity, scale,
        // period, then 16 three-digit values.
        private const string Stx = "\u00020000000" + "999000000123456" + "240315" + "093015" + "00012" + "002" + "15"
            + "045001002003004005006007008009010011012013014015";

        /// <summary>
        /// The cast expects every column of dt to hold strings.
        /// </summary>
        private static string[] Row(DataRow row)
        {
            return row.ItemArray.Select(o => (string)o).ToArray();
        }

        [Fact]
        public void StxFrameAddsOrReplacesTheTagsRow()
        {
            Read(Encoding.ASCII.GetBytes(Stx));
            // The second frame has the same ID with another time, so it replaces the row rather
            // than adding one.
            Read(Encoding.ASCII.GetBytes(Stx.Replace("093015", "101010")));

            DataTable dt = Field<DataTable>("dt");
            // The row holds the ID, the date from 240315, the time, the activity and the period,
            // then the values doubled: 045 as 90 and 001 as 2.
            Assert.Single(dt.Rows);
            Assert.Equal(new[] { "999000000123456", "2024-03-15", "10:10:10", "00012", "15", "90", "2", "4", "6" },
                Row(dt.Rows[0]).Take(9));
            // The ID box shows the 12 digits that follow the three-digit country code.
            Assert.Equal("000000123456", Field<TextBox>("m_txtIdNumber").Text);
        }

        [Fact]
        public void LFrameShowsTheTagAndStoresItsRow()
        {
            // O04P0, 2 characters, country code and ID, type, 5 characters, scale, time constant,
            // then 16 three-digit values.
            Read(LFrame("O04P0" + "00" + "999000000123456" + "1" + "00012" + "002" + "15"
                + "045001002003004005006007008009010011012013014015"));

            // Type 1 in the frame shows as "Hdx tag".
            Assert.Equal("Hdx tag", Field<TextBox>("m_txtType").Text);
            Assert.Equal("000000123456", Field<TextBox>("m_txtIdNumber").Text);
            Assert.Equal(new[] { "999000000123456", "00012", "15", "90", "2", "4" },
                Row(Field<DataTable>("dt").Rows[0]).Take(6));
        }

        [Fact]
        public void ACompleteSnapshotIsPlotted()
        {
            // Parts of 75 samples with ids 0 to 19 are sent in order, each in a read of its own.
            byte[] samples = Enumerable.Range(0, SnapshotData.SNAPSHOT_HDX_SIZE).Select(i => (byte)i).ToArray();
            for (byte id = 0; id < 20; id++)
            {
                Read(SnapshotPart(id, samples.Skip(id * 75).Take(75).ToArray()));
            }

            AxNTGraph graph = Field<AxNTGraph>("m_NTGrphSnapshot");
            Assert.Single(graph.Elements);
            // The single plotted line is drawn in the colour 150, 0, 0, and its Y values are the
            // samples.
            Assert.Equal(System.Drawing.Color.FromArgb(150, 0, 0), graph.Elements[0].LineColor);
            Assert.Equal(samples.Select(b => (float)b), graph.Elements[0].Points.Select(p => p.Y));
        }

        [Fact]
        public void FramesLaterInAReadAreReadFromTheirOwnStart()
        {
            byte[] a = new byte[] { 1, 2, 3 };
            byte[] b = new byte[] { 4, 5 };
            // Part 1 comes before part 0 in a single read, followed by an STX frame.
            Read(SnapshotPart(1, b).Concat(SnapshotPart(0, a)).Concat(Encoding.ASCII.GetBytes(Stx)).ToArray());

            // The parts are joined by id, not by order of arrival.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, Field<SnapshotData>("m_SnapshotData").GetSnapshot);
            // The STX frame after the two parts is still read and adds one row.
            Assert.Single(Field<DataTable>("dt").Rows);
            // The log shows the second frame's own bytes: "L10O04P16", id 0, the samples and CR.
            Assert.Contains("Snapshot: 4C 31 30 4F 30 34 50 31 36 00 01 02 03 0D", Field<RichTextBox>("m_rtbLog").Text);
        }

        [Fact]
        public void AFrameShorterThanItsLengthIsIgnored()
        {
            // The 23-character payload gives a 27-byte frame, cut here to 20 bytes.
            byte[] read = LFrame("O04P0" + "00" + "999000000123456" + "1").Take(20).ToArray();

            // A frame shorter than its declared length returns 0 and changes nothing.
            Assert.Equal(0, Receive(read, 0));
            Assert.Equal("000000000000", Field<TextBox>("m_txtIdNumber").Text);
            Assert.Empty(Field<DataTable>("dt").Rows);
        }

        [Fact]
        public void AReadEndingInsideAnStxFrameDoesNotThrow()
        {
            // The read ends inside the ID, inside the time, then inside the activity.
            Assert.Equal(0, Receive(Encoding.ASCII.GetBytes(Stx.Substring(0, 20)), 0));
            // Prefixes of 20 and 30 characters end before the activity, and neither adds a row.
            Assert.Equal(0, Receive(Encoding.ASCII.GetBytes(Stx.Substring(0, 30)), 0));
            Assert.Empty(Field<DataTable>("dt").Rows);
            // 38 characters end inside the activity, which starts after 1 + 7 + 15 + 6 + 6 = 35;
            // the row is still added, with an empty activity.
            Assert.Equal(0, Receive(Encoding.ASCII.GetBytes(Stx.Substring(0, 38)), 0));

            Assert.Equal(new[] { "999000000123456", "2024-03-15", "09:30:15", "" }, Row(Field<DataTable>("dt").Rows[0]).Take(4));
        }

        [Fact]
        public void SaveWritesTheRowsWhereTheUserChooses()
        {
            string file = Path.Combine(Path.GetTempPath(), "RecorderTests.xml");
            // Deleted first, so the file read later can only come from this save.
            File.Delete(file);
            Read(Encoding.ASCII.GetBytes(Stx));
            string proposed = null;
            // Types the file name into the save dialog and presses Save.
            EventHandler save = null;
            // Runs on Application.Idle while the save dialog is open; it looks for any open form
            // other than the Recorder.
            save = delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != m_Recorder);
                if (dialog == null)
                    return;
                // Unsubscribes before acting, so the file name is typed and Save pressed only
                // once.
                Application.Idle -= save;
                proposed = Field<SaveFileDialog>("m_saveFileDialog").FileName;
                // The file-name box is found by its proposed text VscanRecord.xml and overwritten
                // with the temp path.
                Controls(dialog).OfType<ComboBox>().First(c => c.Text == "VscanRecord.xml").Text = file;
                Controls(dialog).OfType<Button>().First(c => c.Text.Replace("&", "") == "Save").PerformClick();
            };
            Application.Idle += save;

            // The click handler returns once the dialog closes, so the assertions below run after
            // the save.
            typeof(Recorder).GetMethod("m_BtnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_Recorder, new object[] { null, EventArgs.Empty });

            // The proposed file is VscanRecord.xml in a My V-Scan Files folder under the user's
            // documents folder.
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My V-Scan Files",
                "VscanRecord.xml"), proposed);
            DataSet saved = new DataSet();
            saved.ReadXml(file);
            // The saved XML holds a Tags table whose first row carries the STX frame's ID.
            Assert.Equal("999000000123456", saved.Tables["Tags"].Rows[0]["ID"]);
            File.Delete(file);
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            // Flattens the control tree depth first, listing each control before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }

    public class SnapshotDataTests
    {
        [Fact]
        public void PartsAreJoinedByIdAndCompleteWithNoIdMissing()
        {
            SnapshotData data = new SnapshotData();
            byte[] part0 = Enumerable.Repeat((byte)1, 500).ToArray();
            byte[] part1 = Enumerable.Repeat((byte)2, 500).ToArray();

            // Parts 2 and 1 without part 0 are not complete, and GetSnapshot stays empty while
            // part 0 is missing.
            Assert.False(data.AddValues(new byte[100], 2));
            Assert.False(data.AddValues(part1, 1));
            Assert.Empty(data.GetSnapshot);
            // With a 400-sample part 0 the three parts hold 1000 samples and are still not
            // complete.
            Assert.False(data.AddValues(new byte[400], 0));
            // Part 0 again replaces the one held; now parts 0 to 2 hold 1100 samples.
            Assert.True(data.AddValues(part0, 0));
            Assert.Equal(part0.Concat(part1).Concat(new byte[100]), data.GetSnapshot);
        }

        [Fact]
        public void ClearDropsTheParts()
        {
            SnapshotData data = new SnapshotData();
            // Part 0 holds one sample short of SNAPSHOT_FDX_SIZE, and part 2 holds a single
            // sample.
            data.AddValues(new byte[SnapshotData.SNAPSHOT_FDX_SIZE - 1], 0);
            data.AddValues(new byte[1], 2);
            data.Clear();

            // After Clear, part 1 alone neither completes the snapshot nor shows in it, since
            // parts 0 and 2 are gone.
            Assert.False(data.AddValues(new byte[1], 1));
            Assert.Empty(data.GetSnapshot);
        }
    }
}
