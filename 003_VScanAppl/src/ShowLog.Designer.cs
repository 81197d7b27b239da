using System.Windows.Forms;
using VScanAppl;

namespace VScanAppl
{
    public class ShowLog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox m_txtLog;

        public ShowLog()
        {
            this.InitializeComponent();
        }

        public string setText
        {
            set
            {
                m_txtLog.SelectedText = string.Empty;
                m_txtLog.Text = value;
                m_txtLog.ScrollToCaret();
                m_txtLog.Select(0, 0);
            }
            
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowLog));
            this.m_txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            this.m_txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtLog.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtLog.Location = new System.Drawing.Point(0, 0);
            this.m_txtLog.Multiline = true;
            this.m_txtLog.Name = "m_txtLog";
            this.m_txtLog.ReadOnly = true;
            this.m_txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_txtLog.Size = new System.Drawing.Size(294, 267);
            this.m_txtLog.TabIndex = 0;
            this.m_txtLog.WordWrap = false;


            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.m_txtLog);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShowLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ShowLog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
