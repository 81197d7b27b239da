/*
 * Lets the user pick the serial port for the V-Scan connection from the ports that P3ESerialDriver
 * reports, plus a fixed "Search.." entry that means automatic search. The caller sets USBComport
 * and BTComport so that matching entries get a suffix, sets Comport to preselect a port, shows the
 * form and reads Comport after OK. The list text may carry a suffix after the first space. The
 * selection handler strips it into a pending value, and only OK copies that value into Comport, so
 * Cancel keeps the earlier port.
 */
using System;
using System.Windows.Forms;
using P3EDriver;
using Microsoft.Win32;
using System.ComponentModel;

namespace General_V_Scan_Controls
{
    public class CommunicationDialog : System.Windows.Forms.Form
    {
        //constants
        public	const	string	SEARCH_COMPORT	= "Search..";

        //properties selection
        private string	m_Comport;
        /// <summary>
        /// Pending choice, written on every selection change and committed to m_Comport only by OK.
        /// </summary>
        private	string	m_NewComport;
        /// <summary>
        /// Ports to be tagged in the list; null means no tag, so the constructor's first fill shows
        /// plain names.
        /// </summary>
        private string	m_USBComport;
        private string	m_BTComport;

        //controls
        private System.Windows.Forms.ComboBox	    m_CbxComSelect;
        private System.Windows.Forms.Button			m_BtnCancel;
        private System.Windows.Forms.Button			m_BtnOk;
        private System.Windows.Forms.GroupBox		m_grpBoxSelectComport;

        public CommunicationDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // initiate ComPort
            m_Comport	= SEARCH_COMPORT;
            // no USB or BT port found
            m_USBComport = null;
            m_BTComport  = null;
            m_FillComportList();
        }


        #region property
        /// <summary>
        /// Set USBComport and BTComport before this, because only the refill here adds their
        /// suffixes. Null or empty input is stored as null. An unlisted port leaves the refill's
        /// fallback selection, the search entry.
        /// </summary>
        public string Comport
        {
            set
            {
                m_Comport = value;
                // refresh, because the connection could be opened -> remove open indicator
                m_FillComportList();
                // The list shows "COM3  (USB)"-style entries. This loop matches on the text
                // before the first space.
                if (m_Comport != null && m_Comport.Length > 0)
                {
                    int i = 0;
                    foreach (string port in m_CbxComSelect.Items)
                    {
                        // port can contain ((BT)) or (USB)
                        // remove that string, and then compare
                        string compareport = port;
                        // "COM3  (USB)" has its first space at index 4, so Remove(4) gives "COM3"
                        // to compare against m_Comport.
                        int spaceIndex = port.IndexOf(' ');
                        if (spaceIndex != -1)
                            compareport = port.Remove(spaceIndex);
                        if (compareport == m_Comport)
                        {
                            // Setting the index raises SelectedIndexChanged, which also updates
                            // the pending m_NewComport.
                            m_CbxComSelect.SelectedIndex = i;
                            break;
                        }
                        i++;
                    }
                }
                else
                    m_Comport = null;
            }
            get
            {
                return m_Comport;
            }
        }

        public string USBComport
        {
            set { m_USBComport = value; }
        }

        public string BTComport
        {
            set { m_BTComport = value; }
        }
        #endregion
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationDialog));
            this.m_CbxComSelect = new System.Windows.Forms.ComboBox();
            this.m_BtnCancel = new System.Windows.Forms.Button();
            this.m_BtnOk = new System.Windows.Forms.Button();
            this.m_grpBoxSelectComport = new System.Windows.Forms.GroupBox();
            this.m_grpBoxSelectComport.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CbxComSelect
            // 
            this.m_CbxComSelect.Location = new System.Drawing.Point(19, 19);
            this.m_CbxComSelect.Name = "m_CbxComSelect";
            this.m_CbxComSelect.Size = new System.Drawing.Size(229, 21);
            this.m_CbxComSelect.TabIndex = 0;
            this.m_CbxComSelect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_CbxComSelect_MouseClick);
            this.m_CbxComSelect.SelectedIndexChanged += new System.EventHandler(this.m_CbxComSelect_SelectedIndexChanged);
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_BtnCancel.Location = new System.Drawing.Point(151, 82);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_BtnCancel.TabIndex = 2;
            this.m_BtnCancel.Text = "Cancel";
            this.m_BtnCancel.Click += new System.EventHandler(this.m_BtnCancel_Click);
            // 
            // m_BtnOk
            // 
            this.m_BtnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_BtnOk.Location = new System.Drawing.Point(63, 82);
            this.m_BtnOk.Name = "m_BtnOk";
            this.m_BtnOk.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOk.TabIndex = 3;
            this.m_BtnOk.Text = "OK";
            this.m_BtnOk.Click += new System.EventHandler(this.m_BtnOk_Click);
            // 
            // m_grpBoxSelectComport
            // 
            this.m_grpBoxSelectComport.Controls.Add(this.m_CbxComSelect);
            this.m_grpBoxSelectComport.Location = new System.Drawing.Point(12, 12);
            this.m_grpBoxSelectComport.Name = "m_grpBoxSelectComport";
            this.m_grpBoxSelectComport.Size = new System.Drawing.Size(271, 54);
            this.m_grpBoxSelectComport.TabIndex = 4;
            this.m_grpBoxSelectComport.TabStop = false;
            this.m_grpBoxSelectComport.Text = "Select Comport";
            // 
            // CommunicationDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 119);
            this.Controls.Add(this.m_grpBoxSelectComport);
            this.Controls.Add(this.m_BtnOk);
            this.Controls.Add(this.m_BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CommunicationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "V-Scan Comport Selection";
            this.m_grpBoxSelectComport.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Rebuilds the list and reselects the committed m_Comport, not the pending choice, if that
        /// port is still present. Otherwise it selects index 0, the search entry, which is always
        /// present.
        /// </summary>
        private void m_FillComportList()
        {
            // clear comport list
            m_CbxComSelect.Items.Clear();
            // always add option to do automatic search
            m_CbxComSelect.Items.Add(SEARCH_COMPORT);
            // get available comports
            foreach (string comport in P3ESerialDriver.GetAvailableComports())
            {
                m_CbxComSelect.Items.Add(m_AddSelectedComportIndicator(comport));
            }
            // select comport
            string comportuse = m_Comport;
            if (comportuse == null)
                comportuse = SEARCH_COMPORT;
            else
                comportuse = m_AddSelectedComportIndicator(comportuse);
            if (m_CbxComSelect.Items.Contains(comportuse))
                // selected comport is available
                m_CbxComSelect.Text = comportuse;
            else
            {
                // select first item in list if available
                if (m_CbxComSelect.Items.Count > 0)
                    m_CbxComSelect.SelectedIndex = 0;
            }
        }

        private void m_CbxComSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            object item = m_CbxComSelect.SelectedItem;
            string comport = m_CbxComSelect.GetItemText(item);
            if (comport.Equals(SEARCH_COMPORT))
                m_NewComport = null;
            else
                m_NewComport = m_RemoveSelectedComportIndicator(comport);
        }

        private void m_BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// If the user never changed the selection, this commits the value the last refill
        /// selected.
        /// </summary>
        private void m_BtnOk_Click(object sender, EventArgs e)
        {
            m_Comport = m_NewComport;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// USB is checked first, so a port set as both USB and BT is tagged "(USB)". With
        /// m_BTComport "COM4", "COM4" becomes "COM4  (BlueTooth)".
        /// </summary>
        private string m_AddSelectedComportIndicator(string Comport)
        {
            if (m_USBComport != null)
            {
                if (Comport.Equals(m_USBComport))
                    return Comport + "  (USB)";
            }

            if (m_BTComport != null)
            {
                if (Comport.Equals(m_BTComport))
                    return Comport + "  (BlueTooth)";
            }
            return Comport;
        }

        /// <summary>
        /// Cuts at the first space, so port names must not contain spaces themselves.
        /// </summary>
        private string m_RemoveSelectedComportIndicator(string Comport)
        {
            int i = Comport.IndexOf(' ');
            if (i == -1)
                return Comport;
            return Comport.Remove(i);
        }

        /// <summary>
        /// The refill here reselects the committed port. Its selection event overwrites any choice
        /// the user has not yet confirmed.
        /// </summary>
        private void m_CbxComSelect_MouseClick(object sender, MouseEventArgs e)
        {
            // this is only done to update the list when user opens it.
            m_FillComportList();
        }
    }
}
