using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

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
