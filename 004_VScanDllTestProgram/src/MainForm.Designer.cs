namespace V_Scan_Dll_TestProgram
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_BtnSendFile = new System.Windows.Forms.Button();
            this.m_BtnGetFile = new System.Windows.Forms.Button();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_PnlProgressStatus = new System.Windows.Forms.Panel();
            this.m_LblProgressStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_BtnSearchAndConnect = new System.Windows.Forms.Button();
            this.m_BtnSettings = new System.Windows.Forms.Button();
            this.m_PnlProgressStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnSendFile
            // 
            this.m_BtnSendFile.Location = new System.Drawing.Point(9, 6);
            this.m_BtnSendFile.Name = "m_BtnSendFile";
            this.m_BtnSendFile.Size = new System.Drawing.Size(101, 38);
            this.m_BtnSendFile.TabIndex = 0;
            this.m_BtnSendFile.Text = "    Send   >>";
            this.m_BtnSendFile.UseVisualStyleBackColor = true;
            this.m_BtnSendFile.Click += new System.EventHandler(this.m_BtnSendFile_Click);
            // 
            // m_BtnGetFile
            // 
            this.m_BtnGetFile.Location = new System.Drawing.Point(9, 46);
            this.m_BtnGetFile.Name = "m_BtnGetFile";
            this.m_BtnGetFile.Size = new System.Drawing.Size(101, 38);
            this.m_BtnGetFile.TabIndex = 4;
            this.m_BtnGetFile.Text = "Receive   <<";
            this.m_BtnGetFile.UseVisualStyleBackColor = true;
            this.m_BtnGetFile.Click += new System.EventHandler(this.m_BtnGetFile_Click);
            // 
            // m_progressBar
            // 
            this.m_progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_progressBar.Location = new System.Drawing.Point(119, 2);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(136, 16);
            this.m_progressBar.TabIndex = 5;
            // 
            // m_PnlProgressStatus
            // 
            this.m_PnlProgressStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PnlProgressStatus.Controls.Add(this.m_progressBar);
            this.m_PnlProgressStatus.Controls.Add(this.m_LblProgressStatus);
            this.m_PnlProgressStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_PnlProgressStatus.Location = new System.Drawing.Point(0, 144);
            this.m_PnlProgressStatus.Name = "m_PnlProgressStatus";
            this.m_PnlProgressStatus.Size = new System.Drawing.Size(258, 20);
            this.m_PnlProgressStatus.TabIndex = 6;
            this.m_PnlProgressStatus.Click += new System.EventHandler(this.ShowLog_Click);
            // 
            // m_LblProgressStatus
            // 
            this.m_LblProgressStatus.Location = new System.Drawing.Point(13, 5);
            this.m_LblProgressStatus.Name = "m_LblProgressStatus";
            this.m_LblProgressStatus.Size = new System.Drawing.Size(234, 16);
            this.m_LblProgressStatus.TabIndex = 6;
            this.m_LblProgressStatus.Click += new System.EventHandler(this.ShowLog_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(116, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(142, 140);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // m_BtnSearchAndConnect
            // 
            this.m_BtnSearchAndConnect.Location = new System.Drawing.Point(9, 95);
            this.m_BtnSearchAndConnect.Name = "m_BtnSearchAndConnect";
            this.m_BtnSearchAndConnect.Size = new System.Drawing.Size(101, 22);
            this.m_BtnSearchAndConnect.TabIndex = 8;
            this.m_BtnSearchAndConnect.Text = "Search";
            this.m_BtnSearchAndConnect.UseVisualStyleBackColor = true;
            this.m_BtnSearchAndConnect.Click += new System.EventHandler(this.m_BtnSearch_Click);
            // 
            // m_BtnSettings
            // 
            this.m_BtnSettings.Location = new System.Drawing.Point(9, 118);
            this.m_BtnSettings.Name = "m_BtnSettings";
            this.m_BtnSettings.Size = new System.Drawing.Size(101, 22);
            this.m_BtnSettings.TabIndex = 9;
            this.m_BtnSettings.Text = "Settings...";
            this.m_BtnSettings.UseVisualStyleBackColor = true;
            this.m_BtnSettings.Click += new System.EventHandler(this.m_BtnSettings_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 164);
            this.Controls.Add(this.m_BtnSettings);
            this.Controls.Add(this.m_PnlProgressStatus);
            this.Controls.Add(this.m_BtnGetFile);
            this.Controls.Add(this.m_BtnSearchAndConnect);
            this.Controls.Add(this.m_BtnSendFile);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "V-Scan Transfer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.m_PnlProgressStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_BtnSendFile;
        private System.Windows.Forms.Button m_BtnGetFile;
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Panel m_PnlProgressStatus;
        private System.Windows.Forms.Label m_LblProgressStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button m_BtnSearchAndConnect;
        private System.Windows.Forms.Button m_BtnSettings;

    }
}
