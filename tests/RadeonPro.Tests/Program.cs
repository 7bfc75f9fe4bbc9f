using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RadeonPro;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RadeonPro.Tests
{
    /// <summary>
    /// Gives each test a fresh local data folder and the main window as the program's start creates it.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected readonly string DataFolder;
        private BaseForm _window;

        protected ProgramTest()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "rp-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            BaseForm.RadeonProLocalData = DataFolder;
        }

        protected BaseForm Start(params string[] args)
        {
            _window = Startup.CreateMainWindow(args);
            _window.Show();
            Application.DoEvents();
            return _window;
        }

        /// <summary>
        /// Runs the message loop until the condition holds or five seconds pass.
        /// </summary>
        protected static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected static object Invoke(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Makes a browser program the registry names as the default one; it writes the address it is
        /// given into the returned file.
        /// </summary>
        protected string FakeBrowser()
        {
            string seen = Path.Combine(DataFolder, "url.txt");
            string browser = Path.Combine(DataFolder, "browser-exe");
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + seen + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"HTTP\shell\open\command"))
                key.SetValue(null, browser);
            return seen;
        }

        /// <summary>
        /// Runs the action on the next open form of type T once it is shown (for modal dialogs).
        /// </summary>
        protected static void OnDialog<T>(Action<T> action) where T : Form
        {
            OnForm(f => f is T, f => action((T)f));
        }

        /// <summary>
        /// Runs the action on the next shown form that passes the test, checked as the message loop runs.
        /// </summary>
        protected static void OnForm(Func<Form, bool> which, Action<Form> action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box and hands its text on.
        /// </summary>
        protected static void OnMessageBox(DialogResult answer, Action<string> seen = null)
        {
            OnForm(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                if (seen != null)
                    seen(Field<string>(box, "msgbox_text"));
                box.DialogResult = answer;
            });
        }

        public virtual void Dispose()
        {
            if (_window != null && !_window.IsDisposed)
                _window.Quit();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
