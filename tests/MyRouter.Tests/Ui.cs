using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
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

        /// <summary>
        /// The hosted-network window, as the start command prepares for it: Windows always has the
        /// Run key that MainForm opens. The test host's folder has no icon1/icon2/icon4.ico, so
        /// MainForm shows a message box for the tray animation; it is answered here.
        /// </summary>
        public static MainForm NewMainForm()
        {
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").Close();
            MainForm form = null;
            MessagesOf(() => form = new MainForm());
            IntPtr handle = form.Handle;
            return form;
        }

        /// <summary>
        /// Runs the message loop until the condition holds, but not while quiet says so.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, int milliseconds = 5000, Func<bool> quiet = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                if (quiet == null || !quiet())
                    Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        [DllImport("libc")]
        private static extern int shutdown(int socket, int how);

        /// <summary>
        /// Shuts down this process's socket listening on the TCP port, so that a thread waiting
        /// in accept on it gets an error.
        /// </summary>
        public static void StopListening(int port)
        {
            string inode = File.ReadAllLines("/proc/thread-self/net/tcp").Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .First(f => int.Parse(f[1].Split(':')[1], NumberStyles.HexNumber) == port && f[3] == "0A")[9];
            var link = new byte[64];
            foreach (string fd in Directory.GetFiles("/proc/self/fd"))
            {
                int length = readlink(fd, link, link.Length);
                if (length > 0 && Encoding.ASCII.GetString(link, 0, length) == "socket:[" + inode + "]")
                    shutdown(int.Parse(Path.GetFileName(fd)), 2);
            }
        }

        /// <summary>
        /// Runs the action and returns the texts of the message boxes it showed, waiting for at
        /// least the expected number of them (shown by the action's own threads too) and for
        /// the answered ones to close.
        /// </summary>
        public static List<string> MessagesOf(Action action, int expected = 0)
        {
            var shown = new List<string>();
            var opened = new Dictionary<Form, Stopwatch>();
            var answered = new HashSet<Form>();
            // Answers the boxes open for 50 ms, on their own thread (Mono's X11 driver deadlocks
            // when a window is closed before it is mapped), and tells whether a box of another
            // thread is open.
            Func<bool> answer = () =>
            {
                bool otherThread = false;
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    if (!opened.ContainsKey(box))
                        opened[box] = Stopwatch.StartNew();
                    else if (opened[box].ElapsedMilliseconds >= 50 && box.Visible && answered.Add(box))
                    {
                        shown.Add(Get<string>(box, "msgbox_text"));
                        box.BeginInvoke((MethodInvoker)(() => box.DialogResult = DialogResult.OK));
                    }
                    otherThread |= box.InvokeRequired;
                }
                return otherThread;
            };
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) => answer();
                timer.Start();
                action();
                // This thread's windows are not painted while a box of another thread is: Mono's
                // GDI+ corrupts its heap when two threads paint at once.
                PumpUntil(() => shown.Count >= expected && answered.All(box => !box.Visible), quiet: answer);
            }
            return shown;
        }
    }
}
