using System;
using System.Windows.Forms;

namespace VScanAppl
{
    public class PreferencesDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_BtnOk;
        private System.Windows.Forms.Button m_BtnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox m_txtBoxTextEditor;
        private System.Windows.Forms.Button m_btnBrowseTextEditor;
        private System.Windows.Forms.Label m_lblTextEditor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox m_chbAutoSyncTime;
        private System.Windows.Forms.GroupBox m_grpBoxTextEditor;
        private System.Windows.Forms.GroupBox m_grpBoxTimeSync;
        private System.Windows.Forms.GroupBox m_GrpBoxTransferSettings;
        private CheckBox m_ChkBoxGetChangesOnly;
        
        
        public PreferencesDialog()
        {
            this.InitializeComponent();
        }

        public string TextEditor
        {
            set 
            {
                m_txtBoxTextEditor.Text = value;
            }
            get
            {
                return m_txtBoxTextEditor.Text;
            }
        }
        public bool SyncTime
        {
            set
            {
                m_chbAutoSyncTime.Checked = value;
            }
            get
            {
                return m_chbAutoSyncTime.Checked;
            }
        }

        public bool GetChangesOnly
        {
            get 
            { 
                return m_ChkBoxGetChangesOnly.Checked; 
            }
            set
            {
                m_ChkBoxGetChangesOnly.Checked = value;
            }
            

        }

        private void m_BtnOk_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_BtnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void m_btnBrowseTextEditor_Click(object sender, System.EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog(this).Equals(DialogResult.OK))
            {
                this.TextEditor = openFileDialog1.FileName;
            }
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesDialog));
            this.m_BtnOk = new System.Windows.Forms.Button();
            this.m_BtnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.m_txtBoxTextEditor = new System.Windows.Forms.TextBox();
            this.m_btnBrowseTextEditor = new System.Windows.Forms.Button();
            this.m_lblTextEditor = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_chbAutoSyncTime = new System.Windows.Forms.CheckBox();
            this.m_grpBoxTextEditor = new System.Windows.Forms.GroupBox();
            this.m_grpBoxTimeSync = new System.Windows.Forms.GroupBox();
            this.m_GrpBoxTransferSettings = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxGetChangesOnly = new System.Windows.Forms.CheckBox();
            this.m_grpBoxTextEditor.SuspendLayout();
            this.m_grpBoxTimeSync.SuspendLayout();
            this.m_GrpBoxTransferSettings.SuspendLayout();
            this.SuspendLayout();

                        // 
            // m_BtnOk
            // 
            this.m_BtnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_BtnOk.Location = new System.Drawing.Point(206, 276);
            this.m_BtnOk.Name = "m_BtnOk";
            this.m_BtnOk.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOk.TabIndex = 18;
            this.m_BtnOk.Text = "OK";
            this.m_BtnOk.UseVisualStyleBackColor = true;
            this.m_BtnOk.Click += new System.EventHandler(this.m_BtnOk_Click);
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_BtnCancel.Location = new System.Drawing.Point(287, 276);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_BtnCancel.TabIndex = 19;
            this.m_BtnCancel.Text = "Cancel";
            this.m_BtnCancel.UseVisualStyleBackColor = true;
            this.m_BtnCancel.Click += new System.EventHandler(this.m_BtnCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // m_txtBoxTextEditor
            // 
            this.m_txtBoxTextEditor.Location = new System.Drawing.Point(100, 62);
            this.m_txtBoxTextEditor.Name = "m_txtBoxTextEditor";
            this.m_txtBoxTextEditor.Size = new System.Drawing.Size(335, 20);
            this.m_txtBoxTextEditor.TabIndex = 20;
            // 
            // m_btnBrowseTextEditor
            // 
            this.m_btnBrowseTextEditor.Location = new System.Drawing.Point(450, 61);
            this.m_btnBrowseTextEditor.Name = "m_btnBrowseTextEditor";
            this.m_btnBrowseTextEditor.Size = new System.Drawing.Size(75, 23);
            this.m_btnBrowseTextEditor.TabIndex = 21;
            this.m_btnBrowseTextEditor.Text = "Browse..";
            this.m_btnBrowseTextEditor.UseVisualStyleBackColor = true;
            this.m_btnBrowseTextEditor.Click += new System.EventHandler(this.m_btnBrowseTextEditor_Click);
            // 
            // m_lblTextEditor
            // 
            this.m_lblTextEditor.AutoSize = true;
            this.m_lblTextEditor.Location = new System.Drawing.Point(12, 65);
            this.m_lblTextEditor.Name = "m_lblTextEditor";
            this.m_lblTextEditor.Size = new System.Drawing.Size(55, 13);
            this.m_lblTextEditor.TabIndex = 22;
            this.m_lblTextEditor.Text = "TextEditor";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(503, 13);
            this.label1.TabIndex = 23;
            this.label1.Tag = "";
            this.label1.Text = "Default the notepad editor is used for editing \".txt\" files. To use another, sele" +
                "ct the executable here below";
            // 
            // m_chbAutoSyncTime
            // 
            this.m_chbAutoSyncTime.AutoSize = true;
            this.m_chbAutoSyncTime.Location = new System.Drawing.Point(15, 30);
            this.m_chbAutoSyncTime.Name = "m_chbAutoSyncTime";
            this.m_chbAutoSyncTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_chbAutoSyncTime.Size = new System.Drawing.Size(314, 17);
            this.m_chbAutoSyncTime.TabIndex = 24;
            this.m_chbAutoSyncTime.Text = "Auto synchronize PC system time to V-Scan when connected";
            this.m_chbAutoSyncTime.UseVisualStyleBackColor = true;
            // 
            // m_grpBoxTextEditor
            // 
            this.m_grpBoxTextEditor.Controls.Add(this.label1);
            this.m_grpBoxTextEditor.Controls.Add(this.m_txtBoxTextEditor);
            this.m_grpBoxTextEditor.Controls.Add(this.m_btnBrowseTextEditor);
            this.m_grpBoxTextEditor.Controls.Add(this.m_lblTextEditor);
            this.m_grpBoxTextEditor.Location = new System.Drawing.Point(12, 153);
            this.m_grpBoxTextEditor.Name = "m_grpBoxTextEditor";
            this.m_grpBoxTextEditor.Size = new System.Drawing.Size(548, 100);
            this.m_grpBoxTextEditor.TabIndex = 25;
            this.m_grpBoxTextEditor.TabStop = false;
            this.m_grpBoxTextEditor.Text = "Text Editor Settings";
            // 
            // m_grpBoxTimeSync
            // 
            this.m_grpBoxTimeSync.Controls.Add(this.m_chbAutoSyncTime);
            this.m_grpBoxTimeSync.Location = new System.Drawing.Point(12, 12);
            this.m_grpBoxTimeSync.Name = "m_grpBoxTimeSync";
            this.m_grpBoxTimeSync.Size = new System.Drawing.Size(548, 65);
            this.m_grpBoxTimeSync.TabIndex = 26;
            this.m_grpBoxTimeSync.TabStop = false;
            this.m_grpBoxTimeSync.Text = "Time Synchronisation setting";
            // 
            // m_GrpBoxTransferSettings
            // 
            this.m_GrpBoxTransferSettings.Controls.Add(this.m_ChkBoxGetChangesOnly);
            this.m_GrpBoxTransferSettings.Location = new System.Drawing.Point(13, 84);
            this.m_GrpBoxTransferSettings.Name = "m_GrpBoxTransferSettings";
            this.m_GrpBoxTransferSettings.Size = new System.Drawing.Size(547, 63);
            this.m_GrpBoxTransferSettings.TabIndex = 27;
            this.m_GrpBoxTransferSettings.TabStop = false;
            this.m_GrpBoxTransferSettings.Text = "Data Transfer setting";
            // 
            // m_ChkBoxGetChangesOnly
            // 
            this.m_ChkBoxGetChangesOnly.AutoSize = true;
            this.m_ChkBoxGetChangesOnly.Location = new System.Drawing.Point(14, 29);
            this.m_ChkBoxGetChangesOnly.Name = "m_ChkBoxGetChangesOnly";
            this.m_ChkBoxGetChangesOnly.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_ChkBoxGetChangesOnly.Size = new System.Drawing.Size(209, 17);
            this.m_ChkBoxGetChangesOnly.TabIndex = 0;
            this.m_ChkBoxGetChangesOnly.Text = "Get only changed records from V-Scan";
            this.m_ChkBoxGetChangesOnly.UseVisualStyleBackColor = true;
            // 
            // PreferencesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 311);

            this.Controls.Add(this.m_GrpBoxTransferSettings);
            this.Controls.Add(this.m_grpBoxTimeSync);
            this.Controls.Add(this.m_grpBoxTextEditor);
            this.Controls.Add(this.m_BtnCancel);
            this.Controls.Add(this.m_BtnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PreferencesDialog";
            this.Text = "Preferences";
            this.m_grpBoxTextEditor.ResumeLayout(false);
            this.m_grpBoxTextEditor.PerformLayout();
            this.m_grpBoxTimeSync.ResumeLayout(false);
            this.m_grpBoxTimeSync.PerformLayout();
            this.m_GrpBoxTransferSettings.ResumeLayout(false);
            this.m_GrpBoxTransferSettings.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
