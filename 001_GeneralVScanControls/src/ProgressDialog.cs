/*
 * Runs one device or file operation on a worker thread while a small modal window shows its
 * progress. ShowDialog(owner, type) stores the operation kind, and OnShown starts a thread that
 * runs StartOperation. StartOperation builds the worker object and subscribes the matching report
 * handler. The handlers turn each event into a message, keep any resulting table in m_Table, and
 * pass through ShowProgress, which moves to the UI thread, updates the label and bar, and closes
 * the dialog through DialogResult on FINISHED or ERROR. Callers read Table and Message after
 * ShowDialog returns.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using VScanComm;
using VScanComm.Database;

namespace General_V_Scan_Controls
{
    /// <summary>
    /// Runs one long operation, named by its ProgressTypes value, on the object it is handed and
    /// shows the progress that the operation reports. Closes with OK when the operation finishes;
    /// on a failure it shows the error and closes with Abort.
    /// </summary>
    public class ProgressDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null when the parameterless constructor is used; it is handed to each VScanDatabase that
        /// the database operations create.
        /// </summary>
        private P3eCommHandler m_commHandler;
        private string m_Filename;
        /// <summary>
        /// StartOperation casts this according to m_ProgressType: a FirmwarePackageLoader, a
        /// VScanTable, or a boxed bool for RECORD_DOWNLOAD. XLS_TO_RECORDS and TEMPLATE_DOWNLOAD do
        /// not read it.
        /// </summary>
        private object m_ProgressObject;
        /// <summary>
        /// Only the two-argument ShowDialog sets this; the inherited ShowDialog leaves it at the
        /// enum's default value.
        /// </summary>
        private ProgressTypes m_ProgressType;
        /// <summary>
        /// Written by the XLS_TO_RECORDS, RECORD_DOWNLOAD and TEMPLATE_DOWNLOAD handlers; it stays
        /// null for the other operations.
        /// </summary>
        private VScanTable m_Table;
        /// <summary>
        /// Set only in ShowProgress on the UI thread, so after ShowDialog returns it holds the
        /// final report, such as the error text after Abort.
        /// </summary>
        private string m_Message;

        private System.Windows.Forms.Label m_LblStatus;
        private System.Windows.Forms.ProgressBar m_ProgressBar;

        public ProgressDialog() : this(null)
        {
        }

        public ProgressDialog(P3eCommHandler commHandler)
        {
            InitializeComponent();
            m_commHandler = commHandler;
        }

        #region property
        /// <summary>
        /// File the operation reads or writes.
        /// </summary>
        public string Filename
        {
            set { m_Filename = value; }
        }

        /// <summary>
        /// What the operation works on: a VScanTable, a FirmwarePackageLoader, or for a record
        /// download whether only the changed records are wanted.
        /// </summary>
        public object ProgressObject
        {
            set { m_ProgressObject = value; }
        }

        /// <summary>
        /// The table the operation produced, if any.
        /// </summary>
        public VScanTable Table
        {
            get { return m_Table; }
        }

        /// <summary>
        /// The last progress or error text.
        /// </summary>
        public string Message
        {
            get { return m_Message; }
        }
        #endregion

        public DialogResult ShowDialog(IWin32Window owner, ProgressTypes type)
        {
            m_ProgressType = type;
            // The enum name becomes the caption, and the error message box reuses it as its title.
            this.Text = type.ToString();
            return ShowDialog(owner);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The work starts only once the form is shown, so its reports find it Visible;
            // ShowProgress drops any report that arrives while it is not.
            Thread thread = new Thread(new ThreadStart(StartOperation));
            thread.Name = "Progress " + m_ProgressType;
            thread.Start();
        }

        private void StartOperation()
        {
            switch (m_ProgressType)
            {
                case ProgressTypes.FIRMWARE_PACKAGE_DOWNLOAD:
                    // The handler is subscribed before DownloadPackage so that every report during
                    // the download reaches Loader_OnProgress.
                    FirmwarePackageLoader loader = (FirmwarePackageLoader)m_ProgressObject;
                    loader.OnFirmwareUpdateProgress += new FirmwarePackageLoader.FirmwareUpdateProgressChangedHandler(Loader_OnProgress);
                    if (loader.DownloadPackage() != 0)
                    {
                        // A nonzero return is routed through the progress value 100, the error
                        // path, which unsubscribes the handler and shows this text.
                        Loader_OnProgress("The firmware information of the V-Scan is invalid", 100);
                    }
                    break;
                case ProgressTypes.RECORDS_TO_XLS:
                    ExcelFile toXls = new ExcelFile();
                    toXls.OnRecToXlsProgress += new RecordsToXlsProgress(ExcelFile_OnRecToXlsProgress);
                    toXls.SaveRecordsToXls(m_Filename, (VScanTable)m_ProgressObject);
                    break;
                case ProgressTypes.XLS_TO_RECORDS:
                    ExcelFile fromXls = new ExcelFile();
                    fromXls.OnXlsToRecProgress += new XlsToRecordsProgress(ExcelFile_OnXlsToRecProgress);
                    fromXls.LoadRecordsFromXls(m_Filename);
                    break;
                case ProgressTypes.RECORD_DOWNLOAD:
                    VScanDatabase dlRecords = new VScanDatabase(m_commHandler);
                    dlRecords.OnDlRecordsProgress += new DlRecordsProgress(Database_OnDlRecordsProgress);
                    dlRecords.DownloadRecords((bool)m_ProgressObject);
                    break;
                case ProgressTypes.RECORD_UPLOAD:
                    VScanDatabase ulRecords = new VScanDatabase(m_commHandler);
                    ulRecords.OnUlRecordsProgress += new UlRecordsProgress(Database_OnUlRecordsProgress);
                    ulRecords.UploadRecords((VScanTable)m_ProgressObject);
                    break;
                case ProgressTypes.TEMPLATE_DOWNLOAD:
                    VScanDatabase dlTemplates = new VScanDatabase(m_commHandler);
                    dlTemplates.OnDlTemplatesProgress += new DlTemplatesProgress(Database_OnDlTemplatesProgress);
                    dlTemplates.DownloadTemplates();
                    break;
                case ProgressTypes.TEMPLATE_UPLOAD:
                    VScanDatabase ulTemplates = new VScanDatabase(m_commHandler);
                    ulTemplates.OnUlTemplatesProgress += new UlTemplatesProgress(Database_OnUlTemplatesProgress);
                    // Only the table's Template is sent, wrapped in a one-element array.
                    ulTemplates.UploadTemplates(new VScanTemplate[] { ((VScanTable)m_ProgressObject).Template });
                    break;
                default:
                    // With a total of 0 the bar stays as it is, and the ERROR status shows the
                    // message box and closes with Abort.
                    ShowProgress(ProgressStatus.ERROR, "Not supported: " + m_ProgressType, 0, 0);
                    break;
            }
        }

        #region operation events
        private void Loader_OnProgress(string status, int progress)
        {
            // 101 means finished, 100 an error; below that it is a percentage.
            if (progress == 101)
            {
                ((FirmwarePackageLoader)m_ProgressObject).OnFirmwareUpdateProgress -= new FirmwarePackageLoader.FirmwareUpdateProgressChangedHandler(Loader_OnProgress);
                // The removal above matches the subscribed delegate by target and method, so the
                // loader reports nothing further before the dialog closes with OK.
                ShowProgress(ProgressStatus.FINISHED, status, 100, 100);
            }
            else if (progress == 100)
            {
                ((FirmwarePackageLoader)m_ProgressObject).OnFirmwareUpdateProgress -= new FirmwarePackageLoader.FirmwareUpdateProgressChangedHandler(Loader_OnProgress);
                ShowProgress(ProgressStatus.ERROR, status, 100, 100);
            }
            else
            {
                // The percentage is passed as current out of a total of 100, so a report of 37
                // sets the bar to 37*100/100 = 37.
                ShowProgress(ProgressStatus.INPROGRESS, status, 100, progress);
            }
        }

        private void ExcelFile_OnRecToXlsProgress(ProgressStatus status, string msg, int total, int current)
        {
            ShowProgress(status, msg, total, current);
        }

        private void ExcelFile_OnXlsToRecProgress(ProgressStatus status, string msg, int total, int current, VScanTable table)
        {
            // A null table is ignored, so a later report without one keeps the table already
            // stored.
            if (table != null) m_Table = table;
            ShowProgress(status, msg, total, current);
        }

        private void Database_OnDlRecordsProgress(ProgressStatus status, DlRecordsError error, int total, int current, VScanTable table)
        {
            // The table is taken only from the FINISHED report; earlier reports only move the bar.
            if (status == ProgressStatus.FINISHED) m_Table = table;
            // With 12 records and no error the text is "Records received: 12"; otherwise ",
            // failed: " and the error's enum name follow.
            ShowProgress(status, "Records received: " + current + (error != DlRecordsError.NO_ERROR ? ", failed: " + error : ""), total, current);
        }

        private void Database_OnUlRecordsProgress(ProgressStatus status, UlRecordsError error, int total, int current)
        {
            ShowProgress(status, "Records sent: " + current + (error != UlRecordsError.NO_ERROR ? ", failed: " + error : ""), total, current);
        }

        private void Database_OnDlTemplatesProgress(ProgressStatus status, DlTemplatesError error, int total, int current, VScanTemplate template)
        {
            if (status == ProgressStatus.FINISHED)
            {
                // The downloaded template is wrapped in a new table so that callers read it
                // through Table, as they do for records.
                m_Table = new VScanTable();
                m_Table.Template = template;
            }
            ShowProgress(status, "Template received" + (error != DlTemplatesError.NO_ERROR ? ", failed: " + error : ""), total, current);
        }

        private void Database_OnUlTemplatesProgress(ProgressStatus status, UlTemplatesError error, int total, int current)
        {
            ShowProgress(status, "Template sent" + (error != UlTemplatesError.NO_ERROR ? ", failed: " + error : ""), total, current);
        }
        #endregion

        /// <summary>
        /// Shows a progress report; the operations report on their own threads.
        /// </summary>
        private void ShowProgress(ProgressStatus status, string message, int total, int current)
        {
            // BeginInvoke queues the same call on the UI thread without blocking the worker, and
            // the queued call re-enters this method with InvokeRequired false.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { ShowProgress(status, message, total, current); }));
                return;
            }
            // Reports after the dialog closed (a file without header reports an error after its
            // table) are not shown.
            if (IsDisposed || !Visible) return;
            m_Message = message;
            m_LblStatus.Text = message;
            if (total > 0)
            {
                // This is an integer percentage clamped to 0..100. A total of 40 and current of 10
                // give 25; a current beyond the total still gives 100.
                m_ProgressBar.Value = Math.Max(0, Math.Min(100, current * 100 / total));
            }
            if (status == ProgressStatus.FINISHED)
            {
                // Setting DialogResult on a modal form closes it and makes ShowDialog return this
                // value.
                DialogResult = DialogResult.OK;
            }
            else if (status == ProgressStatus.ERROR)
            {
                // The box is modal over this dialog, so the dialog stays open until the user
                // acknowledges the error.
                MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// With the control box off the window shows no close button; the DialogResult set in
        /// ShowProgress is what closes it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
            this.m_LblStatus = new System.Windows.Forms.Label();
            this.m_ProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // m_LblStatus
            // 
            this.m_LblStatus.Location = new System.Drawing.Point(12, 9);
            this.m_LblStatus.Name = "m_LblStatus";
            this.m_LblStatus.Size = new System.Drawing.Size(360, 36);
            this.m_LblStatus.Text = "Please wait..";
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(12, 50);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(360, 23);
            // 
            // ProgressDialog
            // 
            this.ClientSize = new System.Drawing.Size(384, 88);
            this.ControlBox = false;
            this.Controls.Add(this.m_LblStatus);
            this.Controls.Add(this.m_ProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
