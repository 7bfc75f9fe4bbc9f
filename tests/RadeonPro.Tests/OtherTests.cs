/*
 * Integration tests for the program's helper types: the translation editor, the patch catalog and
 * its dialogs, the game folder scanner and its cache, display mode changes, the shared block that
 * carries on-screen display settings, the plugin extender, grid and list widgets, parsers for
 * packed strings, and registry work done by the main window. Most tests call the inherited Start
 * first, because the helpers read BaseForm.Translator, RPConfig or DataFolder. The local helpers
 * Find, Call, MakeGame and Scan build fixtures and reach non-public members. Registry keys and
 * display modes that a test changes are put back in finally blocks or at the end of the test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using RadeonPro;
using Xunit;

namespace RadeonPro.Tests
{
    public class OtherTests : ProgramTest
    {
        private static T Find<T>(Control owner, string name) where T : Control
        {
            // The search covers the whole control tree, and the first match is taken; a missing
            // name throws an index exception.
            return (T)owner.Controls.Find(name, true)[0];
        }

        private static object Call(object owner, string method, Type[] types, params object[] args)
        {
            // The exact parameter types choose one overload among non-public instance methods,
            // since a name alone could be ambiguous.
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null).Invoke(owner, args);
        }

        [Fact]
        public void TranslationToolSavesAnEditedCaptionThatTheNextStartReads()
        {
            // The language is set before Start so that the window loads a translation other than
            // the default, and the editor has a target file to write.
            RPConfig.SetConfigValue("Language", "fr-FR");
            BaseForm window = Start();
            Field<ToolStripMenuItem>(window, "toolTrans").PerformClick();
            FormLocalizer tool = Application.OpenForms.OfType<FormLocalizer>().Single();
            // The editor grid row for a key holds the key in cell 0, the default text in cell 1
            // and the translation in cell 2.
            DataGridViewRow row = Find<DataGridView>(tool, "grid").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "radio_MS");
            Assert.Equal("Multisample", row.Cells[1].Value);

            // The new caption contains a newline, angle brackets and an accented letter, so saving
            // and reloading has to survive escaping and encoding.
            row.Cells[2].Value = "Multi\n<échantillon>";
            Find<Button>(tool, "buttonSave").PerformClick();
            tool.Close();

            Assert.Equal("Multi\n<échantillon>", BaseForm.Translator["radio_MS"]);
            window.Quit();
            // A second Start has to read the saved translation back from disk and apply it to the
            // radio button caption.
            Start();
            Assert.Equal("Multi\n<échantillon>", BaseForm.Translator["radio_MS"]);
            Assert.Equal("Multi\n<échantillon>", Field<RadioButton>(BaseForm.Form, "radio_MS").Text);

            Field<ToolStripMenuItem>(BaseForm.Form, "toolTrans").PerformClick();
            tool = Application.OpenForms.OfType<FormLocalizer>().Single();
            row = Find<DataGridView>(tool, "grid").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "radio_MS");
            Assert.Equal("Multi\n<échantillon>", row.Cells[2].Value);
            // Emptying the translation and saving makes the key fall back to its default text,
            // which the last assertion checks.
            row.Cells[2].Value = string.Empty;
            Find<Button>(tool, "buttonSave").PerformClick();
            tool.Close();
            Assert.Equal("Multisample", BaseForm.Translator["radio_MS"]);
        }

        [Fact]
        public void PatchCatalogDialogsListAndPickFoundPatches()
        {
            Start();
            // Both file elements share checksum 7E1, and the whole document is loaded twice.
            string xml = "<patches><file checksum='7E1' filename='Game A'><patch checksum='p1' filename='a.bin - Fix'/>"
                + "<patch checksum='p2' filename='b.bin'/></file><file checksum='7E1' filename='Again'><patch checksum='p3' filename='c'/></file></patches>";
            DataCatalog.LoadXml(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            DataCatalog.LoadXml(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            // Only the first file's two patches come back, so neither the repeated checksum nor
            // the second load adds entries.
            List<ResourceEntry> found = DataCatalog.Find(0x1002, 0x7E1);
            Assert.Equal(new[] { "p1", "p2" }, found.Select(p => p.Name));
            // GroupId is an index into GetGroupNames, and here it leads back to the first file's
            // filename.
            Assert.Equal("Game A", DataCatalog.GetGroupNames()[found[0].GroupId]);
            // Query takes the id as a hex string and is expected to give the same list as Find.
            Assert.Equal(found, DataCatalog.Query(0x1002, "0x7E1"));

            using (SelectionDialog dialog = new SelectionDialog())
            {
                dialog.AddItems(found);
                OnDialog<SelectionDialog>(d =>
                {
                    Find<ListBox>(d, "drivers").SelectedIndex = 1;
                    Find<Button>(d, "selectDriver").PerformClick();
                });
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                // GetSelectedItem returns the same entry object that was at the chosen index, not
                // a copy.
                Assert.Same(found[1], dialog.GetSelectedItem());
            }

            using (GroupedItemsForm list = new GroupedItemsForm())
            {
                foreach (ResourceEntry patch in found)
                    list.AddItem(new[] { patch.Name, patch.Value }, "Group 1");
                list.AddItem(new[] { "x", "y" }, "Group 3");
                string total = null;
                OnDialog<GroupedItemsForm>(f =>
                {
                    total = Find<Label>(f, "TotalCounterLabel").Text;
                    Find<Button>(f, "DoneButton").PerformClick();
                });
                Assert.Equal(DialogResult.OK, list.ShowDialog());
                // Two items in Group 1 and one in Group 3 are expected to give the counter text "2
                // / 0 / 1".
                Assert.Equal("2 / 0 / 1", total);
            }
        }

        /// <summary>
        /// Builds games/public/Shared/&lt;folder&gt; under basePath with an empty uninstaller and
        /// an empty executable in bin, and returns the folder.
        /// </summary>
        private string MakeGame(string basePath, string folder, string exe)
        {
            string dir = Path.Combine(Path.Combine(basePath, "games/public/Shared"), folder);
            Directory.CreateDirectory(Path.Combine(dir, "bin"));
            File.WriteAllText(Path.Combine(dir, "unins000.exe"), string.Empty);
            File.WriteAllText(Path.Combine(Path.Combine(dir, "bin"), exe), string.Empty);
            return dir;
        }

        private ApplicationScanner Scan(string basePath, bool rescan)
        {
            ApplicationScanner scanner = new ApplicationScanner(basePath);
            scanner.SetTranslator(BaseForm.Translator);
            // The cancel event is never set, so the scan always runs to completion.
            scanner.SetCancelToken(new ManualResetEvent(false));
            scanner.SetForceRescan(rescan);
            scanner.Refresh();
            return scanner;
        }

        [Fact]
        public void ScannerFindsGameFoldersAndKeepsThemInItsCache()
        {
            Start();
            string games = Path.Combine(DataFolder, "install");
            string dir = MakeGame(games, "half-life", "hl.exe");
            // The id in gameid.ini becomes the key of the scanned entry.
            File.WriteAllText(Path.Combine(dir, "gameid.ini"), "4242\r\n");

            ApplicationEntry game = Scan(games, false).GetEntries()[4242];
            Assert.Equal(new[] { "hl.exe" }, game.IconPaths.Select(Path.GetFileName));
            Assert.Contains("hl.exe</Executable>", File.ReadAllText(Path.Combine(DataFolder, "GamesCache.xml")));

            File.Delete(Path.Combine(Path.Combine(dir, "bin"), "hl.exe"));
            // With the executable gone, a normal scan still reports the game from GamesCache.xml,
            // while a forced rescan drops it.
            Assert.True(Scan(games, false).GetEntries().ContainsKey(4242));
            Assert.False(Scan(games, true).GetEntries().ContainsKey(4242));
        }

        [Fact]
        public void ScannerFindsRegisteredGamesThroughTheCatalog()
        {
            Start();
            string games = Path.Combine(DataFolder, "install");
            MakeGame(games, "portal-game", "portal.exe");
            File.WriteAllText(Path.Combine(games, "games/catalog.xml"),
                "<Games><Game GameBaseId='5151' GameName='Portal' GameHash='Portal' InstallFolder='portal-game'/></Games>");
            string keyName = @"Software\ATI Technologies\Installed Apps RadeonPro";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName + @"\5151"))
                key.SetValue("Installed", 1);
            try
            {
                ApplicationEntry game = Scan(games, false).GetEntries()[5151];
                Assert.Equal("Portal", game.Name);
                Assert.Equal(new[] { "portal.exe" }, game.IconPaths.Select(Path.GetFileName));

                MakeGame(games, "Left-Behind", "left.exe");
                File.WriteAllText(Path.Combine(games, "games/catalog.xml"),
                    "<Games><Game GameBaseId='6161' GameName='Left-Behind' GameHash='Left-Behind' InstallFolder='elsewhere'/></Games>");
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName + @"\6161"))
                    key.SetValue("Installed", 1);
                Assert.Equal(new[] { "left.exe" }, Scan(games, false).GetEntries()[6161].IconPaths.Select(Path.GetFileName));
            }
            finally
            {
                // The test's registry keys are removed even when an assertion fails.
                Registry.CurrentUser.DeleteSubKeyTree(keyName);
            }
        }

        [Fact]
        public void DisplayModesAreListedAppliedAndRefused()
        {
            Start();
            DisplaySettingsManager display = new DisplaySettingsManager();
            List<DEVMODE> modes = display.ListDisplayModes();
            // The expected widths are the modes of the test display.
            Assert.Equal(new[] { 800, 1024, 1280, 1920 }, modes.Select(m => m.dmPelsWidth));
            DEVMODE current = display.CreateEmptyMode();
            display.GetCurrentMode(ref current);
            try
            {
                // An empty message means that the mode change succeeded.
                Assert.Equal(string.Empty, display.ApplyDisplayModeMessage(modes[1], ChangeDisplaySettingsFlags.CDS_UPDATEREGISTRY));
                DEVMODE now = display.CreateEmptyMode();
                display.GetCurrentMode(ref now);
                Assert.Equal(1024, now.dmPelsWidth);

                DEVMODE odd = modes[1];
                odd.dmPelsWidth = 1000;
                // 1000 is not a listed width, so the change is refused with the system's message
                // text.
                Assert.Equal("The graphics mode is not supported.", display.ApplyDisplayModeMessage(odd, ChangeDisplaySettingsFlags.CDS_UPDATEREGISTRY));
                // CDS_GLOBAL used alone is refused as an invalid set of flags.
                Assert.Equal("An invalid set of flags was passed in.", display.ApplyDisplayModeMessage(modes[0], ChangeDisplaySettingsFlags.CDS_GLOBAL));

                Assert.Equal(0, GdiNative.ApplyPrimaryDisplaySetting(true));
                display.GetCurrentMode(ref now);
                // A successful call flips bit 4 of dmDisplayFlags, so the second call puts it
                // back.
                Assert.Equal(current.dmDisplayFlags ^ 4, now.dmDisplayFlags);
                GdiNative.ApplyPrimaryDisplaySetting(true);
            }
            finally
            {
                // The mode captured before the test is restored whatever happens.
                display.ApplyDisplayModeMessage(current, ChangeDisplaySettingsFlags.CDS_UPDATEREGISTRY);
            }
        }

        [Fact]
        public void SharedBlockCarriesOnScreenDisplaySettingsBothWays()
        {
            // The config names for the overlay corner and opacity come from the string table.
            string corner = StringTable.Get(-1860772889), opacity = StringTable.Get(-1860799126);
            RPConfig.SetConfigValue(corner, (int)CornerPosition.TopRight);
            BaseForm window = Start();
            using (RpssdStream block = RpssdStream.Open(RPSSD.BlockName, RPSSD.BlockSize))
            {
                byte[] b;
                // The corner value saved in config is published at offset 552 of the block at
                // startup.
                block.Read(552, out b, 4);
                Assert.Equal((int)CornerPosition.TopRight, BitConverter.ToInt32(b, 0));

                // Other running copies of the program open the same block and clear its state word.
                Action<int> write = c =>
                {
                    block.Write(552, BitConverter.GetBytes(c));
                    block.Write(556, BitConverter.GetBytes((int)OpacityLevel.Transparent));
                    // Writing 1 at offset 4 marks the block as changed, and the window then copies
                    // offsets 552 and 556 into config.
                    block.Write(4, BitConverter.GetBytes(1));
                };
                // Corner 9 is out of range, so only the opacity is taken and the corner stays
                // TopRight.
                WaitFor(() => { write(9); return (int)RPConfig.GetConfigValue(opacity, 1) == 0; });
                Assert.Equal(0, (int)RPConfig.GetConfigValue(opacity, 1));
                Assert.Equal((int)CornerPosition.TopRight, (int)RPConfig.GetConfigValue(corner, 0));

                // A valid corner, 3, is taken and stored as BottomRight.
                WaitFor(() => { write(3); return (int)RPConfig.GetConfigValue(corner, 0) == 3; });
                Assert.Equal((int)CornerPosition.BottomRight, (int)RPConfig.GetConfigValue(corner, 0));

                // WriteRPSSD(true) is expected to leave 1 in the word at offset 0.
                Call(window, "WriteRPSSD", new[] { typeof(bool) }, true);
                block.Read(0, out b, 4);
                Assert.Equal(1, BitConverter.ToInt32(b, 0));
            }
        }

        [Fact]
        public void ExtenderSendsRegisteredMessagesToThePlugin()
        {
            RPExtender extender = new RPExtender(Start());
            object[] got = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler records the message parameters and signals, because delivery may happen
            // on another thread.
            RPExtenderEventHandler handler = (s, e) => { got = e.Params; done.Set(); };
            // Only a function pointer is handed over, so the delegate has to stay reachable until
            // the end, which GC.KeepAlive ensures.
            extender.RegisterMessage("refresh", Marshal.GetFunctionPointerForDelegate(handler));
            Assert.Equal(new[] { "refresh" }, extender.GetRegisteredMessages());

            extender.SendTaskMessage("refresh", "game.exe", 2);
            Assert.True(done.WaitOne(5000));
            // The parameters reach the plugin in the same order and with the same types they were
            // sent.
            Assert.Equal(new object[] { "game.exe", 2 }, got);
            // A message name that was never registered throws instead of being dropped.
            Assert.Throws<Exception>(() => extender.SendTaskMessage("other"));
            GC.KeepAlive(handler);
        }

        [Fact]
        public void NumericColumnShowsItsDigitsAndKeepsTypedValuesInRange()
        {
            using (Form form = new Form())
            {
                DataGridView grid = new DataGridView();
                NumericColumn column = new NumericColumn();
                grid.Columns.Add(column);
                form.Controls.Add(grid);
                // The form is shown so that the grid can create an editing control for BeginEdit.
                form.Show();
                grid.Rows.Add(5m);
                column.DecimalPlaces(2);
                column.Maximum(10m);
                // DecimalPlaces applies to rows that are already present, so 5 is shown as "5.00".
                Assert.Equal("5.00", grid.Rows[0].Cells[0].FormattedValue);

                grid.CurrentCell = grid.Rows[0].Cells[0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "25";
                grid.EndEdit();
                // A typed 25 is clamped to the maximum of 10 when the edit ends.
                Assert.Equal(10m, grid.Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void DataHelpersReadBackWhatTheyWrite()
        {
            Start();
            DeviceEntry[] apis = DeviceEntry.Parse("d3d9:3,1:0x1A|opengl:2:7|bad:1:0x1|vulkan:1,3:0xff");
            // Entries use the form name:values:hex; the opengl and bad entries are dropped, and
            // vulkan is written back in normalized form with upper-case hex.
            Assert.Equal(new[] { "d3d9:3,1:0x1A", "vulkan:-769:0xFF" }, apis.Select(a => a.FormatSpec()));
            // Parsing the formatted output again gives the same specs, so the format is stable
            // after one pass.
            Assert.Equal(apis.Select(a => a.FormatSpec()), DeviceEntry.Parse(string.Join("|", apis.Select(a => a.FormatSpec()))).Select(a => a.FormatSpec()));

            ItemCollection items = ItemCollection.Parse("fog|1|2|3|4|5+short|1+sky|0|0|0|0|9");
            // Items are split on '+' and fields on '|', and the short item is dropped.
            Assert.Equal("fog|1|2|3|4|5+sky|0|0|0|0|9", items.ToString());
            Assert.Equal(9, items.FindItem("sky").aur);

            GameHacks hacks = new GameHacks(new MemoryStream(Encoding.UTF8.GetBytes(
                "<HackProfiles><Profile AppName='Game' OriginalFileName='Game.exe' ChangeRadeonProAi='2'/></HackProfiles>")));
            // Lookup by OriginalFileName ignores case; the attribute value 2 is exposed as
            // ChangeCatalystAi.
            Assert.Equal(2, hacks.Find("GAME.EXE").ChangeCatalystAi);
            Assert.Null(hacks.Find("other.exe"));

            string ignored = Path.Combine(DataFolder, "ignore.xml");
            // The path holds an apostrophe and an ampersand, so it has to be escaped when the list
            // file is written and read back.
            new IgnoreListInfo(ignored).Add("c:\\games\\Tom's & Jerry.exe");
            Assert.True(new IgnoreListInfo(ignored).Contains("c:\\games\\Tom's & Jerry.exe"));
            Assert.Equal(new[] { "c:\\games\\Tom's & Jerry.exe" }, new IgnoreListInfo(ignored).GetFiles);

            GameProfiles profiles = new GameProfiles();
            profiles.Add("k", new ProfileInfo { Launcher = "C:\\Game.exe" });
            // Find matches a profile by its Launcher path regardless of case.
            Assert.Same(profiles["k"], profiles.Find("c:\\game.EXE"));
            MyDictionary<string, string> names = new MyDictionary<string, string> { { "a", "b" } };
            Assert.Equal("b", names.Get("b"));
            Assert.Null(names.Get("c"));

            string recent = Path.Combine(DataFolder, "recent");
            // The list file is created before ProfileListEntry reads it.
            File.WriteAllText(recent + ".exe", "<MicrosoftApp/>");
            ProfileListEntry list = new ProfileListEntry(recent);
            list.Add("old", new ProfileListInfoItem("Old", "old.exe", DateTime.Now.AddDays(-1)));
            list.Add("new", new ProfileListInfoItem("New", "new.exe", DateTime.Now));
            // The list sorted by access time puts the newest entry first.
            Assert.Equal(new[] { "New", "Old" }, list.GetListSortedByAccessTime().Select(i => i.Name));
        }

        [Fact]
        public void ListDialogAndSpinnerHelpersFollowTheirSettings()
        {
            ListViewItemComparer comparer = new ListViewItemComparer();
            comparer.SetSortColumn(1);
            comparer.SetSortOrder(SortOrder.Descending);
            ArrayList rows = new ArrayList { new ListViewItem(new[] { "1", "alpha" }), new ListViewItem(new[] { "2", "Beta" }) };
            rows.Sort(comparer);
            // Sorting on column 1 in descending order puts "Beta" before "alpha", so the
            // comparison here does not order by character code.
            Assert.Equal("2", ((ListViewItem)rows[0]).Text);
            // Equality looks only at the first argument and ignores its case.
            Assert.True(new NamedEntry("Dark", "a").Equals(new NamedEntry("DARK", "b")));

            Start();
            using (ProgressDialog dialog = new ProgressDialog())
            {
                ManualResetEvent cancel = new ManualResetEvent(false);
                dialog.SetCancelEvent(cancel);
                OnDialog<ProgressDialog>(d => Find<Button>(d, "m_buttonModeless").PerformClick());
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                // The modeless button ends the dialog with Cancel and also signals the cancel
                // event it was given.
                Assert.True(cancel.WaitOne(0));
            }

            using (Form form = new Form())
            {
                Spinner spinner = new Spinner();
                form.Controls.Add(spinner);
                form.Show();
                spinner.Start();
                // The angle starts at 270 and moves in steps that are multiples of 30.
                WaitFor(() => spinner.GetAngle() != 270);
                Assert.Equal(0, spinner.GetAngle() % 30);
                spinner.Hide();
                int angle = spinner.GetAngle();
                for (int i = 0; i < 10; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(30);
                }
                // Once the spinner is hidden its angle stays put, even while the message loop
                // runs.
                Assert.Equal(angle, spinner.GetAngle());
            }
            // The two entries also share a hash code, since the set keeps only one of them.
            Assert.Single(new HashSet<NamedEntry> { new NamedEntry("Dark", "a"), new NamedEntry("DARK", "b") });
        }

        [Fact]
        public void WindowSmallCallsReachTheServiceRegistryAndSettings()
        {
            BaseForm window = Start();
            Assert.Contains(System.Diagnostics.Process.GetCurrentProcess().Id, RPClient.RegisteredProcesses);
            // The test process was started by the xunit runner, so its command line contains that
            // name.
            Assert.Contains("xunit", (string)Invoke(window, "GetCommandLineParams", System.Diagnostics.Process.GetCurrentProcess().Id));

            window.RegisterFileAssociations();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\.rpp"))
                Assert.Equal(".rpp", key.GetValue(string.Empty));

            RPConfig.SetConfigValue("hotkey", "A+B");
            // "A+B" packs the key codes 0x41 and 0x42 into the high and low bytes; the unset name
            // falls back to the F1 default.
            Assert.Equal(0x4142, Invoke(window, "GetWindowsKeyCodeValue", "hotkey", "F1"));
            Assert.Equal((int)Keys.F1, Invoke(window, "GetWindowsKeyCodeValue", "unset", "F1"));

            string driver = BaseForm.SystemInfo.DriverKeyPath;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(driver))
            {
                // The value is first written as UTF-16 bytes, which must read as on, and then as
                // the string "0", which must read as off.
                key.SetValue(StringTable.Get(-1860777637), Encoding.Unicode.GetBytes(StringTable.Get(-1860777661)), RegistryValueKind.Binary);
                Assert.True((bool)Invoke(window, "GetMLAAState"));
                key.SetValue(StringTable.Get(-1860777637), "0");
                Assert.False((bool)Invoke(window, "GetMLAAState"));
            }
            // The driver key is made only for this test and is removed afterwards.
            Registry.LocalMachine.DeleteSubKeyTree(driver);

            string sounds = StringTable.Get(-1860799052), sound;
            Invoke(window, "CreateSoundEntries");
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(sounds))
            {
                // Seven sound entries are created under the sound root.
                Assert.Equal(7, key.GetSubKeyNames().Length);
                sound = sounds + "\\" + key.GetSubKeyNames()[0] + "\\" + StringTable.Get(-1860799141);
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(sound, true))
                key.SetValue(null, "a.wav");
            // A second call keeps a sound file the user has set instead of overwriting it.
            Invoke(window, "CreateSoundEntries");
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(sound))
                Assert.Equal("a.wav", key.GetValue(null));
            Registry.CurrentUser.DeleteSubKeyTree(sounds);
        }
    }
}
