using System;
using System.Drawing;
using System.Windows.Forms;

namespace VScanAppl
{
    /// <summary>
    /// Summary description for IDLogDialog.
    /// </summary>
    public class IDLogDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox m_TxtBoxIDLog;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public IDLogDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        public string IDLog
        {
            get { return m_TxtBoxIDLog.Text;}
            set 
            {
                m_TxtBoxIDLog.Text = m_TxtBoxIDLog.Text + value + "\r\n";
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.m_TxtBoxIDLog = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_TxtBoxIDLog
			// 
			this.m_TxtBoxIDLog.AcceptsReturn = true;
			this.m_TxtBoxIDLog.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.m_TxtBoxIDLog.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(243)));
			this.m_TxtBoxIDLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Regular), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_TxtBoxIDLog.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.m_TxtBoxIDLog.Location = new System.Drawing.Point(0, 0);
			this.m_TxtBoxIDLog.Multiline = true;
			this.m_TxtBoxIDLog.Name = "m_TxtBoxIDLog";
			this.m_TxtBoxIDLog.ReadOnly = true;
			this.m_TxtBoxIDLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_TxtBoxIDLog.Size = new System.Drawing.Size(224, 320);
			this.m_TxtBoxIDLog.TabIndex = 0;
			this.m_TxtBoxIDLog.Text = "";
			// 
			// IDLogDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(224, 318);
			this.Controls.Add(this.m_TxtBoxIDLog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "IDLogDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "IDLogDialog";
			this.ResumeLayout(false);

        }
        #endregion

    }
}
