/*
 * Runs the tray icon, the online update and skin checks, the self-update download and the exit
 * sequence of the main window. An update check reads the server manifest on a thread-pool thread
 * in ReadUpdateManifest, while the UI thread pumps messages until a ManualResetEvent is set. It
 * then reports the result, downloads missing skins through CheckSkins, or hands over to
 * SelfUpdate. Balloon tips store a tag in notify_tray.Tag, and notify_tray_BalloonTipClicked reads
 * that tag back to decide what a click does. Closing the window only hides it unless _exiting is
 * set, so every real exit path sets that flag before calling Close.
 */
using System;
using System.Management;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;
using System.IO;
using System.Security.Principal;
using System.Security.Permissions;
using ICSharpCode.SharpZipLib.Zip;

namespace RadeonPro
{
    public partial class BaseForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used when no list item is selected: the current profile's settings are shown with an
        /// empty profile label, and the global controls are set to ProfileState.None.
        /// </summary>
        private void CheckSelectedProfile()
        {
            if (!OnIsProfileItemSelected())
            {
                ProfileInfo pInfo = GetCurrentProfileInfo();

                if (pInfo != null)
                {
                    ToggleFeature(pInfo);
                    ToggleGlobalControls(ProfileState.None);
                    UpdateSettings(pInfo);

                    label_current_profile.Text = "";
                    label_current_settings.Text = pInfo.GetSettings(_friendlyNames, _friendlyValues);
                }
            }
        }

        protected ProfileInfoEntry CreateProfileItem(string property, string value)
        {
            return new ProfileInfoEntry(property, value);
        }

        protected ProfileInfoEntry CreateProfileItem(string property, int value)
        {
            return new ProfileInfoEntry(property, value.ToString());
        }

        /// <summary>
        /// Asks the helper connection for a process's command line; a null or empty answer becomes
        /// an empty string. Any failure is rethrown with a "GetCommandLineParams: " prefix, and
        /// Disconnect runs in every case.
        /// </summary>
        private string GetCommandLineParams(int processId)
        {
            RPClient my_client = new RPClient(ProfileInfo.MainDeviceKey, ProfileInfo.SecondaryDeviceKey);

            try
            {
                my_client.Connect();
                string cmdLine = my_client.GetCommandLine((uint)processId);

                if (cmdLine != null && cmdLine != string.Empty)
                {
                    return cmdLine;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (System.Exception err)
            {
                throw new Exception("GetCommandLineParams: " + err.Message);
            }
            finally
            {
                my_client.Disconnect(); // close
            }
        }
        private void picture_donate_Click(object sender, System.EventArgs e)
        {
            donate();
        }

        private void link_changelog_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // A failure to open the browser is reported together with the address, so the user can
            // open it by hand.
            string site = "http://" + RadeonProSite + "/changelog.xml";

            try
            {
                LaunchBrowser(site);
            }
            catch
            {
                MessageBox.Show(this, my_lang["msg_launch_browser_error"] + "\r\n" + site, "RadeonPro");
            }
        }

        private void donate()
        {
            string site = "http://" + RadeonProSite + "/donate";

            try
            {
                LaunchBrowser(site);
            }
            catch
            {
                MessageBox.Show(this, my_lang["msg_launch_browser_error"] + "\r\n" + site, "RadeonPro");
            }
        }

        /// <summary>
        /// Tries the shell first. If that fails, the registry's default browser is started with the
        /// address as its argument, unless none is found or its path begins with "mozilla". In that
        /// case an exception with the message "BrowserNotFound" is thrown, which the click handlers
        /// turn into a message box.
        /// </summary>
        public static void LaunchBrowser(string uri)
        {
            try
            {
                Process.Start(uri);
            }
            catch (Exception)
            {
                string strDefaultBrowser = GetDefaultBrowser();

                if (!string.IsNullOrEmpty(strDefaultBrowser) &&
                    !strDefaultBrowser.StartsWith("mozilla", StringComparison.InvariantCultureIgnoreCase))
                {
                    Process p = new Process();
                    p.StartInfo.FileName = strDefaultBrowser;
                    p.StartInfo.Arguments = uri;
                    p.Start();
                }
                else
                {
                    throw new Exception("BrowserNotFound");
                }
            }
        }

        internal static string GetDefaultBrowser()
        {
            string browser = string.Empty;
            Microsoft.Win32.RegistryKey key = null;

            try
            {
                // Reads the default value of HKCR\HTTP\shell\open\command; any failure, such as a
                // missing key, returns an empty string.
                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                //trim off quotes
                browser = key.GetValue(null).ToString().ToLower().Replace("\"", string.Empty);

                // The value is lowercased and unquoted first. For example, a value of
                // "c:\apps\browser.exe" "%1" becomes c:\apps\browser.exe %1, which does not end in
                // exe, so it is cut after the last .exe to give c:\apps\browser.exe.
                if (!browser.EndsWith("exe"))
                {
                    //get rid of everything after the ".exe"
                    browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
                }
            }
            catch (Exception)
            {
                browser = string.Empty;
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
            return browser;
        }

        private void radio_aa_level_changed(object sender, System.EventArgs e)
        {
            SaveChange();
        }

        private void track_ai_Scroll(object sender, System.EventArgs e)
        {
            OnUpdateAIMode();

            SaveChange();
        }

        private void tool_skin_Click(object sender, System.EventArgs e)
        {
            ShowSkinsDialog();
        }


        public void ShowSkinsDialog()
        {
            if (_formSkins != null)
            {
                return;
            }

            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            if (_formWizard != null)
            {
                if (_formWizard.Handle != IntPtr.Zero)
                {
                    NativeMethods.SetForegroundWindow(_formWizard.Handle);
                }
                return;
            }

            if (_formSettings != null)
            {
                ShowSettingsDialog();
                return;
            }

            if (_formOpenFile != null)
            {
                return;
            }

            using (_formSkins = new SkinsForm(this))
            {
                _formSkins.InstallPath = _installPath;
                _formSkins.RadeonProLocalData = _radeonProLocalData;
                _formSkins.CurrentSkin = _currentSkin;

                DialogResult result = _formSkins.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    if (string.Compare(_currentSkin, _formSkins.GetSkinPath(), true) != 0)
                    {
                        RPConfig.SetConfigValue("Skin_Path", _formSkins.GetSkinPath());

                        RPClient rpClient = new RPClient();
                        rpClient.Connect();
                        rpClient.Launch(_radeonProLocalData + @"\settings");
                        rpClient.Disconnect();

                        _exiting = true;
                        this.Close();
                    }
                }
                else if (result == DialogResult.Retry)
                {
                    SelfUpdate();
                }

                _formSkins = null;
            }
        }

        private void tool_link_Click(object sender, EventArgs e)
        {
            int skins;
            CheckUpdates(false, out skins);
        }

        private string GetCapsForUpdateStatistics()
        {
            return _radeon.GetDriverCaps();
        }

        public void CheckUpdates(bool checkSkins, out int skins)
        {
            // The random number is added to the URL so each request differs; it is seeded from the
            // clock ticks.
            int random = new System.Random((int)DateTime.Now.Ticks).Next(9999999);

            string url = string.Format("http://" + RadeonProSite +
                "/update.xml?id={0}&ver={1}&caps={2}&lang={3}&r=" + random.ToString(), (string)RPConfig.GetConfigValue("Computer_ID", string.Empty),
                currentVersion, GetCapsForUpdateStatistics(), System.Globalization.CultureInfo.CurrentCulture.Name);

            // skins stays 0 unless a skin balloon is shown, where it becomes the number of new
            // skins. It becomes -1 when a newer program version is found during a background check
            // (checkSkins true).
            skins = 0;

            ManualResetEvent done = new ManualResetEvent(false);

            try
            {
                UpdateManifest ui = new UpdateManifest(url);
                ui.Url = url;

                // The argument array order, manifest then event then install path, must match the
                // unpacking in ReadUpdateManifest.
                ThreadPool.QueueUserWorkItem(ReadUpdateManifest, new object[] { ui, done, _installPath });

                // Polls the event every 100 ms and pumps window messages in between, so the UI
                // keeps responding while the manifest downloads.
                while (true)
                {
                    if (done.WaitOne(100, false))
                    {
                        break;
                    }
                    Application.DoEvents();
                }

                if (ui.Success)
                {
                    int newUpdateVersion = ui.versionToDownload;
                    int installedVersion = ui.versionCurrent;

                    // No newer program version exists, so the check moves on to skins and profile
                    // changelogs.
                    if (newUpdateVersion <= installedVersion)
                    {
                        int skinselfupdateresults = CheckSkins();
                        int changelogsupdateresults = checkProfileUpdates();

                        // With checkSkins true the check is a background one: the "nothing new"
                        // message is shown only for a manual check. A negative changelog result
                        // shows it in either case.
                        if (changelogsupdateresults == 0 && skinselfupdateresults == 0)
                        {
                            if (!checkSkins)
                            {
                                MessageBox.Show(this, my_lang["update.msg_climax"], "RadeonPro");
                            }
                        }
                        else if (changelogsupdateresults < 0)
                        {
                            MessageBox.Show(this, my_lang["update.msg_climax"], "RadeonPro");
                        }

                        if (skinselfupdateresults > 0 && !checkSkins)
                        {
                            skins = skinselfupdateresults;
                            // The number fills the first placeholder and the plural suffix the
                            // second; for 2 skins the second is "s", for 1 it is empty.
                            string msg = string.Format(my_lang["update.notification_msg"], skinselfupdateresults, skinselfupdateresults > 1 ? "s" : string.Empty);
                        
                            // The tag lets notify_tray_BalloonTipClicked know this balloon was
                            // about skins.
                            this.notify_tray.Tag = TAG_TIP_SKINS;
                            this.notify_tray.ShowBalloonTip(10000, my_lang["update.notification_title"], msg, System.Windows.Forms.ToolTipIcon.Info);
                        }

                        return;
                    }
                    else
                    {
                        if (!checkSkins)
                        {
                            // A manual check goes straight into SelfUpdate and passes the manifest
                            // along, so its SD_Available flag can be read there.
                            SelfUpdate(ui);
                        }
                        else
                        {
                            skins = -1;
                            return;
                        }

                        return;
                    }
                }
                else
                {
                    // Shown even during a background check when the manifest could not be read.
                    MessageBox.Show(this, my_lang["update.msg_climax"], "RadeonPro");
                    return;
                }
            }
            finally
            {
                // Closed only after the wait loop has seen the event set, so the worker has
                // already called Set on it.
                done.Close();
            }
        }

        private Point GetLocationRelativeToForm(Control c)
        {
            Point p = new Point();

            // Adds the control's own offset and that of each ancestor, stopping before the
            // top-level form. For example, a button at (5,10) in a panel at (20,30) on the form
            // gives (25,40).
            for (Control curr = c; curr.Parent != null; curr = curr.Parent)
                p.Offset(curr.Left, curr.Top);

            return p;
        }

        public static int GetVersionInt(string ver)
        {
            string[] p = ver.Split('.');

            return ((ValueHelpers.ToInt(p[0]) * 16777216) + (ValueHelpers.ToInt(p[1]) * 65536) + (ValueHelpers.ToInt(p[2]) * 256) + (ValueHelpers.ToInt(p[3])));
        }


        public int CheckSkins()
        {
            int n = 0;

            string computerId = (string)RPConfig.GetConfigValue("Computer_ID", string.Empty);

            string url =
                   string.Format("http://" + RadeonProSite + "/versions_skins.xml?id={0}&r=" + new System.Random((int)DateTime.Now.Ticks).Next(9999999).ToString(),
                   computerId);

            HttpDownloader downloader = new HttpDownloader();

            downloader.UserAgent = BuildUserAgent();
            downloader.SetUrl(url);

            string downloadPath;
            string resp;
            Microsoft.Win32.RegistryKey key;

            try
            {
                // A response that does not start with an XML declaration returns 0 silently; that
                // skips the download and the registry update.
                resp = downloader.DownloadString("RT_STRING");

                if (resp.StartsWith("<?xml"))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    xDoc.LoadXml(resp);

                    // The skin list is kept in the local data folder as skins.xml, replacing the
                    // copy from any earlier check.
                    xDoc.Save(string.Format("{0}\\skins.xml", _radeonProLocalData));

                    foreach (XmlNode node in xDoc.SelectNodes(@"/esp/skins/skin"))
                    {
                        string skinId = node.Attributes["id"].Value;

                        // A skin id is used as a file name in both paths below, so one that is not
                        // a plain file name is skipped.
                        if (!IsPlainFileName(skinId))
                        {
                            continue;
                        }

                        // A skin is fetched only if it is neither bundled under the root skins
                        // folder nor already downloaded to local data.
                        if (!File.Exists(string.Format("{0}\\skins\\{1}.zip", _rootPath, skinId)))
                        {
                            downloadPath = string.Format("{0}\\{1}.zip", _radeonProLocalData, skinId);

                            if (!File.Exists(downloadPath))
                            {
                                url = string.Format("http://{0}/skins/{1}/{2}.zip", RadeonProSite, computerId, skinId);

                                downloader.SetUrl(url);

                                try
                                {
                                    if (downloader.DownloadFile("RT_STRING", downloadPath) == -1)
                                    {
                                        throw new IOException(url);
                                    }
                                    n = n + 1;
                                }
                                catch
                                {
                                    MessageBox.Show(this, my_lang["update.msg_climax_2"], "RadeonPro");
                                    // One failed download stops the whole pass and returns 0,
                                    // while files already downloaded in this pass stay on disk.
                                    return 0;
                                }
                            }
                        }
                    }

                    // When nothing new was downloaded, the count saved by an earlier check is
                    // returned instead. A new nonzero count replaces that stored value.
                    if (n == 0)
                    {
                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\RadeonPro", true);

                        if (key != null)
                        {
                            n = (int)key.GetValue("SkinDownload", 0);
                            key.Close();
                        }
                    }
                    else if (n > 0)
                    {
                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\RadeonPro", true);

                        if (key != null)
                        {
                            key.SetValue("SkinDownload", n);
                            key.Close();
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show(this, my_lang["update.msg_climax"], "RadeonPro");
                return 0;
            }

            return n;
        }

        /// <summary>
        /// Rejects empty ids, ids with characters not allowed in file names, such as path
        /// separators, and the names "." and "..". This keeps an id formatted into a path as a
        /// single file name in the target folder.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "." && name != "..";
        }

        public static string BuildUserAgent()
        {
            return string.Format(
                "RadeonPro:{0}.{1}:{2};{3};{4}",
                CurrentVersion.Major,
                CurrentVersion.Minor,
                IsVistaOrGreater ? IsSevenOrGreater
                  ? "WIN7" + GetWindowsServicePackVersion()
                  : "WINVISTA" + GetWindowsServicePackVersion()
                  : "WINXP" + GetWindowsServicePackVersion(),
                GetCurrentLanguage(),
                CurrentVersion.ToString());
        }



        private static string GetWindowsServicePackVersion()
        {
            string szCsdVersion = NativeMethods.GetServicePack();

            if (string.IsNullOrEmpty(szCsdVersion))
            {
                return string.Empty;
            }

            // A colon separates the service pack from the OS tag, so an empty one adds nothing.
            return ":" + szCsdVersion.ToUpper();
        }

        private static string GetCurrentLanguage()
        {
            return System.Threading.Thread.CurrentThread.CurrentCulture.Name;
        }

        // ------------------------------

        private void ReadUpdateManifest(object o)
        {
            // Runs on a thread-pool thread; the array comes from CheckUpdates in the order
            // manifest, event, install path.
            UpdateManifest manifest = (UpdateManifest)((object[])o)[0];
            ManualResetEvent done = (ManualResetEvent)((object[])o)[1];
            string installDir = (string)((object[])o)[2];

            try
            {
                try
                {
                    HttpDownloader downloader = new HttpDownloader();

                    downloader.UserAgent = BuildUserAgent();
                    downloader.SetUrl(manifest.Url);

                    string resp = downloader.DownloadString("RT_STRING");

                    // Any response containing an XML declaration counts as a success; anything
                    // else sets a failure result.
                    if (resp.Contains("<?xml"))
                    {
                        manifest.Success = true;
                        manifest.Version = string.Empty;

                        XmlDocument xDoc = new XmlDocument();
                        // With no resolver, the manifest cannot make XmlDocument fetch external
                        // resources.
                        xDoc.XmlResolver = null;
                        xDoc.LoadXml(resp);

                        // The mere presence of an sd_link element makes SelfUpdate send the user
                        // to the browser instead of downloading.
                        if (xDoc.SelectSingleNode(@"/updates/sd_link") != null)
                        {
                            manifest.SD_Available = true;
                        }

                        UpdateFileList files = new UpdateFileList(xDoc, installDir);
                        manifest.Version = files.GetVersion();
                        manifest.versionCurrent = files.GetCurrentVersion();
                        manifest.versionToDownload = files.GetToDownloadVersion();
                    }
                    else
                    {
                        manifest.Success = false;
                        manifest.Result = "Unable to contact update server.";
                    }
                }
                catch (Exception err)
                {
                    manifest.Result = err.Message;
                    manifest.Success = false;
                }
            }
            finally
            {
                // Set in every case, success or exception, so the waiting loop in CheckUpdates
                // always ends.
                done.Set();
            }
        }

        private void SelfUpdate(UpdateManifest ui = null)
        {
            SelfUpdateContext context = new SelfUpdateContext();
            context.Owner = this;

            // Get connection setting.

            string connUrl = GetVersionInt(currentVersion) < 5902
                ? "/version.xml"
                : "/version_2.xml";

            context.ComputerId = (string)RPConfig.GetConfigValue("Computer_ID", string.Empty);

            // Get da update file names.

            UpdateFileList files;
            StringBuilder file_str = new StringBuilder();

            // The file list comes from a path that contains the computer id; an empty list shows
            // the "nothing new" message and stops.
            files = UpdateManifest.GetFiles(@"http://" + RadeonProSite + "/update/" + context.ComputerId + connUrl, _installPath);

            if (files.Count < 1)
            {
                MessageBox.Show(this, my_lang["update.msg_climax"], "RadeonPro");
                return;
            }

            // The total byte size of all files, later shown in KB and used as the progress form's
            // total step count.
            int size = 0;

            foreach (UpdateFile fEntry in files)
            {
                size += fEntry.Size;
            }

            if (files.Count == 0)
            {
                return;
            }

            // Build the string of update goodies.
            file_str.AppendFormat(my_lang["update.msg_upgrade_to_version"], currentVersion, files.GetVersion());
            file_str.AppendFormat(@"\download\", my_lang["langId"], files.Count, my_lang["update.msg_files_should_be_downloaded"], decimal.Round(((decimal)(size) / 1024), 2).ToString("###"), my_lang["update.msg_kb"]);

            // Display the "This is da changelog," message.

            using (TranslationDialog chgLog = new TranslationDialog())
            {
                chgLog.SetMessage(file_str.ToString());
                chgLog.SetLocalizer(my_lang);

                chgLog.SetSourceText(@"http://" + RadeonProSite + "/changelog.xml");

                // Downloading only starts when the changelog dialog returns Yes.
                if (chgLog.ShowDialog(this) == DialogResult.Yes)
                {
                    // SD updates are only offered through the browser.
                    if (ui != null && ui.SD_Available)
                    {
                        // The browser-only route applies only when a manifest was passed in, which
                        // CheckUpdates does and the skins dialog's Retry path does not.
                        if (MessageBox.Show(this, my_lang["update.sd_only_prompt"], "RadeonPro", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            LaunchBrowser(string.Format("http://{0}/download/", RadeonProSite));
                        }

                        return;
                    }

                    // Create the da progress form.

                    ProgressForm progressForm = new ProgressForm();
                    // The progress form receives the byte total and file count before the worker
                    // starts, and the worker reports against them.
                    progressForm.totalSteps = size;
                    progressForm.itemCount = files.Count;

                    UpdateManifest.DownloadProgress = progressForm;

                    // Launch the download shit.

                    ThreadPool.QueueUserWorkItem(new WaitCallback(context.DownloadFiles), new object[] { files, progressForm });

                    // Blocks here while the thread-pool download reports into the form; the
                    // taskbar progress is cleared once the form closes.
                    progressForm.ShowDialog(this);
                    progressForm.Dispose();

                    SetProgressState("TBPF_NOPROGRESS");
                }
            }
        }

        #region Taskbar Progress Control

        // Taskbar progress bar

        public void SetProgressValue(int percent)
        {
            // Taskbar progress exists only on Windows 7 or later and only when the jump-list
            // object was created. The member is called through reflection on the stored object and
            // its Type.
            if (_isSevenOrGreater && _jumpLists != null && _jumpListsType != null)
            {
                _jumpListsType.InvokeMember("SetProgressValue", BindingFlags.InvokeMethod, null, _jumpLists, new object[] { percent });
            }
        }

        public void SetProgressState(string state)
        {
            if (_isSevenOrGreater && _jumpLists != null && _jumpListsType != null)
            {
                _jumpListsType.InvokeMember("SetProgressState", BindingFlags.InvokeMethod, null, _jumpLists, new object[] { state });
            }
        }

        #endregion

        // Close the download form and start the installation process.
        private void CloseDownloadFormAndStartUpdate(ProgressForm frm, UpdateFileList files)
        {
            // Free the lock on the download form.
            frm.continueEvent.Set();

            // Nothing to do if the download was cancelled.
            if (frm.cancelEvent.WaitOne(0, false))
            {
                if (_isSevenOrGreater && _jumpLists != null && _jumpListsType != null)
                {
                    _jumpListsType.InvokeMember("SetProgressState", BindingFlags.InvokeMethod, null, _jumpLists, new object[] { "TBPF_NOPROGRESS" });
                }

                frm.Close();
                return;
            }

            // Update the status message to include hints that the form is being closed and no other action is required.
            frm.ReportProgress(my_lang["close_ok"], -1, -1);

            if (_isSevenOrGreater && _jumpLists != null && _jumpListsType != null)
            {
                _jumpListsType.InvokeMember("SetProgressState", BindingFlags.InvokeMethod, null, _jumpLists, new object[] { "synchronizing" });
            }

            // Wait until the download form is closed.
            while (true)
            {
                if (frm.finishedEvent.WaitOne(10, false))
                {
                    break;
                }
                Application.DoEvents();
            }

            // A notice to the server; its answer and any error are ignored.
            string diagUrl = string.Format(@"http://{0}/update_diag.xml?cur_ver={1}&lang={2}&r={3}",
                RadeonProSite,
                CurrentVersion.ToString(),
                System.Globalization.CultureInfo.CurrentCulture.Name,       
                new System.Random((int)DateTime.Now.Ticks).Next(Int32.MaxValue));

            HttpDownloader client = new HttpDownloader();
            client.UserAgent = BuildUserAgent();

            client.SetUrl(diagUrl);

            try
            {
                client.DownloadString("RT_STRING");
            }
            catch
            {
            }

            RPClient rpClient = null;
            string rpgAppDataPath;

            try
            {
                // The local data copy of rpc.exe is started through the helper connection; a
                // failure to start it is swallowed, and the exit below goes ahead anyway.
                rpgAppDataPath = RadeonProLocalData + @"\rpc.exe";

                rpClient = new RPClient();
                rpClient.Connect();
                rpClient.Launch(rpgAppDataPath);
            }
            catch
            {
            }
            finally
            {
                rpClient.Disconnect();
            }

            // _exiting makes OnClosing run the cleanup instead of hiding the window.
            _exiting = true;
            Close();
        }

        private void UpdateInfo_UpdateDownloadInfo(String file, int index, int bytesDownloaded)
        {
            ProgressForm progressForm = (ProgressForm)UpdateManifest.DownloadProgress;

            // Download progress arrives on a worker thread, so the update is moved onto the UI
            // thread with Invoke when needed.
            if (this.InvokeRequired)
            {
                Invoke(new UpdateManifest.UpdateProgressHandler(UpdateInfo_SetProgress), new object[] { progressForm, file, index, bytesDownloaded });
            }
            else
            {
                UpdateInfo_SetProgress(progressForm, file, index, bytesDownloaded);
            }
        }

        private void UpdateInfo_SetProgress(ProgressForm progressForm, String file, int index, int bytesDownloaded)
        {
            // The form turns the file, index and bytes into a percent, which also drives the
            // taskbar progress.
            int percent = progressForm.ReportProgress(file, index, bytesDownloaded);
            SetProgressValue(percent);
        }

        private void picture_radeon_Click(object sender, System.EventArgs e)
        {
            using (DeviceInfoForm report = new DeviceInfoForm())
            {
                report.Text = my_lang["settings_title"];
                report.SetReportText(_radeon.GetDeviceInformationString());

                report.ShowDialog(this);
            }
        }

        // Shows interface on duble click
        private void notify_tray_DoubleClick(object sender, System.EventArgs e)
        {
            if (_exiting)
            {
                return;
            }

            // Acts only when GetAsyncKeyState reports this key through its low bit. A visible
            // taskbar entry is restored when minimized or hidden otherwise, and a hidden window is
            // shown again through tool_open_Click.
            if ((NativeMethods.GetAsyncKeyState(1) & 1) != 0)
            {
                if (ShowInTaskbar)
                {
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        HideInterface();
                    }
                }
                else
                {
                    tool_open_Click(sender, e);
                }
            }
        }
        private void notify_tray_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_exiting)
            {
                return;
            }

            // Check if the SHIFT key is pressed.

            if ((NativeMethods.GetAsyncKeyState(0x10) & 0x8000) != 0) // SHIFT key
            {
                // _exiting is set at once, so the tray handlers ignore further clicks while the
                // exit waits.
                _exiting = true;

                // The exit waits until the tray icon has handled the button's release: under Mono an
                // exit inside this handler leaves the message loop running.
                System.Windows.Forms.Timer exitTimer = new System.Windows.Forms.Timer();
                exitTimer.Interval = 100;
                exitTimer.Tick += delegate
                {
                    // Waits for the pressed button to be released; a right-button press polls code
                    // 2 and any other polls code 1. Once it is up, the timer is disposed before
                    // the exit starts, so it cannot fire twice.
                    if ((NativeMethods.GetAsyncKeyState(e.Button == MouseButtons.Right ? 2 : 1) & 0x8000) == 0)
                    {
                        exitTimer.Dispose();
                        Application.DoEvents();
                        tool_exit_Click(sender, EventArgs.Empty);
                    }
                };
                exitTimer.Start();
            }
        }

        private void notify_tray_BalloonTipClicked(object sender, EventArgs e)
        {
            if (_exiting)
            {
                return;
            }

            // The tag of the balloon last shown decides the action; a skin balloon does nothing
            // when clicked.
            if (notify_tray.Tag != null)
            {
                string tag = notify_tray.Tag.ToString();

                if (tag == TAG_TIP_SKINS)
                {
                    return;
                }
                else if (tag == TAG_TIP_CHANGELOGS)
                {
                    ctx_updates_Click(sender, e);
                    return;
                }
                else if (tag.StartsWith(TAG_TIP_DISABLED_EXE))
                {
                    // The tag must split on ':' into exactly a prefix and a profile key; any other
                    // shape is ignored.
                    string[] tagInfo = tag.Split(':');

                    // tag is supposed to be [DISABLED_EXE:cef55cc3-abf0-407d-8b14-95f1a8f2e45f << GUID of profile

                    if (tagInfo.Length == 2)
                    {
                        string profileKey = tagInfo[1];

                        if (_profiles.ContainsKey(profileKey))
                        {
                            ProfileInfo pInfo = _profiles[profileKey];

                            if (pInfo.IsDisabled)
                            {
                                string profileName = pInfo.Name;
                                if (MessageBox.Show(this, string.Format(my_lang["tip_disabled_exe_prompt"], profileName), "RadeonPro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    // Re-enabling is saved to the profile XML under the same key
                                    // the tag carried.
                                    pInfo.IsDisabled = false;
                                    SaveProfileXml(pInfo, profileKey);
                                    return;
                                }

                            }
                        }
                    }
                }
                else if (tag.StartsWith(TAG_TIP_UNHANDLED_EXE))
                {
                    string[] tagInfo = tag.Split(':');

                    // tag is supposed to be [UNHANDLED_EXE:cef55cc3-abf0-407d-8b14-95f1a8f2e45f << GUID of profile

                    if (tagInfo.Length == 2)
                    {
                        string profileKey = tagInfo[1];

                        if (_profiles.ContainsKey(profileKey))
                        {
                            ProfileInfo pInfo = _profiles[profileKey];
                            // Setting Handling_Status to 1 is what stops OnProcessHooked, which
                            // warns while the value is not "1", from showing this balloon again
                            // for the profile.
                            pInfo.SetProperty("Handling_Status", 1);

                            pInfo.Save();
                            _profiles[profileKey] = pInfo;

                            if (OnIsProfileItemSelected())
                            {
                                ProfileInfo currPInfo = _profiles[OnGetSelectedProfileItemKey()];

                                // The settings view is refreshed only when the selected profile
                                // uses the same executable, compared case-insensitively.
                                if (string.Compare(currPInfo.Executable, pInfo.Executable, true) == 0)
                                {
                                    UpdateSettings(pInfo);
                                    label_current_settings.Text = pInfo.GetSettings(_friendlyNames, _friendlyValues);
                                }
                            }

                            NativeMethods.MessageBeep(NativeMethods.MessageBeepKind.MB_ICONASTERISK);
                            MessageBox.Show(this, string.Format(my_lang["tip_unhandled_exe_prompt"], pInfo.Name), "RadeonPro", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }
                    }
                }
            }
        }

        private void ShowInterface()
        {
            if (!ShowInTaskbar)
            {
                ShowInTaskbar = true;
            }

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            Show();

            // With a valid handle the window is brought to the front and the callback registered;
            // SetCallback itself also returns early while master-disabled.
            if (Handle != IntPtr.Zero)
            {
                NativeMethods.SetForegroundWindow(Handle);

                if (!_masterDisabled)
                {
                    // Only call SetCallback when global master is enabled.
                    SetCallback();
                }
            }

            // Before the first OnShown this step is skipped. After it, a master-disabled state
            // first waits 100 ms and then marks the taskbar busy, and the jump list is refreshed
            // with any error ignored.
            if (_shown)
            {
                if (_masterDisabled)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    SetTaskbarBusyState();
                }

                try
                {
                    if (_jumpLists != null && _jumpListsType != null)
                    {
                        _jumpListsType.InvokeMember("InvokeRefresh", BindingFlags.InvokeMethod, null, _jumpLists, null);
                    }
                }
                catch
                {
                }
            }

            // Runs last so a window shown off-screen is moved back onto the primary screen.
            CheckOutofViewWindow();
        }

        private void HideInterface()
        {
            // On Windows 7 or later without a jump-list object, the window stays in the taskbar
            // and is not hidden, so it can still be reached.
            if (_isSevenOrGreater && !_dontKeepRecentlyPlayedJumpList)
            {
                if (_jumpLists == null || _jumpListsType == null)
                {
                    ShowInTaskbar = true;
                    return;
                }
            }

            ResetTaskbarState();
            NotifyTaskbarHidden();
            ShowInTaskbar = false;

            CheckOutofViewWindow();

            // The taskbar state is reset and the off-screen check done before Hide, so the
            // window's next Show starts from a visible place.
            Hide();
        }

        private void ctx_updates_Click(object sender, System.EventArgs e)
        {
            UpdateHistory history = new UpdateHistory(_radeonProLocalData);
            // Seen updates are reset before the updates dialog reads the history.
            history.ResetSeenUpdates();

            using (FormUpdates form = new FormUpdates())
            {
                form.setUpdates(history);
                form.ShowDialog(this);
            }
        }

        private void tool_exit_Click(object sender, System.EventArgs e)
        {
            ExitProgram();
        }

        public void ExitProgram()
        {
            // Pending changes are saved and the native callback is cleared before the tray
            // handlers go, so the exit below does not lose edits.
            CheckPendingSave(false);
            Stop64bitHelper(true);

            if (notify_tray != null)
            {
                notify_tray.Visible = false; // Remove the RadeonPro.exe in the tray (so user doesn't click on it)

                CheckOutofViewWindow();

                if (list_profiles != null)
                {
                    // Saves the location, size and the widths of the first three columns, which
                    // RestorePosition reads back on the next start.
                    RPConfig.SavePosition(Location, Size, this.list_profiles.Columns[0].Width, this.list_profiles.Columns[1].Width, this.list_profiles.Columns[2].Width);
                }
                else
                {
                    RPConfig.SavePosition(Location, Size);
                }

                this.Visible = false;
                Application.DoEvents();

                _exiting = true;

                // Event handlers for the tray icon are removed while exiting.

                notify_tray.BalloonTipClicked -= notify_tray_BalloonTipClicked;
                // Tray handlers are removed before the icon is shown again, so the balloons below
                // cannot trigger clicks that reopen the window.
                notify_tray.DoubleClick -= notify_tray_DoubleClick;
                notify_tray.MouseDown -= notify_tray_MouseDown;

                // The icon is visible again only so UnhookingProcess can show its balloons while
                // processes are closed.
                notify_tray.Visible = true;

                try { NativeMethods.SetCallbackHWND(IntPtr.Zero); }
                catch { }

                try
                {
                    // Each window CloseAll handles first goes through UnhookingProcess; any
                    // exception from closing is ignored so the exit still finishes.
                    ProcessMap.AddShouldCloseHandler(new ProcessWindowCloser.ShouldCloseHandler(UnhookingProcess));

                    ProcessMap.CloseAll();
                }
                catch (Exception)
                {
                }

                notify_tray.Visible = false;

                // _exiting is already true, so OnClosing runs the cleanup and the window really
                // closes.
                Close();
            }
        }

        private bool UnhookingProcess(int ProcessId, IntPtr hWnd)
        {
            string processName;

            try
            {
                // Returns false when the process details cannot be read; otherwise shows a balloon
                // with the process name and returns true.
                ProcessInfo pInfo = ProcessInfo.OpenById(ProcessId);
                processName = Path.GetFileNameWithoutExtension(pInfo.details.FilePath);
            }
            catch (System.Exception)
            {
                return false;
            }

            notify_tray.ShowBalloonTip(15000, "RadeonPro exiting", string.Format("{0} will not see any modification.", processName),
                ToolTipIcon.Info);
            // Under Mono the balloon is a window of this process: it is drawn before the wait for the process.
            Application.DoEvents();
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_RP_HOOKED)
            {
                // The hooked message carries the process id in WParam and its window in LParam.
                OnProcessHooked((int)m.WParam, m.LParam);
            }
            else if (m.Msg == NativeMethods.WM_RP_CLEANUP)
            {
                // A cleanup message forgets the process's window using the mode in LParam, then
                // removes it from the map.
                ProcessMap.ForgetWindow((int)m.WParam, (CleanupMode)(int)m.LParam);
                ProcessMap.RemoveWindow((int)m.WParam);
            }

            // Every message, including the two custom ones, still reaches the base handler.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Tracks the hooked process for Exit's closing pass, and tells the user when its profile is
        /// disabled or not handled; the balloon's tag names the profile.
        /// </summary>
        private void OnProcessHooked(int processId, IntPtr hWnd)
        {
            ProcessMap.TrackWindow(processId, hWnd);
            // PROCESS_QUERY_INFORMATION | SYNCHRONIZE
            ProcessMap.TrackProcessHandle(processId, NativeMethods.OpenProcess(0x00000400u | 0x00100000u, 0, (uint)processId));

            ProfileInfo pInfo = null;
            try
            {
                // The process's own file path is tried first. Otherwise its command line is split
                // into quoted runs or runs of non-space characters. For example, launcher.exe
                // "c:\games\x.exe" -w gives three tokens, and the first token whose unquoted path
                // has a profile wins.
                if (!_profiles.TryGetValue(GetProfileKey(ProcessInfo.OpenById(processId).details.FilePath), out pInfo))
                {
                    // An interpreter or a launcher runs the game: its command line names the executable.
                    foreach (Match arg in Regex.Matches(GetCommandLineParams(processId), "\"[^\"]+\"|\\S+"))
                        if (_profiles.TryGetValue(GetProfileKey(arg.Value.Trim('"')), out pInfo))
                            break;
                }
            }
            catch (Exception)
            {
                // Any failure to read the process or its command line ends here without a balloon.
                return;
            }

            if (pInfo == null)
                return;

            // A disabled profile is reported before the handling check, so it never gets the
            // unhandled balloon as well.
            if (pInfo.IsDisabled)
            {
                notify_tray.Tag = TAG_TIP_DISABLED_EXE + ":" + pInfo.Key;
                notify_tray.ShowBalloonTip(10000, "RadeonPro", string.Format(my_lang["tip_disabled_exe"], pInfo.Name), ToolTipIcon.Info);
            }
            else if (pInfo.GetProperty("Handling_Status") != "1")
            {
                notify_tray.Tag = TAG_TIP_UNHANDLED_EXE + ":" + pInfo.Key;
                notify_tray.ShowBalloonTip(10000, "RadeonPro", string.Format(my_lang["tip_unhandled_exe"], pInfo.Name), ToolTipIcon.Info);
            }
        }


        private void tool_open_Click(object sender, System.EventArgs e)
        {
            ShowInterface();
        }

        private void tool_community_Click(object sender, System.EventArgs e)
        {

        }

        private void tool_apply_Click(object sender, System.EventArgs e)
        {
            // Applies only when the selected key still exists in _profiles; otherwise nothing
            // happens.
            if (OnIsProfileItemSelected() && _profiles.ContainsKey(OnGetSelectedProfileItemKey()))
            {
                ProfileInfo pInfo = _profiles[OnGetSelectedProfileItemKey()];
                pInfo.Apply();
            }
        }

        private void tool_add_to_favorites_Click(object sender, EventArgs e)
        {
            AddCurrentToFavorites();
            // The flag is set before the menu update so the launch context entries are rebuilt
            // too.
            _needLaunchContextUpdate = true;
            UpdateContextMenuLists();
        }

        private void tool_add_to_ao_Click(object sender, EventArgs e)
        {
            try
            {
                // An unknown or missing selection throws here, and the outer catch shows the
                // select-profile message.
                string currKey = OnGetSelectedProfileItemKey();
                ProfileInfo profile = _profiles[currKey];

                string xmlpath = RadeonProLocalData;

                // Take the RadeonPro.xml and make a copy of old one before we do anything
                string aoListPath = string.Format(@"{0}\{1}", xmlpath, @"RadeonPro.xml");

                // The backup goes next to the file as OldRadeonPro with no extension, overwriting
                // any earlier backup, and a failed copy is ignored.
                if (File.Exists(aoListPath))
                {
                    try
                    {
                        // Make a copy with temporary name OldRadeonPro
                        File.Copy(aoListPath, string.Format(@"{0}\Old{1}", xmlpath, Path.GetFileNameWithoutExtension(aoListPath)), true);
                    }
                    catch (Exception)
                    {

                    }
                }

                // Write the changed document to a temporary file first
                string tempPath = aoListPath + ".tmp";

                // Get info so we can be real descriptive
                FileInfo fInfo = new FileInfo(profile.Executable);
                // Only the file name, with no folder, is written as AppName.
                string AppName = fInfo.Name;

                XmlDocument xDoc = new XmlDocument();
                // A missing RadeonPro.xml throws here and falls to the outer select-profile
                // message.
                xDoc.Load(aoListPath);

                XmlNode gameProfilesNode = xDoc.DocumentElement;

                //Create text nodes, attach attributes fill in values and append to parent
                XmlNode node = xDoc.CreateElement("Profils");
                node.Attributes.Append(xDoc.CreateAttribute("Name_CN")).Value = profile.Name; // Ofc, display the friendly name

                node.Attributes.Append(xDoc.CreateAttribute("AppName")).Value = AppName;
                node.Attributes.Append(xDoc.CreateAttribute("DllName_CN")).Value = "None"; // dll name
                node.Attributes.Append(xDoc.CreateAttribute("CmdLine_CN")).Value = string.Empty; // cmdline information

                gameProfilesNode.AppendChild(node);

                try
                {
                    // The document is written to a .tmp file first; the original is deleted and
                    // replaced only after that write succeeds.
                    xDoc.Save(tempPath);

                    File.Delete(aoListPath);
                    File.Move(tempPath, aoListPath);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("I'm sorry, but I just couldn't do this. \r\n" + exc.Message, "RadeonPro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(my_lang["select_profile_msg"], "RadeonPro");
            }
        }

        private void tool_disable_api_monitoring_Click(object sender, EventArgs e)
        {
            ToggleCurrentApiMonitoring();
        }
        public void Quit()
        {
            // Set before ExitProgram so the Close at its end really closes the window instead of
            // hiding it.
            _exiting = true;
            ExitProgram();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // A close without _exiting, such as the window's close button, hides to the tray and
            // cancels. Only a real exit runs CleanupResources.
            if (!_exiting)
            {
                HideInterface();

                e.Cancel = true;
            }
            else
            {
                CleanupResources();
            }

            base.OnClosing(e);
        }

        private void tool_settings_Click(object sender, EventArgs e)
        {
            ShowSettingsDialog();
        }
    }
}
