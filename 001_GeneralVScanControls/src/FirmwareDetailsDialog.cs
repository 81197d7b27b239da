/*
 * Shows firmware details in two columns of group boxes: on the left, versions from a file for the
 * application, battery manager and tag reader; on the right, groups titled "V-Scan Application",
 * "Battery Manager" and "Tag Reader". The caller constructs the dialog, assigns the write-only
 * string properties, and then displays it. Each property copies its value into exactly one label's
 * Text. A label not assigned keeps its initial "---", so a partly filled dialog shows dashes for
 * any missing field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace General_V_Scan_Controls
{
	/// <summary>
	/// Summary description for FirmwareDetailsDialog.
	/// </summary>
	public class FirmwareDetailsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Disposed in Dispose. Nothing in InitializeComponent assigns it, which is why Dispose
		/// checks it for null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox m_grpBoxApplication;
		private System.Windows.Forms.Label m_LblAppVersion;
		private System.Windows.Forms.Label m_LblAppDate;
		private System.Windows.Forms.Label m_LblAppName;
		private System.Windows.Forms.Label m_LblAppVersionHeader;
		private System.Windows.Forms.Label m_LblAppDateHeader;
		private System.Windows.Forms.Label m_LblAppNameHeader;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label m_LblBMVersion;
		private System.Windows.Forms.Label m_LblBMVersionHeader;
		private System.Windows.Forms.GroupBox m_GrpBoxTRVersion;
		private System.Windows.Forms.Label m_LblTRVersion;
		private System.Windows.Forms.Label m_LblTRBootVersion;
		private System.Windows.Forms.Label m_LblTRVersionHeader;
		private System.Windows.Forms.Label m_LblTRBootVersionHeader;
		private System.Windows.Forms.Label m_LblTRName;
		private System.Windows.Forms.Label m_LblTRNameHeader;
		private System.Windows.Forms.Label m_LblApplKernel;
		private System.Windows.Forms.Label m_LblApplKernelHeader;
		private System.Windows.Forms.GroupBox m_GrpBoxFileAppl;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label m_LblFileApplVersion;
		private System.Windows.Forms.Label m_LblFileApplName;
		private System.Windows.Forms.Label m_LblFileBMVersion;
		private System.Windows.Forms.Label m_LblFileTRVersion;

		/// <summary>
		/// InitializeComponent must run before any setter, because every setter dereferences a
		/// label created there.
		/// </summary>
		public FirmwareDetailsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Write-only, like every property here. There is no getter, so the shown text cannot be
		/// read back through these members. The value fills the "Kernel:" row of the right-hand
		/// application group.
		/// </summary>
		public string ApplKernel
		{
			set
			{
				m_LblApplKernel.Text = value;
			}

		}
		public string ApplName
		{
			set
			{
				m_LblAppName.Text = value;
			}

		}
		public string ApplVersion
		{
			set
			{
				m_LblAppVersion.Text = value;
			}

		}
		public string ApplDate
		{
			set
			{
				m_LblAppDate.Text = value;
			}

		}
		public string BMVersion
		{
			set
			{
				m_LblBMVersion.Text = value;
			}

		}
		public string TRName
		{
			set
			{
				m_LblTRName.Text = value;
			}

		}
		public string TRVersion
		{
			set
			{
				m_LblTRVersion.Text = value;
			}

		}
		/// <summary>
		/// Fills the row headed "Kernel:" in the Tag Reader group, not a row labelled boot version.
		/// </summary>
		public string TRBootVersion
		{
			set
			{
				m_LblTRBootVersion.Text = value;
			}

		}
		/// <summary>
		/// Goes to the left-hand "FileTag Reader" group, beside the right-hand TRVersion for
		/// comparison.
		/// </summary>
		public string FileTRVersion
		{
			set
			{
				m_LblFileTRVersion.Text = value;
			}

		}
		public string FileBMVersion
		{
			set
			{
				m_LblFileBMVersion.Text = value;
			}

		}
		public string FileApplName
		{
			set
			{
				m_LblFileApplName.Text = value;
			}

		}
		public string FileApplVersion
		{
			set
			{
				m_LblFileApplVersion.Text = value;
			}

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// Called whether or not disposing is true, so the base Form always runs its own
			// cleanup.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareDetailsDialog));
			this.m_grpBoxApplication = new System.Windows.Forms.GroupBox();
			this.m_LblApplKernel = new System.Windows.Forms.Label();
			this.m_LblApplKernelHeader = new System.Windows.Forms.Label();
			this.m_LblAppVersion = new System.Windows.Forms.Label();
			this.m_LblAppDate = new System.Windows.Forms.Label();
			this.m_LblAppName = new System.Windows.Forms.Label();
			this.m_LblAppVersionHeader = new System.Windows.Forms.Label();
			this.m_LblAppDateHeader = new System.Windows.Forms.Label();
			this.m_LblAppNameHeader = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_LblBMVersion = new System.Windows.Forms.Label();
			this.m_LblBMVersionHeader = new System.Windows.Forms.Label();
			this.m_GrpBoxTRVersion = new System.Windows.Forms.GroupBox();
			this.m_LblTRName = new System.Windows.Forms.Label();
			this.m_LblTRNameHeader = new System.Windows.Forms.Label();
			this.m_LblTRVersion = new System.Windows.Forms.Label();
			this.m_LblTRBootVersion = new System.Windows.Forms.Label();
			this.m_LblTRVersionHeader = new System.Windows.Forms.Label();
			this.m_LblTRBootVersionHeader = new System.Windows.Forms.Label();
			this.m_GrpBoxFileAppl = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.m_LblFileApplName = new System.Windows.Forms.Label();
			this.m_LblFileApplVersion = new System.Windows.Forms.Label();
			this.m_LblFileBMVersion = new System.Windows.Forms.Label();
			this.m_LblFileTRVersion = new System.Windows.Forms.Label();
			this.m_grpBoxApplication.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.m_GrpBoxTRVersion.SuspendLayout();
			this.m_GrpBoxFileAppl.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_grpBoxApplication
			// 
			this.m_grpBoxApplication.Controls.Add(this.m_LblApplKernel);
			this.m_grpBoxApplication.Controls.Add(this.m_LblApplKernelHeader);
			this.m_grpBoxApplication.Controls.Add(this.m_LblAppVersion);
			this.m_grpBoxApplication.Controls.Add(this.m_LblAppDate);
			this.m_grpBoxApplication.Controls.Add(this.m_LblAppName);
			this.m_grpBoxApplication.Controls.Add(this.m_LblAppVersionHeader);
			this.m_grpBoxApplication.Controls.Add(this.m_LblAppDateHeader);
			this.m_grpBoxApplication.Controls.Add(this.m_LblAppNameHeader);
			this.m_grpBoxApplication.Location = new System.Drawing.Point(232, 28);
			this.m_grpBoxApplication.Name = "m_grpBoxApplication";
			this.m_grpBoxApplication.Size = new System.Drawing.Size(197, 115);
			this.m_grpBoxApplication.TabIndex = 1;
			this.m_grpBoxApplication.TabStop = false;
			this.m_grpBoxApplication.Text = "V-Scan Application";
			// 
			// m_LblApplKernel
			// 
			this.m_LblApplKernel.Location = new System.Drawing.Point(92, 20);
			this.m_LblApplKernel.Name = "m_LblApplKernel";
			this.m_LblApplKernel.Size = new System.Drawing.Size(100, 23);
			this.m_LblApplKernel.TabIndex = 14;
			this.m_LblApplKernel.Text = "---";
			this.m_LblApplKernel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblApplKernelHeader
			// 
			this.m_LblApplKernelHeader.Location = new System.Drawing.Point(20, 20);
			this.m_LblApplKernelHeader.Name = "m_LblApplKernelHeader";
			this.m_LblApplKernelHeader.Size = new System.Drawing.Size(62, 23);
			this.m_LblApplKernelHeader.TabIndex = 13;
			this.m_LblApplKernelHeader.Text = "Kernel:";
			this.m_LblApplKernelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_LblAppVersion
			// 
			this.m_LblAppVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_LblAppVersion.Location = new System.Drawing.Point(92, 89);
			this.m_LblAppVersion.Name = "m_LblAppVersion";
			this.m_LblAppVersion.Size = new System.Drawing.Size(100, 23);
			this.m_LblAppVersion.TabIndex = 12;
			this.m_LblAppVersion.Text = "---";
			this.m_LblAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblAppDate
			// 
			this.m_LblAppDate.Location = new System.Drawing.Point(92, 66);
			this.m_LblAppDate.Name = "m_LblAppDate";
			this.m_LblAppDate.Size = new System.Drawing.Size(77, 23);
			this.m_LblAppDate.TabIndex = 11;
			this.m_LblAppDate.Text = "---";
			this.m_LblAppDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblAppName
			// 
			this.m_LblAppName.Location = new System.Drawing.Point(92, 43);
			this.m_LblAppName.Name = "m_LblAppName";
			this.m_LblAppName.Size = new System.Drawing.Size(100, 23);
			this.m_LblAppName.TabIndex = 10;
			this.m_LblAppName.Text = "---";
			this.m_LblAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblAppVersionHeader
			// 
			this.m_LblAppVersionHeader.Location = new System.Drawing.Point(17, 89);
			this.m_LblAppVersionHeader.Name = "m_LblAppVersionHeader";
			this.m_LblAppVersionHeader.Size = new System.Drawing.Size(65, 23);
			this.m_LblAppVersionHeader.TabIndex = 9;
			this.m_LblAppVersionHeader.Text = "Version:";
			this.m_LblAppVersionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_LblAppDateHeader
			// 
			this.m_LblAppDateHeader.Location = new System.Drawing.Point(37, 66);
			this.m_LblAppDateHeader.Name = "m_LblAppDateHeader";
			this.m_LblAppDateHeader.Size = new System.Drawing.Size(45, 23);
			this.m_LblAppDateHeader.TabIndex = 8;
			this.m_LblAppDateHeader.Text = "Date:";
			this.m_LblAppDateHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_LblAppNameHeader
			// 
			this.m_LblAppNameHeader.Location = new System.Drawing.Point(20, 43);
			this.m_LblAppNameHeader.Name = "m_LblAppNameHeader";
			this.m_LblAppNameHeader.Size = new System.Drawing.Size(62, 23);
			this.m_LblAppNameHeader.TabIndex = 7;
			this.m_LblAppNameHeader.Text = "Name:";
			this.m_LblAppNameHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_LblBMVersion);
			this.groupBox1.Controls.Add(this.m_LblBMVersionHeader);
			this.groupBox1.Location = new System.Drawing.Point(232, 149);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(197, 66);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Battery Manager";
			// 
			// m_LblBMVersion
			// 
			this.m_LblBMVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_LblBMVersion.Location = new System.Drawing.Point(86, 25);
			this.m_LblBMVersion.Name = "m_LblBMVersion";
			this.m_LblBMVersion.Size = new System.Drawing.Size(100, 23);
			this.m_LblBMVersion.TabIndex = 7;
			this.m_LblBMVersion.Text = "---";
			this.m_LblBMVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblBMVersionHeader
			// 
			this.m_LblBMVersionHeader.Location = new System.Drawing.Point(17, 26);
			this.m_LblBMVersionHeader.Name = "m_LblBMVersionHeader";
			this.m_LblBMVersionHeader.Size = new System.Drawing.Size(57, 23);
			this.m_LblBMVersionHeader.TabIndex = 6;
			this.m_LblBMVersionHeader.Text = "Version:";
			this.m_LblBMVersionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_GrpBoxTRVersion
			// 
			this.m_GrpBoxTRVersion.Controls.Add(this.m_LblTRName);
			this.m_GrpBoxTRVersion.Controls.Add(this.m_LblTRNameHeader);
			this.m_GrpBoxTRVersion.Controls.Add(this.m_LblTRVersion);
			this.m_GrpBoxTRVersion.Controls.Add(this.m_LblTRBootVersion);
			this.m_GrpBoxTRVersion.Controls.Add(this.m_LblTRVersionHeader);
			this.m_GrpBoxTRVersion.Controls.Add(this.m_LblTRBootVersionHeader);
			this.m_GrpBoxTRVersion.Location = new System.Drawing.Point(232, 221);
			this.m_GrpBoxTRVersion.Name = "m_GrpBoxTRVersion";
			this.m_GrpBoxTRVersion.Size = new System.Drawing.Size(197, 95);
			this.m_GrpBoxTRVersion.TabIndex = 3;
			this.m_GrpBoxTRVersion.TabStop = false;
			this.m_GrpBoxTRVersion.Text = "Tag Reader";
			// 
			// m_LblTRName
			// 
			this.m_LblTRName.Location = new System.Drawing.Point(83, 39);
			this.m_LblTRName.Name = "m_LblTRName";
			this.m_LblTRName.Size = new System.Drawing.Size(100, 23);
			this.m_LblTRName.TabIndex = 5;
			this.m_LblTRName.Text = "---";
			this.m_LblTRName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblTRNameHeader
			// 
			this.m_LblTRNameHeader.Location = new System.Drawing.Point(11, 39);
			this.m_LblTRNameHeader.Name = "m_LblTRNameHeader";
			this.m_LblTRNameHeader.Size = new System.Drawing.Size(62, 23);
			this.m_LblTRNameHeader.TabIndex = 4;
			this.m_LblTRNameHeader.Text = "Name:";
			this.m_LblTRNameHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_LblTRVersion
			// 
			this.m_LblTRVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_LblTRVersion.Location = new System.Drawing.Point(83, 62);
			this.m_LblTRVersion.Name = "m_LblTRVersion";
			this.m_LblTRVersion.Size = new System.Drawing.Size(100, 23);
			this.m_LblTRVersion.TabIndex = 3;
			this.m_LblTRVersion.Text = "---";
			this.m_LblTRVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblTRBootVersion
			// 
			this.m_LblTRBootVersion.Location = new System.Drawing.Point(83, 16);
			this.m_LblTRBootVersion.Name = "m_LblTRBootVersion";
			this.m_LblTRBootVersion.Size = new System.Drawing.Size(100, 23);
			this.m_LblTRBootVersion.TabIndex = 2;
			this.m_LblTRBootVersion.Text = "---";
			this.m_LblTRBootVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblTRVersionHeader
			// 
			this.m_LblTRVersionHeader.Location = new System.Drawing.Point(11, 62);
			this.m_LblTRVersionHeader.Name = "m_LblTRVersionHeader";
			this.m_LblTRVersionHeader.Size = new System.Drawing.Size(62, 23);
			this.m_LblTRVersionHeader.TabIndex = 1;
			this.m_LblTRVersionHeader.Text = "Version:";
			this.m_LblTRVersionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_LblTRBootVersionHeader
			// 
			this.m_LblTRBootVersionHeader.Location = new System.Drawing.Point(17, 16);
			this.m_LblTRBootVersionHeader.Name = "m_LblTRBootVersionHeader";
			this.m_LblTRBootVersionHeader.Size = new System.Drawing.Size(56, 23);
			this.m_LblTRBootVersionHeader.TabIndex = 0;
			this.m_LblTRBootVersionHeader.Text = "Kernel:";
			this.m_LblTRBootVersionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_GrpBoxFileAppl
			// 
			this.m_GrpBoxFileAppl.Controls.Add(this.label4);
			this.m_GrpBoxFileAppl.Controls.Add(this.label5);
			this.m_GrpBoxFileAppl.Controls.Add(this.m_LblFileApplVersion);
			this.m_GrpBoxFileAppl.Controls.Add(this.m_LblFileApplName);
			this.m_GrpBoxFileAppl.Location = new System.Drawing.Point(22, 28);
			this.m_GrpBoxFileAppl.Name = "m_GrpBoxFileAppl";
			this.m_GrpBoxFileAppl.Size = new System.Drawing.Size(182, 115);
			this.m_GrpBoxFileAppl.TabIndex = 4;
			this.m_GrpBoxFileAppl.TabStop = false;
			this.m_GrpBoxFileAppl.Text = "File Application";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.m_LblFileBMVersion);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(22, 150);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(182, 65);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "File Batt Manager";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.m_LblFileTRVersion);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Location = new System.Drawing.Point(22, 221);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(182, 95);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "FileTag Reader";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Version:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 23);
			this.label3.TabIndex = 6;
			this.label3.Text = "Version:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 89);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 23);
			this.label4.TabIndex = 9;
			this.label4.Text = "Version:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 43);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 23);
			this.label5.TabIndex = 7;
			this.label5.Text = "Name:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_LblFileApplName
			// 
			this.m_LblFileApplName.Location = new System.Drawing.Point(76, 43);
			this.m_LblFileApplName.Name = "m_LblFileApplName";
			this.m_LblFileApplName.Size = new System.Drawing.Size(100, 23);
			this.m_LblFileApplName.TabIndex = 10;
			this.m_LblFileApplName.Text = "---";
			this.m_LblFileApplName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblFileApplVersion
			// 
			this.m_LblFileApplVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_LblFileApplVersion.Location = new System.Drawing.Point(76, 88);
			this.m_LblFileApplVersion.Name = "m_LblFileApplVersion";
			this.m_LblFileApplVersion.Size = new System.Drawing.Size(100, 23);
			this.m_LblFileApplVersion.TabIndex = 12;
			this.m_LblFileApplVersion.Text = "---";
			this.m_LblFileApplVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblFileBMVersion
			// 
			this.m_LblFileBMVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_LblFileBMVersion.Location = new System.Drawing.Point(76, 24);
			this.m_LblFileBMVersion.Name = "m_LblFileBMVersion";
			this.m_LblFileBMVersion.Size = new System.Drawing.Size(100, 23);
			this.m_LblFileBMVersion.TabIndex = 7;
			this.m_LblFileBMVersion.Text = "---";
			this.m_LblFileBMVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LblFileTRVersion
			// 
			this.m_LblFileTRVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_LblFileTRVersion.Location = new System.Drawing.Point(76, 61);
			this.m_LblFileTRVersion.Name = "m_LblFileTRVersion";
			this.m_LblFileTRVersion.Size = new System.Drawing.Size(100, 23);
			this.m_LblFileTRVersion.TabIndex = 3;
			this.m_LblFileTRVersion.Text = "---";
			this.m_LblFileTRVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FirmwareDetailsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(455, 349);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.m_GrpBoxFileAppl);
			this.Controls.Add(this.m_GrpBoxTRVersion);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_grpBoxApplication);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FirmwareDetailsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FirmwareDetails";
			this.m_grpBoxApplication.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.m_GrpBoxTRVersion.ResumeLayout(false);
			this.m_GrpBoxFileAppl.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
