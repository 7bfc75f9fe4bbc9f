/*
 * Integration tests that launch the main window through the inherited Start helper and then drive
 * it much as a user would: tray menu items, dialogs and the shared config. Private controls and
 * fields are reached with Field and Invoke, and open dialogs are answered with OnDialog callbacks.
 * Each test checks what the window leaves behind, such as config values in config.xml, registry
 * keys, bytes in shared blocks, balloon text or the state of the form. State that outlives the
 * window, such as BaseForm.Translator and RPConfig, is static, so later tests see whatever a test
 * leaves in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using RadeonPro;
using Xunit;

namespace RadeonPro.Tests
{
    public class MainWindowTests : ProgramTest
    {
        [Fact]
        public void StartShowsWindowWithTrayIconAndTakesMonitoringArgument()
        {
            BaseForm window = Start("--disable");
            // The argument is applied after the window appears, so the test polls the config
            // before it asserts.
            WaitFor(() => (int)RPConfig.GetConfigValue("MasterDisabled", 0) == 1);

            Assert.True(window.Visible);
            Assert.True(Field<NotifyIcon>(window, "notify_tray").Visible);
            Assert.Equal(1, (int)RPConfig.GetConfigValue("MasterDisabled", 0));
        }

        [Fact]
        public void StartTellsTheHookItsWindowAndProcess()
        {
            Start();
            byte[] pid;
            // In the 16-byte block the started program publishes its process id as four bytes at
            // offset 8.
            using (RpssdStream block = RpssdStream.Open("JavascriptPro", 16))
                block.Read(8, out pid, 4);

            Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id, BitConverter.ToInt32(pid, 0));
        }

        [Fact]
        public void CloseBoxHidesToTrayAndExitSavesPosition()
        {
            BaseForm window = Start();
            window.Close();
            // Close only posts the hide, so the message loop has to run before the visibility and
            // disposal checks mean anything.
            Application.DoEvents();
            Assert.False(window.IsDisposed);
            Assert.False(window.Visible);

            Field<ToolStripMenuItem>(window, "tool_exit").PerformClick();
            Application.DoEvents();

            Assert.True(window.IsDisposed);
            // Exit writes the window geometry, so a Width entry must now be in config.xml.
            Assert.Contains("name=\"Width\"", File.ReadAllText(Path.Combine(DataFolder, "config.xml")));
        }

        [Fact]
        public void ExitTellsThatARunningHookedGameWillNotSeeAnyModification()
        {
            // A copy of sleep stands in for a hooked game; its argument is the number of seconds
            // it runs.
            File.Copy("/bin/sleep", Path.Combine(DataFolder, "game"));
            BaseForm window = Start();
            NotifyIcon tray = Field<NotifyIcon>(window, "notify_tray");
            string balloon = null;
            // The balloon text is taken from the last open form's caption when the tray raises
            // BalloonTipShown.
            tray.BalloonTipShown += delegate { balloon = Application.OpenForms.Cast<Form>().Last().Text; };

            using (System.Diagnostics.Process game = System.Diagnostics.Process.Start(Path.Combine(DataFolder, "game"), "1"))
            {
                Dictionary<int, IntPtr> tracked = Field<Dictionary<int, IntPtr>>(Field<ProcessWindowCloser>(window, "ProcessMap"), "m_pidWindow");
                // Exit is pressed only after the window has registered the process in its
                // pid-to-window map, because the balloon depends on that entry.
                WaitFor(() => tracked.ContainsKey(game.Id));
                Field<ToolStripMenuItem>(window, "tool_exit").PerformClick();
            }

            Assert.Equal("game will not see any modification.", balloon);
        }

        [Fact]
        public void AHookedGameThatEndedWhileMonitoringWasOffGetsNoBalloonOnExit()
        {
            File.Copy("/bin/sleep", Path.Combine(DataFolder, "game"));
            BaseForm window = Start();
            bool balloon = false;
            Field<NotifyIcon>(window, "notify_tray").BalloonTipShown += delegate { balloon = true; };
            Dictionary<int, IntPtr> tracked = Field<Dictionary<int, IntPtr>>(Field<ProcessWindowCloser>(window, "ProcessMap"), "m_pidWindow");

            using (System.Diagnostics.Process game = System.Diagnostics.Process.Start(Path.Combine(DataFolder, "game"), "30"))
            {
                WaitFor(() => tracked.ContainsKey(game.Id));
                // Monitoring is switched off before the kill and back on before Exit, so the game
                // leaves the map while monitoring is off.
                window.ToggleCurrentApiMonitoring();
                game.Kill();
                WaitFor(() => !tracked.ContainsKey(game.Id));
            }
            window.ToggleCurrentApiMonitoring();
            Field<ToolStripMenuItem>(window, "tool_exit").PerformClick();

            Assert.False(balloon);
        }

        [Fact]
        public void HelpOpensTheControlsHelpPageInTheBrowser()
        {
            // FakeBrowser returns a file path where the launched URL will be written, which lets
            // the test check the help address without a real browser.
            string seen = FakeBrowser();
            Start();

            BaseForm.LaunchHelp("comboAALevel");
            WaitFor(() => File.Exists(seen));

            Assert.Contains("/help/", File.ReadAllText(seen));
            Assert.EndsWith("/fidelityfx/profiles", File.ReadAllText(seen).Trim());
        }

        [Fact]
        public void RadeonPictureShowsDeviceInformation()
        {
            BaseForm window = Start();
            string text = null;
            OnDialog<DeviceInfoForm>(f => { text = f.ReportText; f.Close(); });

            Invoke(window, "picture_radeon_Click", null, EventArgs.Empty);

            // Line endings are made the same on both sides, so only the report content is
            // compared.
            Assert.Equal(BaseForm.Radeon.GetDeviceInformationString().Replace("\r\n", "\n"), text.Replace("\r\n", "\n"));
        }

        [Fact]
        public void SettingsDialogOffersADefaultSettingAndSavesIt()
        {
            BaseForm window = Start();
            OnDialog<SettingsForm>(f =>
            {
                DataGridView grid = (DataGridView)f.Controls.Find("data_settings", true)[0];
                // The settings grid holds the setting name in column 0 and its value in column 1;
                // the OK button has to persist the edited value.
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "WebInterfacePort").Cells[1].Value = "8650";
                ((Button)f.Controls.Find("button_ok", true)[0]).PerformClick();
            });

            window.ShowSettingsDialog();

            Assert.Contains("name=\"WebInterfacePort\">8650<", File.ReadAllText(Path.Combine(DataFolder, "config.xml")));
        }

        [Fact]
        public void RememberedDecisionIsKeptInTheRegistry()
        {
            Start();
            // A fresh GUID suffix keeps decisions stored by earlier runs from answering
            // CheckRememberedSetting ahead of time.
            string name = "remember" + Guid.NewGuid().ToString("N");
            // The parent registry key is created up front so that storing the remembered answer
            // has somewhere to go.
            Registry.CurrentUser.CreateSubKey(@"Software\AMD\RadeonPro\V1\Script").Close();
            using (FormRememberSetting form = new FormRememberSetting())
            {
                form.Buttons = MessageBoxButtons.YesNo;
                form.RememberRegistryKey = name;
                Assert.False(form.CheckRememberedSetting());
                OnDialog<FormRememberSetting>(f =>
                {
                    ((CheckBox)f.Controls.Find("check_remember", true)[0]).Checked = true;
                    ((Button)f.Controls.Find("button_yes", true)[0]).PerformClick();
                });
                form.ShowDialog();
                Assert.True(form.CheckRememberedSetting());
            }
        }

        [Fact]
        public void ProgressFormFollowsItsWorker()
        {
            Start();
            int percent = -1;
            DialogResult result;
            using (ProgressForm form = new ProgressForm())
            {
                form.totalSteps = 100;
                form.itemCount = 1;
                Thread worker = new Thread(() =>
                {
                    // The worker waits until the form has loaded before it reports anything,
                    // because ShowDialog has to own the window first.
                    form.loadedEvent.WaitOne();
                    // With totalSteps 100 and one item, step 50 of item 0 is expected to come back
                    // as 50 percent.
                    percent = form.ReportProgress("file", 0, 50);
                    form.ReportProgress("done", -1, -1);
                    form.continueEvent.Set();
                    // The button click has to run on the UI thread, so it is marshalled through
                    // Invoke; the dialog result OK comes from this click.
                    form.Invoke(new MethodInvoker(() => form.Controls.OfType<Button>().First().PerformClick()));
                });
                worker.Start();
                result = form.ShowDialog();
                // The join is bounded so that a stuck worker cannot hang the test run.
                worker.Join(5000);
            }
            Assert.Equal(50, percent);
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void TranslatorAnswersKeysContextsAndCaptions()
        {
            Start();
            XmlTranslator t = BaseForm.Translator;

            Assert.Equal("Yes", t["IDS_YES"]);
            // An unknown key does not throw; the translator returns text that begins with
            // InvalidLanguageString.
            Assert.StartsWith(t.InvalidLanguageString, t["no_such_key"]);
            Assert.Equal("Multisample", t["radio_MS"]);
            t.PushContext("Page.");
            try
            {
                // A key with no entry under the pushed prefix is still expected to resolve to its
                // plain translation.
                Assert.Equal("Yes", t["IDS_YES"]);
            }
            finally
            {
                // The translator is static and shared, so the context is popped even if the
                // assertion fails; otherwise later lookups would carry the prefix.
                t.PopContext();
            }
        }
    }
}
