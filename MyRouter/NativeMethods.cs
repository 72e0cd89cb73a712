/*
 * Win32 imports used to signal an already running instance by broadcasting a registered window
 * message.
 */
using System;
using System.Runtime.InteropServices;

namespace MyRouter
{
    class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        /// <summary>
        /// Registered once, when the class is first used.
        /// </summary>
        public static readonly int WM_SHOWME = NativeMethods.RegisterWindowMessage("WM_SHOWME");

        [DllImport("user32")]
        public extern static bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        [DllImport("user32")]
        public extern static Int32 RegisterWindowMessage(string message);
    }
}
