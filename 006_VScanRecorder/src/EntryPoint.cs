using System;
using System.Windows.Forms;

namespace V_Scan_Recorder
{
    public class EntryPoint
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Form main = new Recorder();
            // The Recorder closes itself in its constructor when no COM port exists, and
            // Application.Run throws on a disposed form.
            if (main.IsDisposed == false)
            {
                Application.Run(main);
            }
        }
    }
}
