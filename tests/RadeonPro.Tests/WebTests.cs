/*
 * Drives the program's web-facing jobs (update check, skins, change log, driver download, feedback
 * and thumbnails) against a local Python server that serves a temporary copy of the repository's
 * stubs/site folder. Each test calls StartSite before Start, so the config already holds the local
 * address when the program comes up. Dialog and message-box handlers are registered before the
 * call that opens them, because that call runs a modal loop and only returns once the dialog is
 * answered. Some tests kill the server to make the site unreachable. Dispose stops the server and
 * deletes the copy.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RadeonPro;
using Xunit;

namespace RadeonPro.Tests
{
    /// <summary>
    /// The web site jobs against the site stand-in (stubs/site/server.py) serving a copy of its files.
    /// </summary>
    public class WebTests : ProgramTest
    {
        /// <summary>
        /// Unique per test instance, and xUnit builds a new instance for each test, so tests never
        /// share a site copy; StartSite fills the folder and Dispose deletes it.
        /// </summary>
        private readonly string _siteRoot = Path.Combine(Path.GetTempPath(), "rp-site-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by StartSite, killed early by the tests that need an unreachable site, and killed if
        /// still running and then disposed in Dispose.
        /// </summary>
        private Process _site;

        [Fact]
        public void CheckWithTheSiteDownSaysSo()
        {
            // Starting and then killing the server leaves RadeonProSite naming an address that no
            // longer answers.
            StartSite();
            _site.Kill();
            _site.WaitForExit();
            BaseForm window = Start();
            string message = null;
            // Registered before the click, since the box opens while tool_link_Click is still
            // running.
            OnMessageBox(DialogResult.OK, m => message = m);

            Invoke(window, "tool_link_Click", null, EventArgs.Empty);

            Assert.Equal(BaseForm.Translator["update.msg_climax"], message);
        }

        [Fact]
        public void SkinsDialogListsDownloadedSkinsAndSwitches()
        {
            StartSite();
            BaseForm window = Start();
            // The stub site's copy offers two skins to download.
            Assert.Equal(2, window.CheckSkins());
            string[] names = null;
            OnDialog<SkinsForm>(f =>
            {
                ListBox list = Field<ListBox>(f, "list_skins");
                // The names are sorted so the check does not depend on the order in which the list
                // box received them.
                names = list.Items.Cast<object>().Select(i => i.ToString()).OrderBy(n => n).ToArray();
                list.SelectedIndex = list.FindStringExact("Dark");
                Field<Button>(f, "button_ok").PerformClick();
            });

            Invoke(window, "tool_skin_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "Blue", "Dark", "Default" }, names);
            // Choosing Dark must store the downloaded dark.zip as Skin_Path, launch the client
            // with the settings path and dispose the main window.
            Assert.Equal(Path.Combine(DataFolder, "dark.zip"), RPConfig.GetConfigValue("Skin_Path", string.Empty));
            Assert.Contains(DataFolder + @"\settings", RPClient.Launched);
            Assert.True(window.IsDisposed);
        }

        [Fact]
        public void ChangeLogBalloonOpensTheUpdateHistory()
        {
            StartSite();
            BaseForm window = Start();
            // Running the profile update check first gives the tray balloon a change log to open.
            Invoke(window, "checkProfileUpdates");
            int rows = 0;
            OnDialog<FormUpdates>(f => { rows = Field<ListView>(f, "list_updates").Items.Count; f.Close(); });

            Invoke(window, "notify_tray_BalloonTipClicked", null, EventArgs.Empty);

            // Two rows match the two update entries in the stub changelog.xml.
            Assert.Equal(2, rows);
        }

        [Fact]
        public void ChangeLogDetailsTakeThePlainPageWhenTheLocalizedOneIsMissing()
        {
            // beta.xml is made a copy of changelog.xml, so the plain page exists while no
            // localized variant does.
            StartSite(root => File.Copy(Path.Combine(root, "changelog.xml"), Path.Combine(root, "beta.xml")));
            Start();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // With a French culture the dialog first asks for a localized page and must fall back
            // to beta.xml; the finally restores the thread's culture for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                using (TranslationDialog dialog = new TranslationDialog())
                {
                    dialog.SetLocalizer(BaseForm.Translator);
                    dialog.SetSourceText("http://" + BaseForm.RadeonProSite + "/beta.xml");
                    dialog.Show();
                    // The translated caption carries the arrow that marks the pane as closed.
                    Field<Button>(dialog, "btnToggleDetails").Text = "▼";
                    Invoke(dialog, "btnToggleDetails_Click", null, EventArgs.Empty);

                    // The details box must start with the first update's markup taken from the
                    // plain page.
                    Assert.StartsWith("<span class=\"bjcommand\">1.1.0.0", Field<TextBox>(dialog, "txtDetails").Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void OpenedHistoryCountsOnlyNewEntriesAsUnseen()
        {
            StartSite();
            BaseForm window = Start();
            // The first check counts both stub entries as new.
            Assert.Equal(2, (int)Invoke(window, "checkProfileUpdates"));
            OnDialog<FormUpdates>(f => f.Close());
            // Opening the history from the tray menu marks both entries as seen; the handler above
            // closes the dialog.
            Field<ToolStripMenuItem>(window, "ctx_updates").PerformClick();
            File.WriteAllText(Path.Combine(_siteRoot, "changelog.xml"),
                "<changelog><update id=\"1.2.0.0\" date=\"2027-01-01\">next</update><update id=\"1.1.0.0\">again</update></changelog>");

            Assert.Equal(1, (int)Invoke(window, "checkProfileUpdates"));
            Assert.Equal(3, new UpdateHistory(DataFolder).GetUpdates().Count);
        }

        [Fact]
        public void DriverDownloadSavesTheListedDriverAndInstallsIt()
        {
            StartSite();
            BaseForm window = Start();
            string[] offered = null, captions = null;
            string finalText = null;
            // The manual-install button on the path dialog leads to the download dialog, whose
            // handler is queued next; the path dialog is closed afterwards.
            OnDialog<DriverPathForm>(f =>
            {
                Field<Button>(f, "btnManualInstall").PerformClick();
                f.Close();
            });
            OnDialog<DriverDownloadForm>(f =>
            {
                CheckedListBox list = Field<CheckedListBox>(f, "cbAvailableUpdates");
                offered = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                // The captions are read by control name to check the dialog's wording.
                captions = new[] { "lbAvailableLabel", "btnUpdate", "btnCancel" }.Select(n => f.Controls[n].Text).ToArray();
                list.SetItemChecked(0, true);
                Field<Button>(f, "btnUpdate").PerformClick();
            });
            // The progress form waits on its Close button once the work ends; this presses it and
            // records the last status text.
            OnProgressFinished(text => finalText = text);

            Invoke(window, "link_manage_drivers_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "NAME: /drivers/Driver-1.0.zip" }, offered);
            Assert.Equal(new[] { "Available:", "Download and install", "Cancel" }, captions);
            Assert.Equal("Extracting files...", finalText);
            // The zip must end up unpacked under Updates\Driver-1.0 and the install recorded in
            // the drivers file.
            Assert.True(File.Exists(Path.Combine(DataFolder, "Updates", "Driver-1.0", "atiadlxx.dll")));
            Assert.Contains("Driver-1.0", File.ReadAllText(Path.Combine(DataFolder, "drivers")));
        }

        [Fact]
        public void DriverMissingOnTheSiteOrTheSiteDownEndsInTheFailureMessage()
        {
            // The listing is replaced by one whose only download URL has no file on the site, so
            // the first attempt fails.
            StartSite(root => File.WriteAllText(Path.Combine(root, "updatesv2.php"),
                "<updates><update><downloadurl value=\"/drivers/Gone-2.0.zip\" size=\"10\"/></update></updates>"));
            BaseForm window = Start();
            int messages = 0;
            OnDialog<DriverPathForm>(f =>
            {
                // Nested so that the download dialog handler is in place only after the path
                // dialog has opened; each manual-install click then makes one attempt.
                OnDialog<DriverDownloadForm>(d =>
                {
                    Field<CheckedListBox>(d, "cbAvailableUpdates").SetItemChecked(0, true);
                    OnMessageBox(DialogResult.OK, m => messages++);
                    Field<Button>(d, "btnUpdate").PerformClick();
                });
                Field<Button>(f, "btnManualInstall").PerformClick();
                // Killing the server between the two clicks makes the second attempt fail because
                // the site is unreachable.
                _site.Kill();
                _site.WaitForExit();
                OnMessageBox(DialogResult.OK, m => messages++);
                Field<Button>(f, "btnManualInstall").PerformClick();
                f.Close();
            });

            Invoke(window, "link_manage_drivers_Click", null, EventArgs.Empty);

            // One message for each failed attempt; no progress form may stay open and the main
            // window must survive.
            Assert.Equal(2, messages);
            Assert.Empty(Application.OpenForms.OfType<ProgressForm>());
            Assert.False(window.IsDisposed);
        }

        [Fact]
        public void DriverAlreadyRecordedIsNotOffered()
        {
            StartSite();
            BaseForm window = Start();
            // Recording Driver-1.0 as installed must hide the site's only driver from the list.
            File.WriteAllText(Path.Combine(DataFolder, "drivers"), "<Setting><Install Name=\"Driver-1.0\" Path=\"" + DataFolder + "\" Type=\"checkout\"/></Setting>");
            int offered = -1;
            OnDialog<DriverPathForm>(f =>
            {
                Field<Button>(f, "btnManualInstall").PerformClick();
                f.Close();
            });
            OnDialog<DriverDownloadForm>(f => { offered = Field<CheckedListBox>(f, "cbAvailableUpdates").Items.Count; f.Close(); });

            Invoke(window, "link_manage_drivers_Click", null, EventArgs.Empty);

            Assert.Equal(0, offered);
        }

        [Fact]
        public void FeedbackIsPostedAndTheSiteAnswerShown()
        {
            StartSite();
            Start();
            string message = null;
            using (FeedbackForm form = new FeedbackForm())
            {
                // The report is filled in before ShowDialog below; the handler registered next
                // runs inside that modal loop.
                form.SetReport(new SystemInfo());
                form.SetContactAddress("user@localhost");
                form.SetTitle("Report");
                form.BuildReport();
                OnDialog<FeedbackForm>(f =>
                {
                    Field<TextBox>(f, "txtQuery").Text = "The game started with the wrong AA.";
                    OnMessageBox(DialogResult.OK, m => message = m);
                    Field<Button>(f, "btnSend").PerformClick();
                });
                form.ShowDialog();
            }

            Assert.Equal(BaseForm.Translator["FeedbackReceived"], message);
        }

        [Fact]
        public void FeedbackWithTheSiteDownOffersToRetry()
        {
            StartSite();
            _site.Kill();
            _site.WaitForExit();
            Start();
            string message = null;
            using (FeedbackForm form = new FeedbackForm())
            {
                OnDialog<FeedbackForm>(f =>
                {
                    // Answering No to the retry prompt lets the send end after its one failed
                    // attempt.
                    OnMessageBox(DialogResult.No, m => message = m);
                    Field<Button>(f, "btnSend").PerformClick();
                });
                form.ShowDialog();
            }

            Assert.Equal(BaseForm.Translator["UnableToSendSubmission"], message);
        }

        [Fact]
        public void ThumbnailsFallBackToTheIdTenLower()
        {
            StartSite();
            // ThumbnailGenerator is looked up by type name through reflection; after the call,
            // Invoke writes the ref and out results back into slots 1 and 2 of args.
            MethodInfo create = typeof(BaseForm).Assembly.GetType("ThumbnailGenerator").GetMethod("CreateThumbnails");
            // Id 110 is expected to fall back to id 100, ten lower; both events start unset.
            object[] args = { 110, null, null, null, new ManualResetEvent(false), new ManualResetEvent(false) };

            create.Invoke(null, args);

            Assert.Equal(Path.Combine(DataFolder, "Thumbnails", "100_cover.jpg"), args[1]);
            Assert.Equal(Path.Combine(DataFolder, "Thumbnails", "100_banner.jpg"), args[2]);
            // The banner crop must come out at 409 by 211 pixels.
            using (System.Drawing.Image crop = System.Drawing.Image.FromFile(Path.Combine(DataFolder, "Thumbnails", "100_banner_crop.jpg")))
                Assert.Equal(new System.Drawing.Size(409, 211), crop.Size);
        }

        /// <summary>
        /// Serves a copy of stubs/site, changed by the action, and points RadeonProSite at it.
        /// </summary>
        private void StartSite(Action<string> change = null)
        {
            // Walks up from the test assembly's folder until it reaches the one that holds
            // RadeonPro.csproj, the repository root.
            string repo = Path.GetDirectoryName(typeof(WebTests).Assembly.Location);
            while (!File.Exists(Path.Combine(repo, "RadeonPro.csproj")))
                repo = Path.GetDirectoryName(repo);
            string site = Path.Combine(repo, "stubs", "site");
            foreach (string file in Directory.GetFiles(site, "*", SearchOption.AllDirectories))
            {
                // Removing the stub folder prefix keeps subfolders, so site\drivers\Driver-1.0.zip
                // is copied to _siteRoot\drivers\Driver-1.0.zip.
                string copy = _siteRoot + file.Substring(site.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // The change runs after copying, so it can add or overwrite files in the copy without
            // touching the repository's stubs.
            if (change != null)
                change(_siteRoot);

            // server.py runs from the repository but is given 0 and the copy's root as arguments,
            // so it serves the copy.
            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + Path.Combine(site, "server.py") + "\" 0 \"" + _siteRoot + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            _site = Process.Start(info);
            // ReadLine blocks until the server prints its first line; the text after the last
            // space is its address and becomes RadeonProSite.
            string line = _site.StandardOutput.ReadLine();
            RPConfig.SetConfigValue("RadeonProSite", line.Substring(line.LastIndexOf(' ') + 1));
        }

        /// <summary>
        /// Presses the progress form's Close button once it shows it and the worker waits for it.
        /// </summary>
        private static void OnProgressFinished(Action<string> finalText = null)
        {
            // A Windows Forms timer ticks on the UI thread even inside modal loops, so it can keep
            // polling while the driver dialogs run.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                ProgressForm form = Application.OpenForms.OfType<ProgressForm>().FirstOrDefault(f => f.Visible);
                // Acts only once a visible progress form exists, its Close button's Tag is 1 and
                // continueEvent is already set; WaitOne(0) tests the event without blocking.
                if (form == null || !Equals(Field<Button>(form, "closeBtn").Tag, 1) || !form.continueEvent.WaitOne(0))
                    return;
                // Disposed before the click so the handler runs only once per call.
                timer.Dispose();
                if (finalText != null)
                    finalText(Field<Label>(form, "statusLabel").Text);
                Field<Button>(form, "closeBtn").PerformClick();
            };
            timer.Start();
        }

        public override void Dispose()
        {
            // Tests that need an unreachable site have already killed the server.
            if (!_site.HasExited)
                _site.Kill();
            _site.Dispose();
            // An IOException, for example from a file still in use, is swallowed so cleanup does
            // not fail the test.
            try { Directory.Delete(_siteRoot, true); } catch (IOException) { }
            base.Dispose();
        }
    }
}
