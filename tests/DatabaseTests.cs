/*
 * Checks record and template transfer to the simulated V-Scan, and the text, XML and XLS formats,
 * through TableFile, ExcelFile and the main window. Load reads the tab-separated text format:
 * tname gives the template name, itype the column types, iname the column names, ireadonly the
 * read-only flags, and each line starting with = is one record. Dump turns a table into one
 * string, so a round trip is checked by a single comparison. Upload replaces a bare Ui.Run
 * wherever the records must be on the device before the next step.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CarlosAg.ExcelXmlWriter;
using General_V_Scan_Controls;
using P3EDriver;
using VScanAppl;
using VScanComm;
using VScanComm.Database;
using Xunit;

namespace VScan.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// The herd table is read from the data folder in the test output directory.
        /// </summary>
        private static readonly string Herd = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "herd.txt");

        internal static VScanTable Load(string filename)
        {
            VScanTable table = null;
            // LoadRecordsFromText creates the table through the ref argument; the assertion stops
            // the test if loading reports false.
            Assert.True(new TableFile().LoadRecordsFromText(filename, ref table));
            return table;
        }

        /// <summary>Template name, column names, types and every field, one line each.</summary>
        internal static string Dump(VScanTable table)
        {
            // The name is trimmed, so names that differ only in surrounding spaces dump the same.
            StringBuilder sb = new StringBuilder(table.Template.Name.Trim() + "\n");
            for (int col = 0; col < table.Template.Count; col++)
                sb.Append(table.Template.GetColumnName(col) + ":" + table.Template.GetColumnType(col) + " ");
            for (int rec = 0; rec < table.Count; rec++)
            {
                sb.Append("\n");
                // Each field ends with "|", so an empty last field still shows in the dump.
                for (int col = 0; col < table.Template.Count; col++) sb.Append(table.GetFieldAsString(rec, col) + "|");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Uploads the records and waits until the V-Scan holds them: the upload reports its last
        /// record before the message holding it and the end marker have gone.
        /// </summary>
        internal static void Upload(Connection c, VScanTable table)
        {
            Ui.Run(c.Handler, ProgressTypes.RECORD_UPLOAD, table);
            // NumberOfRecords is polled until it equals the uploaded count; the result of
            // Ui.WaitFor is asserted, so a device that never catches up fails the test.
            Assert.True(Ui.WaitFor(() => c.Get<VScanComm.GallatecObjects.DatabaseObject>().NumberOfRecords == table.Count));
        }

        [Fact]
        public void UploadedRecordsComeBackAllAndChangedOnlyOnceTheVScanChangesOne()
        {
            VScanTable herd = Load(Herd);
            using (Connection c = new Connection())
            {
                Upload(c, herd);
                // Downloading with false returns every record, and these must match the uploaded
                // herd field by field.
                Assert.Equal(Dump(herd), Dump(Ui.Run(c.Handler, ProgressTypes.RECORD_DOWNLOAD, false).Table));
                // Downloading with true returns only changed records, and none have changed right
                // after an upload.
                Assert.Equal(0, Ui.Run(c.Handler, ProgressTypes.RECORD_DOWNLOAD, true).Table.Count);

                // Changes one record on the device side, so the next changed-only download holds
                // just that record.
                SimulatedVScan.Device.ModifyRecord(1, 2);
                VScanTable changed = Ui.Run(c.Handler, ProgressTypes.RECORD_DOWNLOAD, true).Table;
                Assert.Equal(1, changed.Count);
                Assert.Equal("Daisy", changed.GetFieldAsString(0, 1));
                // The changed field is marked 1-based in text files and by its id in XML files.
                string txt = Path.GetTempFileName();
                Assert.True(new TableFile().SaveRecordsToText(txt, changed));
                Assert.Contains("#3\t2\tDaisy", File.ReadAllText(txt));
                Assert.Contains("mod=\"#,id2\"", new TableFile().SaveRecordsToXml(changed).OuterXml);

                // A 494-byte record does not fit one message: it goes as 246, 246 and 2 bytes.
                StringBuilder text = new StringBuilder("tname\tLong\nitype\tn\tn\ts10");
                // The template has 27 columns: two numbers, one s10 column and these 24 s20
                // columns.
                for (int col = 0; col < 24; col++) text.Append("\ts20");
                for (int rec = 1; rec <= 2; rec++)
                {
                    // Each record holds its number rec, rec * 7 in the second number column and a
                    // short text in the s10 column.
                    text.Append("\n=\t" + rec + "\t" + (rec * 7) + "\tTen" + rec);
                    for (int col = 0; col < 24; col++) text.Append("\tRecord " + rec + " column " + col);
                }
                string longTxt = Path.Combine(Path.GetTempPath(), "Long.txt");
                File.WriteAllText(longTxt, text + "\n");
                VScanTable longRecords = Load(longTxt);
                Upload(c, longRecords);
                // The long records must come back intact after being split across messages.
                Assert.Equal(Dump(longRecords), Dump(Ui.Run(c.Handler, ProgressTypes.RECORD_DOWNLOAD, false).Table));
            }
        }

        [Fact]
        public void TemplatesGoToTheVScanAndComeBack()
        {
            VScanTable herd = Load(Herd);
            using (Connection c = new Connection())
            {
                // Only the template goes up; the download with null brings back a table whose
                // template is compared column by column.
                Ui.Run(c.Handler, ProgressTypes.TEMPLATE_UPLOAD, herd);
                VScanTemplate back = Ui.Run(c.Handler, ProgressTypes.TEMPLATE_DOWNLOAD, null).Table.Template;
                Assert.Equal(herd.Template.Name, back.Name);
                Assert.Equal(herd.Template.Count, back.Count);
                for (int col = 0; col < back.Count; col++)
                {
                    Assert.Equal(herd.Template.GetColumnName(col), back.GetColumnName(col));
                    Assert.Equal(herd.Template.GetColumnType(col), back.GetColumnType(col));
                    Assert.Equal(herd.Template.GetColumnPropertyValue(VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY, col, false),
                        back.GetColumnPropertyValue(VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY, col, false));
                }
            }
        }

        [Fact]
        public void TextXmlAndXlsFilesReadBackTheSame()
        {
            VScanTable herd = Load(Herd);
            // All three files go to a vscan-files folder under the temp path, which is created if
            // missing.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vscan-files")).FullName;
            TableFile tf = new TableFile();

            string txt = Path.Combine(dir, "Herd.txt");
            Assert.True(tf.SaveRecordsToText(txt, herd));
            Assert.Equal(Dump(herd), Dump(Load(txt)));

            VScanTable back = null;
            string xml = Path.Combine(dir, "Herd.xml");
            Assert.True(tf.SaveRecordsToXml(xml, herd));
            Assert.True(tf.LoadRecordsFromXml(xml, ref back));
            Assert.Equal(Dump(herd), Dump(back));

            string xls = Path.Combine(dir, "Herd.xls");
            // XLS conversion runs through the progress dialog with no handler, since no device is
            // involved.
            Ui.Run(null, ProgressTypes.RECORDS_TO_XLS, herd, xls);
            Assert.Equal(Dump(herd), Dump(Ui.Run(null, ProgressTypes.XLS_TO_RECORDS, null, xls).Table));
        }

        [Fact]
        public void WriteXmlWorkbookReadsBackAsAnOldTypeSheet()
        {
            string txt = Path.Combine(Path.GetTempPath(), "Calves.txt");
            File.WriteAllText(txt, "tname\tCalves\nitype\tn\ts10\niname\tNr\tName\n=\t7\tLotte\n");
            VScanTable calves = Load(txt);
            string xls = Path.Combine(Path.GetTempPath(), "Calves.xls");
            Assert.True(new ExcelFile().WriteXml(xls, calves));
            VScanTable back = Ui.Run(null, ProgressTypes.XLS_TO_RECORDS, null, xls).Table;
            // A workbook written by WriteXml reads back with the TableHasOldTypeHeader status and
            // still yields the same template and records.
            Assert.Equal(VScanTable.TableStatus.TableHasOldTypeHeader, back.Status);
            Assert.Equal(Dump(calves), Dump(back));

            // Dates and times are written as date-time cells.
            Assert.True(new ExcelFile().WriteXml(xls, Load(Herd)));
            string sheet = File.ReadAllText(xls);
            // The herd's dates become date-time cells at midnight, and its times become date-time
            // cells on 1899-12-31.
            Assert.Contains("DateTime\">2024-03-05T00:00:00.000<", sheet);
            Assert.Contains("DateTime\">1899-12-31T06:30:00.000<", sheet);
        }

        [Fact]
        public void XmlWithOnlyTypeAndNameKeepsItsTemplate()
        {
            string txt = Path.Combine(Path.GetTempPath(), "Plain.txt");
            // There is no ireadonly line, so the template carries only types and names.
            File.WriteAllText(txt, "tname\tPlain\nitype\tn\niname\tNr\n=\t5\n");
            VScanTable plain = Load(txt), back = null;
            // The XML is passed in memory from SaveRecordsToXml to LoadRecordsFromXml, with no
            // file in between.
            Assert.True(new TableFile().LoadRecordsFromXml(new TableFile().SaveRecordsToXml(plain), ref back));
            Assert.Equal(Dump(plain), Dump(back));
        }

        [Fact]
        public void PreviewOfATableWithColumnsAndNoRecordsCloses()
        {
            string txt = Path.Combine(Path.GetTempPath(), "empty.txt");
            File.WriteAllText(txt, "tname\tEmpty\nitype\tn\ts10\niname\tTag\tName\nireadonly\tFalse\tFalse\n");
            using (MainWindow window = new MainWindow(0, false, false))
            {
                window.Show();
                // The preview dialog is closed as soon as it shows; the test passes once
                // ShowPreview returns for a table with columns and no records.
                Ui.WhenShown<DataPreviewDialog>(d => d.Close());
                Ui.Call(window, "ShowPreview", Load(txt));
            }
        }

        [Fact]
        public void UnknownOrMalformedFilesAreReportedNotRead()
        {
            string csv = Path.Combine(Path.GetTempPath(), "herd.csv");
            string bad = Path.Combine(Path.GetTempPath(), "bad.txt");
            File.WriteAllText(csv, "1,Bella");
            File.WriteAllText(bad, "tname\tBad\nitype\tn\ts10\niname\tNr\tName\n=\t1\tBella\n=\t2\n");
            using (MainWindow window = new MainWindow(0, false, false))
            {
                // ReadRecordsFile returns null for both files and writes the reason into the
                // window's m_Log.
                Assert.Null(Ui.Call(window, "ReadRecordsFile", csv));
                Assert.Null(Ui.Call(window, "ReadRecordsFile", bad));
                string log = Ui.Field<StringBuilder>(window, "m_Log").ToString();
                Assert.Contains("unknown file type", log);
                // Record 2 has one item where the template has two columns.
                Assert.Contains("Number of items of record 2 is 1, must be 2", log);
            }
        }
    }
}
