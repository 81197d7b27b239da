/*
 * An about box that shows the running assembly's version and two caller-supplied lines of system
 * info. The constructor builds the controls and fills in the version. Callers set ExcelInfo and
 * USBInfo before showing the dialog, and the single Ok button closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace VScanAppl
{
	/// <summary>
	/// Summary description for AboutDialog.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_LblVersionHeader;
		private System.Windows.Forms.Button m_BtnOk;
		private System.Windows.Forms.Label m_lblText;
		private System.Windows.Forms.GroupBox m_GrpBoxSystemInfo;
		private System.Windows.Forms.Label m_LblExcelInfo;
		private System.Windows.Forms.Label m_LblUsbInfo;
		private System.Windows.Forms.Label m_LblUsb;
		private System.Windows.Forms.Label m_LblExcel;
		private System.Windows.Forms.Label m_LblVersion;

		public AboutDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must run after InitializeComponent, which creates the label. It replaces the
			// "label1" placeholder with the four-part version, such as 1.2.0.0.
			m_LblVersion.Text= Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_BtnOk = new System.Windows.Forms.Button();
			this.m_LblVersionHeader = new System.Windows.Forms.Label();
			this.m_LblVersion = new System.Windows.Forms.Label();
			this.m_lblText = new System.Windows.Forms.Label();
			this.m_GrpBoxSystemInfo = new System.Windows.Forms.GroupBox();
			this.m_LblExcelInfo = new System.Windows.Forms.Label();
			this.m_LblUsbInfo = new System.Windows.Forms.Label();
			this.m_LblUsb = new System.Windows.Forms.Label();
			this.m_LblExcel = new System.Windows.Forms.Label();
			this.m_GrpBoxSystemInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_BtnOk
			// 
			this.m_BtnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_BtnOk.Location = new System.Drawing.Point(321, 194);
			this.m_BtnOk.Name = "m_BtnOk";
			this.m_BtnOk.Size = new System.Drawing.Size(75, 23);
			this.m_BtnOk.TabIndex = 0;
			this.m_BtnOk.Text = "Ok";
			this.m_BtnOk.Click += new System.EventHandler(this.m_BtnOk_Click);
			// 
			// m_LblVersionHeader
			// 
			this.m_LblVersionHeader.Location = new System.Drawing.Point(33, 39);
			this.m_LblVersionHeader.Name = "m_LblVersionHeader";
			this.m_LblVersionHeader.Size = new System.Drawing.Size(83, 23);
			this.m_LblVersionHeader.TabIndex = 1;
			this.m_LblVersionHeader.Text = "Version:";
			this.m_LblVersionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblVersion
			// 
			this.m_LblVersion.Location = new System.Drawing.Point(120, 39);
			this.m_LblVersion.Name = "m_LblVersion";
			this.m_LblVersion.Size = new System.Drawing.Size(168, 23);
			this.m_LblVersion.TabIndex = 2;
			this.m_LblVersion.Text = "label1";
			this.m_LblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LblVersion.Click += new System.EventHandler(this.m_LblVersion_Click);
			// 
			// m_lblText
			// 
			this.m_lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblText.Location = new System.Drawing.Point(26, 9);
			this.m_lblText.Name = "m_lblText";
			this.m_lblText.Size = new System.Drawing.Size(236, 23);
			this.m_lblText.TabIndex = 3;
			this.m_lblText.Text = "V-Scan Data Manager";
			// 
			// m_GrpBoxSystemInfo
			// 
			this.m_GrpBoxSystemInfo.Controls.Add(this.m_LblExcelInfo);
			this.m_GrpBoxSystemInfo.Controls.Add(this.m_LblUsbInfo);
			this.m_GrpBoxSystemInfo.Controls.Add(this.m_LblUsb);
			this.m_GrpBoxSystemInfo.Controls.Add(this.m_LblExcel);
			this.m_GrpBoxSystemInfo.Location = new System.Drawing.Point(29, 66);
			this.m_GrpBoxSystemInfo.Name = "m_GrpBoxSystemInfo";
			this.m_GrpBoxSystemInfo.Size = new System.Drawing.Size(445, 101);
			this.m_GrpBoxSystemInfo.TabIndex = 4;
			this.m_GrpBoxSystemInfo.TabStop = false;
			this.m_GrpBoxSystemInfo.Text = "System info";
			// 
			// m_LblExcelInfo
			// 
			this.m_LblExcelInfo.Location = new System.Drawing.Point(89, 19);
			this.m_LblExcelInfo.Name = "m_LblExcelInfo";
			this.m_LblExcelInfo.Size = new System.Drawing.Size(260, 23);
			this.m_LblExcelInfo.TabIndex = 0;
			this.m_LblExcelInfo.Text = "label1";
			this.m_LblExcelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblUsbInfo
			// 
			this.m_LblUsbInfo.Location = new System.Drawing.Point(89, 48);
			this.m_LblUsbInfo.Name = "m_LblUsbInfo";
			this.m_LblUsbInfo.Size = new System.Drawing.Size(350, 34);
			this.m_LblUsbInfo.TabIndex = 0;
			this.m_LblUsbInfo.Text = "label1";
			// 
			// m_LblUsb
			// 
			this.m_LblUsb.Location = new System.Drawing.Point(4, 43);
			this.m_LblUsb.Name = "m_LblUsb";
			this.m_LblUsb.Size = new System.Drawing.Size(83, 23);
			this.m_LblUsb.TabIndex = 1;
			this.m_LblUsb.Text = "USB Info: ";
			this.m_LblUsb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblExcel
			// 
			this.m_LblExcel.Location = new System.Drawing.Point(4, 19);
			this.m_LblExcel.Name = "m_LblExcel";
			this.m_LblExcel.Size = new System.Drawing.Size(83, 23);
			this.m_LblExcel.TabIndex = 1;
			this.m_LblExcel.Text = "Excel:";
			this.m_LblExcel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AboutDialog
			// 
			this.AcceptButton = this.m_BtnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_BtnOk;
			this.ClientSize = new System.Drawing.Size(504, 229);
			this.Controls.Add(this.m_GrpBoxSystemInfo);
			this.Controls.Add(this.m_lblText);
			this.Controls.Add(this.m_LblVersion);
			this.Controls.Add(this.m_LblVersionHeader);
			this.Controls.Add(this.m_BtnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About ...";
			this.m_GrpBoxSystemInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_BtnOk_Click(object sender, System.EventArgs e)
		{
			// This replaces the Cancel result the designer gives the button. A click, Enter and
			// Escape therefore all end with OK.
			DialogResult=System.Windows.Forms.DialogResult.OK;
			Close();
		}


		/// <summary>
		/// Write-only. Whatever the caller passes replaces the placeholder text shown beside
		/// "Excel:".
		/// </summary>
		public string ExcelInfo
		{
			set
			{
				m_LblExcelInfo.Text=value;
			}
		}

		/// <summary>
		/// Write-only. The target label is 34 pixels high, so long text can wrap onto a second
		/// line.
		/// </summary>
		public string USBInfo
		{
			set
			{
				m_LblUsbInfo.Text=value;
			}
		}

		private void m_LblVersion_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
