/*
 * Modal read-only window showing log text passed through the write-only setText property, with the
 * caret at the start and nothing highlighted.
 */
using System.Data;
using System.Windows.Forms;

namespace V_Scan_Dll_TestProgram
{
    public partial class ShowLog : Form
    {
        public ShowLog()
        {
            InitializeComponent();
        }

        public string setText
        {
            set 
            {
                m_txtLog.SelectedText = string.Empty;//clear selection before
                m_txtLog.Text = value;
                m_txtLog.ScrollToCaret();
                m_txtLog.Select(0, 0);
            }
        }
    }
}
