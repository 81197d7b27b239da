namespace V_Scan_Dll_TestProgram
{
    partial class SettingsForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.m_txtBoxSendFileName = new System.Windows.Forms.TextBox();
            this.m_BtnOpenSendFile = new System.Windows.Forms.Button();
            this.m_grpBoxSendFile = new System.Windows.Forms.GroupBox();
            this.m_grpBoxReceiveFile = new System.Windows.Forms.GroupBox();
            this.m_chkBoxGetOnlyChanges = new System.Windows.Forms.CheckBox();
            this.m_txtBoxReceiveFileName = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.m_openFileDialogSendFile = new System.Windows.Forms.OpenFileDialog();
            this.m_openFileDialogReceiveFile = new System.Windows.Forms.OpenFileDialog();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_BtnCancel = new System.Windows.Forms.Button();
            this.m_grpBoxSendFile.SuspendLayout();
            this.m_grpBoxReceiveFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_txtBoxSendFileName
            // 
            this.m_txtBoxSendFileName.Location = new System.Drawing.Point(8, 21);
            this.m_txtBoxSendFileName.Name = "m_txtBoxSendFileName";
            this.m_txtBoxSendFileName.Size = new System.Drawing.Size(173, 20);
            this.m_txtBoxSendFileName.TabIndex = 4;
            // 
            // m_BtnOpenSendFile
            // 
            this.m_BtnOpenSendFile.Location = new System.Drawing.Point(187, 19);
            this.m_BtnOpenSendFile.Name = "m_BtnOpenSendFile";
            this.m_BtnOpenSendFile.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOpenSendFile.TabIndex = 5;
            this.m_BtnOpenSendFile.Text = "Browse..";
            this.m_BtnOpenSendFile.UseVisualStyleBackColor = true;
            this.m_BtnOpenSendFile.Click += new System.EventHandler(this.m_BtnOpenSendFile_Click);
            // 
            // m_grpBoxSendFile
            // 
            this.m_grpBoxSendFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpBoxSendFile.Controls.Add(this.m_txtBoxSendFileName);
            this.m_grpBoxSendFile.Controls.Add(this.m_BtnOpenSendFile);
            this.m_grpBoxSendFile.Location = new System.Drawing.Point(12, 13);
            this.m_grpBoxSendFile.Name = "m_grpBoxSendFile";
            this.m_grpBoxSendFile.Size = new System.Drawing.Size(268, 59);
            this.m_grpBoxSendFile.TabIndex = 7;
            this.m_grpBoxSendFile.TabStop = false;
            this.m_grpBoxSendFile.Text = "Send File";
            // 
            // m_grpBoxReceiveFile
            // 
            this.m_grpBoxReceiveFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpBoxReceiveFile.Controls.Add(this.m_chkBoxGetOnlyChanges);
            this.m_grpBoxReceiveFile.Controls.Add(this.m_txtBoxReceiveFileName);
            this.m_grpBoxReceiveFile.Controls.Add(this.button1);
            this.m_grpBoxReceiveFile.Location = new System.Drawing.Point(12, 78);
            this.m_grpBoxReceiveFile.Name = "m_grpBoxReceiveFile";
            this.m_grpBoxReceiveFile.Size = new System.Drawing.Size(268, 77);
            this.m_grpBoxReceiveFile.TabIndex = 7;
            this.m_grpBoxReceiveFile.TabStop = false;
            this.m_grpBoxReceiveFile.Text = "Receive File";
            // 
            // m_chkBoxGetOnlyChanges
            // 
            this.m_chkBoxGetOnlyChanges.AutoSize = true;
            this.m_chkBoxGetOnlyChanges.Location = new System.Drawing.Point(8, 48);
            this.m_chkBoxGetOnlyChanges.Name = "m_chkBoxGetOnlyChanges";
            this.m_chkBoxGetOnlyChanges.Size = new System.Drawing.Size(112, 17);
            this.m_chkBoxGetOnlyChanges.TabIndex = 6;
            this.m_chkBoxGetOnlyChanges.Text = "Get Only Changes";
            this.m_chkBoxGetOnlyChanges.UseVisualStyleBackColor = true;
            // 
            // m_txtBoxReceiveFileName
            // 
            this.m_txtBoxReceiveFileName.Location = new System.Drawing.Point(8, 21);
            this.m_txtBoxReceiveFileName.Name = "m_txtBoxReceiveFileName";
            this.m_txtBoxReceiveFileName.Size = new System.Drawing.Size(173, 20);
            this.m_txtBoxReceiveFileName.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(187, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Browse..";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.m_BtnOpenReceiveFile_Click);
            // 
            // m_openFileDialogSendFile
            // 
            this.m_openFileDialogSendFile.FileName = "example";
            // 
            // m_openFileDialogReceiveFile
            // 
            this.m_openFileDialogReceiveFile.FileName = "example";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.Location = new System.Drawing.Point(153, 185);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 8;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnCancel.Location = new System.Drawing.Point(72, 185);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_BtnCancel.TabIndex = 9;
            this.m_BtnCancel.Text = "Cancel";
            this.m_BtnCancel.UseVisualStyleBackColor = true;
            this.m_BtnCancel.Click += new System.EventHandler(this.m_BtnCancel_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 217);
            this.Controls.Add(this.m_BtnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_grpBoxReceiveFile);
            this.Controls.Add(this.m_grpBoxSendFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SettingsForm";
            this.m_grpBoxSendFile.ResumeLayout(false);
            this.m_grpBoxSendFile.PerformLayout();
            this.m_grpBoxReceiveFile.ResumeLayout(false);
            this.m_grpBoxReceiveFile.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox m_txtBoxSendFileName;
        private System.Windows.Forms.Button m_BtnOpenSendFile;
        private System.Windows.Forms.GroupBox m_grpBoxSendFile;
        private System.Windows.Forms.GroupBox m_grpBoxReceiveFile;
        private System.Windows.Forms.TextBox m_txtBoxReceiveFileName;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.OpenFileDialog m_openFileDialogSendFile;
        private System.Windows.Forms.OpenFileDialog m_openFileDialogReceiveFile;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_BtnCancel;
        private System.Windows.Forms.CheckBox m_chkBoxGetOnlyChanges;
    }
}
