/*
 * Runs the main window of the desktop application. It creates one P3eCommHandler, connects it
 * either at once or after a port search, and shows its connection status and port in two labels.
 * Status events arrive on other threads and are moved to the UI thread, where m_ConnectionStatus
 * is kept for the menu handlers' connection checks. Long jobs go through RunJob, which shows a
 * ProgressDialog and returns it only on success, so callers can read its Table. Outcomes are
 * appended, time-stamped, to an in-memory log that the Show log entry displays.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using General_V_Scan_Controls;
using VScanComm;
using VScanComm.Database;
using VScanComm.GallatecObjects;

namespace VScanAppl
{
    /// <summary>
    /// Main window: owns the one P3eCommHandler, shows its connection status and port, and
    /// opens the dialogs from its menu. Every status change and job result goes to the log.
    /// </summary>
    public class MainWindow : Form
    {
        #region Private fields

        // Rate used for -38400 instead of the 115200 baud the handler starts with.
        private const int SLOW_BAUD_RATE = 38400;

        private P3eCommHandler m_commHandler;
        /// <summary>
        /// A nonzero value becomes true as SettingsDialog's second constructor argument.
        /// </summary>
        private int m_ProdOption;
        private bool m_FastRate;
        /// <summary>
        /// The log grows for the window's lifetime; nothing here clears it.
        /// </summary>
        private StringBuilder m_Log = new StringBuilder();
        /// <summary>
        /// Only ShowConnectionStatus writes this, on the UI thread; IsConnected reads it.
        /// </summary>
        private P3eCommHandler.ConnectionStatus m_ConnectionStatus;

        private MenuStrip m_Menu;
        private ToolStripMenuItem m_MnuVScan;
        private ToolStripMenuItem m_MnuHelp;
        private Label m_LblStatusHeader;
        private Label m_LblStatus;
        private Label m_LblPortHeader;
        private Label m_LblPort;

        #endregion

        public MainWindow(int prodOption, bool fastRate, bool emailDialog)
        {
            m_ProdOption = prodOption;
            m_FastRate = fastRate;

            InitializeComponent();

            m_commHandler = new P3eCommHandler();
            // The setting is copied once here, and the Preferences handler copies it again
            // whenever it changes.
            m_commHandler.AutoSetClockAtConnection = Properties.Settings.Default.SyncTime;
            m_commHandler.OnConnectionStatusChanged += new P3eCommHandler.ConnectionStatusChangedHandler(CommHandler_OnConnectionStatusChanged);
        }

        #region Connection

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_FastRate)
            {
                // The search sets the handler's rate; the connection starts when it is done.
                m_commHandler.OnSearchComportProgress += new P3eCommHandler.SearchProgressHandler(CommHandler_OnFirstSearchProgress);
                m_commHandler.StartSearchVScan(SLOW_BAUD_RATE);
            }
            else
            {
                m_commHandler.Open();
            }
        }

        private void CommHandler_OnFirstSearchProgress(ProgressStatus status, SearchVScanError error, int total, int current, string comport)
        {
            if (status == ProgressStatus.FINISHED)
            {
                // Removing the handler means only the first finished search opens the connection;
                // later search reports no longer reach this method.
                m_commHandler.OnSearchComportProgress -= new P3eCommHandler.SearchProgressHandler(CommHandler_OnFirstSearchProgress);
                m_commHandler.Open();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unsubscribing before Close means status changes raised while the handler closes no
            // longer reach this form.
            m_commHandler.OnConnectionStatusChanged -= new P3eCommHandler.ConnectionStatusChangedHandler(CommHandler_OnConnectionStatusChanged);
            m_commHandler.Close();
            base.OnFormClosed(e);
        }

        private void CommHandler_OnConnectionStatusChanged(P3eCommHandler.ConnectionStatus status)
        {
            // Raised on the handler's threads.
            if (IsHandleCreated)
            {
                // BeginInvoke needs a window handle, so changes raised before the handle exists
                // are dropped; the update itself runs later on the UI thread.
                BeginInvoke(new MethodInvoker(delegate { ShowConnectionStatus(status); }));
            }
        }

        private void ShowConnectionStatus(P3eCommHandler.ConnectionStatus status)
        {
            m_ConnectionStatus = status;
            m_LblStatus.Text = status.ToString();
            // Comport may be null, which empties the label and leaves the port out of the log,
            // e.g. "Connection CONNECTED" instead of "Connection CONNECTED (COM3)".
            m_LblPort.Text = m_commHandler.Comport;
            AddLog("Connection " + status + (m_commHandler.Comport != null ? " (" + m_commHandler.Comport + ")" : ""));
        }

        private bool IsConnected
        {
            get { return m_ConnectionStatus == P3eCommHandler.ConnectionStatus.CONNECTED; }
        }

        #endregion

        #region Log

        private void AddLog(string text)
        {
            // Each entry is one line such as "14:05:09  Get records: ...", with a 24-hour time and
            // two spaces before the text.
            m_Log.Append(DateTime.Now.ToString("HH:mm:ss") + "  " + text + "\r\n");
        }

        #endregion

        #region Menu

        private void m_MnuCommunication_Click(object sender, EventArgs e)
        {
            CommunicationDialog dlg = new CommunicationDialog();
            // The USB port comes from SilabSerUSBId when there is one; otherwise it is null.
            dlg.USBComport = m_commHandler.SilabSerUSBId != null ? m_commHandler.SilabSerUSBId.Comport : null;
            if (m_commHandler.getCommType == SettingsObject.CommunicationType.CT_BLUETOOTH)
            {
                // The Bluetooth port is filled in only when the handler uses Bluetooth
                // communication.
                dlg.BTComport = m_commHandler.Comport;
            }
            dlg.Comport = m_commHandler.Comport;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // A port locks the handler to it; "Search.." (null) unlocks it and searches again.
                m_commHandler.LockComport(dlg.Comport);
                m_commHandler.ReOpen();
                AddLog("Communication: " + (dlg.Comport ?? CommunicationDialog.SEARCH_COMPORT));
            }
        }

        /// <summary>
        /// Says so, and logs it, when the job needs a V-Scan and none is connected.
        /// </summary>
        private bool CheckConnected(string job)
        {
            if (!IsConnected)
            {
                MessageBox.Show(this, "No V-Scan is connected.", job, MessageBoxButtons.OK, MessageBoxIcon.Information);
                AddLog(job + " failed: no V-Scan connected");
            }
            return IsConnected;
        }

        private void m_MnuSettings_Click(object sender, EventArgs e)
        {
            if (!CheckConnected("V-Scan settings")) return;
            SettingsDialog dlg = new SettingsDialog(m_commHandler, m_ProdOption != 0);
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Runs a long job through a ProgressDialog and logs its result.
        /// </summary>
        private ProgressDialog RunJob(string job, ProgressTypes type, object progressObject, string filename)
        {
            ProgressDialog pd = new ProgressDialog(m_commHandler);
            pd.ProgressObject = progressObject;
            pd.Filename = filename;
            // Any result other than OK, such as Abort after an error, logs the dialog's last
            // message and returns null.
            if (pd.ShowDialog(this, type) != DialogResult.OK)
            {
                AddLog(job + " failed: " + pd.Message);
                return null;
            }
            // On success the last message is logged, e.g. "Get records: Records received: 12".
            AddLog(job + ": " + pd.Message);
            return pd;
        }

        private void ShowPreview(VScanTable table)
        {
            DataPreviewDialog dlg = new DataPreviewDialog();
            dlg.Table = table;
            dlg.ShowDialog(this);
        }

        private void m_MnuGetRecords_Click(object sender, EventArgs e)
        {
            if (!CheckConnected("Get records")) return;
            // GetChangesOnly is boxed as the ProgressObject, and ProgressDialog casts it back to
            // bool. It is read on each click, so a changed preference applies to the next
            // download.
            ProgressDialog pd = RunJob("Get records", ProgressTypes.RECORD_DOWNLOAD, Properties.Settings.Default.GetChangesOnly, null);
            if (pd == null) return;
            // A non-null dialog means the download finished, so its Table was set from the
            // FINISHED report.
            ShowPreview(pd.Table);
            FileHandler fh = new FileHandler(this);
            // The suggested name is the trimmed template name plus .xls.
            string filename = fh.SelectFileToSave(pd.Table.Template.Name.Trim() + ".xls");
            if (filename != null)
            {
                fh.saveVScanTableToFile(this, filename, pd.Table);
                AddLog("Records saved to " + filename);
            }
        }

        /// <summary>
        /// Reads a .xls, .xml or .txt records file; null, with the reason logged, when that fails.
        /// </summary>
        private VScanTable ReadRecordsFile(string filename)
        {
            VScanTable table = null;
            try
            {
                // EndsWith with ignoreCase true and a null culture compares case-insensitively in
                // the current culture, so "DATA.XLS" matches.
                if (filename.EndsWith(".xls", true, null))
                {
                    // Excel files are read on the ProgressDialog's worker thread, while the XML
                    // and text branches below read on the calling thread.
                    ProgressDialog pd = RunJob("Read " + filename, ProgressTypes.XLS_TO_RECORDS, null, filename);
                    if (pd != null) table = pd.Table;
                }
                else if (filename.EndsWith(".xml", true, null))
                {
                    // A false return leaves table null and is logged; the text branch below checks
                    // no result.
                    if (!new TableFile().LoadRecordsFromXml(filename, ref table)) AddLog("Read " + filename + " failed: not a records file");
                }
                else if (filename.EndsWith(".txt", true, null))
                {
                    new TableFile().LoadRecordsFromText(filename, ref table);
                }
                else
                {
                    AddLog("Read " + filename + " failed: unknown file type");
                }
            }
            catch (Exception ex)
            {
                // A text file's parsing error tells its line only through ToString.
                AddLog("Read " + filename + " failed: " + ex.ToString());
            }
            return table;
        }

        private void m_MnuSendRecords_Click(object sender, EventArgs e)
        {
            if (!CheckConnected("Send records")) return;
            string filename = new FileHandler(this).SelectFile(null, true);
            if (filename == null) return;
            VScanTable table = ReadRecordsFile(filename);
            if (table == null) return;
            ShowPreview(table);
            // The upload runs after the preview closes, whatever the preview dialog returns.
            RunJob("Send records " + filename, ProgressTypes.RECORD_UPLOAD, table, null);
        }

        /// <summary>
        /// Opens the template editor on the table; Save there sends the template to the V-Scan.
        /// </summary>
        private void EditTemplate(VScanTable table)
        {
            TemplateEditorDialog editor = new TemplateEditorDialog();
            if (table != null) editor.VScanTable = table;
            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                // ProgressDialog sends only the edited table's Template.
                RunJob("Send template", ProgressTypes.TEMPLATE_UPLOAD, editor.VScanTable, null);
            }
        }

        private void m_MnuGetTemplates_Click(object sender, EventArgs e)
        {
            if (!CheckConnected("Get templates")) return;
            ProgressDialog pd = RunJob("Get templates", ProgressTypes.TEMPLATE_DOWNLOAD, null, null);
            // This table holds only the downloaded template, wrapped by ProgressDialog.
            if (pd != null) EditTemplate(pd.Table);
        }

        private void m_MnuNewTemplate_Click(object sender, EventArgs e)
        {
            if (!CheckConnected("New template")) return;
            EditTemplate(null);
        }

        private void m_MnuEditTextFile_Click(object sender, EventArgs e)
        {
            string filename = new FileHandler(this).SelectFile("records.txt", true);
            // The editor is started only for a file that already exists; any other choice ends
            // here.
            if (filename == null || !File.Exists(filename)) return;
            string editor = Properties.Settings.Default.TextEditor;
            try
            {
                // The quotes keep a path with spaces as one argument, and an empty TextEditor
                // setting falls back to notepad.
                Process.Start(editor.Length > 0 ? editor : "notepad", "\"" + filename + "\"");
                AddLog("Edit text file " + filename);
            }
            catch (Exception ex)
            {
                // A missing or failing editor program is only logged, not shown to the user.
                AddLog("Edit text file " + filename + " failed: " + ex.Message);
            }
        }

        private void m_MnuPreferences_Click(object sender, EventArgs e)
        {
            PreferencesDialog dlg = new PreferencesDialog();
            dlg.TextEditor = Properties.Settings.Default.TextEditor;
            dlg.SyncTime = Properties.Settings.Default.SyncTime;
            dlg.GetChangesOnly = Properties.Settings.Default.GetChangesOnly;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Properties.Settings.Default.TextEditor = dlg.TextEditor;
                Properties.Settings.Default.SyncTime = dlg.SyncTime;
                Properties.Settings.Default.GetChangesOnly = dlg.GetChangesOnly;
                Properties.Settings.Default.Save();
                // The running handler gets the new clock setting at once, because the constructor
                // copied it only at start-up.
                m_commHandler.AutoSetClockAtConnection = dlg.SyncTime;
            }
        }

        private void m_MnuShowLog_Click(object sender, EventArgs e)
        {
            ShowLog dlg = new ShowLog();
            // The dialog gets the log text as it is now; entries added while it is open do not
            // appear.
            dlg.setText = m_Log.ToString();
            dlg.ShowDialog(this);
        }

        private void m_MnuAbout_Click(object sender, EventArgs e)
        {
            AboutDialog dlg = new AboutDialog();
            dlg.ExcelInfo = ExcelFile.ExcelVersion;
            // Without a USB id the USB line is empty.
            dlg.USBInfo = m_commHandler.SilabSerUSBId != null ? m_commHandler.SilabSerUSBId.ToString() : "";
            dlg.ShowDialog(this);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Menu entries appear in the order they are added, each wired directly to its click
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_Menu = new MenuStrip();
            this.m_MnuVScan = new ToolStripMenuItem("V-Scan");
            this.m_MnuHelp = new ToolStripMenuItem("Help");
            this.m_LblStatusHeader = new Label();
            this.m_LblStatus = new Label();
            this.m_LblPortHeader = new Label();
            this.m_LblPort = new Label();
            this.SuspendLayout();
            this.m_MnuVScan.DropDownItems.Add("Communication...", null, new EventHandler(m_MnuCommunication_Click));
            this.m_MnuVScan.DropDownItems.Add("V-Scan settings...", null, new EventHandler(m_MnuSettings_Click));
            this.m_MnuVScan.DropDownItems.Add("Get records", null, new EventHandler(m_MnuGetRecords_Click));
            this.m_MnuVScan.DropDownItems.Add("Send records...", null, new EventHandler(m_MnuSendRecords_Click));
            this.m_MnuVScan.DropDownItems.Add("Get templates", null, new EventHandler(m_MnuGetTemplates_Click));
            this.m_MnuVScan.DropDownItems.Add("New template", null, new EventHandler(m_MnuNewTemplate_Click));
            this.m_MnuVScan.DropDownItems.Add("Edit text file...", null, new EventHandler(m_MnuEditTextFile_Click));
            this.m_MnuVScan.DropDownItems.Add("Preferences...", null, new EventHandler(m_MnuPreferences_Click));
            this.m_MnuHelp.DropDownItems.Add("Show log...", null, new EventHandler(m_MnuShowLog_Click));
            this.m_MnuHelp.DropDownItems.Add("About...", null, new EventHandler(m_MnuAbout_Click));
            this.m_Menu.Items.AddRange(new ToolStripItem[] { this.m_MnuVScan, this.m_MnuHelp });
            this.m_LblStatusHeader.Location = new System.Drawing.Point(12, 40);
            this.m_LblStatusHeader.Size = new System.Drawing.Size(80, 23);
            this.m_LblStatusHeader.Text = "Connection:";
            this.m_LblStatus.Location = new System.Drawing.Point(100, 40);
            this.m_LblStatus.Size = new System.Drawing.Size(200, 23);
            this.m_LblStatus.Name = "m_LblStatus";
            this.m_LblPortHeader.Location = new System.Drawing.Point(12, 66);
            this.m_LblPortHeader.Size = new System.Drawing.Size(80, 23);
            this.m_LblPortHeader.Text = "Port:";
            this.m_LblPort.Location = new System.Drawing.Point(100, 66);
            this.m_LblPort.Size = new System.Drawing.Size(200, 23);
            this.m_LblPort.Name = "m_LblPort";
            this.ClientSize = new System.Drawing.Size(360, 110);
            this.Controls.Add(this.m_LblStatusHeader);
            this.Controls.Add(this.m_LblStatus);
            this.Controls.Add(this.m_LblPortHeader);
            this.Controls.Add(this.m_LblPort);
            this.Controls.Add(this.m_Menu);
            this.MainMenuStrip = this.m_Menu;
            this.Name = "MainWindow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "V-Scan Data Manager";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
