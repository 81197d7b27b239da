/*
 * Runs a device transfer from a small window through one shared VScanTransfer object. Each action
 * button resets the status panel, disables the action buttons, sets a transfer type and a file
 * name taken from the persisted settings, then starts the transfer. The transfer reports back
 * through OnProgressChanged to UpdateProgress, which shows the status text and, at progress 100,
 * colours the panel and re-enables the buttons. The Settings button edits the persisted values in
 * a dialog, a click on the status panel shows the error log, and closing the form aborts the
 * transfer and saves the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace V_Scan_Dll_TestProgram
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Same signature as UpdateProgress, so Invoke can re-run that handler on the thread that
        /// owns the controls.
        /// </summary>
        delegate void UpdateProgressCallback(VScanDll.VScanTransfer.TransferStatus status, int progress);
        /// <summary>
        /// Created once in the constructor and reused by every button, so one transfer object
        /// serves all operations.
        /// </summary>
        private VScanDll.VScanTransfer vc;
       
        public MainForm()
        {
            InitializeComponent();

            m_PnlProgressStatus.Visible = false;
            vc = new VScanDll.VScanTransfer();
            // Subscribed before any Start call, so no progress report from the first operation is
            // missed.
            vc.OnProgressChanged += new VScanDll.VScanTransfer.VScanCommProgressChangedHandler (UpdateProgress);
            // The value 100 is also the completion signal checked in UpdateProgress, and the Value
            // assignment there throws for progress outside 0..100.
            m_progressBar.Maximum = 100;
            m_progressBar.Visible = false;
            m_PnlProgressStatus.BackColor = Color.LightGray;
            m_PnlProgressStatus.Visible = true;
        }

        private void m_BtnSendFile_Click(object sender, EventArgs e)
        {
            // The buttons are disabled before Start, so a progress-100 report can re-enable them
            // whenever it arrives.
            InitProgress();
            // SetTransfer must come before Start; Start runs whatever type and file were set last.
            vc.SetTransfer(VScanDll.VScanTransfer.TransferType.SetFile, Properties.Settings.Default.SendFilename);
            vc.Start();
        }

        private void m_BtnGetFile_Click(object sender, EventArgs e)
        {
            InitProgress(); 
            // Both receive modes write to the same ReceiveFilename; the flag only picks GetFileChanges
            // or GetFile.
            if (Properties.Settings.Default.GetChanges)
            {
                vc.SetTransfer(VScanDll.VScanTransfer.TransferType.GetFileChanges, Properties.Settings.Default.ReceiveFilename);
            }
            else
            {
                vc.SetTransfer(VScanDll.VScanTransfer.TransferType.GetFile, Properties.Settings.Default.ReceiveFilename);
            }
            vc.Start();
        }

        private void m_BtnSearch_Click(object sender, EventArgs e)
        {
            InitProgress();
            // SearchVScanComport only searches for the device, so no file name is passed.
            vc.SetTransfer(VScanDll.VScanTransfer.TransferType.SearchVScanComport, null);
            vc.Start();
        }
    
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The handler is removed before Abort, so reports raised while aborting no longer
            // touch the controls of the closing form.
            vc.OnProgressChanged -= UpdateProgress;
            vc.Abort();
            // Saves even when the Settings dialog was never confirmed, so any value changed in
            // this session persists.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Resets a red or green panel from the previous result back to gray and shows the bar
        /// again.
        /// </summary>
        private void InitProgress()
        {
            m_PnlProgressStatus.Visible = true;
            m_PnlProgressStatus.BackColor = Color.LightGray;
            m_progressBar.Visible = true;
            disableButtons();
        }

        private void UpdateProgress(VScanDll.VScanTransfer.TransferStatus status, int progress)
        {
            // When called from a thread other than the one owning the controls, the report is
            // forwarded instead of touching the controls directly.
            if (m_progressBar.InvokeRequired || m_LblProgressStatus.InvokeRequired)
            {
                UpdateProgressCallback d = new UpdateProgressCallback(UpdateProgress);
                try
                {
                    // Invoke blocks the reporting thread until UpdateProgress has run on the UI
                    // thread; if the form is already disposed, the exception is caught and the
                    // report is dropped.
                    this.Invoke(d, new object[] { status, progress });
                }
                catch (ObjectDisposedException)
                {

                }
            }
            else
            {
               // Progress must be within 0..100 to match the bar's Maximum.
               m_progressBar.Value = progress;
                // Any status value not listed here falls to the default label text.
                switch (status)
                {
                    case VScanDll.VScanTransfer.TransferStatus.TS_IDLE:
                        m_LblProgressStatus.Text = "Idle";
                        break;
                    case VScanDll.VScanTransfer.TransferStatus.TS_PREPARED:
                        m_LblProgressStatus.Text = "Prepared";
                        break;
                    case VScanDll.VScanTransfer.TransferStatus.TS_FINISHED:
                        m_LblProgressStatus.Text = "Finished succesfully";
                        break;
                    case VScanDll.VScanTransfer.TransferStatus.TS_FAILED:
                        m_LblProgressStatus.Text = "Failed";
                        break;
                    case VScanDll.VScanTransfer.TransferStatus.TS_SEARCHING_VSCAN:
                        m_LblProgressStatus.Text = "Searching V-Scan";
                        break;
                    case VScanDll.VScanTransfer.TransferStatus.TS_RECEIVING:
                        m_LblProgressStatus.Text = "Receiving file";
                        break;
                    case VScanDll.VScanTransfer.TransferStatus.TS_WRITING:
                        m_LblProgressStatus.Text = "Writing file";
                        break;
                    case VScanDll.VScanTransfer.TransferStatus.TS_READING:
                        m_LblProgressStatus.Text = "Reading file";
                        break;
                    case VScanDll.VScanTransfer.TransferStatus.TS_SENDING:
                        m_LblProgressStatus.Text = "Sending file";
                        break;
                    default :
                        m_LblProgressStatus.Text = "Unknown status";
                        break;
                }

                // A progress of 100 ends every operation, success or failure. It hides the bar,
                // colours the panel red for TS_FAILED and green otherwise, and re-enables the buttons.
                if (progress == 100)
                {
                    m_progressBar.Visible = false;
                    if (status == VScanDll.VScanTransfer.TransferStatus.TS_FAILED)
                    {
                        m_PnlProgressStatus.BackColor = Color.Red;
                    }
                    else
                    {
                        m_PnlProgressStatus.BackColor = Color.Green;
                        // Appended on every non-TS_FAILED finish, including send and receive, not just
                        // search.
                        m_LblProgressStatus.Text += " at comport: " + vc.GetFoundComport();
                    }
                    enableButtons();
                }
            }
            
        }

        /// <summary>
        /// The dialog is filled with the current settings; only on OK are its values copied back
        /// and saved, and Cancel discards them.
        /// </summary>
        private void m_BtnSettings_Click(object sender, EventArgs e)
        {
            SettingsForm s = new SettingsForm();
            s.ReceiveFilename = Properties.Settings.Default.ReceiveFilename;
            s.SendFilename = Properties.Settings.Default.SendFilename;
            s.GetOnlyChanges = Properties.Settings.Default.GetChanges;
            if (s.ShowDialog().Equals(DialogResult.OK))
            {
                Properties.Settings.Default.ReceiveFilename = s.ReceiveFilename;
                Properties.Settings.Default.SendFilename = s.SendFilename;
                Properties.Settings.Default.GetChanges = s.GetOnlyChanges;
                Properties.Settings.Default.Save();
            }
            // A form shown with ShowDialog is not disposed on close, so it is disposed here.
            s.Dispose();
        }

        /// <summary>
        /// Reached by clicking either the status panel or its label, and shows the transfer
        /// object's error log in a modal window.
        /// </summary>
        private void ShowLog_Click(object sender, EventArgs e)
        {
            ShowLog slw = new ShowLog();
            slw.setText = vc.GetErrorLog();
            slw.ShowDialog();
            slw.Dispose();
        }

        /// <summary>
        /// The Settings button is not included, so it stays usable while a transfer runs.
        /// </summary>
        private void disableButtons()
        {
            m_BtnSendFile.Enabled = false;
            m_BtnGetFile.Enabled = false;
            m_BtnSearchAndConnect.Enabled = false;
        }

        private void enableButtons()
        {
            m_BtnSendFile.Enabled = true;
            m_BtnGetFile.Enabled = true;
            m_BtnSearchAndConnect.Enabled = true;
        }
    }
}
