/*
 * Drives the settings wizard (MainForm) through its private controls, opened either by starting
 * the program with --new or by reopening it through ShowWizard. A timer that runs for the whole
 * test answers each visible message box with _answer and stores its text in _messages, so tests
 * can count validation prompts. StartWizard and ReopenWizard register a handler that runs the
 * test's action inside the modal wizard, keep any exception it throws, cancel the wizard if it was
 * left open, and rethrow that exception once the dialog has returned. The wizard's key under
 * HKEY_CURRENT_USER is deleted when each test starts and when it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.Win32;
using RadeonPro;
using Xunit;

namespace RadeonPro.Tests
{
    public class WizardTests : ProgramTest
    {
        /// <summary>
        /// Key under HKEY_CURRENT_USER where the wizard's flags are expected; deleting it on both
        /// ends keeps one test's saved values out of the next.
        /// </summary>
        private const string WizardKey = "s1860789354";
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer, which ticks on the UI thread while modal dialogs are open, so it
        /// can close message boxes that block the test.
        /// </summary>
        private readonly Timer _messageCloser = new Timer();
        /// <summary>
        /// The result given to every message box; a test changes it before reopening the wizard.
        /// </summary>
        private DialogResult _answer = DialogResult.OK;
        private readonly string _exe;

        public WizardTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(WizardKey, false);
            _exe = Path.Combine(DataFolder, "game.exe");
            // An empty file is enough for a path that exists.
            File.WriteAllText(_exe, string.Empty);
            _messageCloser.Interval = 50;
            _messageCloser.Tick += delegate
            {
                // ToList takes a snapshot first, because setting DialogResult closes the box and
                // changes OpenForms while the loop runs.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The box is matched by type name only, so its text is read from the private
                    // msgbox_text field.
                    _messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = _answer;
                }
            };
            _messageCloser.Start();
        }

        public override void Dispose()
        {
            _messageCloser.Dispose();
            base.Dispose();
            // The key is deleted last, after the base cleanup.
            Registry.CurrentUser.DeleteSubKeyTree(WizardKey, false);
        }

        /// <summary>
        /// Starts the program with --new and runs the action on the wizard it opens; the wizard is
        /// cancelled afterwards unless the action closed it.
        /// </summary>
        private BaseForm StartWizard(Action<MainForm> action)
        {
            // Exceptions cannot pass through the modal loop, so Drive hands them here;
            // ExceptionDispatchInfo rethrows them with their original stack.
            Exception error = null;
            OnDialog<MainForm>(w => Drive(w, action, e => error = e));
            BaseForm window = Start("--new");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return window;
        }

        private void ReopenWizard(BaseForm window, Action<MainForm> action)
        {
            Exception error = null;
            OnDialog<MainForm>(w => Drive(w, action, e => error = e));
            // Opens the wizard again from the existing window; the handler registered above runs
            // inside it.
            window.ShowWizard();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static void Drive(MainForm wizard, Action<MainForm> action, Action<Exception> fail)
        {
            try
            {
                action(wizard);
            }
            catch (Exception e)
            {
                fail(e);
            }
            // If the action did not close the wizard, it is cancelled so the modal call returns;
            // an action that set a result keeps it.
            if (wizard.DialogResult == DialogResult.None)
                wizard.DialogResult = DialogResult.Cancel;
        }

        private static T Get<T>(MainForm wizard, string name)
        {
            return Field<T>(wizard, name);
        }

        private static void Click(MainForm wizard, string button)
        {
            Get<Button>(wizard, button).PerformClick();
        }

        private static Panel Page(MainForm wizard)
        {
            return Get<Panel>(wizard, "currentPanel");
        }

        private static string Summary(MainForm wizard, string key)
        {
            string name = BaseForm.Translator[key];
            // Finds the summary row whose first column is the translated name of the key and
            // returns its second column; First throws if no row has that name.
            return Get<ListView>(wizard, "ToolsListView").Items.Cast<ListViewItem>().First(i => i.Text == name).SubItems[1].Text;
        }

        [Fact]
        public void NewOpensWizardAndLeavingTheExecutablePageValidatesIt()
        {
            // Saving a profile for game.exe makes that path already taken, so it is refused as
            // well.
            new ProfileInfo { Executable = _exe, Name = "Game" }.Save();
            string other = Path.Combine(DataFolder, "other.exe");
            File.WriteAllText(other, string.Empty);
            BaseForm owner = null;

            StartWizard(w =>
            {
                owner = (BaseForm)w.Owner;
                Assert.Same(w, Field<MainForm>(owner, "_formWizard"));
                Assert.Same(Get<Panel>(w, "WelcomePanel"), Page(w));
                Click(w, "NextButton");
                Assert.Same(Get<Panel>(w, "ExecutablePanel"), Page(w));

                // Both attempts stay on the executable page: one message for the missing file and
                // one for the path that is already in use.
                Get<TextBox>(w, "ExecutablePathBox").Text = Path.Combine(DataFolder, "missing.exe");
                Click(w, "NextButton");
                Get<TextBox>(w, "ExecutablePathBox").Text = _exe;
                Click(w, "NextButton");
                Assert.Same(Get<Panel>(w, "ExecutablePanel"), Page(w));
                Assert.Equal(2, _messages.Count);

                Get<TextBox>(w, "ExecutablePathBox").Text = other;
                TreeView tree = Get<TreeView>(w, "SectionTree");
                // Node 11 of the first branch opens the tools page, whose summary already shows
                // other.exe; Next is disabled there and Previous goes to the extra executables
                // page.
                tree.SelectedNode = tree.Nodes[0].Nodes[11];
                Assert.Same(Get<Panel>(w, "ToolsPanel"), Page(w));
                Assert.Equal(other, Summary(w, "FlipQueue_SpecifiedExePath"));
                Assert.False(Get<Button>(w, "NextButton").Enabled);
                Click(w, "PreviousButton");
                Assert.Same(Get<Panel>(w, "ExtraExecutablesPanel"), Page(w));
            });

            Assert.NotNull(owner);
            // Once the wizard has closed, the owner no longer holds it in _formWizard.
            Assert.Null(Field<MainForm>(owner, "_formWizard"));
        }

        [Fact]
        public void OptionClicksRebuildTheSummaryAndDependentControlsFollowTheirChecks()
        {
            StartWizard(w =>
            {
                TreeView tree = Get<TreeView>(w, "SectionTree");
                tree.SelectedNode = tree.Nodes[0].Nodes[11];
                // The trilinear row starts with the translated default text.
                Assert.Equal(BaseForm.Translator["s1860789898"], Summary(w, "FlipQueue_TextureOptimizationTrilinear"));

                Get<RadioButton>(w, "AnisotropicOffRadio").PerformClick();
                Assert.Equal("Anisotropic 8x", Summary(w, "FlipQueue_TextureOptimizationTrilinear"));
                Get<RadioButton>(w, "TextureHighestRadio").PerformClick();
                Assert.Equal("High", Summary(w, "FlipQueue_TextureOptimizationTrilinearThreshold"));

                Assert.False(Get<TrackBar>(w, "LodBiasTrackBar").Enabled);
                Get<CheckBox>(w, "LodBiasEnabledCheck").Checked = true;
                Assert.True(Get<TrackBar>(w, "LodBiasTrackBar").Enabled);

                // CheckBox has no PerformClick, so OnClick is called directly; it toggles the
                // check and raises Click as a user click would.
                Invoke(Get<CheckBox>(w, "OptimizationsDisabledCheck"), "OnClick", EventArgs.Empty);
                Assert.False(Get<CheckBox>(w, "ShaderCacheCheck").Enabled);
            });
        }

        [Fact]
        public void OkSavesSettingsAndTheRegistryFlagAndReopeningLoadsThemBack()
        {
            BaseForm window = StartWizard(w =>
            {
                Get<TextBox>(w, "ExecutablePathBox").Text = _exe;
                Get<CheckBox>(w, "RegistryAutoApplyCheck").Checked = true;
                Get<CheckBox>(w, "StartupCheck").Checked = true;
                Get<RadioButton>(w, "AnisotropicLowRadio").PerformClick();
                // OK must close the wizard with DialogResult.OK.
                Click(w, "OkButton");
                Assert.Equal(DialogResult.OK, w.DialogResult);
            });

            // Saving writes settings.ini and stores 1 under the wizard key.
            Assert.True(File.Exists(Path.Combine(DataFolder, "settings.ini")));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(WizardKey))
                Assert.Equal(1, key.GetValue("s1860789427"));

            // The reopened wizard must load the three saved choices back.
            ReopenWizard(window, w =>
            {
                Assert.True(Get<CheckBox>(w, "RegistryAutoApplyCheck").Checked);
                Assert.True(Get<CheckBox>(w, "StartupCheck").Checked);
                Assert.True(Get<RadioButton>(w, "AnisotropicLowRadio").Checked);
            });
        }

        [Fact]
        public void CancelAsksFirstExceptOnTheFirstPage()
        {
            BaseForm window = StartWizard(w =>
            {
                // On the welcome page Cancel closes at once without asking.
                Click(w, "CancelDialogButton");
                Assert.Equal(DialogResult.Cancel, w.DialogResult);
                Assert.Empty(_messages);
            });
            // Answering No to the confirmation keeps the wizard open after Cancel on a later page;
            // Drive then cancels it directly, so no second message appears.
            _answer = DialogResult.No;
            ReopenWizard(window, w =>
            {
                Click(w, "NextButton");
                Click(w, "CancelDialogButton");
                Assert.Single(_messages);
                Assert.Equal(DialogResult.None, w.DialogResult);
            });
        }

        [Fact]
        public void ProfileCombosComeFromTheEmbeddedListsAndSpoofApplyChecksTheCatalog()
        {
            StartWizard(w =>
            {
                ComboBox profiles = Get<ComboBox>(w, "ExeProfileCombo");
                Assert.Equal("example.exe", ((ExeProfileEntry)profiles.Items[1]).Exe);
                Assert.Equal("Example", Get<ComboBox>(w, "ProfileCombo").Items[1].ToString());

                // OnClick is used because CheckBox has no PerformClick.
                Invoke(Get<CheckBox>(w, "SpoofEnabledCheck"), "OnClick", EventArgs.Empty);
                ComboBox groups = Get<ComboBox>(w, "SpoofEntryCombo");
                // In group 26, id 1002 is expected to match a catalog entry whose name ends in
                // Example and 1003 not; the status label's Tag holds the result.
                groups.SelectedItem = groups.Items.OfType<SpoofEntry>().Single(g => g.ID == 26);
                Get<TextBox>(w, "SpoofIdBox").Text = "1002";
                Click(w, "SpoofApplyButton");
                Assert.True((bool)Get<Label>(w, "SpoofStatusLabel").Tag);
                Assert.EndsWith("Example", Get<Label>(w, "SpoofStatusLabel").Text);

                Get<TextBox>(w, "SpoofIdBox").Text = "1003";
                Click(w, "SpoofApplyButton");
                Assert.False((bool)Get<Label>(w, "SpoofStatusLabel").Tag);
            });
        }

        [Fact]
        public void FolderTreeListsTheFoldersExecutablesAndAPickFillsThePath()
        {
            StartWizard(w =>
            {
                Click(w, "NextButton");
                Click(w, "BrowseFoldersButton");
                TreeView tree = Get<TreeView>(w, "ExecutableFolderTree");
                // Starts at the root that prefixes DataFolder and selects one level at a time, so
                // each node is expanded before its children are searched.
                TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => DataFolder.StartsWith((string)n.Tag));
                tree.SelectedNode = node;
                while ((string)node.Tag != DataFolder)
                {
                    node = node.Nodes.Cast<TreeNode>().First(n => (DataFolder + "/").StartsWith((string)n.Tag + "/"));
                    tree.SelectedNode = node;
                }
                ListView list = Get<ListView>(w, "ExecutableListView");
                // The executables do not appear the instant the folder is selected, so WaitFor
                // polls until the list has items; the spinner must then be hidden.
                WaitFor(() => list.Items.Count > 0);
                Assert.False(Get<Control>(w, "ExecutableSpinner").Visible);

                // Picking game.exe fills the path and takes the profile name from the file name
                // without its extension.
                list.Items[0].Selected = true;
                Assert.Equal(_exe, Get<TextBox>(w, "ExecutablePathBox").Text);
                Assert.Equal("game", Get<TextBox>(w, "ProfileNameBox").Text);

                Click(w, "RunningProgramsButton");
                // The running-programs list must include this test process's own executable.
                string running = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                Assert.Contains(Get<ListView>(w, "ExecutableIconList").Items.Cast<ListViewItem>(), i => (string)i.Tag == running);
            });
        }

        [Fact]
        public void ExtraExecutablesTakeExistingFilesOnceAndRefreshDropsMissingOnes()
        {
            string other = Path.Combine(DataFolder, "other.exe");
            File.WriteAllText(other, string.Empty);
            StartWizard(w =>
            {
                TreeView tree = Get<TreeView>(w, "SectionTree");
                tree.SelectedNode = tree.Nodes[0].Nodes[10];
                TextBox box = Get<TextBox>(w, "ExtraExecutableBox");
                ListView list = Get<ListView>(w, "ExtraExecutablesList");
                // Four adds, with game.exe twice and one missing path, must leave two entries and
                // raise one message.
                foreach (string path in new[] { _exe, _exe, other, Path.Combine(DataFolder, "missing.exe") })
                {
                    box.Text = path;
                    Click(w, "ExtraExecutablesButton");
                }
                Assert.Equal(new[] { _exe, other }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Single(_messages);

                // Once other.exe is deleted, Refresh must drop its entry.
                File.Delete(other);
                Click(w, "RefreshExecutablesButton");
                Assert.Equal(new[] { _exe }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            });
        }

        [Fact]
        public void ConstructorInstallsNothingWithoutAllowInstall()
        {
            Start();
            // AllowInstall is set to Yes under HKEY_LOCAL_MACHINE, so the test needs write access
            // there.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\RadeonPro"))
                key.SetValue("AllowInstall", "Yes");
            try
            {
                // A wizard built directly must report neither configured nor enabled and must
                // leave no wizard key under HKEY_CURRENT_USER.
                using (MainForm wizard = new MainForm())
                {
                    Assert.False(wizard.IsConfigured);
                    Assert.False(wizard.IsEnabled);
                }
                Assert.Null(Registry.CurrentUser.OpenSubKey(WizardKey));
            }
            finally
            {
                // The machine-wide key is removed even when an assertion fails.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\RadeonPro", false);
            }
        }
    }
}
