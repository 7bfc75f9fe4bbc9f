using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using RadeonPro.Controls;

namespace RadeonPro
{
    public partial class BaseForm : System.Windows.Forms.Form
    {
        const string TAG_TIP_SKINS = "SKINS";
        const string TAG_TIP_CHANGELOGS = "CHANGELOGS";
        const string TAG_TIP_DISABLED_EXE = "DISABLED_EXE";
        const string TAG_TIP_UNHANDLED_EXE = "UNHANDLED_EXE";

        public static string DefaultCulture = "en-US";

        #region Controls of the profile list and the menus (created and placed by the designer)

        private RadioButton radio_scope_global;
        private RadioButton radio_scope_profile;
        private ToolStripMenuItem tool_favorites;
        private ToolStripMenuItem tool_recent;

        #endregion

        private ProfileInfo _globalProfile;
        private DelayedSaveState _pendingSave;
        private System.Windows.Forms.Timer _saveTimer;
        private Dictionary<string, string> _editorDefaults;
        private HttpListener _webListener;

        /// <summary>
        /// The executable path without the drive colon, in lower case, starting with a backslash:
        /// C:\Games\Game.exe gives \c\games\game.exe. The profile file is named after the key with
        /// each backslash turned into a dash.
        /// </summary>
        public static string GetProfileKey(string exe)
        {
            return "\\" + exe.Replace('/', '\\').Replace(":", string.Empty).TrimStart('\\').ToLowerInvariant();
        }

        #region Profile list

        /// <summary>
        /// Loads every profiles\*.xml that names an executable, the global settings, and creates
        /// the empty AO list (RadeonPro.xml) when it is missing.
        /// </summary>
        public void LoadApplicationProfiles()
        {
            string folder = Path.Combine(RadeonProLocalData, "profiles");
            Directory.CreateDirectory(folder);
            _profiles.Clear();
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                try
                {
                    ProfileInfo pi = new ProfileInfo(file);
                    if (!string.IsNullOrEmpty(pi.Executable))
                        _profiles[pi.Key] = pi;
                }
                catch (XmlException ex)
                {
                    AppConfig.Log(file + ": " + ex.Message);
                }
            }
            _globalProfile = new ProfileInfo(Path.Combine(RadeonProLocalData, "global.xml"));

            string ao = Path.Combine(RadeonProLocalData, "RadeonPro.xml");
            if (!File.Exists(ao))
            {
                XmlDocument document = new XmlDocument();
                document.AppendChild(document.CreateElement("GameProfiles"));
                document.Save(ao);
            }
        }

        /// <summary>
        /// Fills list_profiles (name, executable, triggers) sorted by name; each item's Tag is the
        /// profile key. A disabled profile is greyed.
        /// </summary>
        public void RebuildLists()
        {
            list_profiles.BeginUpdate();
            list_profiles.Items.Clear();
            foreach (string key in _profiles.Keys.OrderBy(k => _profiles[k].Name, StringComparer.CurrentCultureIgnoreCase))
            {
                ProfileInfo pi = _profiles[key];
                ListViewItem item = new ListViewItem(new string[] { pi.Name, pi.Executable, pi.GetTriggers() });
                item.Tag = key;
                if (pi.IsDisabled)
                    item.ForeColor = SystemColors.GrayText;
                list_profiles.Items.Add(item);
            }
            list_profiles.EndUpdate();
            CheckSelectedProfile();
        }

        protected bool OnIsProfileItemSelected()
        {
            return list_profiles.SelectedItems.Count > 0;
        }

        protected string OnGetSelectedProfileItemKey()
        {
            return OnIsProfileItemSelected() ? (string)list_profiles.SelectedItems[0].Tag : null;
        }

        private void list_profiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckPendingSave(true);
            if (!OnIsProfileItemSelected())
            {
                CheckSelectedProfile();
                return;
            }

            ProfileInfo pInfo = GetCurrentProfileInfo();
            bool global = pInfo == _globalProfile;
            ToggleFeature(pInfo);
            ToggleGlobalControls(global ? ProfileState.None : pInfo.IsDisabled ? ProfileState.Disabled : ProfileState.Enabled);
            UpdateSettings(pInfo);

            label_current_profile.Text = global ? "" : pInfo.Name;
            label_current_settings.Text = pInfo.GetSettings(_friendlyNames, _friendlyValues);
        }

        private void radio_scope_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                list_profiles_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Typing in the list opens the filter box with the typed character.
        /// </summary>
        private void list_profiles_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;
            _textFilter.Show();
            _buttonClearFilter.Show();
            _textFilter.Focus();
            _textFilter.Text += e.KeyChar;
            _textFilter.SelectionStart = _textFilter.Text.Length;
            e.Handled = true;
        }

        /// <summary>
        /// Lists the profiles whose name or triggers hold the filter text, as "name (by: triggers)".
        /// </summary>
        private void _textFilter_TextChanged(object sender, EventArgs e)
        {
            _listFilter.Items.Clear();
            string filter = _textFilter.Text;
            if (filter.Length > 0)
                foreach (ProfileInfo pi in _profiles.Values.OrderBy(p => p.Name, StringComparer.CurrentCultureIgnoreCase))
                    if (pi.Name.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0 || pi.GetTriggers().IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        _listFilter.Items.Add(string.Format("{0} (by: {1})", pi.Name, pi.GetTriggers()));
            _listFilter.Visible = _listFilter.Items.Count > 0;
        }

        private void _listFilter_Click(object sender, EventArgs e)
        {
            if (_listFilter.SelectedItem != null)
                SelectProfileByName(_listFilter.SelectedItem.ToString());
        }

        private void _buttonClearFilter_Click(object sender, EventArgs e)
        {
            RemoveProfileListFilter();
        }

        #endregion

        #region Settings editor

        protected bool IsScopeGlobalChecked()
        {
            return radio_scope_global.Checked;
        }

        protected bool IsScopeProfileChecked()
        {
            return radio_scope_profile.Checked;
        }

        /// <summary>
        /// The profile the editor works on: the selected one in profile scope, else the global
        /// settings.
        /// </summary>
        protected ProfileInfo GetCurrentProfileInfo()
        {
            string key = OnGetSelectedProfileItemKey();
            if (IsScopeProfileChecked() && key != null && _profiles.ContainsKey(key))
                return _profiles[key];
            return _globalProfile;
        }

        /// <summary>
        /// The editor controls whose values a profile keeps, each under the control's name.
        /// </summary>
        private Control[] EditorControls
        {
            get
            {
                return new Control[] {
                    group_aa, comboAALevel, trackAALevel, radio_MS, radio_cfaa_edge, radio_cfaa_narrow, radio_cfaa_wide,
                    group_smaa, comboSMAALevel, comboSMAAQuality, group_fxaa, comboFXAAQuality, group_ao, combo_ao_type, combo_ao_quality,
                    group_aaf, group_aaa, group_af, group_taa, group_xfire, combo_aa_profile, combo_xfire_compat,
                    group_tess, group_osd_settings, group_vsync, check_surface_format_opt, check_mlaa, check_windowed,
                    check_driver_cfx, check_driver_d3d, check_driver_ogl, track_ai, text_refresh_rate, text_working_dir,
                    text_pre_script, text_pos_script, text_file_pre, text_file_pos };
            }
        }

        private GroupBoxCheckBoxTitle[] EditorGroups
        {
            get { return EditorControls.OfType<GroupBoxCheckBoxTitle>().ToArray(); }
        }

        /// <summary>
        /// A group or radio button keeps a value only while checked.
        /// </summary>
        private static string GetControlValue(Control c)
        {
            if (c is GroupBoxCheckBoxTitle g)
                return g.Checked ? "1" : null;
            if (c is RadioButton r)
                return r.Checked ? "1" : null;
            if (c is CheckBox b)
                return b.Checked ? "1" : "0";
            if (c is ComboBox combo)
                return combo.SelectedIndex.ToString();
            if (c is TrackBar t)
                return t.Value.ToString();
            return c.Text;
        }

        private static void SetControlValue(Control c, string value)
        {
            if (c is GroupBoxCheckBoxTitle g)
                g.Checked = value == "1";
            else if (c is RadioButton r)
            {
                if (value == "1")
                    r.Checked = true;
            }
            else if (c is CheckBox b)
                b.Checked = value == "1";
            else if (c is ComboBox combo)
                combo.SelectedIndex = Math.Min(int.Parse(value), combo.Items.Count - 1);
            else if (c is TrackBar t)
                t.Value = Math.Max(t.Minimum, Math.Min(t.Maximum, int.Parse(value)));
            else
                c.Text = value;
        }

        /// <summary>
        /// In a profile, a control inside a group whose title is unchecked keeps no value.
        /// </summary>
        private static bool IsOverridden(Control c)
        {
            for (Control p = c.Parent; p != null; p = p.Parent)
                if (p is GroupBoxCheckBoxTitle g && !g.Checked)
                    return false;
            return true;
        }

        /// <summary>
        /// Takes the designer's values as the defaults of settings a profile does not hold, and
        /// the control captions and combo texts as the friendly names of settings and values.
        /// </summary>
        private void InitializeEditorDefaults()
        {
            setSmaaCustomFields();
            _editorDefaults = new Dictionary<string, string>();
            foreach (Control c in EditorControls)
            {
                _editorDefaults[c.Name] = GetControlValue(c);
                string name = c is ButtonBase || c is GroupBox ? c.Text : c.Parent is GroupBox ? c.Parent.Text : string.Empty;
                _friendlyNames[c.Name] = name.Length > 0 ? name : c.Name;
                if (c is ComboBox combo)
                    for (int i = 0; i < combo.Items.Count; i++)
                        _friendlyValues[c.Name + "=" + i] = combo.Items[i].ToString();
            }
            _editorDefaults[data_smaa.Name] = getSmaaCustomString();
            _friendlyNames[data_smaa.Name] = group_smaa.Text;
        }

        /// <summary>
        /// Shows a profile in the editor. The global settings always have every group checked; in
        /// a profile, an unchecked group's controls are disabled.
        /// </summary>
        protected void UpdateSettings(ProfileInfo pi)
        {
            if (_editorDefaults == null)
                InitializeEditorDefaults();

            bool updating = _updating;
            _updating = true;
            try
            {
                foreach (Control c in EditorControls)
                    SetControlValue(c, pi.GetProperty(c.Name) ?? _editorDefaults[c.Name]);
                setSmaaCustomValues(pi.GetProperty(data_smaa.Name) ?? _editorDefaults[data_smaa.Name]);

                foreach (GroupBoxCheckBoxTitle g in EditorGroups)
                {
                    if (pi == _globalProfile)
                        g.Checked = true;
                    g.Enabled = g.Checked;
                }
                data_smaa.Enabled = group_smaa.Checked && comboSMAAQuality.SelectedIndex == comboSMAAQuality.Items.Count - 1;

                int method;
                int.TryParse(pi.Method, out method);
                combo_launcher.SelectedIndex = method < combo_launcher.Items.Count ? method : 0;
                group_launcher.Enabled = method == 1 || method == 3;
                text_launcher.Tag = pi.Launcher;
                text_launcher.Text = string.IsNullOrEmpty(pi.Launcher) ? string.Empty : Path.GetFileName(pi.Launcher.Replace('\\', '/'));

                ShowAALevel();
                OnUpdateAIMode();
            }
            finally
            {
                _updating = updating;
            }
        }

        /// <summary>
        /// Takes the editor's values into the current profile, leaving out those at their
        /// default; the file is written a second later, or sooner by CheckPendingSave.
        /// </summary>
        protected void SaveChange()
        {
            if (_updating)
                return;
            ProfileInfo pi = GetCurrentProfileInfo();
            if (pi == null)
                return;
            if (_editorDefaults == null)
                InitializeEditorDefaults();

            foreach (Control c in EditorControls)
                SetChangedProperty(pi, c, GetControlValue(c));
            SetChangedProperty(pi, data_smaa, getSmaaCustomString());
            if (pi != _globalProfile)
            {
                pi.Method = combo_launcher.SelectedIndex > 0 ? combo_launcher.SelectedIndex.ToString() : null;
                pi.Launcher = (string)text_launcher.Tag;
            }

            _pendingSave = new DelayedSaveState(pi, pi == _globalProfile ? null : pi.Key);
            if (_saveTimer == null)
            {
                _saveTimer = new System.Windows.Forms.Timer();
                _saveTimer.Interval = 1000;
                _saveTimer.Tick += delegate { CheckPendingSave(true); };
            }
            _saveTimer.Stop();
            _saveTimer.Start();
        }

        private void SetChangedProperty(ProfileInfo pi, Control c, string value)
        {
            pi.SetProperty(c.Name, IsOverridden(c) && value != _editorDefaults[c.Name] ? value : null);
        }

        /// <summary>
        /// Writes the change SaveChange left pending; with refresh, the shown settings text follows.
        /// </summary>
        protected void CheckPendingSave(bool refresh)
        {
            if (_saveTimer != null)
                _saveTimer.Stop();
            DelayedSaveState pending = _pendingSave;
            if (pending == null)
                return;
            _pendingSave = null;
            SaveProfileXml(pending.Data, pending.Name);
            if (refresh && pending.Data == GetCurrentProfileInfo())
                label_current_settings.Text = pending.Data.GetSettings(_friendlyNames, _friendlyValues);
        }

        /// <summary>
        /// Writes the profile's file and keeps it under the key (none for the global settings).
        /// </summary>
        public void SaveProfileXml(ProfileInfo pi, string key)
        {
            pi.Save();
            if (key == null)
                return;
            _profiles[key] = pi;
            foreach (ListViewItem item in list_profiles.Items)
                if ((string)item.Tag == key)
                {
                    item.Text = pi.Name;
                    item.ForeColor = pi.IsDisabled ? SystemColors.GrayText : list_profiles.ForeColor;
                }
        }

        /// <summary>
        /// Features the card lacks are disabled; CrossFire settings show only on a CrossFire system.
        /// </summary>
        protected void ToggleFeature(ProfileInfo pi)
        {
            check_mlaa.Enabled = _radeon.SupportMLAA;
            group_xfire.Visible = _isCrossfireSystem;
            OnUpdateAIMode();
        }

        /// <summary>
        /// The launch settings belong to a profile only; a disabled profile is not applied.
        /// </summary>
        protected void ToggleGlobalControls(ProfileState state)
        {
            bool profile = state != ProfileState.None;
            combo_launcher.Enabled = profile;
            text_working_dir.Enabled = profile;
            text_pre_script.Enabled = profile;
            text_pos_script.Enabled = profile;
            tool_apply.Enabled = state == ProfileState.Enabled;
        }

        /// <summary>
        /// Surface format optimization works only while Catalyst A.I. is on.
        /// </summary>
        protected void OnUpdateAIMode()
        {
            check_surface_format_opt.Enabled = _radeon.SupportSurfaceFormatOptimization && track_ai.Value > 0;
        }

        /// <summary>
        /// Gives the custom SMAA grid its four rows, named after the SMAA preset values.
        /// </summary>
        private void setSmaaCustomFields()
        {
            if (data_smaa.Rows.Count > 0)
                return;
            foreach (string name in new string[] { "SMAA_THRESHOLD", "SMAA_MAX_SEARCH_STEPS", "SMAA_MAX_SEARCH_STEPS_DIAG", "SMAA_CORNER_ROUNDING" })
                data_smaa.Rows.Add(name, 0M);
        }

        private void data_smaa_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_updating)
                SaveChange();
        }

        #endregion

        #region Play, favorites, recently played, API monitoring

        /// <summary>
        /// Starts the game, or its launcher for the launch methods that use one (1 and 3), and
        /// records it as recently played.
        /// </summary>
        public void Play(ProfileInfo pi)
        {
            int method;
            int.TryParse(pi.Method, out method);
            string file = (method == 1 || method == 3) && !string.IsNullOrEmpty(pi.Launcher) ? pi.Launcher : pi.Executable;
            ProcessStartInfo start = new ProcessStartInfo(file, pi.Arguments ?? string.Empty);
            start.UseShellExecute = false;
            start.WorkingDirectory = pi.GetProperty(text_working_dir.Name) ?? string.Empty;
            try
            {
                Process.Start(start);
            }
            catch (Win32Exception ex)
            {
                MessageBox.Show(this, ex.Message, "RadeonPro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            pi.LastPlayed = DateTime.Now;
            SaveProfileXml(pi, pi.Key);
            _needLaunchContextUpdate = true;
            UpdateContextMenuLists();
        }

        protected void AddCurrentToFavorites()
        {
            string key = OnGetSelectedProfileItemKey();
            if (key == null || !_profiles.ContainsKey(key))
                return;
            ProfileInfo pi = _profiles[key];
            pi.IsFavorite = true;
            SaveProfileXml(pi, key);
        }

        /// <summary>
        /// Sets the jump list's tasks and the favorites and recently played lists.
        /// </summary>
        public void SetupContextItems()
        {
            RPJumpLists jumpLists = _jumpLists as RPJumpLists;
            if (jumpLists != null)
                jumpLists.AddUserTasks(_masterDisabled ? 0 : 1);
            tool_disable_api_monitoring.Checked = _masterDisabled;
            _needLaunchContextUpdate = true;
            UpdateContextMenuLists();
        }

        /// <summary>
        /// An entry the user removed from the jump list leaves its profile's favorites, or else its
        /// recently played.
        /// </summary>
        private void OnJumpListItemRemoved(object sender, JumpListItemRemovedEventArgs e)
        {
            string key = GetProfileKey(e.Arguments.Replace("--start", string.Empty).Trim().Trim('"'));
            if (!_profiles.ContainsKey(key))
                return;
            ProfileInfo pi = _profiles[key];
            if (pi.IsFavorite)
                pi.IsFavorite = false;
            else
                pi.LastPlayed = DateTime.MinValue;
            pi.Save();
            _needLaunchContextUpdate = true;
            UpdateContextMenuLists();
        }

        /// <summary>
        /// Rebuilds the favorites and the ten most recently played, in the tray menu and in the
        /// jump list, when something changed them.
        /// </summary>
        protected void UpdateContextMenuLists()
        {
            if (!_needLaunchContextUpdate)
                return;
            _needLaunchContextUpdate = false;

            List<ProfileInfo> favorites = _profiles.Values.Where(p => p.IsFavorite).OrderBy(p => p.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
            List<ProfileInfo> recent = _profiles.Values.Where(p => p.LastPlayed != DateTime.MinValue).OrderByDescending(p => p.LastPlayed).Take(10).ToList();
            FillLaunchMenu(tool_favorites, favorites);
            FillLaunchMenu(tool_recent, recent);

            RPJumpLists jumpLists = _jumpLists as RPJumpLists;
            if (jumpLists != null)
            {
                jumpLists.ClearFavorites();
                foreach (ProfileInfo p in favorites)
                    jumpLists.PinProfile(p.Executable, p.Name, p.Arguments);
                jumpLists.ClearFrequent();
                if (!_dontKeepRecentlyPlayedJumpList)
                    foreach (ProfileInfo p in recent)
                        jumpLists.LoadProfile(p.Executable, p.Name, p.Arguments);
                jumpLists.InvokeRefresh();
            }
        }

        private void FillLaunchMenu(ToolStripMenuItem menu, List<ProfileInfo> profiles)
        {
            menu.DropDownItems.Clear();
            foreach (ProfileInfo p in profiles)
            {
                ProfileInfo pi = p;
                menu.DropDownItems.Add(pi.Name, null, delegate { Play(pi); });
            }
            menu.Enabled = profiles.Count > 0;
        }

        /// <summary>
        /// Turns the hook's API monitoring off or on for every application; while it is off the
        /// taskbar button carries the busy overlay. The choice is kept as MasterDisabled.
        /// </summary>
        public void ToggleCurrentApiMonitoring()
        {
            _masterDisabled = !_masterDisabled;
            RPConfig.SetConfigValue("MasterDisabled", _masterDisabled ? 1 : 0);
            WriteRPSSD(_masterDisabled);
            if (_masterDisabled)
            {
                ResetCallback();
                SetTaskbarBusyState();
            }
            else
            {
                SetCallback();
                ResetTaskbarState();
            }
            tool_disable_api_monitoring.Checked = _masterDisabled;
            RPJumpLists jumpLists = _jumpLists as RPJumpLists;
            if (jumpLists != null)
            {
                jumpLists.AddUserTasks(_masterDisabled ? 0 : 1);
                jumpLists.InvokeRefresh();
            }
        }

        private void SetTaskbarBusyState()
        {
            RPJumpLists jumpLists = _jumpLists as RPJumpLists;
            if (jumpLists != null)
                jumpLists.SetTaskbarBusyState();
        }

        private void ResetTaskbarState()
        {
            RPJumpLists jumpLists = _jumpLists as RPJumpLists;
            if (jumpLists != null)
                jumpLists.ResetTaskbarState();
        }

        private void NotifyTaskbarHidden()
        {
            RPJumpLists jumpLists = _jumpLists as RPJumpLists;
            if (jumpLists != null)
                jumpLists.HideFromTaskbar();
        }

        #endregion

        #region Web interface

        /// <summary>
        /// Serves the web interface on 127.0.0.1 at the port set as WebInterfacePort (0, the
        /// default, leaves it off). The pages are put into htdocs for the current language the
        /// first time.
        /// </summary>
        public void StartWebInterface()
        {
            int port = (int)RPConfig.GetConfigValue("WebInterfacePort", 0);
            if (port <= 0 || _webListener != null)
                return;

            string htdocs = Path.Combine(Path.Combine(RadeonProLocalData, "htdocs"), string.IsNullOrEmpty(AppConfig.CurrentCulture) ? DefaultCulture : AppConfig.CurrentCulture);
            if (!Directory.Exists(htdocs))
            {
                Directory.CreateDirectory(htdocs);
                foreach (string page in new string[] { "index.html", "404.html" })
                    using (Stream s = GetEmbeddedFile("RadeonPro.htdocs." + page))
                    using (FileStream f = File.Create(Path.Combine(htdocs, page)))
                        s.CopyTo(f);
            }

            _webListener = new HttpListener();
            _webListener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            _webListener.Start();
            Disposed += delegate { _webListener.Close(); };
            Thread thread = new Thread(ServeWebRequests);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Each request is answered by GetWebResource on the window's thread, since playing a
        /// profile changes the window.
        /// </summary>
        private void ServeWebRequests()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _webListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ResponseData e = new ResponseData();
                RequestData p = new RequestData(context.Request.Url.AbsolutePath);
                try
                {
                    if (IsHandleCreated)
                        Invoke((MethodInvoker)delegate { GetWebResource(e, p); });
                    else
                        GetWebResource(e, p);
                }
                catch (Exception ex)
                {
                    e.ReturnCode = "500 Internal Server Error";
                    e.Response = HttpUtility.HtmlEncode(ex.Message);
                    e.Kind = ResponseKind.Text;
                }

                HttpListenerResponse response = context.Response;
                int code;
                response.StatusCode = int.TryParse(e.ReturnCode.Split(' ')[0], out code) ? code : 200;
                string name = p.GetFileName();
                response.ContentType = e.Kind == ResponseKind.Json ? "application/json"
                    : MimeMapping.GetMimeMapping(e.Kind == ResponseKind.Binary ? e.Response : Path.HasExtension(name) ? name : "index.html");
                byte[] body = e.Kind == ResponseKind.Binary ? e.Data : Encoding.UTF8.GetBytes(e.Response ?? string.Empty);
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }
        }

        #endregion
    }
}
