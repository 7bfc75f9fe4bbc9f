/*
 * Helper members of the main form: script editor handlers that persist edits through SaveChange,
 * accessors over shared static state, a keyed control registry, shutdown cleanup, and a per-name
 * cache of V8DotNet Shell instances. Other members walk the control tree to build language XML
 * entries, set up per-user sound registry keys, read integers at fixed offsets from _rpssdFile
 * into _rpssd and the config, read a driver registry value, and pack key-combination strings into
 * one integer. Several handlers rely on the _updating flag to ignore events raised by their own
 * programmatic changes.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using System.Management;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Microsoft.Win32;
using PSTaskDialog;
using RadeonPro.Localization;
using V8DotNet;

namespace RadeonPro
{
    public partial class BaseForm : Form
    {
        /// <summary>
        /// The setter also refreshes ExecutingProfile, which gets a fixed StringTable text when the
        /// new value is null or empty and the profile name otherwise.
        /// </summary>
        protected string _currentProfile { get { return __currentProfile; } set { __currentProfile = value; ExecutingProfile = String.IsNullOrEmpty(value)?StringTable.Get(-1860779493):value; } }

        #region "event handlers"

        /// <summary>
        /// The dialog starts in the last used folder; on OK the chosen folder is remembered and
        /// written to the config only when it differs, then the path goes into the text box and
        /// SaveChange runs.
        /// </summary>
        private void button_browse_pre_script_Click(object sender, EventArgs e)
        {
            open.InitialDirectory = _lastUsedFolder;
            open.Filter = string.Format(StringTable.Get(-1860791203), my_lang[StringTable.Get(-1860791295)], my_lang[StringTable.Get(-1860791277)]);
            open.FileName = string.Empty;
            if (DialogResult.OK == open.ShowDialog(this))
            {
                string path = Path.GetDirectoryName(open.FileName);
                // The comparison ignores case, so "C:\Scripts" and "c:\scripts" count as the same
                // folder and no config write happens.
                if (string.Compare(path, _lastUsedFolder, true) != 0)
                {
                    _lastUsedFolder = path;
                    RPConfig.SetConfigValue(StringTable.Get(-1860791224), _lastUsedFolder);//save settings
                }

                text_file_pre.Text = open.FileName;
                SaveChange();
            }
        }

        /// <summary>
        /// The combo acts as a one-shot picker: a chosen template's Description replaces the script
        /// text and the selection is then reset to -1. Setting SelectedIndex raises this handler
        /// again, so _updating is raised around each reset to make that nested call return at the
        /// first check.
        /// </summary>
        private void combo_template_pre_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_updating || combo_template_pre.SelectedIndex == -1) return;
            // The prior flag value is restored in the finally blocks instead of plain false, so an
            // outer update that was already running keeps its state.
            Boolean updating = _updating;
            // Confirmation is asked only when the current script has non-whitespace text;
            // answering No clears the selection and leaves the script unchanged.
            if (text_pre_script.Text.Trim().Length > 0)
            {
                if (MessageBox.Show(this, my_lang[StringTable.Get(-1860797885)], StringTable.Get(-1860779435), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    _updating = true;
                    try
                    {
                        combo_template_pre.SelectedIndex = -1;
                    }
                    finally { _updating = updating; }
                    return;
                }
            }
            text_pre_script.Text = ((NamedEntry)combo_template_pre.SelectedItem).Description;
            SaveChange();

            _updating = true;
            try
            {
                combo_template_pre.SelectedIndex = -1;
            }
            finally { _updating = updating; }
        }

        private void text_file_pre_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tag works as a dirty flag: SaveChange runs only when it holds a boxed true, and it is
        /// reset to false so leaving again without edits saves nothing. Nothing is saved while no
        /// profile item is selected.
        /// </summary>
        private void text_pre_script_Leave(object sender, EventArgs e)
        {
            if (!OnIsProfileItemSelected())
            {
                return;
            }

            if (text_pre_script != null && text_pre_script.Tag is bool && (bool)text_pre_script.Tag)
            {
                SaveChange();
                text_pre_script.Tag = false;
            }
        }

        /// <summary>
        /// Same save-on-leave rule as text_pre_script_Leave, applied to the post script box.
        /// </summary>
        private void text_pos_script_Leave(object sender, EventArgs e)
        {
            if (!OnIsProfileItemSelected())
            {
                return;
            }

            if (text_pos_script != null && text_pos_script.Tag is bool && (bool)text_pos_script.Tag)
            {
                SaveChange();
                text_pos_script.Tag = false;
            }
        }

        #endregion

        public string CurrentControlSet   { get { return _currentControlSet; } }
        public static string RootPath     { get { return _rootPath; } }
        public static string InstallPath  { get { return _installPath; } }
        public static FormLocalizer FormTranslator { get { return _formTranslator; } }
        public static IntPtr WindowHandle { get { return _windowHandle; } }
        public bool Updating              { get { return _updating; } set { _updating = value; } }
        public static bool Hooked         { get { return _hooked; } set { _hooked = value; } }
        /// <summary>
        /// The setter swaps the whole dictionary, so Set, Get and the indexer then work on the new
        /// instance.
        /// </summary>
        public Dictionary<BaseControls, object> FormControls { get { return __formControls; } set { __formControls = value; } }
        /// <summary>
        /// Reading a missing name gives null, and assigning a name that is already present is
        /// ignored, as Get and Set define.
        /// </summary>
        public object this[BaseControls name] { get { return Get(name); } set { Set(name, value); } }

        #region "global configuration"

        public static NativeMethods.DwmEnableCompositionDelegate DwmEnableComposition { get { return m_DwmEnableComposition; } }
        public static NativeMethods.DwmIsCompositionEnabledDelegate DwmIsCompositionEnabled { get { return m_DwmIsCompositionEnabled; } }

        public static string CurrentSkin { get { return _currentSkin; } set { _currentSkin = value; } }
        public static bool IsCrossfireSystem { get { return _isCrossfireSystem; } }
        public static bool IsVistaOrGreater { get { return _isVistaOrGreater; } }
        public static bool IsSevenOrGreater { get { return _isSevenOrGreater; } }
        public bool Initialized { get { return _initialized; } }

        #endregion

        #region "custom get/set"

        /// <summary>
        /// Only the first object stored for a name is kept; a later Set with the same name does not
        /// overwrite it.
        /// </summary>
        public void Set(BaseControls name, object obj)
        {
            if (!__formControls.ContainsKey(name)) __formControls.Add(name, obj);
        }

        /// <summary>
        /// An absent name gives null rather than a KeyNotFoundException.
        /// </summary>
        public object Get(BaseControls name)
        {
            if (__formControls.ContainsKey(name)) return __formControls[name];
            return null;
        }

        /// <summary>
        /// Each link button is recolored only if it exists.
        /// </summary>
        public void SetGlobalProfileButtonsForeColor(Color c)
        {
            if (button_save != null)
                button_save.LinkColor = c;
            if (button_discard != null)
                button_discard.LinkColor = c;
        }

        #endregion "custom get/set"

        #region "static members"

        /// <summary>
        /// Handle is only valid after base.CreateHandle, so the static copy and the SetCallback
        /// call must follow it; in the designer neither happens.
        /// </summary>
        protected override void CreateHandle()
        {
            base.CreateHandle();

            if (DesignMode) return;

            _windowHandle = Handle;
            SetCallback();
        }

        /// <summary>
        /// Static, so it can be called without a form instance; no owner window is passed.
        /// </summary>
        public static void ShowMessageBox(String s)
        {
            MessageBox.Show(s, StringTable.Get(-1860797864));
        }

        ~BaseForm()
        {
        }

        /// <summary>
        /// The timer is stopped, disposed and nulled first so a repeated call skips it. Each later
        /// step sits in its own try/catch so a failure in one does not prevent the rest, and
        /// Dispose(true) runs last after the shells are released.
        /// </summary>
        public void CleanupResources()
        {
            if (_rpssdTimer != null)
            {
                _rpssdTimer.Stop();
                _rpssdTimer.Dispose();
                _rpssdTimer = null;
            }

            try { SignalLeaving(); } catch { }
            try { ResetCallback(); } catch { }
            try { if (_rpssdFile != null) _rpssdFile.Dispose(); } catch { }
            // Every cached shell is disposed and the cache emptied, so a later V8Shell call builds
            // a new instance.
            try { if (_shell != null) { foreach (String key in _shell.Keys) { _shell[key].Dispose(); } _shell.Clear(); } } catch { }

            try { Dispose(true); } catch { }
        }

        private void CloseDialog(ChildDialog f)
        {
            f.Close();
        }

        /// <summary>
        /// Registers with RPClient and then registers the current process id; any exception is
        /// swallowed, and the client is closed in finally whether or not registration worked.
        /// </summary>
        private void SignalStart()
        {
            RPClient client = null;
            try
            {
                client = new RPClient();
                client.Register();
                client.Register(Process.GetCurrentProcess().Id);
            }
            catch { }
            finally { if (client != null) client.Close(); }
        }

        /// <summary>
        /// Same pattern as SignalStart, ending with Unregister instead of a process id.
        /// </summary>
        private void SignalLeaving()
        {
            RPClient client = null;
            try
            {
                client = new RPClient();
                client.Register();
                client.Unregister();
            }
            catch { }
            finally { if (client != null) client.Close(); }
        }

        /// <summary>
        /// Lazily creates one Shell per name and returns the same instance on later calls; an entry
        /// stored as null is replaced by a new shell.
        /// </summary>
        public static Shell V8Shell(string pname)
        {
            Shell s;
            if (_shell.ContainsKey(pname))
            {
                s = _shell[pname];
                if (s == null)
                {
                    s = new Shell();
                    _shell[pname] = s;
                }
            }
            else
            {
                s = new Shell();
                _shell.Add(pname, s);
            }

            return s;
        }

        /// <summary>
        /// Disposes and forgets the shell for the name; an unknown name is ignored.
        /// </summary>
        public static void DestroyV8Shell(string pname)
        {
            if (_shell.ContainsKey(pname))
            {
                _shell[pname].Dispose();
                _shell.Remove(pname);
            }
        }

        public static string GetSkinName(String filename)
        {
            // The last four characters are dropped, e.g. "Dark.dat" becomes "Dark"; a name shorter
            // than four characters makes Substring throw.
            filename = filename.Substring(0, filename.Length - 4);
            StringBuilder sb = new StringBuilder();
            Regex regex = new Regex(StringTable.Get(-1860797854));
            string name, detail;
            foreach (Match match in regex.Matches(filename))
            {
                // A named group that did not take part in a match yields an empty Value.
                name = match.Groups[StringTable.Get(-1860797950)] != null ? match.Groups[StringTable.Get(-1860797950)].Value : String.Empty;
                detail = match.Groups[StringTable.Get(-1860776532)] != null ? match.Groups[StringTable.Get(-1860776532)].Value : String.Empty;

                // One specific name and detail pair is replaced by a fixed text; any other detail
                // is trimmed before formatting.
                sb.AppendFormat(StringTable.Get(-1860797942),
                    name,
                    name == StringTable.Get(-1860797928) && detail == StringTable.Get(-1860797920) ? StringTable.Get(-1860797911) : detail.Trim());
            }
            // Drops the last character of the built text; with no matches the result is empty.
            if (sb.Length > 0) sb.Length -= 1;
            return sb.ToString();
        }

        /// <summary>
        /// Recursively collects name and text pairs from a control tree into the XML through
        /// AddControlToLangFile. A control whose text begins with the StringTable marker is skipped
        /// together with its children and context menu.
        /// </summary>
        private void AddControlsToLangFile(XmlDocument xml, Control.ControlCollection controls, string prefix = "")
        {
            foreach (Control t in controls)
            {
                if (t == null)
                {
                    continue;
                }

                if (t == null || !t.Text.StartsWith(StringTable.Get(-1860779017)))
                {
                    if (t.ContextMenuStrip != null)
                    {
                        foreach (ToolStripItem tss in t.ContextMenuStrip.Items)
                        {
                            if (!String.IsNullOrEmpty(tss.Name))
                                AddControlToLangFile(xml, tss.Name, tss.Text, prefix);
                        }
                    }

                    // Containers recurse into their children; plain panels and splitters add no
                    // entry of their own, while group boxes add their caption and then skip the
                    // generic entry below.
                    if (t is Panel || t is SplitContainer || t is SplitterPanel || t is GroupBox || t is Controls.GroupBoxCheckBoxTitle)
                    {
                        AddControlsToLangFile(xml, t.Controls, prefix);
                        if (!(t is Controls.GroupBoxCheckBoxTitle || t is GroupBox)) continue;
                        AddControlToLangFile(xml, t.Name, t.Text, prefix);
                    }
                    else if (t is TabControl)
                    {
                        // Each tab page adds its own caption before its child controls.
                        foreach (TabPage tp in ((TabControl)t).TabPages)
                        {
                            AddControlToLangFile(xml, tp.Name, tp.Text, prefix);
                            AddControlsToLangFile(xml, tp.Controls, prefix);
                        }
                    }
                    else if (t is TreeView)
                    {
                        AddTreeNodes(xml, ((TreeView)t).Nodes, prefix);
                    }
                    else if (t is ListView)
                    {
                        foreach (ColumnHeader cHeader in ((ListView)t).Columns)
                        {
                            // A column without a Name uses its Tag as the id; a null Tag gives an
                            // empty id, which is rejected later.
                            AddControlToLangFile(xml, String.IsNullOrEmpty(cHeader.Name)? (string)cHeader.Tag:cHeader.Name, cHeader.Text, prefix);
                        }
                    }
                    else if (t is ToolStrip)
                    {
                        foreach (ToolStripItem tsi in ((ToolStrip)t).Items)
                        {
                            AddControlToLangFile(xml, tsi.Name, tsi.Text, prefix);
                        }
                    }

                    // Every other control finally adds its own entry unless its text contains the
                    // second marker.
                    if (t != null && t.Text.IndexOf(StringTable.Get(-1860798673)) == -1)
                        AddControlToLangFile(xml, t, prefix);
                }
            }
        }

        /// <summary>
        /// Depth-first: each node is added before its children, with Tag standing in for an empty
        /// Name.
        /// </summary>
        private void AddTreeNodes(XmlDocument xml, TreeNodeCollection nodes, string prefix = "")
        {
            foreach (TreeNode node in nodes)
            {
                AddControlToLangFile(xml, string.IsNullOrEmpty(node.Name)?(string)node.Tag:node.Name, node.Text, prefix);
                if (node.Nodes != null) AddTreeNodes(xml, node.Nodes, prefix);
            }
        }

        /// <summary>
        /// A control whose Text equals its Name, or starts with the marker, adds nothing.
        /// </summary>
        private void AddControlToLangFile(XmlDocument xml, Control c, string prefix = "")
        {
            if (c.Name != c.Text && !c.Text.StartsWith(StringTable.Get(-1860779017)))
                AddControlToLangFile(xml, c.Name, c.Text, prefix);
        }

        private void AddControlToLangFile(XmlDocument xml, string cid, string val, string prefix)
        {
            // Empty ids and marker-prefixed values are rejected before any XML lookup.
            if (String.IsNullOrEmpty(cid) || val.StartsWith(StringTable.Get(-1860779017)))
            {
                return;
            }

            // Values containing either marker text, matched ignoring case, and ids with a certain
            // suffix are also skipped.
            if (val.IndexOf(StringTable.Get(-1860798673), StringComparison.InvariantCultureIgnoreCase) != -1
                || val.IndexOf(StringTable.Get(-1860798660), StringComparison.InvariantCultureIgnoreCase) != -1
                || cid.EndsWith(StringTable.Get(-1860798777), StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            cid = prefix + cid;

            // The duplicate check uses the prefixed id, so the first entry for an id wins and the
            // same control name under two prefixes gives two entries.
            XmlNode node = xml.SelectSingleNode(String.Format(StringTable.Get(-1860798767), cid));
            if (node != null)
            {
                return;
            }

            // Whitespace-only values are never written; otherwise one new element carrying the id
            // and value attributes is appended under the root node.
            if (!String.IsNullOrEmpty(val.Trim()))
            {
                XmlNode root = xml.SelectSingleNode(StringTable.Get(-1860798843));
                node = xml.CreateElement(StringTable.Get(-1860798806));
                node.Attributes.Append(xml.CreateAttribute(StringTable.Get(-1860771140))).Value = cid;
                node.Attributes.Append(xml.CreateAttribute(StringTable.Get(-1860779075))).Value = val;
                root.AppendChild(node);
            }
        }

        /// <summary>
        /// Returns the default value of a per-user subkey named after the localized entry, or an
        /// empty string when the key or value is missing.
        /// </summary>
        private string GetSound(string entry)
        {
            string sound = string.Empty;

            RegistryKey sounds = Registry.CurrentUser.OpenSubKey(String.Format(StringTable.Get(-1860798796), my_lang[entry]));
            if (sounds != null)
            {
                // A null value name reads the key's default (unnamed) value.
                sound = (string)sounds.GetValue(null, string.Empty);
                sounds.Close();
            }

            return sound;
        }

        /// <summary>
        /// Makes sure each localized entry has a per-user subkey with a child key whose default
        /// value is empty. Entries that already exist are left as they are, so values set there are
        /// kept.
        /// </summary>
        private void CreateSoundEntries()
        {
            string[] entries = { StringTable.Get(-1860798872), StringTable.Get(-1860798975), StringTable.Get(-1860798948), StringTable.Get(-1860798922), StringTable.Get(-1860799011), StringTable.Get(-1860799101), StringTable.Get(-1860799074) };

            RegistryKey sounds = Registry.CurrentUser.CreateSubKey(StringTable.Get(-1860799052));
            if (sounds != null)
            {
                foreach (string entry in entries)
                {
                    // Opened read-only just to test for existence; an existing key is only closed.
                    RegistryKey sound = sounds.OpenSubKey(my_lang[entry], false);
                    if (sound == null)
                    {
                        sound = sounds.CreateSubKey(my_lang[entry]);
                        if(sound !=null)
                        {
                            RegistryKey open = sound.CreateSubKey(StringTable.Get(-1860799141));
                            if (open != null)
                            {
                                open.SetValue(null, string.Empty);
                                open.Close();
                            }

                            sound.Close();
                        }
                    }
                    else
                    {
                        sound.Close();
                    }
                }

                sounds.Close();
            }
        }

        private void TryCreateFolder(string folder)
        {
            if (Directory.Exists(folder)) return;
            // Failures are swallowed, so callers cannot assume the folder exists afterwards.
            try { Directory.CreateDirectory(folder); } catch { }
        }

        private void UpdateRPSSD()
        {
            // Invoke marshals the call to the UI thread and waits for it to finish.
            if (InvokeRequired) { Invoke(new UpdateHandler(UpdateRPSSD)); return; }
            if (_rpssdFile == null) return;
            byte[] b = new byte[4];

            _rpssdFile.Read(4, out b, 4);
            // BitConverter uses the machine byte order, little-endian on x86.
            int state = BitConverter.ToInt32(b, 0);
            // Each field is a 4-byte integer at a fixed offset; a zero at offset 4 means nothing
            // else is read or changed.
            if (state == 0) return;

            _rpssdFile.Read(552, out b, 4);
            int iCorner = BitConverter.ToInt32(b, 0);

            _rpssdFile.Read(556, out b, 4);
            int iOpacity = BitConverter.ToInt32(b, 0);

            _rpssdFile.Read(560, out b, 4);
            int fpsOver = BitConverter.ToInt32(b, 0);

            _rpssdFile.Read(3628, out b, 4);
            int crashTest = BitConverter.ToInt32(b, 0);

            // Corner is accepted if -1 or within the enum range and then persisted; opacity only
            // if it equals one of two enum values.
            if (iCorner == -1 || (iCorner >= (int)CornerPosition.TopLeft && iCorner <= (int)CornerPosition.BottomRight))
            {
                _rpssd.iCorner = (CornerPosition)iCorner;
                RPConfig.SetConfigValue(StringTable.Get(-1860772889), iCorner);
            }
            if (iOpacity == (int)OpacityLevel.Transparent || iOpacity == (int)OpacityLevel.Opaque)
            {
                _rpssd.iOpacity = (OpacityLevel)iOpacity;
                RPConfig.SetConfigValue(StringTable.Get(-1860799126), iOpacity);
            }
            // These act as one-way latches here: _fpsOver can only become true and _crashTest only
            // false.
            if (fpsOver == 1)
                _fpsOver = true;
            if (crashTest == 0)
                _crashTest = false;

            // Cleared only when the state field was nonzero, since the method returns early
            // otherwise.
            _rpssd.bChangedByAppProfiles = 0;
        }

        /// <summary>
        /// Both overloads forward to the two-argument form with null as the first argument.
        /// </summary>
        private void WriteRPSSD() { WriteRPSSD(null, false); }
        private void WriteRPSSD(bool disableHook) { WriteRPSSD(null, disableHook); }

        /// <summary>
        /// Tries the driver key plus a subkey, then the driver key itself, and returns false if
        /// neither opens. A missing value makes GetValueKind throw and gives false; the finally
        /// block closes the key on every exit from the try.
        /// </summary>
        private bool GetMLAAState()
        {
            string mlaa_path = _systemInfo.DriverKeyPath + StringTable.Get(-1860776395);

            RegistryKey mlaa_key = Registry.LocalMachine.OpenSubKey(mlaa_path);
            if (mlaa_key == null)
            {
                mlaa_path = _systemInfo.DriverKeyPath;
                mlaa_key = Registry.LocalMachine.OpenSubKey(mlaa_path);
                if (mlaa_key == null) return false;
            }

            string mlaa_value = string.Empty;

            try
            {
                string mlaa_name = StringTable.Get(-1860777637);

                RegistryValueKind mlaa_type = mlaa_key.GetValueKind(mlaa_name);
                if (mlaa_type == RegistryValueKind.Binary)
                {
                    byte[] mlaa_data = (byte[])mlaa_key.GetValue(mlaa_name);
                    if (mlaa_data == null) return false;
                    StringBuilder sb = new StringBuilder();
                    // Reads the data as two-byte units keeping nonzero low bytes; a nonzero second
                    // byte makes i-- so the next step moves by one. Example: bytes 41 42 43 00
                    // give i=0 'A', i=1 'B', i=2 'C', then end, "ABC".
                    for (int i = 0; i < mlaa_data.Length; i += 2)
                    {
                        if (mlaa_data[i] > 0)
                        {
                            char c = (char)mlaa_data[i];
                            sb.Append(c);
                        }
                        if (i + 1 < mlaa_data.Length && mlaa_data[i + 1] != 0) i--;
                    }
                    mlaa_value = sb.ToString();
                }
                else if (mlaa_type == RegistryValueKind.String)
                {
                    mlaa_value = (string)mlaa_key.GetValue(mlaa_name);
                }
                else if (mlaa_type == RegistryValueKind.DWord)
                {
                    // A DWORD comes back boxed as int and is compared as its decimal text; any
                    // other value kind leaves the text empty and the result false.
                    mlaa_value = ((int)mlaa_key.GetValue(mlaa_name)).ToString();
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                mlaa_key.Close();
            }

            return mlaa_value == StringTable.Get(-1860777661);
        }

        /// <summary>
        /// An empty key returns 0 without reading the config. Otherwise the stored text is split on
        /// '+' and each token becomes one byte-sized code: 16, 17, 18 and 145 are the Keys values
        /// of ShiftKey, ControlKey, Menu and Scroll, and other tokens go through a case-sensitive
        /// Enum.Parse.
        /// </summary>
        private int GetWindowsKeyCodeValue(string key, string defaultValue)
        {
            if (String.IsNullOrEmpty(key)) return 0;

            List<string> list = new List<string>(((string)RPConfig.GetConfigValue(key, defaultValue)).Split('+'));

            int value = 0;
            int shift = 0;
            int code = 0;
            while (list.Count > 0)
            {
                string s = list[0];
                if (string.Compare(s, StringTable.Get(-1860799109), true) == 0)
                    code = 16;
                else if (string.Compare(s, StringTable.Get(-1860799225), true) == 0)
                    code = 18;
                else if (string.Compare(s, StringTable.Get(-1860799215), true) == 0)
                    code = 17;
                else if (string.Compare(s, StringTable.Get(-1860781331), true) == 0)
                    code = 145;
                else
                {
                    // A token that is not a Keys name leaves code at the previous token's value, so
                    // that code is added again at this position. A first token that fails adds 0.
                    try
                    {
                        code = (int)(Keys)Enum.Parse(typeof(Keys), s);
                    }
                    catch { }
                }
                list.RemoveAt(0);

                // The first code goes in unshifted, and each later one moves earlier ones up a
                // byte: codes 17 then 70 give 17, then 17 << 8 + 70 = 4422.
                value = (value << shift) + code;
                shift = 8;
            }

            return value;
        }

        #endregion
    }
}
