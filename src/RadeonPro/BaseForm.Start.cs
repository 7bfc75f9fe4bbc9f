/*
 * Builds the main window's shared state at start-up and handles the ways other code reaches that
 * window. The constructor first publishes the form through the static Form property and reads
 * saved settings through RPConfig. It then loads embedded XML resources for scripting help and
 * translation, and creates the controls, the jump list and the profile lists in a fixed order,
 * setting _initialized last. Command-line arguments, the profile wizard and StartProfile all turn
 * an executable path into a key with GetProfileKey and look it up in _profiles. _formWizard and
 * _formSettings are non-null only while their dialog is open, which keeps a second copy from
 * opening.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using V8DotNet;

namespace RadeonPro
{
    public partial class BaseForm
    {
        public static XmlTranslator Translator { get; private set; }
        public static BaseForm Form { get; private set; }
        public static string RadeonProSite { get { return (string)RPConfig.GetConfigValue("RadeonProSite", "127.0.0.1:8642"); } }
        public static Radeon Radeon { get; private set; }
        public static SystemInfo SystemInfo { get { return _systemInfo; } }
        public static readonly CultureInfo EnUS = new CultureInfo("en-US");
        public static string CurrentLang { get { return AppConfig.GetLanguage(); } }
        public static string MainDeviceName { get { return Screen.PrimaryScreen.DeviceName; } }
        public static Version CurrentVersion { get { return typeof(BaseForm).Assembly.GetName().Version; } }

        private static XmlDocument helpSections;
        private static Dictionary<string, Shell> _shell = new Dictionary<string, Shell>();
        private static NativeMethods.DwmEnableCompositionDelegate m_DwmEnableComposition;
        private static NativeMethods.DwmIsCompositionEnabledDelegate m_DwmIsCompositionEnabled;
        private static string _rootPath;
        private static string _installPath;
        private static string _currentSkin;
        private static FormLocalizer _formTranslator;
        private static IntPtr _windowHandle;
        private static bool _hooked;
        private static bool _isCrossfireSystem;
        private static bool _isVistaOrGreater;
        private static bool _isSevenOrGreater;
        private static SystemInfo _systemInfo;

        private XmlTranslator my_lang;
        private GameProfiles _profiles = new GameProfiles();
        private bool _updating;
        private bool _exiting;
        private string _lastUsedFolder;
        private string _radeonProLocalData;
        private string currentVersion;
        private string _currentControlSet;
        private string __currentProfile;
        public string ExecutingProfile { get; set; }
        public string MyExecutable { get { return Application.ExecutablePath; } }
        private Dictionary<BaseControls, object> __formControls = new Dictionary<BaseControls, object>();
        private object _jumpLists;
        private Type _jumpListsType;
        private ProcessWindowCloser ProcessMap;
        private MainForm _formWizard;
        private Form _formSettings;
        private Form _formOpenFile;
        private SkinsForm _formSkins;
        private bool _shown;
        private bool _masterDisabled;
        private bool _initialized;
        private bool _fpsOver;
        private bool _crashTest;
        private bool _dontKeepRecentlyPlayedJumpList;
        private bool _needLaunchContextUpdate;
        private Dictionary<string, string> _friendlyNames = new Dictionary<string, string>();
        private Dictionary<string, string> _friendlyValues = new Dictionary<string, string>();

        /// <summary>
        /// The order of these steps matters: static state and settings come first, then controls,
        /// then translation of those controls, then the profile data the controls display.
        /// </summary>
        public BaseForm()
        {
            // Assigned before anything else so static members and callees reached during
            // construction can already find this instance through Form.
            Form = this;
            // The local data folder is created before its path is stored and before any later step
            // saves files there.
            TryCreateFolder(RadeonProLocalData);
            _radeonProLocalData = RadeonProLocalData;
            // Both the root and install paths start as the executable's folder. CheckSkins looks
            // for bundled skins under the root path, and the skins dialog and the update code use
            // the install path.
            _rootPath = _installPath = Path.GetDirectoryName(Application.ExecutablePath);
            _currentSkin = (string)RPConfig.GetConfigValue("Skin_Path", string.Empty);
            _lastUsedFolder = (string)RPConfig.GetConfigValue("LastUsedFolder", string.Empty);
            // MasterDisabled is stored as an integer; only the value 1 counts as disabled, and any
            // other value leaves monitoring enabled.
            _masterDisabled = (int)RPConfig.GetConfigValue("MasterDisabled", 0) == 1;
            _currentControlSet = @"SYSTEM\CurrentControlSet";
            // Major version 6 or higher on an NT platform marks Vista or later. Seven or later
            // additionally needs at least version 6.1, so 6.0 passes the first test but not the
            // second.
            _isVistaOrGreater = Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
            _isSevenOrGreater = _isVistaOrGreater && Environment.OSVersion.Version >= new Version(6, 1);
            currentVersion = CurrentVersion.ToString();
            _radeon = Radeon = new Radeon();
            _systemInfo = new SystemInfo();
            ProcessMap = new ProcessWindowCloser();

            // The scripting translator is assigned before InitializeComponent creates the form's
            // controls, so the script editors find it already set.
            using (Stream s = GetEmbeddedFile("RadeonPro.scripting-functions.xml"))
                RadeonPro.Controls.JsEdit.Translator = new ScriptingTranslator(s);
            InitializeComponent();
            // The translator takes this form and the configured language, so it is built after
            // InitializeComponent. The same instance is kept both in my_lang and in the static
            // Translator.
            using (Stream s = GetEmbeddedFile("RadeonPro.translation.xml"))
                my_lang = Translator = new XmlTranslator(this, "RadeonPro", s, AppConfig.GetLanguage());
            LoadLocalization();
            MainForm.TranslateControls(Controls);
            Icon = notify_tray.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            notify_tray.Visible = true;
            text_pre_script.ParentForm = this;
            text_pos_script.ParentForm = this;
            // Runs after translation so the saved window size and column widths are applied last.
            RestorePosition();

            // The jump list is set up before the profiles load. The object and its Type are stored
            // so that later code can call its members through reflection.
            RPJumpLists jumpLists = new RPJumpLists();
            jumpLists.Translator = my_lang;
            jumpLists.ProgramExecutable = MyExecutable;
            jumpLists.SetApplicationId("RadeonPro");
            jumpLists.InitializeJumpList();
            jumpLists.ItemRemoved += new JumpListItemRemovedEventHandler(OnJumpListItemRemoved);
            _jumpLists = jumpLists;
            _jumpListsType = jumpLists.GetType();

            // Profiles are loaded before RebuildLists and the context items, because those read
            // _profiles.
            LoadApplicationProfiles();
            RebuildLists();
            SetupContextItems();
            StartWebInterface();
            SyncDrivers();
            LoadCompatibilityProfiles();
            LoadScriptTemplates();
            SignalStart();
            OpenRPSSD();
            // Set only after every start-up step has finished; a step that throws leaves it false.
            _initialized = true;
        }

        /// <summary>
        /// Returns null when neither the given name nor the slash form of the name matches an
        /// embedded resource.
        /// </summary>
        public static Stream GetEmbeddedFile(string name)
        {
            // The build embeds a name's backslashes as slashes on this platform.
            return typeof(BaseForm).Assembly.GetManifestResourceStream(name) ?? typeof(BaseForm).Assembly.GetManifestResourceStream(name.Replace('\\', '/'));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Set once the window is first shown; ShowInterface only does its busy-state and
            // jump-list refresh after this is true.
            _shown = true;
        }

        /// <summary>
        /// A stored width of zero or less means no layout was ever saved, so the designer's start
        /// position and size stay. Otherwise the saved Height, or the current one if none is
        /// stored, is applied, and each column's width is read from "Column" plus its index, for
        /// example Column0 and Column1.
        /// </summary>
        private void RestorePosition()
        {
            int width = (int)RPConfig.GetConfigValue("Width", 0);
            if (width <= 0)
                return;
            StartPosition = FormStartPosition.Manual;
            Location = new Point((int)RPConfig.GetConfigValue("Left", 0), (int)RPConfig.GetConfigValue("Top", 0));
            Size = new Size(width, (int)RPConfig.GetConfigValue("Height", Height));
            for (int i = 0; i < list_profiles.Columns.Count; i++)
                list_profiles.Columns[i].Width = (int)RPConfig.GetConfigValue("Column" + i, list_profiles.Columns[i].Width);
        }

        /// <summary>
        /// Runs the jump-list tasks' arguments: --new, --enable, --disable and --start "exe".
        /// </summary>
        public void HandleArguments(string[] args)
        {
            // Arguments are handled in order, so a single command line can both open the wizard
            // and start a profile.
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i].ToLowerInvariant())
                {
                    case "--new":
                        ShowWizard();
                        break;
                    case "--enable":
                    case "--disable":
                        // Toggles only when the current state differs from the one requested. For
                        // example, --enable while _masterDisabled is true makes both sides true
                        // and toggles; --enable while already enabled does nothing.
                        if (_masterDisabled == (args[i] == "--enable"))
                            ToggleCurrentApiMonitoring();
                        break;
                    case "--start":
                        // The executable path is the next argument, which this index step
                        // consumes. A --start with nothing after it is ignored.
                        if (++i < args.Length)
                            StartProfile(args[i]);
                        break;
                }
            }
        }

        public void ShowWizard()
        {
            // A wizard that is already open blocks a second one; the field is cleared only after
            // the dialog has closed.
            if (_formWizard != null)
                return;
            using (_formWizard = new MainForm())
            {
                // Registered before ShowDialog, so each path the user picks is checked against the
                // existing profiles while the wizard is still open.
                _formWizard.add_PathValidating(new PathValidatingHandler(OnWizardPathValidating));
                if (_formWizard.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        ProfileInfo profile = _formWizard.BuildProfile();
                        // The profile is saved under the key made from its executable, then
                        // profiles and lists are reloaded so the new entry appears. A
                        // FormatException from building the profile is logged and shown instead.
                        SaveProfileXml(profile, GetProfileKey(profile.Executable));
                        LoadApplicationProfiles();
                        RebuildLists();
                    }
                    catch (FormatException ex)
                    {
                        AppConfig.Log(ex.ToString());
                        ShowMessageBox(ex.Message);
                    }
                }
            }
            // Cleared after the using block has disposed the dialog, which allows the next
            // ShowWizard call to open one again.
            _formWizard = null;
        }

        private void OnWizardPathValidating(object sender, PathValidatingArgs e)
        {
            // An executable that already has a profile cancels validation, so the wizard cannot
            // create a duplicate.
            if (_profiles.ContainsKey(GetProfileKey(e.Executable)))
                e.Cancel = true;
        }

        public void StartProfile(string exe)
        {
            // Surrounding quotes are trimmed, because jump-list tasks pass the path quoted. An
            // executable with no profile is ignored without a message.
            string key = GetProfileKey(exe.Trim('"'));
            if (_profiles.ContainsKey(key))
                Play(_profiles[key]);
        }

        private void SetCallback()
        {
            // No callback is registered while monitoring is master-disabled or before a window
            // handle exists; _hooked then stays unchanged.
            if (_masterDisabled || _windowHandle == IntPtr.Zero)
                return;
            NativeMethods.SetCallbackHWND(_windowHandle);
            ProcessMap.WriteProcessInfo(_windowHandle);
            _hooked = true;
        }

        private void ResetCallback()
        {
            // Clears the native callback by passing a zero handle, whatever the current state of
            // _hooked.
            NativeMethods.SetCallbackHWND(IntPtr.Zero);
            _hooked = false;
        }

        /// <summary>
        /// Brings a window that lies outside every screen back onto the primary one.
        /// </summary>
        private void CheckOutofViewWindow()
        {
            // A window that touches any screen's working area, even partly, counts as visible and
            // stays where it is. Otherwise it moves to the top-left corner of the primary screen's
            // working area.
            foreach (Screen screen in Screen.AllScreens)
                if (screen.WorkingArea.IntersectsWith(Bounds))
                    return;
            Location = Screen.PrimaryScreen.WorkingArea.Location;
        }

        /// <summary>
        /// This program starts no 64-bit helper process, so there is none to stop.
        /// </summary>
        private void Stop64bitHelper(bool wait)
        {
        }

        public void ShowSettingsDialog()
        {
            // A second request while settings are open only brings the existing dialog to the
            // front.
            if (_formSettings != null)
            {
                _formSettings.Activate();
                return;
            }
            using (_formSettings = new SettingsForm())
                _formSettings.ShowDialog(this);
            _formSettings = null;
        }

        public void RadeonProScriptingEngineHelp()
        {
            LaunchBrowser(string.Format("http://{0}/help/{1}/scripting", RadeonProSite, CultureInfo.CurrentCulture.Name));
        }

        public bool ExecuteScript(string code)
        {
            try
            {
                // Runs the code in a shell named "test"; any exception is logged by its message
                // only, and the method returns false.
                V8Shell("test").Execute(code);
                return true;
            }
            catch (Exception ex)
            {
                AppConfig.Log(ex.Message);
                return false;
            }
            finally
            {
                // The test shell is destroyed in every case, whether the script succeeds or fails,
                // so each call starts with a new shell.
                DestroyV8Shell("test");
            }
        }
    }
}
