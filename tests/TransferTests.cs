/*
 * These tests drive VScanTransfer against the V-Scan reached on SimulatedVScan.Port. Each transfer
 * is configured with SetTransfer and started, and then the private transfer thread is joined
 * through reflection before the status, error log or results are checked. Tables are compared
 * through DatabaseTests.Load and Dump, so equality means identical dumps. The tests also cover
 * MainForm's search button and log dialog, plus a web control's rendering.
 */
using System;
using System.IO;
using System.Threading;
using System.Web.UI;
using System.Windows.Forms;
using System.Xml;
using P3EDriver;
using V_Scan_Dll;
using V_Scan_Dll_TestProgram;
using VScanComm.Database;
using VScanDll;
using Xunit;

namespace VScan.Tests
{
    public class TransferTests
    {
        /// <summary>
        /// The path is resolved against the test's base directory, so data/herd.txt must be present
        /// in the output folder.
        /// </summary>
        private static readonly string Herd = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "herd.txt");

        /// <summary>Starts the prepared transfer and waits until its thread has ended, port closed.</summary>
        private static VScanTransfer.TransferStatus Run(VScanTransfer vc)
        {
            Assert.True(vc.Start());
            // Start must have assigned m_TransferThread before it is read. Join returns false if
            // the thread is still alive after 60 seconds, which fails the test instead of hanging
            // it.
            Assert.True(Ui.Field<Thread>(vc, "m_TransferThread").Join(60000), "transfer still running");
            return vc.GetTransferStatus();
        }

        private static void Transfer(VScanTransfer vc, VScanTransfer.TransferType type, string filename)
        {
            vc.SetTransfer(type, filename);
            // The error log becomes the assertion message, so a failed transfer shows its cause.
            Assert.True(Run(vc) == VScanTransfer.TransferStatus.TS_FINISHED, vc.GetErrorLog());
        }

        [Fact]
        public void FilesSentToTheVScanComeBackInEachFormat()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vscan-transfer")).FullName;
            string xml = Path.Combine(dir, "Herd.xml"), xls = Path.Combine(dir, "Herd.xls"), txt = Path.Combine(dir, "Herd.txt");
            VScanTransfer vc = new VScanTransfer();
            // This chain goes from herd.txt to XML, from XML to XLS, and from XLS to text. Each
            // file read back is sent again, so the final comparison checks that the data survives
            // all three formats. The three names differ only in extension.
            Transfer(vc, VScanTransfer.TransferType.SetFile, Herd);
            Transfer(vc, VScanTransfer.TransferType.GetFile, xml);
            Transfer(vc, VScanTransfer.TransferType.SetFile, xml);
            Transfer(vc, VScanTransfer.TransferType.GetFile, xls);
            Transfer(vc, VScanTransfer.TransferType.SetFile, xls);
            Transfer(vc, VScanTransfer.TransferType.GetFile, txt);
            Assert.Equal(DatabaseTests.Dump(DatabaseTests.Load(Herd)), DatabaseTests.Dump(DatabaseTests.Load(txt)));
        }

        [Fact]
        public void XmlDocumentSentToTheVScanComesBack()
        {
            VScanTable herd = DatabaseTests.Load(Herd), back = null;
            VScanTransfer vc = new VScanTransfer();
            vc.SetTransfer(VScanTransfer.TransferType.SetXmlDocument, new TableFile().SaveRecordsToXml(herd), null);
            Assert.Equal(VScanTransfer.TransferStatus.TS_FINISHED, Run(vc));
            // The cast selects the XmlDocument overload of SetTransfer.
            vc.SetTransfer(VScanTransfer.TransferType.GetXmlDocument, (XmlDocument)null, null);
            Assert.Equal(VScanTransfer.TransferStatus.TS_FINISHED, Run(vc));
            // back starts as null and is filled through the ref parameter.
            Assert.True(new TableFile().LoadRecordsFromXml(vc.getXmlDocument(), ref back));
            Assert.Equal(DatabaseTests.Dump(herd), DatabaseTests.Dump(back));
        }

        [Fact]
        public void SearchShowsThePortAndAClickOnTheStatusTheLog()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Ui.Click(form, "m_BtnSearch_Click");
                Label status = Ui.Field<Label>(form, "m_LblProgressStatus");
                // WaitFor pumps messages so the form, running on this thread, can update the
                // label. The expected text must match the label exactly, including its spelling.
                Assert.True(Ui.WaitFor(() => status.Text == "Finished succesfully at comport: " + SimulatedVScan.Port), status.Text);
                Assert.True(Ui.Field<Thread>(Ui.Field<VScanTransfer>(form, "vc"), "m_TransferThread").Join(20000));

                string log = null;
                // The handler is registered before the click because ShowLog may open modally.
                // Closing the dialog from the timer is what lets Click return.
                Ui.WhenShown<ShowLog>(d => { log = Ui.Field<TextBox>(d, "m_txtLog").Text; d.Close(); });
                Ui.Click(form, "ShowLog_Click");
                Assert.Contains("V-Scan found on comport " + SimulatedVScan.Port, log);
                form.Close();
            }
        }

        [Fact]
        public void SearchOnAPortWithNoVScanFailsAndAnAbortedSearchLeavesTheNextOneWorking()
        {
            VScanTransfer vc = new VScanTransfer();
            // The search is limited to COM1, so it must fail and leave no found port.
            vc.SetTransfer(VScanTransfer.TransferType.SearchVScanComport, (string)null, "COM1");
            Assert.Equal(VScanTransfer.TransferStatus.TS_FAILED, Run(vc));
            Assert.Null(vc.GetFoundComport());

            vc = new VScanTransfer();
            vc.SetTransfer(VScanTransfer.TransferType.SearchVScanComport, null);
            Assert.True(vc.Start());
            Thread.Sleep(300);
            // Here the search is aborted about 300 ms into its run.
            Assert.True(vc.Abort());
            // Long enough for a search left running to find the V-Scan.
            Thread.Sleep(3000);
            // Reusing the same instance checks that an aborted search leaves it able to run again.
            vc.SetTransfer(VScanTransfer.TransferType.SearchVScanComport, null);
            Assert.True(Run(vc) == VScanTransfer.TransferStatus.TS_FINISHED, vc.GetErrorLog());
            Assert.Equal(SimulatedVScan.Port, vc.GetFoundComport());
        }

        [Fact]
        public void AMissingSendFileFailsAndTheLogSaysWhy()
        {
            VScanTransfer vc = new VScanTransfer();
            vc.SetTransfer(VScanTransfer.TransferType.SetFile, Path.Combine(Path.GetTempPath(), "no-such-file.txt"));
            Assert.Equal(VScanTransfer.TransferStatus.TS_FAILED, Run(vc));
            // The log must name the exception type, not only report a failure.
            Assert.Contains("Exception occurred while transferring file to V-Scan: System.IO.FileNotFoundException", vc.GetErrorLog());
        }

        [Fact]
        public void WebCustomControlRendersItsText()
        {
            WebCustomControl1 control = new WebCustomControl1();
            control.Text = "Herd <b>3</b>";
            StringWriter html = new StringWriter();
            // The control is rendered into a StringWriter. The assertion then shows the markup in
            // Text is written unencoded.
            control.RenderControl(new HtmlTextWriter(html));
            Assert.Contains("Herd <b>3</b>", html.ToString());
        }
    }
}
