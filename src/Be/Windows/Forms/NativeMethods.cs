/*
 * Win32 caret functions from user32. SetLastError is set, so after a false return the error code
 * can be read with Marshal.GetLastWin32Error.
 */
using System;
using System.Security.Permissions;
using System.Security;
using System.Runtime.InteropServices;

namespace Be.Windows.Forms
{
    internal static class NativeMethods
    {
        #region user32

        /// <summary>
        /// Passing IntPtr.Zero as hBitmap gives a solid caret of nWidth by nHeight pixels for the
        /// window hWnd.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateCaret", SetLastError = true)]
        public static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);

        [DllImport("user32.dll", EntryPoint = "ShowCaret", SetLastError = true)]
        public static extern bool ShowCaret(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "DestroyCaret", SetLastError = true)]
        public static extern bool DestroyCaret();

        [DllImport("user32.dll", EntryPoint = "SetCaretPos", SetLastError = true)]
        public static extern bool SetCaretPos(int X, int Y);

        #endregion
    }
}
