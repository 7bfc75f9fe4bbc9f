// Stand-in for the program's hook, which the service injects into the processes started on the
// machine and which tells the program's window about them. Linux processes are not hooked: while
// a process is registered with the service (RPClient) and the shared block "JavascriptPro" names a
// window of this process (offset 4) with this process's id (offset 8), and the hook-disabled word of
// the block "RPSSD" (offset 0) is 0, each process started on this machine (seen in /proc) that runs an
// image this user can read is reported to that window as hooked, and its end to the same window as its
// cleanup. A Linux process has no Windows window: its id stands for it. The notices
// go through Mono's own message queue (XplatUI.PostMessage).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace RadeonPro
{
    internal static class RPHook
    {
        // The program's message numbers (NativeMethods.WM_RP_HOOKED, WM_RP_CLEANUP).
        private const int Hooked = 0x17EE;
        private const int Cleanup = 0x17EF;

        private static readonly int Self = Process.GetCurrentProcess().Id;
        private static readonly Type Msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
        private static readonly MethodInfo PostMessage = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage",
            BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(IntPtr), Msg, typeof(IntPtr), typeof(IntPtr) }, null);

        private static readonly object _sync = new object();
        private static Thread _watcher;

        /// <summary>
        /// Starts watching the processes unless it already does; it stops once no process is
        /// registered.
        /// </summary>
        public static void Start()
        {
            lock (_sync)
            {
                if (_watcher != null)
                    return;
                _watcher = new Thread(Watch);
                _watcher.IsBackground = true;
                _watcher.Start();
            }
        }

        private static void Watch()
        {
            HashSet<int> seen = Processes(), started = new HashSet<int>();
            // Each hooked process with the window it was reported to, which also takes its end.
            Dictionary<int, IntPtr> hooked = new Dictionary<int, IntPtr>();
            while (true)
            {
                lock (_sync)
                {
                    if (RPClient.RegisteredProcesses.Count == 0)
                    {
                        _watcher = null;
                        return;
                    }
                }
                Thread.Sleep(100);

                IntPtr window = CallbackWindow();
                HashSet<int> now = Processes();
                foreach (int pid in hooked.Keys.Where(p => !now.Contains(p)).ToList())
                {
                    Post(hooked[pid], Cleanup, pid, 0);
                    hooked.Remove(pid);
                }
                // A process is reported on the round after it is first seen, once it runs its own image;
                // one without an image that this user can read (a kernel thread, another user's) has no hook.
                foreach (int pid in started.Where(now.Contains))
                {
                    if (window != IntPtr.Zero && RunsReadableImage(pid) && Post(window, Hooked, pid, pid))
                        hooked.Add(pid, window);
                }
                started = new HashSet<int>(now.Where(p => !seen.Contains(p)));
                seen = now;
            }
        }

        private static HashSet<int> Processes()
        {
            HashSet<int> pids = new HashSet<int>();
            int pid;
            foreach (string dir in Directory.GetDirectories("/proc"))
                if (int.TryParse(Path.GetFileName(dir), out pid) && pid != Self)
                    pids.Add(pid);
            return pids;
        }

        private static bool RunsReadableImage(int pid)
        {
            try
            {
                using (File.OpenRead("/proc/" + pid + "/exe"))
                    return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private static IntPtr CallbackWindow()
        {
            try
            {
                byte[] block = Read("JavascriptPro", 12), rpssd = Read("RPSSD", 4);
                if (BitConverter.ToInt32(block, 8) != Self || BitConverter.ToInt32(rpssd, 0) != 0)
                    return IntPtr.Zero;
                return (IntPtr)BitConverter.ToInt32(block, 4);
            }
            catch (IOException)
            {
                return IntPtr.Zero;
            }
        }

        private static byte[] Read(string block, int length)
        {
            byte[] data = new byte[length];
            using (FileStream file = new FileStream(Path.Combine(Path.GetTempPath(), block + ".shm"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                if (file.Read(data, 0, length) < length)
                    throw new IOException(block);
            return data;
        }

        private static bool Post(IntPtr window, int message, int wParam, int lParam)
        {
            if (window == IntPtr.Zero)
                return false;
            try
            {
                return (bool)PostMessage.Invoke(null, new object[] { window, Enum.ToObject(Msg, message), (IntPtr)wParam, (IntPtr)lParam });
            }
            catch (TargetInvocationException)
            {
                return false;
            }
        }
    }
}
