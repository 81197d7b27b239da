/*
 * Edits the send and receive file paths and the changes-only flag for the caller, which sets the
 * properties before ShowDialog and reads them after OK. Each path setter splits the full path into
 * a directory and a file name and shows only the name in its text box. The Browse buttons route
 * the chosen file through the same setters. OK joins each stored directory with the current text
 * box name.
 */
using System;
using System.Windows.Forms;

namespace V_Scan_Dll_TestProgram
{
    public partial class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The full path returned by the getter, plus its file-name and directory parts, as split
        /// by the setter.
        /// </summary>
        private string m_SendFile;
        private string m_SendFilename;
        private string m_SendFilepath;

        private string m_ReceiveFile;
        private string m_ReceiveFilename;
        private string m_ReceiveFilepath;

        private void m_BtnOpenReceiveFile_Click(object sender, EventArgs e)
        {
            m_openFileDialogReceiveFile.FileName = m_ReceiveFilename;
            // Lets the user pick a receive file name that does not yet exist.
            m_openFileDialogReceiveFile.CheckFileExists = false;
            m_openFileDialogReceiveFile.AddExtension = false;
            if (m_openFileDialogReceiveFile.ShowDialog().Equals(DialogResult.OK))
            {
                ReceiveFilename = m_openFileDialogReceiveFile.FileName;
            }
        }

        private void m_BtnOpenSendFile_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the file name only, not the full path.
            m_openFileDialogSendFile.FileName = m_SendFilename;
            m_openFileDialogReceiveFile.CheckFileExists = true;
            if (m_openFileDialogSendFile.ShowDialog().Equals(DialogResult.OK))
            {
                SendFilename = m_openFileDialogSendFile.FileName;
            }
        }

        private void m_BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            // Typing in a text box changes only the name and keeps the directory: a setter given
            // C:\data\a.txt stores C:\data and a.txt, and if the box is edited to b.txt, OK yields
            // C:\data\b.txt.
            m_SendFile = System.IO.Path.Combine(m_SendFilepath, m_txtBoxSendFileName.Text);
            m_ReceiveFile = System.IO.Path.Combine(m_ReceiveFilepath, m_txtBoxReceiveFileName.Text);
            // Setting DialogResult makes the caller's ShowDialog return OK.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        public string SendFilename
        {
            get
            {
                return m_SendFile;
            }
            set
            {
                m_SendFile = value;
                m_SendFilename = System.IO.Path.GetFileName(m_SendFile);
                m_SendFilepath = System.IO.Path.GetDirectoryName(m_SendFile);
                m_txtBoxSendFileName.Text = m_SendFilename;
            }
        }

        public string ReceiveFilename
        {
            get
            {
                return m_ReceiveFile;
            }
            set
            {
                m_ReceiveFile = value;
                m_ReceiveFilename = System.IO.Path.GetFileName(m_ReceiveFile);
                m_ReceiveFilepath = System.IO.Path.GetDirectoryName(m_ReceiveFile);
                m_txtBoxReceiveFileName.Text = m_ReceiveFilename;
            }
        }

        /// <summary>
        /// Backed directly by the checkbox, with no field of its own.
        /// </summary>
        public bool GetOnlyChanges
        {
            get
            {
                return m_chkBoxGetOnlyChanges.Checked;   
            }
            set
            {
                m_chkBoxGetOnlyChanges.Checked = value;
            }
        }

    }
}
