// Stand-in for the client of the program's Windows service and hook. The service's part runs in
// this process: it keeps the registered process ids (the hook's stand-in, RPHook, runs while any is
// registered), writes file associations to the current user's registry classes, reads a process's
// command line from /proc and starts what it is asked to launch.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace RadeonPro
{
    public class RPClient
    {
        private static readonly List<int> _registeredProcesses = new List<int>();
        private static readonly List<string> _launched = new List<string>();
        private static bool _configLocked = true;

        public RPClient()
        {
        }

        public RPClient(string mainDeviceKey, string secondaryDeviceKey)
        {
            MainDeviceKey = mainDeviceKey;
            SecondaryDeviceKey = secondaryDeviceKey;
        }

        public string MainDeviceKey { get; private set; }

        public string SecondaryDeviceKey { get; private set; }

        public static bool ConfigLocked
        {
            get { lock (_registeredProcesses) return _configLocked; }
        }

        public static ReadOnlyCollection<int> RegisteredProcesses
        {
            get { lock (_registeredProcesses) return new List<int>(_registeredProcesses).AsReadOnly(); }
        }

        public static ReadOnlyCollection<string> Launched
        {
            get { lock (_registeredProcesses) return new List<string>(_launched).AsReadOnly(); }
        }

        public void Connect()
        {
        }

        public void Disconnect()
        {
        }

        public void Close()
        {
        }

        public void UnlockConfig()
        {
            lock (_registeredProcesses) _configLocked = false;
        }

        public void LockConfig()
        {
            lock (_registeredProcesses) _configLocked = true;
        }

        /// <summary>
        /// Registers the calling process.
        /// </summary>
        public void Register()
        {
            Register(Process.GetCurrentProcess().Id);
        }

        public void Register(int pid)
        {
            lock (_registeredProcesses)
            {
                if (!_registeredProcesses.Contains(pid))
                    _registeredProcesses.Add(pid);
            }
            RPHook.Start();
        }

        /// <summary>
        /// Unregisters the calling process.
        /// </summary>
        public void Unregister()
        {
            lock (_registeredProcesses) _registeredProcesses.Remove(Process.GetCurrentProcess().Id);
        }

        /// <summary>
        /// Each extension opens progId, shown as description, with "exe" "%1".
        /// </summary>
        public void RegisterFileAssociations(string exe, string progId, string description, string[] extensions)
        {
            using (RegistryKey classes = Registry.CurrentUser.CreateSubKey(@"Software\Classes"))
            {
                foreach (string extension in extensions)
                {
                    using (RegistryKey key = classes.CreateSubKey(extension))
                        key.SetValue(string.Empty, progId);
                }
                using (RegistryKey key = classes.CreateSubKey(progId))
                    key.SetValue(string.Empty, description);
                using (RegistryKey key = classes.CreateSubKey(progId + @"\DefaultIcon"))
                    key.SetValue(string.Empty, string.Format("\"{0}\",0", exe));
                using (RegistryKey key = classes.CreateSubKey(progId + @"\shell\open\command"))
                    key.SetValue(string.Empty, string.Format("\"{0}\" \"%1\"", exe));
            }
        }

        /// <summary>
        /// The command line of a running process, its arguments quoted where they hold spaces.
        /// </summary>
        public string GetCommandLine(uint pid)
        {
            byte[] data = File.ReadAllBytes(string.Format("/proc/{0}/cmdline", pid));
            var line = new StringBuilder();
            foreach (string arg in Encoding.UTF8.GetString(data).TrimEnd('\0').Split('\0'))
            {
                if (line.Length > 0)
                    line.Append(' ');
                line.Append(arg.Length == 0 || arg.IndexOf(' ') >= 0 ? "\"" + arg + "\"" : arg);
            }
            return line.ToString();
        }

        /// <summary>
        /// The service starts the file on its own side: a file it cannot start is not reported to
        /// the client.
        /// </summary>
        public void Launch(string path)
        {
            lock (_registeredProcesses) _launched.Add(path);
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = false });
            }
            catch (Win32Exception)
            {
            }
        }
    }
}
