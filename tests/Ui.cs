using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using General_V_Scan_Controls;
using VScanComm;

namespace VScan.Tests
{
    /// <summary>Reaches a form's controls and handlers as a user's clicks would.</summary>
    public static class Ui
    {
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, ANY).GetValue(form);
        }

        public static object Call(object form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, ANY).Invoke(form, args);
        }

        /// <summary>Calls a click handler with no sender.</summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Runs act on the next form of type T that shows, e.g. a modal dialog.</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            WhenShown<T>(act, f => true);
        }

        public static System.Windows.Forms.Timer WhenShown<T>(Action<T> act, Func<T, bool> match) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible && match((T)f))
                    {
                        timer.Stop();
                        act((T)f);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Runs a job through ProgressDialog as the programs do. Its error box is closed, so that a
        /// failing job ends instead of waiting.
        /// </summary>
        public static ProgressDialog Run(P3eCommHandler handler, ProgressTypes type, object progressObject, string filename = null,
            DialogResult expected = DialogResult.OK)
        {
            using (WhenShown<Form>(f => f.Close(), f => !(f is ProgressDialog)))
            {
                ProgressDialog pd = new ProgressDialog(handler);
                pd.ProgressObject = progressObject;
                pd.Filename = filename;
                Assert.True(pd.ShowDialog(null, type) == expected, pd.Message);
                return pd;
            }
        }

        /// <summary>Pumps messages until the condition holds.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
