using System;
using System.Runtime.InteropServices;

namespace TORTEZA.Globals
{
    /// <summary>
    /// Flags of SHGetFileInfo.
    /// </summary>
    [Flags]
    public enum SHGFI : uint
    {
        SmallIcon = 0x000000001,
        Icon = 0x000000100,
    }

    /// <summary>
    /// Shell helpers.
    /// </summary>
    public class Helper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// The shell's information about a file, such as its icon (hIcon) for the Icon flag. Where
        /// there is no Windows shell the call throws DllNotFoundException.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);
    }
}
