/*
 * Runs MainForm as the main window on an STA thread, with visual styles on and GDI text rendering
 * as the default.
 */
using System;
using System.Windows.Forms;

namespace V_Scan_Dll_TestProgram
{
    public class EntryPoint
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
