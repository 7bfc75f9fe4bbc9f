/*
 * Tests for the window's driver management and its whitelist and blacklist of games. Each test
 * writes the data files it needs into DataFolder, starts the main window and scripts
 * DriverPathForm, DriverDownloadForm or ExeProfileForm in handlers passed to OnDialog. The
 * scripting is set up before the private link handler that opens the form is called through
 * Invoke. Afterwards the tests read the window's combo items back as strings and check the files
 * the program saved. Site serves canned update answers on a local port and points the
 * RadeonProSite setting at it, so download paths can run without a real server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using RadeonPro;
using Xunit;

namespace RadeonPro.Tests
{
    public class DriversTests : ProgramTest
    {
        [Fact]
        public void DriverFileEntryShowsInTheDriverCombo()
        {
            // The folder of this Install entry holds no driver file, yet it is expected in the
            // combo. MyDrivers entries in the next test are filtered, so this entry's handling
            // differs from theirs.
            File.WriteAllText(Path.Combine(DataFolder, "drivers"),
                "<Setting><Install Name=\"13.1\" Path=\"" + DataFolder + "\" Type=\"manual\" /></Setting>");

            BaseForm window = Start();

            Assert.Equal(new[] { "* All drivers", "NAME: 13.1" }, Items(Field<ComboBox>(window, "combo_driver")));
        }

        [Fact]
        public void MyDriversKeepsOnlyFoldersHoldingADriver()
        {
            // Three MyDrivers entries are set up. The first is a folder holding
            // RadeonSettings.exe. The second is an existing folder with no such file at its top
            // level. The third is a path that does not exist. Only the first should reach the
            // combo.
            string good = Path.Combine(DataFolder, "good");
            Directory.CreateDirectory(good);
            File.WriteAllText(Path.Combine(good, "RadeonSettings.exe"), string.Empty);
            string setting = Path.Combine(DataFolder, "setting.xml");
            File.WriteAllText(setting, "<RadeonPro><MyDrivers>"
                + "<Driver name=\"good\" path=\"" + good + "\" />"
                + "<Driver name=\"empty\" path=\"" + DataFolder + "\" />"
                + "<Driver name=\"gone\" path=\"" + Path.Combine(DataFolder, "gone") + "\" />"
                + "</MyDrivers></RadeonPro>");

            BaseForm window = Start();

            Assert.Equal(new[] { "* All drivers", "NAME: good" }, Items(Field<ComboBox>(window, "combo_driver")));
            // The settings file is read again after Start, so the window's start-up is expected to
            // write the filtered list back to setting.xml, not only to hide the two entries.
            Assert.DoesNotContain("empty", File.ReadAllText(setting));
            Assert.DoesNotContain("gone", File.ReadAllText(setting));
        }

        [Fact]
        public void DriverFolderSavedInTheDialogReachesTheCombo()
        {
            // The first save names a folder without a driver file and is expected not to show up.
            // The second save types the name with its "NAME: " prefix, and the exact expected list
            // requires that the combo does not show "NAME: NAME: mine".
            string folder = DriverFolder("mine");
            BaseForm window = Start();
            OnDialog<DriverPathForm>(f =>
            {
                Control<ComboBox>(f, "listDriver").Text = "nodriver";
                Control<TextBox>(f, "txtDriverPath").Text = DataFolder;
                Control<Button>(f, "btnSave").PerformClick();
                Control<ComboBox>(f, "listDriver").Text = "NAME: mine";
                Control<TextBox>(f, "txtDriverPath").Text = folder;
                Control<Button>(f, "btnSave").PerformClick();
                f.Close();
            });

            // The asserts below read the main window's combo after the dialog has closed, so the
            // window is expected to reload the combo from what the dialog saved.
            Invoke(window, "link_manage_drivers_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "* All drivers", "NAME: mine" }, Items(Field<ComboBox>(window, "combo_driver")));
        }

        [Fact]
        public void DeletingAnInstalledDriverRemovesItsFolder()
        {
            // The entry is marked as a checkout, and deleting it is expected to remove the folder
            // on disk as well as the entry.
            string folder = DriverFolder("13.2");
            File.WriteAllText(Path.Combine(DataFolder, "drivers"),
                "<Setting><Install Name=\"13.2\" Path=\"" + folder + "\" Type=\"checkout\" /></Setting>");
            BaseForm window = Start();
            string shown = null;
            OnDialog<DriverPathForm>(f =>
            {
                Control<ComboBox>(f, "listDriver").SelectedIndex = 0;
                // The path is read after the selection changes, so the dialog is expected to fill
                // the text box from the selected entry.
                shown = Control<TextBox>(f, "txtDriverPath").Text;
                // The Yes answer is set up before btnDelete is clicked, because that click raises
                // the confirmation box.
                OnMessageBox(DialogResult.Yes);
                Control<Button>(f, "btnDelete").PerformClick();
                f.Close();
            });

            Invoke(window, "link_manage_drivers_Click", null, EventArgs.Empty);

            Assert.Equal(folder, shown);
            Assert.False(Directory.Exists(folder));
            Assert.Equal(new[] { "* All drivers" }, Items(Field<ComboBox>(window, "combo_driver")));
        }

        [Fact]
        public void InstallUnpacksDownloadedZipAndRegistersIt()
        {
            string updates = Path.Combine(DataFolder, "Updates");
            Directory.CreateDirectory(updates);
            // Each entry's content is its own name, so the assert at 828 can tell which entry
            // landed where. The "../outside.txt" entry climbs out of the target folder.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(updates, "13.4.zip"))))
            {
                foreach (string name in new[] { "atiadlxx.dll", "sub/readme.txt", "../outside.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    byte[] data = Encoding.ASCII.GetBytes(name);
                    zip.Write(data, 0, data.Length);
                }
            }
            BaseForm window = Start();
            // The update list served here is empty. The download dialog is closed with OK, so the
            // manual install is expected to take the zip already lying in Updates.
            using (HttpListener site = Site("<updates/>"))
            {
                OnDialog<DriverPathForm>(f =>
                {
                    OnDialog<DriverDownloadForm>(d => d.DialogResult = DialogResult.OK);
                    Control<Button>(f, "btnManualInstall").PerformClick();
                    f.Close();
                });
                Invoke(window, "link_manage_drivers_Click", null, EventArgs.Empty);
            }

            // The target folder is named after the zip without its extension: 13.4.zip unpacks
            // into Updates/13.4.
            string folder = Path.Combine(updates, "13.4");
            Assert.Equal("sub/readme.txt", File.ReadAllText(Path.Combine(folder, "sub", "readme.txt")));
            // Following "../" from Updates/13.4 would resolve to Updates/outside.txt, so the
            // absence of that file shows the climbing entry was not written there.
            Assert.False(File.Exists(Path.Combine(updates, "outside.txt")));
            Assert.False(File.Exists(Path.Combine(updates, "13.4.zip")));
            Assert.Contains("Type=\"checkout\"", File.ReadAllText(Path.Combine(DataFolder, "drivers")));
            Assert.Contains("NAME: 13.4", Items(Field<ComboBox>(window, "combo_driver")));
        }

        [Fact]
        public void DriverNameWithAQuoteIsTypedAndSaved()
        {
            string folder = DriverFolder("beta");
            BaseForm window = Start();
            Exception typed = null;
            OnDialog<DriverPathForm>(f =>
            {
                // Record.Exception catches a throw from typing the quoted name, so the assert at
                // 851 reports it instead of the failure surfacing inside the dialog handler.
                typed = Record.Exception(() => Control<ComboBox>(f, "listDriver").Text = "13.5 \"beta\"");
                Control<TextBox>(f, "txtDriverPath").Text = folder;
                Control<Button>(f, "btnSave").PerformClick();
                f.Close();
            });

            Invoke(window, "link_manage_drivers_Click", null, EventArgs.Empty);

            Assert.Null(typed);
            Assert.Contains("NAME: 13.5 \"beta\"", Items(Field<ComboBox>(window, "combo_driver")));
        }

        [Fact]
        public void DownloadDialogIsClosedOnItsOwnThread()
        {
            BaseForm window = Start();
            // This stays 0 if the dialog never closes, and a managed thread id is never 0, so the
            // final assert then fails.
            int closedOn = 0;
            // The single offered download ends in .zip, which Site answers with 404, so the
            // download is expected to fail.
            using (HttpListener site = Site("<updates><update><downloadurl value=\"/drivers/Gone-2.0.zip\" size=\"10\"/></update></updates>"))
            {
                OnDialog<DriverPathForm>(f =>
                {
                    OnDialog<DriverDownloadForm>(d =>
                    {
                        // This records the thread that runs FormClosing. The assert expects it to
                        // be the test method's own thread, even though the download has failed.
                        d.FormClosing += delegate { closedOn = Thread.CurrentThread.ManagedThreadId; };
                        Control<CheckedListBox>(d, "cbAvailableUpdates").SetItemChecked(0, true);
                        OnMessageBox(DialogResult.OK);
                        Control<Button>(d, "btnUpdate").PerformClick();
                    });
                    Control<Button>(f, "btnManualInstall").PerformClick();
                    f.Close();
                });
                Invoke(window, "link_manage_drivers_Click", null, EventArgs.Empty);
            }

            Assert.Equal(Thread.CurrentThread.ManagedThreadId, closedOn);
        }

        [Fact]
        public void WhiteListEntryShowsInTheAntiAliasingCombo()
        {
            BaseForm window = Start();
            OnDialog<ExeProfileForm>(f =>
            {
                Control<TextBox>(f, "addGameTx").Text = "Some Game";
                Control<TextBox>(f, "addExeTx").Text = "game.exe";
                // The entry is added through the split button's menuAdd2Whitelist item. Whitelist
                // entries are expected in combo_aa_profile and none in combo_xfire_compat.
                AddButton(f).DropDownItems["menuAdd2Whitelist"].PerformClick();
                f.Close();
            });

            Invoke(window, "link_manage_profiles_aa_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "Some Game" }, Items(Field<ComboBox>(window, "combo_aa_profile")));
            Assert.Empty(Items(Field<ComboBox>(window, "combo_xfire_compat")));
        }

        [Fact]
        public void ListEntriesAreCopiedEditedAndDeleted()
        {
            string file = Path.Combine(DataFolder, "user-profiles");
            File.WriteAllText(file, "<Compatibility><Entry list=\"Whitelist\" name=\"Old Game\" exe=\"old.exe\" /></Compatibility>");
            BaseForm window = Start();
            Assert.Equal(new[] { "Old Game" }, Items(Field<ComboBox>(window, "combo_aa_profile")));
            OnDialog<ExeProfileForm>(f =>
            {
                ListBox white = Control<ListBox>(f, "allowedListBox");
                white.SelectedIndex = 0;
                // Copying to the blocked list must leave the whitelist entry in place, because
                // index 0 of the allowed list is selected again for the edit below.
                Control<Button>(f, "add2blockedBtn").PerformClick();
                white.SelectedIndex = 0;
                Control<Button>(f, "modifyBtn").PerformClick();
                Control<TextBox>(f, "addGameTx").Text = "New Game";
                // The split button's own click, not a menu item, is expected to store the edited
                // entry back into the list it came from. The edit keeps the exe old.exe and
                // changes only the name.
                AddButton(f).PerformClick();
                f.Close();
            });
            // The cfx link opens the same ExeProfileForm that the aa link opens in the other
            // tests.
            Invoke(window, "link_manage_profiles_cfx_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "New Game" }, Items(Field<ComboBox>(window, "combo_aa_profile")));
            // The blocked copy keeps the old name, and blocked entries are expected to fill
            // combo_xfire_compat.
            Assert.Equal(new[] { "Old Game" }, Items(Field<ComboBox>(window, "combo_xfire_compat")));
            Assert.Contains("<Entry list=\"Whitelist\" name=\"New Game\" exe=\"old.exe\" />", File.ReadAllText(file));

            OnDialog<ExeProfileForm>(f =>
            {
                Control<ListBox>(f, "blockedListBox").SelectedIndex = 0;
                OnMessageBox(DialogResult.Yes);
                Control<Button>(f, "deleteBtn").PerformClick();
                f.Close();
            });
            Invoke(window, "link_manage_profiles_cfx_Click", null, EventArgs.Empty);

            // With the only blocked entry deleted, no entry with list="Blacklist" may remain in
            // the saved file.
            Assert.DoesNotContain("Blacklist", File.ReadAllText(file));
            Assert.Empty(Items(Field<ComboBox>(window, "combo_xfire_compat")));
        }

        [Fact]
        public void AnEntryWithAListedExecutableIsRefused()
        {
            string file = Path.Combine(DataFolder, "user-profiles");
            File.WriteAllText(file, "<Compatibility><Entry list=\"Whitelist\" name=\"Old Game\" exe=\"old.exe\" /></Compatibility>");
            BaseForm window = Start();
            string message = null;
            OnDialog<ExeProfileForm>(f =>
            {
                Control<TextBox>(f, "addGameTx").Text = "Other Game";
                // The executable differs from the listed old.exe only in case and is still
                // expected to be refused. The callback given to OnMessageBox captures the box's
                // text for the exact-match assert.
                Control<TextBox>(f, "addExeTx").Text = "OLD.EXE";
                OnMessageBox(DialogResult.OK, m => message = m);
                AddButton(f).DropDownItems["menuAdd2Whitelist"].PerformClick();
                f.Close();
            });

            Invoke(window, "link_manage_profiles_aa_Click", null, EventArgs.Empty);

            Assert.Equal("This name or executable is already listed.", message);
            Assert.Equal(new[] { "Old Game" }, Items(Field<ComboBox>(window, "combo_aa_profile")));
        }

        [Fact]
        public void AnUnreadableListFileStartsAfreshAndEntriesDifferingInCaseHashAlike()
        {
            string file = Path.Combine(DataFolder, "user-profiles");
            // The file is cut off mid-element. The window is expected to start anyway and to save
            // a valid list holding only the new entry.
            File.WriteAllText(file, "<Compatibility><Entry list=");
            BaseForm window = Start();
            OnDialog<ExeProfileForm>(f =>
            {
                Control<TextBox>(f, "addGameTx").Text = "New Game";
                Control<TextBox>(f, "addExeTx").Text = "new.exe";
                AddButton(f).DropDownItems["menuAdd2Whitelist"].PerformClick();
                f.Close();
            });

            Invoke(window, "link_manage_profiles_aa_Click", null, EventArgs.Empty);

            Assert.Contains("<Entry list=\"Whitelist\" name=\"New Game\" exe=\"new.exe\" />", File.ReadAllText(file));
            // Entries whose name and exe differ only in case must give equal hash codes.
            Assert.Equal(new ExeProfileEntry("New Game", "new.exe").GetHashCode(), new ExeProfileEntry("NEW GAME", "NEW.EXE").GetHashCode());
        }

        /// <summary>
        /// This makes a folder holding an empty atiadlxx.dll. These tests expect such a folder to
        /// be accepted as a driver folder.
        /// </summary>
        private string DriverFolder(string name)
        {
            string folder = Path.Combine(DataFolder, name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "atiadlxx.dll"), string.Empty);
            return folder;
        }

        private static string[] Items(ComboBox combo)
        {
            // Items are compared by ToString, so the expected strings are the display texts, such
            // as "NAME: 13.1".
            return combo.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            // Find with true also searches nested containers. Indexing [0] throws when no control
            // has that name, which fails the test.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static ToolStripSplitButton AddButton(Form form)
        {
            // This returns the first split button on toolbarStrip. The tests use both its own
            // click and its menuAdd2Whitelist item.
            return Control<ToolStrip>(form, "toolbarStrip").Items.OfType<ToolStripSplitButton>().First();
        }

        /// <summary>
        /// Answers every request with the given body, a file under .zip with not found, and points the program at it.
        /// </summary>
        private static HttpListener Site(string body)
        {
            HttpListener listener = new HttpListener();
            // Next excludes its upper bound, so the port lies in 20000 to 29999.
            int port = new Random().Next(20000, 30000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            AsyncCallback answer = null;
            answer = ar =>
            {
                HttpListenerContext context;
                // EndGetContext throws once the listener is stopped at the end of the caller's
                // using block. Returning then ends the chain of callbacks.
                try { context = listener.EndGetContext(ar); } catch (Exception) { return; }
                byte[] data = Encoding.UTF8.GetBytes(body);
                // Any path ending in .zip gets 404 with an empty body, so every download the
                // program tries fails, while update queries get the given body.
                if (context.Request.Url.AbsolutePath.EndsWith(".zip"))
                    context.Response.StatusCode = 404;
                else
                    context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
                // The callback arms itself again after each answer, so every request is served,
                // not only the first.
                listener.BeginGetContext(answer, null);
            };
            listener.BeginGetContext(answer, null);
            RPConfig.SetConfigValue("RadeonProSite", "127.0.0.1:" + port);
            return listener;
        }
    }
}
