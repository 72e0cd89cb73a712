/*
 * Copies the stubs/www tree into a fresh temporary folder and launches the Python scripts as child
 * processes, returning only once each accepts TCP connections on loopback. Mails polls the mail
 * subfolder while pumping the message loop. Dispose kills the started processes, then deletes the
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace MyRouter.Tests
{
    /// <summary>
    /// Starts the web stand-in (stubs/web.py, the program's proxy) and the mail stand-in
    /// (stubs/smtp.py) on loopback, with their files in a new folder, and stops them.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        /// <summary>
        /// Resolved once per test run by walking up parent folders from the test binaries' folder
        /// until stubs/web.py is found.
        /// </summary>
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        /// <summary>
        /// Unique per instance: the GUID in N format is 32 hex digits without hyphens.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "myrouter-standins-" + Guid.NewGuid().ToString("N"));
        public string Www { get { return Path.Combine(Folder, "www"); } }
        private readonly Process _web, _smtp;

        public StandIns(bool web = true, bool smtp = false)
        {
            Directory.CreateDirectory(Www);
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "stubs", "www"), "*", SearchOption.AllDirectories))
            {
                // Keeps the path relative to stubs/www; the +1 drops the separator, so
                // stubs/www/css/a.css becomes Www/css/a.css.
                string copy = Path.Combine(Www, file.Substring(Path.Combine(Root, "stubs", "www").Length + 1));
                // File.Copy does not create missing folders.
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            if (web)
                _web = Start(8095, "web.py 8095 \"" + Www + "\" \"" + Folder + "\"");
            if (smtp)
                _smtp = Start(587, "smtp.py 587 \"" + Path.Combine(Folder, "mail") + "\"");
        }

        public string[] Mails(int count)
        {
            string mail = Path.Combine(Folder, "mail");
            // Waits up to 20 s; on timeout it returns whatever files exist, possibly fewer than
            // count, or an empty array if the folder never appeared.
            Ui.PumpUntil(() => Directory.Exists(mail) && Directory.GetFiles(mail, "*.eml").Length >= count, 20000);
            return Directory.Exists(mail) ? Directory.GetFiles(mail, "*.eml").OrderBy(f => f).Select(File.ReadAllText).ToArray() : new string[0];
        }

        private static Process Start(int port, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments)
            {
                WorkingDirectory = Path.Combine(Root, "stubs"),
                UseShellExecute = false
            });
            // Polls up to 100 times at 100 ms, about 10 s in all, until a connection succeeds; the
            // probe connection is closed at once.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return process;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("stand-in did not start: " + arguments);
        }

        private static string FindRoot(string folder)
        {
            while (!File.Exists(Path.Combine(folder, "stubs", "web.py")))
                folder = Path.GetDirectoryName(folder);
            return folder;
        }

        public void Dispose()
        {
            // Waiting for each exit before the recursive delete releases the processes' hold on
            // the folder.
            foreach (Process process in new[] { _web, _smtp }.Where(p => p != null))
            {
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(Folder, true);
        }
    }
}
