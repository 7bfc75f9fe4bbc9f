using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace RadeonPro
{
    /// <summary>
    /// Windows API calls of the program and of its hook DLL.
    /// </summary>
    public static class NativeMethods
    {
        public enum MessageBeepKind : uint
        {
            MB_ICONERROR = 0x00000010,
            MB_ICONEXCLAMATION = 0x00000030,
            MB_ICONINFORMATION = 0x00000040,
            MB_ICONASTERISK = 0x00000040
        }

        /// <summary>
        /// The hook's notices to the window that SetCallbackHWND names: a process was hooked (wParam
        /// its id, lParam its window), and a hooked process was cleaned up (wParam its id, lParam a
        /// CleanupMode).
        /// </summary>
        public const int WM_RP_HOOKED = 0x17EE;
        public const int WM_RP_CLEANUP = 0x17EF;

        public delegate int DwmEnableCompositionDelegate(uint uCompositionAction);

        public delegate int DwmIsCompositionEnabledDelegate(out bool enabled);

        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool MessageBeep(MessageBeepKind type);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, int flags, int timeout, IntPtr result);

        [DllImport("kernel32.dll")]
        public static extern IntPtr OpenProcess(uint desiredAccess, int inheritHandle, uint processId);

        /// <summary>
        /// The name buffer is written in place, so the caller passes a string of size characters.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool QueryFullProcessImageName(IntPtr process, int flags, string exeName, ref uint size);

        [DllImport("kernel32.dll")]
        public static extern uint WaitForSingleObject(IntPtr handle, uint milliseconds);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CloseHandle(IntPtr handle);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentProcessId();

        [DllImport("rphook.dll")]
        public static extern void SetCallbackHWND(IntPtr hWnd);

        /// <summary>
        /// The icon associated with a file, or null when the file is missing or has none.
        /// </summary>
        public static Icon GetAppIconLarge(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            try
            {
                return Icon.ExtractAssociatedIcon(path);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string GetServicePack()
        {
            return Environment.OSVersion.ServicePack;
        }
    }
}
