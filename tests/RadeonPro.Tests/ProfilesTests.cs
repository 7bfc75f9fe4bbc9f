/*
 * Drives the main window through its private controls and event handlers, and checks the results
 * in the profile XML files, global.xml, the tray, the taskbar jump list and a small web interface.
 * Each test first writes profile files with MakeProfile, then starts the window and selects a
 * profile with Select, and then changes controls or clicks menu items. Writes that arrive after
 * later window messages are polled for with WaitFor. Executables are shell scripts in the data
 * folder that leave a marker file behind, so a launch can be detected without a real game.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Taskbar;
using RadeonPro;
using RadeonPro.Controls;
using Xunit;

namespace RadeonPro.Tests
{
    public class ProfilesTests : ProgramTest
    {
        [Fact]
        public void ProfileFileShowsInListAndSelectionShowsItsSettings()
        {
            // The first profile has its FXAA group switched on and its quality set to index 2,
            // which is the index the combo box is later expected to show.
            string key = MakeProfile("Alpha", "alpha.sh", "<item property=\"group_fxaa\" value=\"1\"/><item property=\"comboFXAAQuality\" value=\"2\"/>");
            // A malformed profile file sits next to the good one; the Single call below shows that
            // it adds no row to the list.
            File.WriteAllText(Path.Combine(DataFolder, "profiles", "broken.xml"), "<profile");
            BaseForm window = Start();

            Select(window, key);

            ListViewItem item = Field<ListView>(window, "list_profiles").Items.Cast<ListViewItem>().Single();
            // The sub-items are the profile name, the full executable path and the bare file name
            // of the trigger.
            Assert.Equal(new[] { "Alpha", Exe("alpha.sh"), "alpha.sh" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Equal("Alpha", Field<Label>(window, "label_current_profile").Text);
            Assert.Contains(": High", Field<Label>(window, "label_current_settings").Text);
            Assert.Equal(2, Field<ComboBox>(window, "comboFXAAQuality").SelectedIndex);
        }

        [Fact]
        public void EditInTheEditorLandsInTheProfileFile()
        {
            string key = MakeProfile("Alpha", "alpha.sh", string.Empty);
            BaseForm window = Start();
            Select(window, key);

            Field<GroupBoxCheckBoxTitle>(window, "group_fxaa").Checked = true;
            Field<ComboBox>(window, "comboFXAAQuality").SelectedIndex = 3;
            // The editor writes the profile at some later point, so the file is polled until the
            // property appears, for up to five seconds.
            WaitFor(() => File.ReadAllText(ProfileFile(key)).Contains("comboFXAAQuality"));

            // The saved form has a space before "/>", unlike the hand-written input, so this
            // checks the file the program rewrote.
            Assert.Contains("<item property=\"comboFXAAQuality\" value=\"3\" />", File.ReadAllText(ProfileFile(key)));
        }

        [Fact]
        public void UncheckedGroupKeepsNoValuesAndPendingEditIsWrittenOnSelectionChange()
        {
            string alpha = MakeProfile("Alpha", "alpha.sh", "<item property=\"group_fxaa\" value=\"1\"/><item property=\"comboFXAAQuality\" value=\"3\"/>");
            string beta = MakeProfile("Beta", "beta.sh", string.Empty);
            BaseForm window = Start();
            Select(window, alpha);

            // Unchecking the group leaves the profile with no items at all, and the edit is only
            // flushed when another profile is selected.
            Field<GroupBoxCheckBoxTitle>(window, "group_fxaa").Checked = false;
            Select(window, beta);

            Assert.DoesNotContain("<item", File.ReadAllText(ProfileFile(alpha)));
        }

        [Fact]
        public void SmaaLevelAndPresetValuesAreSavedAndShownAgain()
        {
            string alpha = MakeProfile("Alpha", "alpha.sh", string.Empty);
            string beta = MakeProfile("Beta", "beta.sh", string.Empty);
            BaseForm window = Start();
            DataGridView grid = Field<DataGridView>(window, "data_smaa");
            Select(window, alpha);

            Field<GroupBoxCheckBoxTitle>(window, "group_smaa").Checked = true;
            Field<ComboBox>(window, "comboSMAALevel").SelectedIndex = 2;
            Field<ComboBox>(window, "comboSMAAQuality").SelectedIndex = 1;
            Select(window, beta);
            // The other profile shows the default threshold of 0.1, so the grid is refilled on
            // each selection rather than keeping alpha's values.
            Assert.Equal(0.1M, grid.Rows[0].Cells[1].Value);
            Select(window, alpha);

            string text = File.ReadAllText(ProfileFile(alpha));
            Assert.Contains("<item property=\"comboSMAALevel\" value=\"2\" />", text);
            // The SMAA grid is stored as one value of name=value pairs joined by "&", escaped as
            // &amp; in XML; level 2 with preset 1 gives a threshold of 0.15.
            Assert.Contains("<item property=\"data_smaa\" value=\"SMAA_THRESHOLD=0.15&amp;SMAA_MAX_SEARCH_STEPS=4&amp;SMAA_MAX_SEARCH_STEPS_DIAG=0&amp;SMAA_CORNER_ROUNDING=100\" />", text);
            Assert.Equal(0.15M, grid.Rows[0].Cells[1].Value);
            Assert.Equal(2, Field<ComboBox>(window, "comboSMAALevel").SelectedIndex);
            Assert.False(grid.Enabled);
        }

        [Fact]
        public void AALevelShowsSamplesAndAllowsEdgeDetectOnlyAtFourAndEight()
        {
            BaseForm window = Start();
            TrackBar track = Field<TrackBar>(window, "trackAALevel");
            RadioButton edge = Field<RadioButton>(window, "radio_cfaa_edge");

            // Setting TrackBar.Value does not raise Scroll, so the handler is invoked directly
            // after each change.
            Field<ComboBox>(window, "comboAALevel").SelectedIndex = 2;
            track.Value = 3;
            Invoke(window, "trackAALevel_Scroll", track, EventArgs.Empty);
            // At combo index 2 and track value 3 the label reads "MSAA 4x (EQAA)"; at track value
            // 0 it reads "MSAA 2x " with a trailing space.
            Assert.Equal("MSAA 4x (EQAA)", Field<Label>(window, "label_aa_quality").Text);
            edge.Checked = true;
            track.Value = 0;
            Invoke(window, "trackAALevel_Scroll", track, EventArgs.Empty);

            Assert.Equal("MSAA 2x ", Field<Label>(window, "label_aa_quality").Text);
            // Moving off the 4x level disables the edge-detect option and moves the choice back to
            // radio_MS, even though it was checked.
            Assert.False(edge.Enabled);
            Assert.True(Field<RadioButton>(window, "radio_MS").Checked);
            // Global settings reach global.xml only when the window quits.
            window.Quit();
            Assert.Contains("<item property=\"comboAALevel\" value=\"2\" />", File.ReadAllText(Path.Combine(DataFolder, "global.xml")));
        }

        [Fact]
        public void GlobalScopeEditGoesToGlobalSettingsAndIsWrittenAtExit()
        {
            string key = MakeProfile("Alpha", "alpha.sh", string.Empty);
            BaseForm window = Start();
            Select(window, key);

            // In global scope the FXAA group cannot be unchecked: it stays checked, and the
            // quality edit goes to global.xml instead of the profile.
            Field<RadioButton>(window, "radio_scope_global").Checked = true;
            Field<GroupBoxCheckBoxTitle>(window, "group_fxaa").Checked = false;
            Assert.True(Field<GroupBoxCheckBoxTitle>(window, "group_fxaa").Checked);
            Field<ComboBox>(window, "comboFXAAQuality").SelectedIndex = 1;
            window.Quit();

            Assert.Contains("<item property=\"comboFXAAQuality\" value=\"1\" />", File.ReadAllText(Path.Combine(DataFolder, "global.xml")));
            Assert.DoesNotContain("<item", File.ReadAllText(ProfileFile(key)));
        }

        [Fact]
        public void ApplyHandsTheProfileToTheServiceOnlyWhenEnabled()
        {
            string alpha = MakeProfile("Alpha", "alpha.sh", string.Empty);
            // The extra attribute marks beta as disabled, which leaves the apply item greyed out
            // while beta is selected.
            string beta = MakeProfile("Beta", "beta.sh", string.Empty, " disabled=\"1\"");
            BaseForm window = Start();
            ToolStripMenuItem apply = Field<ToolStripMenuItem>(window, "tool_apply");

            Select(window, beta);
            Assert.False(apply.Enabled);
            Select(window, alpha);
            // With its file deleted, applying alpha must write it again before it is handed to the
            // service.
            File.Delete(ProfileFile(alpha));
            apply.PerformClick();

            Assert.True(File.Exists(ProfileFile(alpha)));
            Assert.True(RPClient.ConfigLocked);
        }

        [Fact]
        public void StartArgumentPlaysTheProfileAndListsItAsRecentlyPlayed()
        {
            string played = Path.Combine(DataFolder, "played");
            Script("alpha.sh", played);
            MakeProfile("Alpha", "alpha.sh", string.Empty);

            // The --start argument takes the executable path; the script's marker file proves that
            // it ran.
            BaseForm window = Start("--start", Exe("alpha.sh"));
            WaitFor(() => File.Exists(played));

            Assert.True(File.Exists(played));
            Assert.Equal("Alpha", Field<ToolStripMenuItem>(window, "tool_recent").DropDownItems.Cast<ToolStripItem>().Single().Text);
            // The jump list link repeats the start argument with the path in quotes.
            Assert.Contains(TaskbarManager.Instance.JumpListCategories.SelectMany(c => c.Items), l => l.Arguments == "--start \"" + Exe("alpha.sh") + "\"");
        }

        [Fact]
        public void StartArgumentForAGoneExecutableTellsTheUserAndKeepsRunning()
        {
            MakeProfile("Gone", "gone.sh", string.Empty);
            string said = null;
            // The handler is registered before Start because the message about the missing
            // executable appears while the program starts.
            OnMessageBox(DialogResult.OK, text => said = text);

            BaseForm window = Start("--start", Exe("gone.sh"));
            WaitFor(() => said != null);

            Assert.NotNull(said);
            Assert.False(window.IsDisposed);
            Assert.Empty(Field<ToolStripMenuItem>(window, "tool_recent").DropDownItems);
        }

        [Fact]
        public void PlayStartsTheLauncherForTheLauncherMethod()
        {
            string launched = Path.Combine(DataFolder, "launched");
            Script("launcher.sh", launched);
            // method="1" together with a launcher path makes play run the launcher script instead
            // of the game.
            string key = MakeProfile("Alpha", "alpha.sh", string.Empty, " method=\"1\" launcher=\"" + Exe("launcher.sh") + "\"");
            BaseForm window = Start();
            Select(window, key);

            Directory.CreateDirectory(Exe("home"));
            Field<TextBox>(window, "text_working_dir").Text = Exe("home");
            // The launcher writes its working directory, so the check below shows that the text
            // box value reached the process.
            window.StartProfile(Exe("alpha.sh"));
            WaitFor(() => File.Exists(launched) && File.ReadAllText(launched).Length > 0);

            Assert.Equal(Exe("home"), File.ReadAllText(launched).Trim());
            // The launcher combo box reflects the method read from the profile.
            Assert.Equal(1, Field<ComboBox>(window, "combo_launcher").SelectedIndex);
        }

        [Fact]
        public void StartedGamesGetBalloonsThatEnableADisabledExeAndHandleAnUnhandledOne()
        {
            // A copy of cat runs until its input closes, so it acts as a long-running game named
            // alpha.
            File.Copy("/bin/cat", Exe("alpha"));
            File.WriteAllText(Exe("beta.sh"), "#!/bin/sh\nread line\n");
            string alpha = MakeProfile("Alpha", "alpha", string.Empty, " disabled=\"1\"");
            string beta = MakeProfile("Beta", "beta.sh", string.Empty);
            BaseForm window = Start();
            NotifyIcon tray = Field<NotifyIcon>(window, "notify_tray");

            using (System.Diagnostics.Process game = Game("alpha"))
            {
                // The tray's Tag carries the balloon's kind and the profile key, for example
                // "DISABLED_EXE:" followed by alpha's key.
                WaitFor(() => "DISABLED_EXE:" + alpha == (string)tray.Tag);
                // The answer is set up before the click because the click handler shows a modal
                // box, and the timer answers it from inside that modal loop.
                OnMessageBox(DialogResult.Yes);
                Invoke(window, "notify_tray_BalloonTipClicked", tray, EventArgs.Empty);
                // Closing standard input makes the program end, so the next balloon is about a new
                // process.
                game.StandardInput.Close();
            }
            // A script is found by its command line.
            using (System.Diagnostics.Process game = Game("/bin/sh", Exe("beta.sh")))
            {
                // The UNHANDLED_EXE balloon for a script, answered OK, stores Handling_Status 1 in
                // that profile.
                WaitFor(() => "UNHANDLED_EXE:" + beta == (string)tray.Tag);
                OnMessageBox(DialogResult.OK);
                Invoke(window, "notify_tray_BalloonTipClicked", tray, EventArgs.Empty);
                game.StandardInput.Close();
            }

            Assert.Contains("disabled=\"0\"", File.ReadAllText(ProfileFile(alpha)));
            Assert.Contains("<item property=\"Handling_Status\" value=\"1\" />", File.ReadAllText(ProfileFile(beta)));
        }

        [Fact]
        public void PurgeDeletesProfilesWhoseExecutableIsGoneOnlyOnDelete()
        {
            Script("alpha.sh", Path.Combine(DataFolder, "played"));
            string alpha = MakeProfile("Alpha", "alpha.sh", string.Empty);
            string gone = MakeProfile("Gone", "gone.sh", string.Empty);
            BaseForm window = Start();
            ToolStripMenuItem purge = Field<ToolStripMenuItem>(window, "toolPurge");

            // Button 1 of the purge dialog declines, so the profile with no executable survives;
            // button 0 accepts and deletes it.
            OnOtherForm(f => CommandButton(f, 1).PerformClick());
            purge.PerformClick();
            Assert.True(File.Exists(ProfileFile(gone)));

            OnOtherForm(f => CommandButton(f, 0).PerformClick());
            purge.PerformClick();

            Assert.False(File.Exists(ProfileFile(gone)));
            Assert.True(File.Exists(ProfileFile(alpha)));
            // Only alpha's key is left in the list, so purging also removes the deleted profile's
            // row.
            Assert.Equal(new object[] { alpha }, Field<ListView>(window, "list_profiles").Items.Cast<ListViewItem>().Select(i => i.Tag));
        }

        [Fact]
        public void FavoriteGoesToTrayMenuAndJumpListAndAoFileGetsTheExe()
        {
            string key = MakeProfile("Alpha", "alpha.sh", string.Empty);
            BaseForm window = Start();
            Select(window, key);

            Field<ToolStripMenuItem>(window, "tool_add_to_favorites").PerformClick();
            // Adding to AO records the profile name and the trigger file name in RadeonPro.xml.
            Field<ToolStripMenuItem>(window, "tool_add_to_ao").PerformClick();

            Assert.Equal("Alpha", Field<ToolStripMenuItem>(window, "tool_favorites").DropDownItems.Cast<ToolStripItem>().Single().Text);
            Assert.Contains(TaskbarManager.Instance.JumpListCategories.SelectMany(c => c.Items), l => l.Arguments == "--start \"" + Exe("alpha.sh") + "\"");
            Assert.Contains("favorite=\"1\"", File.ReadAllText(ProfileFile(key)));
            Assert.Contains("Name_CN=\"Alpha\" AppName=\"alpha.sh\"", File.ReadAllText(Path.Combine(DataFolder, "RadeonPro.xml")));

            // Once its jump list link has been removed and API monitoring is toggled, the profile
            // is no longer a favorite and both the tray menu and the jump list are empty.
            TaskbarManager.Instance.RemoveJumpListItem(TaskbarManager.Instance.JumpListCategories.SelectMany(c => c.Items).First(l => l.Title == "Alpha"));
            Field<ToolStripMenuItem>(window, "tool_disable_api_monitoring").PerformClick();
            Assert.Contains("favorite=\"0\"", File.ReadAllText(ProfileFile(key)));
            Assert.Empty(Field<ToolStripMenuItem>(window, "tool_favorites").DropDownItems);
            Assert.Empty(TaskbarManager.Instance.JumpListCategories.SelectMany(c => c.Items));
        }

        [Fact]
        public void FavoritesAndRecentlyPlayedLoadFromTheProfilesAtStart()
        {
            MakeProfile("Alpha", "alpha.sh", string.Empty, " favorite=\"1\"");
            // The played attribute is DateTime.ToBinary written in hex; Gamma, played in 2021,
            // must come before Beta, played in 2020, so the recent list is newest first.
            MakeProfile("Beta", "beta.sh", string.Empty, " played=\"" + new DateTime(2020, 1, 1).ToBinary().ToString("x") + "\"");
            MakeProfile("Gamma", "gamma.sh", string.Empty, " played=\"" + new DateTime(2021, 1, 1).ToBinary().ToString("x") + "\"");

            BaseForm window = Start();

            Assert.Equal(new[] { "Alpha" }, Field<ToolStripMenuItem>(window, "tool_favorites").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(new[] { "Gamma", "Beta" }, Field<ToolStripMenuItem>(window, "tool_recent").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void ApiMonitoringMenuTogglesTheSettingAndTheTaskbarMark()
        {
            BaseForm window = Start();
            ToolStripMenuItem toggle = Field<ToolStripMenuItem>(window, "tool_disable_api_monitoring");

            toggle.PerformClick();
            // The default passed here is 0 and the one below is 1, so a missing setting fails both
            // checks instead of passing one of them.
            Assert.Equal(1, (int)RPConfig.GetConfigValue("MasterDisabled", 0));
            Assert.True(toggle.Checked);
            Assert.NotNull(TaskbarManager.Instance.OverlayIcon);
            // Disabling monitoring also puts a taskbar overlay icon and a "--disable" task in the
            // jump list; enabling it again removes the overlay.
            Assert.Contains(TaskbarManager.Instance.JumpListTasks.OfType<JumpListLink>(), l => l.Arguments == "--disable");

            toggle.PerformClick();
            Assert.Equal(0, (int)RPConfig.GetConfigValue("MasterDisabled", 1));
            Assert.Null(TaskbarManager.Instance.OverlayIcon);
        }

        [Fact]
        public void TypingFiltersTheListAndPickingSelectsTheProfile()
        {
            MakeProfile("Alpha", "alpha.sh", string.Empty);
            string beta = MakeProfile("Beta", "beta.sh", string.Empty);
            BaseForm window = Start();
            ListBox matches = Field<ListBox>(window, "_listFilter");

            // A typed 'b' opens the filter, which lists matches as "Name (by: trigger)".
            Invoke(window, "list_profiles_KeyPress", Field<ListView>(window, "list_profiles"), new KeyPressEventArgs('b'));
            Assert.Equal(new object[] { "Beta (by: beta.sh)" }, matches.Items.Cast<object>());
            matches.SelectedIndex = 0;
            // Picking a match selects its row, shows the profile and hides both filter controls.
            Invoke(window, "_listFilter_Click", matches, EventArgs.Empty);

            Assert.Equal(beta, Field<ListView>(window, "list_profiles").SelectedItems[0].Tag);
            Assert.Equal("Beta", Field<Label>(window, "label_current_profile").Text);
            Assert.False(Field<TextBox>(window, "_textFilter").Visible);
            Assert.False(matches.Visible);
        }

        [Fact]
        public void WebInterfaceServesProfilesOneProfilePagesAndPlay()
        {
            string played = Path.Combine(DataFolder, "played");
            Script("alpha.sh", played);
            // The name has an ampersand and quotes, so the output below shows how each layer
            // escapes it.
            string key = MakeProfile("Tom & \"Jerry\"", "alpha.sh", "<item property=\"comboFXAAQuality\" value=\"2\"/>");
            // Binding port 0 makes the system choose a free port; it is read back and released so
            // the program can listen on it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            RPConfig.SetConfigValue("WebInterfacePort", port);
            Start();
            string url = "http://127.0.0.1:" + port;
            // The profile key, with its backslashes turned into slashes, forms the path after /get
            // and /play.
            string path = key.Replace('\\', '/');

            HttpResponseMessage list = Get(url + "/profiles");
            HttpResponseMessage one = Get(url + "/get" + path);
            HttpResponseMessage page = Get(url + "/");
            HttpResponseMessage missing = Get(url + "/nothing.html");
            Get(url + "/play" + path);
            WaitFor(() => File.Exists(played));

            // The JSON doubles the key's backslashes, while the name appears HTML-escaped inside
            // the JSON string.
            Assert.Equal("{\"n\":[{\"KEY\":\"" + key.Replace("\\", "\\\\") + "\",\"NAME\":\"Tom &amp; &quot;Jerry&quot;\",\"FILE\":\"" + Exe("alpha.sh") + "\",\"TRIGGERS\":\"alpha.sh\"}]}", Body(list));
            Assert.EndsWith("\"ITEMS\":[{\"PROP\":\"comboFXAAQuality\",\"VALUE\":\"2\"}]}", Body(one));
            Assert.Contains("fetch(\"/profiles\")", Body(page));
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
            Assert.True(File.Exists(played));
        }

        private string Exe(string name)
        {
            return Path.Combine(DataFolder, name);
        }

        private string ProfileFile(string key)
        {
            // Backslashes in the key become dashes in the file name; for example a key "a\b" maps
            // to "a-b.xml" in the profiles folder.
            return Path.Combine(Path.Combine(DataFolder, "profiles"), key.Replace('\\', '-') + ".xml");
        }

        private string MakeProfile(string name, string exe, string items, string attributes = "")
        {
            // The key comes from the program's own key function applied to the full path, so it
            // matches the keys in the list.
            string key = BaseForm.GetProfileKey(Exe(exe));
            Directory.CreateDirectory(Path.Combine(DataFolder, "profiles"));
            // The name is XML-escaped, but the attributes text is inserted unchanged and must
            // bring its own leading space.
            File.WriteAllText(ProfileFile(key), string.Format("<profile name=\"{0}\" executable=\"{1}\"{2}>{3}</profile>",
                System.Security.SecurityElement.Escape(name), Exe(exe), attributes, items));
            return key;
        }

        /// <summary>
        /// Starts a program that runs until its input is closed.
        /// </summary>
        private System.Diagnostics.Process Game(string exe, string arguments = "")
        {
            // A path starting with "/" is used as given; any other name is taken from the data
            // folder. Redirected input keeps the process waiting until the test closes it.
            return System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(exe.StartsWith("/") ? exe : Exe(exe), arguments) { UseShellExecute = false, RedirectStandardInput = true });
        }

        private void Script(string name, string marker)
        {
            // The script writes its working directory to the marker file, so both a run and the
            // directory it ran in can be checked; chmod makes it executable.
            File.WriteAllText(Exe(name), "#!/bin/sh\npwd > " + marker + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Exe(name)).WaitForExit();
        }

        private static void Select(BaseForm window, string key)
        {
            // Single throws if the key is not listed; DoEvents then lets the selection handlers
            // load the profile before the test goes on.
            Field<ListView>(window, "list_profiles").Items.Cast<ListViewItem>().Single(i => (string)i.Tag == key).Selected = true;
            Application.DoEvents();
        }

        private static Button CommandButton(Form dialog, int index)
        {
            // The dialog's first control holds the command buttons, each tagged with its index.
            return dialog.Controls[0].Controls.OfType<Button>().Single(b => index.Equals(b.Tag));
        }

        /// <summary>
        /// Runs the action on the next shown form other than the main window (a message box or task dialog).
        /// </summary>
        private static void OnOtherForm(Action<Form> action)
        {
            OnForm(f => !(f is BaseForm), action);
        }

        /// <summary>
        /// Requests from another thread while the window's thread, which answers, pumps messages.
        /// </summary>
        private static HttpResponseMessage Get(string url)
        {
            HttpResponseMessage response = null;
            Thread thread = new Thread(() =>
            {
                using (HttpClient client = new HttpClient())
                    response = client.GetAsync(url).Result;
            });
            thread.Start();
            // WaitFor gives up after five seconds, in which case the response is still null.
            WaitFor(() => !thread.IsAlive);
            return response;
        }

        private static string Body(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }
    }
}
