using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MyRouter.Tests
{
    /// <summary>
    /// Drives the program's windows on the test thread: private members, the message loop, and
    /// the message boxes that a handler shows (answered with OK).
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Private).GetValue(owner);
        }

        public static void Call(object owner, string method, params object[] arguments)
        {
            owner.GetType().GetMethod(method, Private).Invoke(owner, arguments);
        }

        public static void Click(object owner, string handler)
        {
            Call(owner, handler, owner, EventArgs.Empty);
        }

        public static void PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action and returns the texts of the message boxes it showed, waiting for at
        /// least the expected number of them (shown by the action's own threads too).
        /// </summary>
        public static List<string> MessagesOf(Action action, int expected = 0)
        {
            var shown = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown.Add(Get<string>(box, "msgbox_text"));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                action();
                PumpUntil(() => shown.Count >= expected);
            }
            return shown;
        }
    }
}
