namespace V_Scan_Recorder
{
    partial class Recorder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Recorder));
            this.m_cmbPortName = new System.Windows.Forms.ComboBox();
            this.m_btnStart = new System.Windows.Forms.Button();
            this.m_lblTagType = new System.Windows.Forms.Label();
            this.m_grpBoxTagInfo = new System.Windows.Forms.GroupBox();
            this.m_txtType = new System.Windows.Forms.TextBox();
            this.m_txtIdCountryCode = new System.Windows.Forms.TextBox();
            this.m_txtIdNumber = new System.Windows.Forms.TextBox();
            this.m_lblIdNumber = new System.Windows.Forms.Label();
            this.m_lblCountryCode = new System.Windows.Forms.Label();
            this.m_grpBoxConnection = new System.Windows.Forms.GroupBox();
            this.m_rtbLog = new System.Windows.Forms.RichTextBox();
            this.m_grpBoxIdLogging = new System.Windows.Forms.GroupBox();
            this.m_BtnClearLog = new System.Windows.Forms.Button();
            this.m_dgvActivityData = new System.Windows.Forms.DataGridView();
            this.m_grpActivity = new System.Windows.Forms.GroupBox();
            this.m_BtnSave = new System.Windows.Forms.Button();
            this.m_BtnClearActivity = new System.Windows.Forms.Button();
            this.m_tabOutputs = new System.Windows.Forms.TabControl();
            this.m_tabTag = new System.Windows.Forms.TabPage();
            this.m_tabRecords = new System.Windows.Forms.TabPage();
            this.m_tabMessages = new System.Windows.Forms.TabPage();
            this.m_tabSnapshot = new System.Windows.Forms.TabPage();
            this.m_NTGrphSnapshot = new AxNTGRAPHLib.AxNTGraph();
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_grpBoxTagInfo.SuspendLayout();
            this.m_grpBoxConnection.SuspendLayout();
            this.m_grpBoxIdLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvActivityData)).BeginInit();
            this.m_grpActivity.SuspendLayout();
            this.m_tabOutputs.SuspendLayout();
            this.m_tabTag.SuspendLayout();
            this.m_tabRecords.SuspendLayout();
            this.m_tabMessages.SuspendLayout();
            this.m_tabSnapshot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NTGrphSnapshot)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmbPortName
            // 
            this.m_cmbPortName.FormattingEnabled = true;
            this.m_cmbPortName.Location = new System.Drawing.Point(9, 19);
            this.m_cmbPortName.Name = "m_cmbPortName";
            this.m_cmbPortName.Size = new System.Drawing.Size(121, 21);
            this.m_cmbPortName.TabIndex = 0;
            this.m_cmbPortName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_cmbPortName_MouseClick);
            // 
            // m_btnStart
            // 
            this.m_btnStart.Location = new System.Drawing.Point(136, 18);
            this.m_btnStart.Name = "m_btnStart";
            this.m_btnStart.Size = new System.Drawing.Size(75, 23);
            this.m_btnStart.TabIndex = 1;
            this.m_btnStart.Text = "&Open";
            this.m_btnStart.UseVisualStyleBackColor = true;
            this.m_btnStart.Click += new System.EventHandler(this.m_btnStart_Click);
            // 
            // m_lblTagType
            // 
            this.m_lblTagType.AutoSize = true;
            this.m_lblTagType.Location = new System.Drawing.Point(401, 25);
            this.m_lblTagType.Name = "m_lblTagType";
            this.m_lblTagType.Size = new System.Drawing.Size(31, 13);
            this.m_lblTagType.TabIndex = 3;
            this.m_lblTagType.Text = "Type";
            // 
            // m_grpBoxTagInfo
            // 
            this.m_grpBoxTagInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpBoxTagInfo.Controls.Add(this.m_txtType);
            this.m_grpBoxTagInfo.Controls.Add(this.m_txtIdCountryCode);
            this.m_grpBoxTagInfo.Controls.Add(this.m_txtIdNumber);
            this.m_grpBoxTagInfo.Controls.Add(this.m_lblIdNumber);
            this.m_grpBoxTagInfo.Controls.Add(this.m_lblCountryCode);
            this.m_grpBoxTagInfo.Controls.Add(this.m_lblTagType);
            this.m_grpBoxTagInfo.Enabled = false;
            this.m_grpBoxTagInfo.Location = new System.Drawing.Point(6, 20);
            this.m_grpBoxTagInfo.Name = "m_grpBoxTagInfo";
            this.m_grpBoxTagInfo.Size = new System.Drawing.Size(589, 100);
            this.m_grpBoxTagInfo.TabIndex = 4;
            this.m_grpBoxTagInfo.TabStop = false;
            this.m_grpBoxTagInfo.Text = "Tag Info";
            // 
            // m_txtType
            // 
            this.m_txtType.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_txtType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtType.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtType.Location = new System.Drawing.Point(404, 39);
            this.m_txtType.Name = "m_txtType";
            this.m_txtType.ReadOnly = true;
            this.m_txtType.Size = new System.Drawing.Size(172, 40);
            this.m_txtType.TabIndex = 6;
            // 
            // m_txtIdCountryCode
            // 
            this.m_txtIdCountryCode.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_txtIdCountryCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtIdCountryCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIdCountryCode.Location = new System.Drawing.Point(18, 39);
            this.m_txtIdCountryCode.Name = "m_txtIdCountryCode";
            this.m_txtIdCountryCode.ReadOnly = true;
            this.m_txtIdCountryCode.Size = new System.Drawing.Size(74, 40);
            this.m_txtIdCountryCode.TabIndex = 5;
            this.m_txtIdCountryCode.Text = "000";
            // 
            // m_txtIdNumber
            // 
            this.m_txtIdNumber.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_txtIdNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtIdNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIdNumber.Location = new System.Drawing.Point(117, 39);
            this.m_txtIdNumber.Name = "m_txtIdNumber";
            this.m_txtIdNumber.ReadOnly = true;
            this.m_txtIdNumber.Size = new System.Drawing.Size(258, 40);
            this.m_txtIdNumber.TabIndex = 4;
            this.m_txtIdNumber.Text = "000000000000";
            // 
            // m_lblIdNumber
            // 
            this.m_lblIdNumber.AutoSize = true;
            this.m_lblIdNumber.Location = new System.Drawing.Point(114, 25);
            this.m_lblIdNumber.Name = "m_lblIdNumber";
            this.m_lblIdNumber.Size = new System.Drawing.Size(56, 13);
            this.m_lblIdNumber.TabIndex = 3;
            this.m_lblIdNumber.Text = "IdNumber:";
            // 
            // m_lblCountryCode
            // 
            this.m_lblCountryCode.AutoSize = true;
            this.m_lblCountryCode.Location = new System.Drawing.Point(20, 25);
            this.m_lblCountryCode.Name = "m_lblCountryCode";
            this.m_lblCountryCode.Size = new System.Drawing.Size(71, 13);
            this.m_lblCountryCode.TabIndex = 3;
            this.m_lblCountryCode.Text = "CountryCode:";
            // 
            // m_grpBoxConnection
            // 
            this.m_grpBoxConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpBoxConnection.Controls.Add(this.m_cmbPortName);
            this.m_grpBoxConnection.Controls.Add(this.m_btnStart);
            this.m_grpBoxConnection.Location = new System.Drawing.Point(13, 12);
            this.m_grpBoxConnection.Name = "m_grpBoxConnection";
            this.m_grpBoxConnection.Size = new System.Drawing.Size(604, 54);
            this.m_grpBoxConnection.TabIndex = 5;
            this.m_grpBoxConnection.TabStop = false;
            this.m_grpBoxConnection.Text = "Connection";
            // 
            // m_rtbLog
            // 
            this.m_rtbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rtbLog.Location = new System.Drawing.Point(9, 19);
            this.m_rtbLog.Name = "m_rtbLog";
            this.m_rtbLog.Size = new System.Drawing.Size(493, 236);
            this.m_rtbLog.TabIndex = 6;
            this.m_rtbLog.Text = "";
            this.m_rtbLog.WordWrap = false;
            // 
            // m_grpBoxIdLogging
            // 
            this.m_grpBoxIdLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpBoxIdLogging.Controls.Add(this.m_BtnClearLog);
            this.m_grpBoxIdLogging.Controls.Add(this.m_rtbLog);
            this.m_grpBoxIdLogging.Enabled = false;
            this.m_grpBoxIdLogging.Location = new System.Drawing.Point(6, 9);
            this.m_grpBoxIdLogging.Name = "m_grpBoxIdLogging";
            this.m_grpBoxIdLogging.Size = new System.Drawing.Size(578, 267);
            this.m_grpBoxIdLogging.TabIndex = 7;
            this.m_grpBoxIdLogging.TabStop = false;
            this.m_grpBoxIdLogging.Text = "ID Logging";
            // 
            // m_BtnClearLog
            // 
            this.m_BtnClearLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnClearLog.Location = new System.Drawing.Point(508, 19);
            this.m_BtnClearLog.Name = "m_BtnClearLog";
            this.m_BtnClearLog.Size = new System.Drawing.Size(64, 23);
            this.m_BtnClearLog.TabIndex = 7;
            this.m_BtnClearLog.Text = "Clear";
            this.m_BtnClearLog.UseVisualStyleBackColor = true;
            this.m_BtnClearLog.Click += new System.EventHandler(this.m_BtnClearLog_Click);
            // 
            // m_dgvActivityData
            // 
            this.m_dgvActivityData.AllowUserToAddRows = false;
            this.m_dgvActivityData.AllowUserToDeleteRows = false;
            this.m_dgvActivityData.AllowUserToResizeColumns = false;
            this.m_dgvActivityData.AllowUserToResizeRows = false;
            this.m_dgvActivityData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dgvActivityData.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_dgvActivityData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_dgvActivityData.Location = new System.Drawing.Point(9, 19);
            this.m_dgvActivityData.Name = "m_dgvActivityData";
            this.m_dgvActivityData.ReadOnly = true;
            this.m_dgvActivityData.RowHeadersWidth = 30;
            this.m_dgvActivityData.Size = new System.Drawing.Size(504, 242);
            this.m_dgvActivityData.TabIndex = 7;
            // 
            // m_grpActivity
            // 
            this.m_grpActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpActivity.Controls.Add(this.m_BtnSave);
            this.m_grpActivity.Controls.Add(this.m_BtnClearActivity);
            this.m_grpActivity.Controls.Add(this.m_dgvActivityData);
            this.m_grpActivity.Location = new System.Drawing.Point(6, 6);
            this.m_grpActivity.Name = "m_grpActivity";
            this.m_grpActivity.Size = new System.Drawing.Size(589, 281);
            this.m_grpActivity.TabIndex = 8;
            this.m_grpActivity.TabStop = false;
            this.m_grpActivity.Text = "Activity";
            // 
            // m_BtnSave
            // 
            this.m_BtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnSave.Location = new System.Drawing.Point(519, 48);
            this.m_BtnSave.Name = "m_BtnSave";
            this.m_BtnSave.Size = new System.Drawing.Size(64, 23);
            this.m_BtnSave.TabIndex = 9;
            this.m_BtnSave.Text = "Save";
            this.m_BtnSave.UseVisualStyleBackColor = true;
            this.m_BtnSave.Click += new System.EventHandler(this.m_BtnSave_Click);
            // 
            // m_BtnClearActivity
            // 
            this.m_BtnClearActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnClearActivity.Location = new System.Drawing.Point(519, 19);
            this.m_BtnClearActivity.Name = "m_BtnClearActivity";
            this.m_BtnClearActivity.Size = new System.Drawing.Size(64, 23);
            this.m_BtnClearActivity.TabIndex = 8;
            this.m_BtnClearActivity.Text = "Clear";
            this.m_BtnClearActivity.UseVisualStyleBackColor = true;
            this.m_BtnClearActivity.Click += new System.EventHandler(this.m_BtnClearActivity_Click);
            // 
            // m_tabOutputs
            // 
            this.m_tabOutputs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tabOutputs.Controls.Add(this.m_tabTag);
            this.m_tabOutputs.Controls.Add(this.m_tabRecords);
            this.m_tabOutputs.Controls.Add(this.m_tabMessages);
            this.m_tabOutputs.Controls.Add(this.m_tabSnapshot);
            this.m_tabOutputs.Location = new System.Drawing.Point(12, 94);
            this.m_tabOutputs.Name = "m_tabOutputs";
            this.m_tabOutputs.SelectedIndex = 0;
            this.m_tabOutputs.Size = new System.Drawing.Size(609, 319);
            this.m_tabOutputs.TabIndex = 9;
            this.m_tabOutputs.SelectedIndexChanged += new System.EventHandler(this.m_tabOutputs_SelectedIndexChanged);
            // 
            // m_tabTag
            // 
            this.m_tabTag.Controls.Add(this.m_grpBoxTagInfo);
            this.m_tabTag.Location = new System.Drawing.Point(4, 22);
            this.m_tabTag.Name = "m_tabTag";
            this.m_tabTag.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabTag.Size = new System.Drawing.Size(601, 293);
            this.m_tabTag.TabIndex = 0;
            this.m_tabTag.Text = "Tag";
            this.m_tabTag.UseVisualStyleBackColor = true;
            // 
            // m_tabRecords
            // 
            this.m_tabRecords.Controls.Add(this.m_grpActivity);
            this.m_tabRecords.Location = new System.Drawing.Point(4, 22);
            this.m_tabRecords.Name = "m_tabRecords";
            this.m_tabRecords.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabRecords.Size = new System.Drawing.Size(601, 293);
            this.m_tabRecords.TabIndex = 1;
            this.m_tabRecords.Text = "Record";
            this.m_tabRecords.UseVisualStyleBackColor = true;
            // 
            // m_tabMessages
            // 
            this.m_tabMessages.Controls.Add(this.m_grpBoxIdLogging);
            this.m_tabMessages.Location = new System.Drawing.Point(4, 22);
            this.m_tabMessages.Name = "m_tabMessages";
            this.m_tabMessages.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabMessages.Size = new System.Drawing.Size(601, 293);
            this.m_tabMessages.TabIndex = 2;
            this.m_tabMessages.Text = "Messages";
            this.m_tabMessages.UseVisualStyleBackColor = true;
            // 
            // m_tabSnapshot
            // 
            this.m_tabSnapshot.Controls.Add(this.m_NTGrphSnapshot);
            this.m_tabSnapshot.Location = new System.Drawing.Point(4, 22);
            this.m_tabSnapshot.Name = "m_tabSnapshot";
            this.m_tabSnapshot.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabSnapshot.Size = new System.Drawing.Size(601, 293);
            this.m_tabSnapshot.TabIndex = 3;
            this.m_tabSnapshot.Text = "Snapshot";
            this.m_tabSnapshot.UseVisualStyleBackColor = true;
            // 
            // m_NTGrphSnapshot
            // 
            this.m_NTGrphSnapshot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_NTGrphSnapshot.Location = new System.Drawing.Point(6, 16);
            this.m_NTGrphSnapshot.Name = "m_NTGrphSnapshot";
            this.m_NTGrphSnapshot.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_NTGrphSnapshot.OcxState")));
            this.m_NTGrphSnapshot.Size = new System.Drawing.Size(578, 233);
            this.m_NTGrphSnapshot.TabIndex = 0;
            // 
            // m_saveFileDialog
            // 
            // 
            // Recorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 425);
            this.Controls.Add(this.m_grpBoxConnection);
            this.Controls.Add(this.m_tabOutputs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Recorder";
            this.Text = "V-Scan Recorder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Recorder_FormClosing);
            this.m_grpBoxTagInfo.ResumeLayout(false);
            this.m_grpBoxTagInfo.PerformLayout();
            this.m_grpBoxConnection.ResumeLayout(false);
            this.m_grpBoxIdLogging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvActivityData)).EndInit();
            this.m_grpActivity.ResumeLayout(false);
            this.m_tabOutputs.ResumeLayout(false);
            this.m_tabTag.ResumeLayout(false);
            this.m_tabRecords.ResumeLayout(false);
            this.m_tabMessages.ResumeLayout(false);
            this.m_tabSnapshot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_NTGrphSnapshot)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.IO.Ports.SerialPort m_comport = new System.IO.Ports.SerialPort();
        private System.Windows.Forms.ComboBox m_cmbPortName;
        private System.Windows.Forms.Button m_btnStart;
        private string[] TagTypeStrings = {" ","Hdx tag","Fdx tag","Activity","Lactivator","Lay sensor"};
        private System.Windows.Forms.Label m_lblTagType;
        private System.Windows.Forms.GroupBox m_grpBoxTagInfo;
        private System.Windows.Forms.TextBox m_txtIdCountryCode;
        private System.Windows.Forms.TextBox m_txtIdNumber;
        private System.Windows.Forms.GroupBox m_grpBoxConnection;
        private System.Windows.Forms.TextBox m_txtType;
        private System.Windows.Forms.RichTextBox m_rtbLog;
        private System.Drawing.Color[] LogMsgTypeColor = { System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Blue, System.Drawing.Color.Green, System.Drawing.Color.DarkGray, System.Drawing.Color.Orange };
        private System.Windows.Forms.GroupBox m_grpBoxIdLogging;
        private System.Windows.Forms.Button m_BtnClearLog;
        private System.Windows.Forms.DataGridView m_dgvActivityData;
        private System.Windows.Forms.GroupBox m_grpActivity;
        private System.Windows.Forms.Button m_BtnClearActivity;
        private System.Windows.Forms.Button m_BtnSave;
        private System.Windows.Forms.TabControl m_tabOutputs;
        private System.Windows.Forms.TabPage m_tabTag;
        private System.Windows.Forms.TabPage m_tabRecords;
        private System.Data.DataSet ds;
        private System.Data.DataTable dt;
        private System.Windows.Forms.TabPage m_tabMessages;
        private System.Windows.Forms.Label m_lblIdNumber;
        private System.Windows.Forms.Label m_lblCountryCode;
        private System.Windows.Forms.SaveFileDialog m_saveFileDialog;
        private System.Windows.Forms.TabPage m_tabSnapshot;
        private AxNTGRAPHLib.AxNTGraph m_NTGrphSnapshot;
        private SnapshotData m_SnapshotData;
        private delegate int DisplayDataCallback(byte[] buffer, int startindex);
        private static System.Drawing.Color GRID_COLOR = System.Drawing.Color.FromArgb(150, 150, 150);
        private static System.Drawing.Color PLOT_AREA_COLOR = System.Drawing.Color.FromArgb(240, 240, 240);
        private static System.Drawing.Color HDX_LINE_COLOR = System.Drawing.Color.FromArgb(150, 0, 0);
        private static System.Drawing.Color FDX_LINE_COLOR = System.Drawing.Color.FromArgb(0, 150, 0);

    }
}
