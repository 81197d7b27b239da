/*
 * Reads command-line flags into three settings, passes them to the MainWindow constructor and runs
 * that form as the application's message loop, unless it is already disposed.
 */
using System;
using System.Windows.Forms;

namespace VScanAppl
{
    public class EntryPoint
    {
        [STAThread]
        static void Main(string[] args)
        {
            int prodOption = 0;
            bool fastRate = false;
            bool emailDialog = false;

            // Unknown arguments are ignored; when "-d" flags repeat, the last one sets prodOption.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("-d") && args[i].Length > 2)
                {
                    // Expects a digit right after "-d": "-d3" gives 3; "-d" alone leaves 0.
                    prodOption = args[i][2] - '0';
                }
                else if (args[i].Equals("-38400"))
                {
                    fastRate = true;
                }
                else if (args[i].Equals("-e"))
                {
                    emailDialog = true;
                }
            }
     
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form main = new MainWindow(prodOption, fastRate, emailDialog);
            // A form already disposed after construction is not run, so Main returns and the
            // program ends.
            if (main != null && (main.IsDisposed == false))
            {
                Application.Run(main);
            }

        }
    }
}
