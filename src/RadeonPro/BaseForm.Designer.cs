using System;
using System.Drawing;
using System.Windows.Forms;
using RadeonPro.Controls;

namespace RadeonPro
{
    public partial class BaseForm
    {
        private System.ComponentModel.IContainer components;

        private MenuStrip menu_main;
        private ToolStripMenuItem tool_file;
        private ToolStripMenuItem tool_profile;
        private ToolStripMenuItem tool_help_menu;
        private ToolStripMenuItem tool_apply;
        private ToolStripMenuItem tool_add_to_favorites;
        private ToolStripMenuItem tool_add_to_ao;
        private ToolStripMenuItem tool_disable_api_monitoring;
        private ToolStripMenuItem toolPurge;
        private ToolStripMenuItem tool_settings;
        private ToolStripMenuItem tool_skin;
        private ToolStripMenuItem toolTrans;
        private ToolStripMenuItem tool_exit;
        private ToolStripMenuItem toolHelp;
        private ToolStripMenuItem tool_link;
        private ToolStripMenuItem tool_community;
        private ContextMenuStrip ctx_tray;
        private ToolStripMenuItem tool_open;
        private ToolStripMenuItem ctx_updates;
        private ToolStripMenuItem tool_tray_exit;
        private NotifyIcon notify_tray;
        private OpenFileDialog open;
        private FolderBrowserDialog browser;

        private ListView list_profiles;
        private ColumnHeader column_name;
        private ColumnHeader column_exe;
        private ColumnHeader column_triggers;
        private TextBox _textFilter;
        private Button _buttonClearFilter;
        private ListBox _listFilter;
        private Label label_current_profile;
        private Label label_current_settings;
        private LinkLabel button_save;
        private LinkLabel button_discard;
        private PictureBox picture_radeon;
        private PictureBox picture_donate;
        private LinkLabel link_changelog;

        private TabControl tabs;
        private TabPage tab_aa;
        private TabPage tab_effects;
        private TabPage tab_driver;
        private TabPage tab_launcher;
        private TabPage tab_scripts;

        private GroupBoxCheckBoxTitle group_aa;
        private ComboBox comboAALevel;
        private TrackBar trackAALevel;
        private Label label_aa_quality;
        private Label label_aa_samples;
        private RadioButton radio_MS;
        private RadioButton radio_cfaa_edge;
        private RadioButton radio_cfaa_narrow;
        private RadioButton radio_cfaa_wide;
        private ComboBox combo_aa_profile;
        private LinkLabel link_manage_profiles_aa;
        private GroupBoxCheckBoxTitle group_smaa;
        private ComboBox comboSMAALevel;
        private ComboBox comboSMAAQuality;
        private DataGridView data_smaa;
        private GroupBoxCheckBoxTitle group_fxaa;
        private ComboBox comboFXAAQuality;
        private GroupBoxCheckBoxTitle group_ao;
        private ComboBox combo_ao_type;
        private ComboBox combo_ao_quality;
        private GroupBoxCheckBoxTitle group_aaf;
        private CheckBox check_surface_format_opt;
        private GroupBoxCheckBoxTitle group_aaa;
        private TrackBar track_ai;
        private GroupBoxCheckBoxTitle group_af;
        private CheckBox check_mlaa;
        private GroupBoxCheckBoxTitle group_taa;
        private CheckBox check_windowed;
        private GroupBoxCheckBoxTitle group_xfire;
        private ComboBox combo_xfire_compat;
        private CheckBox check_driver_cfx;
        private LinkLabel link_manage_profiles_cfx;
        private GroupBoxCheckBoxTitle group_tess;
        private GroupBoxCheckBoxTitle group_osd_settings;
        private GroupBoxCheckBoxTitle group_vsync;
        private TextBox text_refresh_rate;

        private CheckBox check_driver_d3d;
        private CheckBox check_driver_ogl;
        private LinkLabel link_manage_drivers;

        private ComboBox combo_launcher;
        private GroupBox group_launcher;
        private TextBox text_launcher;
        private LinkLabel link_launcher_browse;
        private TextBox text_working_dir;
        private LinkLabel link_home_browser;

        private JsEdit text_pre_script;
        private JsEdit text_pos_script;
        private TextBox text_file_pre;
        private TextBox text_file_pos;
        private Button button_browse_pre_script;
        private Button button_browse_pos_script;
        private Button button_test_script_pre;
        private Button button_test_script_pos;
        private ComboBox combo_template_pre;
        private ComboBox combo_template_pos;
        private LinkLabel link_scripting_guide_pre;
        private LinkLabel link_scripting_guide_pos;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menu_main = new MenuStrip();
            this.tool_file = new ToolStripMenuItem();
            this.tool_profile = new ToolStripMenuItem();
            this.tool_help_menu = new ToolStripMenuItem();
            this.tool_apply = new ToolStripMenuItem();
            this.tool_add_to_favorites = new ToolStripMenuItem();
            this.tool_add_to_ao = new ToolStripMenuItem();
            this.tool_disable_api_monitoring = new ToolStripMenuItem();
            this.toolPurge = new ToolStripMenuItem();
            this.tool_settings = new ToolStripMenuItem();
            this.tool_skin = new ToolStripMenuItem();
            this.toolTrans = new ToolStripMenuItem();
            this.tool_exit = new ToolStripMenuItem();
            this.toolHelp = new ToolStripMenuItem();
            this.tool_link = new ToolStripMenuItem();
            this.tool_community = new ToolStripMenuItem();
            this.ctx_tray = new ContextMenuStrip(this.components);
            this.tool_open = new ToolStripMenuItem();
            this.ctx_updates = new ToolStripMenuItem();
            this.tool_tray_exit = new ToolStripMenuItem();
            this.tool_favorites = new ToolStripMenuItem();
            this.tool_recent = new ToolStripMenuItem();
            this.radio_scope_global = new RadioButton();
            this.radio_scope_profile = new RadioButton();
            this.notify_tray = new NotifyIcon(this.components);
            this.open = new OpenFileDialog();
            this.browser = new FolderBrowserDialog();
            this.list_profiles = new ListView();
            this.column_name = new ColumnHeader();
            this.column_exe = new ColumnHeader();
            this.column_triggers = new ColumnHeader();
            this._textFilter = new TextBox();
            this._buttonClearFilter = new Button();
            this._listFilter = new ListBox();
            this.label_current_profile = new Label();
            this.label_current_settings = new Label();
            this.button_save = new LinkLabel();
            this.button_discard = new LinkLabel();
            this.picture_radeon = new PictureBox();
            this.picture_donate = new PictureBox();
            this.link_changelog = new LinkLabel();
            this.tabs = new TabControl();
            this.tab_aa = new TabPage();
            this.tab_effects = new TabPage();
            this.tab_driver = new TabPage();
            this.tab_launcher = new TabPage();
            this.tab_scripts = new TabPage();
            this.group_aa = new GroupBoxCheckBoxTitle();
            this.comboAALevel = new ComboBox();
            this.trackAALevel = new TrackBar();
            this.label_aa_quality = new Label();
            this.label_aa_samples = new Label();
            this.radio_MS = new RadioButton();
            this.radio_cfaa_edge = new RadioButton();
            this.radio_cfaa_narrow = new RadioButton();
            this.radio_cfaa_wide = new RadioButton();
            this.combo_aa_profile = new ComboBox();
            this.link_manage_profiles_aa = new LinkLabel();
            this.group_smaa = new GroupBoxCheckBoxTitle();
            this.comboSMAALevel = new ComboBox();
            this.comboSMAAQuality = new ComboBox();
            this.data_smaa = new DataGridView();
            this.group_fxaa = new GroupBoxCheckBoxTitle();
            this.comboFXAAQuality = new ComboBox();
            this.group_ao = new GroupBoxCheckBoxTitle();
            this.combo_ao_type = new ComboBox();
            this.combo_ao_quality = new ComboBox();
            this.group_aaf = new GroupBoxCheckBoxTitle();
            this.check_surface_format_opt = new CheckBox();
            this.group_aaa = new GroupBoxCheckBoxTitle();
            this.track_ai = new TrackBar();
            this.group_af = new GroupBoxCheckBoxTitle();
            this.check_mlaa = new CheckBox();
            this.group_taa = new GroupBoxCheckBoxTitle();
            this.check_windowed = new CheckBox();
            this.group_xfire = new GroupBoxCheckBoxTitle();
            this.combo_xfire_compat = new ComboBox();
            this.check_driver_cfx = new CheckBox();
            this.link_manage_profiles_cfx = new LinkLabel();
            this.group_tess = new GroupBoxCheckBoxTitle();
            this.group_osd_settings = new GroupBoxCheckBoxTitle();
            this.group_vsync = new GroupBoxCheckBoxTitle();
            this.text_refresh_rate = new TextBox();
            this.combo_driver = new ComboBox();
            this.check_driver_d3d = new CheckBox();
            this.check_driver_ogl = new CheckBox();
            this.link_manage_drivers = new LinkLabel();
            this.combo_launcher = new ComboBox();
            this.group_launcher = new GroupBox();
            this.text_launcher = new TextBox();
            this.link_launcher_browse = new LinkLabel();
            this.text_working_dir = new TextBox();
            this.link_home_browser = new LinkLabel();
            this.text_pre_script = new JsEdit();
            this.text_pos_script = new JsEdit();
            this.text_file_pre = new TextBox();
            this.text_file_pos = new TextBox();
            this.button_browse_pre_script = new Button();
            this.button_browse_pos_script = new Button();
            this.button_test_script_pre = new Button();
            this.button_test_script_pos = new Button();
            this.combo_template_pre = new ComboBox();
            this.combo_template_pos = new ComboBox();
            this.link_scripting_guide_pre = new LinkLabel();
            this.link_scripting_guide_pos = new LinkLabel();
            this.SuspendLayout();
            // 
            // menu_main
            // 
            this.menu_main.Items.AddRange(new ToolStripItem[] { this.tool_file, this.tool_profile, this.tool_help_menu });
            this.menu_main.Name = "menu_main";
            this.tool_file.Name = "tool_file";
            this.tool_file.Text = "File";
            this.tool_file.DropDownItems.AddRange(new ToolStripItem[] { this.tool_settings, this.tool_skin, this.toolTrans, this.tool_exit });
            this.tool_profile.Name = "tool_profile";
            this.tool_profile.Text = "Profile";
            this.tool_profile.DropDownItems.AddRange(new ToolStripItem[] { this.tool_apply, this.tool_add_to_favorites, this.tool_add_to_ao, this.tool_disable_api_monitoring, this.toolPurge });
            this.tool_help_menu.Name = "tool_help_menu";
            this.tool_help_menu.Text = "Help";
            this.tool_help_menu.DropDownItems.AddRange(new ToolStripItem[] { this.toolHelp, this.tool_link, this.tool_community });
            SetMenuItem(this.tool_apply, "tool_apply", "Apply", this.tool_apply_Click);
            SetMenuItem(this.tool_add_to_favorites, "tool_add_to_favorites", "Add to favorites", this.tool_add_to_favorites_Click);
            SetMenuItem(this.tool_add_to_ao, "tool_add_to_ao", "Add to AO list", this.tool_add_to_ao_Click);
            SetMenuItem(this.tool_disable_api_monitoring, "tool_disable_api_monitoring", "Disable API monitoring", this.tool_disable_api_monitoring_Click);
            SetMenuItem(this.toolPurge, "toolPurge", "Purge profiles", this.toolPurge_Click);
            SetMenuItem(this.tool_settings, "tool_settings", "Settings", this.tool_settings_Click);
            SetMenuItem(this.tool_skin, "tool_skin", "Skins", this.tool_skin_Click);
            SetMenuItem(this.toolTrans, "toolTrans", "Translation", this.toolTrans_Click);
            SetMenuItem(this.tool_exit, "tool_exit", "Exit", this.tool_exit_Click);
            SetMenuItem(this.toolHelp, "toolHelp", "Help", this.toolHelp_Click);
            SetMenuItem(this.tool_link, "tool_link", "Check for updates", this.tool_link_Click);
            SetMenuItem(this.tool_community, "tool_community", "Community", this.tool_community_Click);
            // 
            // ctx_tray
            // 
            this.ctx_tray.Items.AddRange(new ToolStripItem[] { this.tool_open, this.tool_favorites, this.tool_recent, this.ctx_updates, this.tool_tray_exit });
            this.tool_favorites.Name = "tool_favorites";
            this.tool_favorites.Text = "Favorites";
            this.tool_recent.Name = "tool_recent";
            this.tool_recent.Text = "Recently played";
            this.ctx_tray.Name = "ctx_tray";
            SetMenuItem(this.tool_open, "tool_open", "Open", this.tool_open_Click);
            SetMenuItem(this.ctx_updates, "ctx_updates", "Updates", this.ctx_updates_Click);
            SetMenuItem(this.tool_tray_exit, "tool_tray_exit", "Exit", this.tool_exit_Click);
            // 
            // notify_tray
            // 
            this.notify_tray.ContextMenuStrip = this.ctx_tray;
            this.notify_tray.Text = "RadeonPro";
            this.notify_tray.BalloonTipClicked += new EventHandler(this.notify_tray_BalloonTipClicked);
            this.notify_tray.DoubleClick += new EventHandler(this.notify_tray_DoubleClick);
            this.notify_tray.MouseDown += new MouseEventHandler(this.notify_tray_MouseDown);
            // 
            // list_profiles
            // 
            this.column_name.Name = "column_name";
            this.column_name.Tag = "column_name";
            this.column_name.Text = "Name";
            this.column_name.Width = 140;
            this.column_exe.Name = "column_exe";
            this.column_exe.Tag = "column_exe";
            this.column_exe.Text = "Executable";
            this.column_exe.Width = 140;
            this.column_triggers.Name = "column_triggers";
            this.column_triggers.Tag = "column_triggers";
            this.column_triggers.Text = "Triggers";
            this.column_triggers.Width = 60;
            this.list_profiles.Columns.AddRange(new ColumnHeader[] { this.column_name, this.column_exe, this.column_triggers });
            this.list_profiles.FullRowSelect = true;
            this.list_profiles.HideSelection = false;
            this.list_profiles.MultiSelect = false;
            this.list_profiles.Location = new Point(8, 56);
            this.list_profiles.Name = "list_profiles";
            this.list_profiles.Size = new Size(360, 420);
            this.list_profiles.View = View.Details;
            this.list_profiles.SelectedIndexChanged += new EventHandler(this.list_profiles_SelectedIndexChanged);
            this.list_profiles.KeyPress += new KeyPressEventHandler(this.list_profiles_KeyPress);
            this._textFilter.TextChanged += new EventHandler(this._textFilter_TextChanged);
            this._listFilter.Click += new EventHandler(this._listFilter_Click);
            this._buttonClearFilter.Click += new EventHandler(this._buttonClearFilter_Click);
            this.radio_scope_global.Location = new Point(380, 510);
            this.radio_scope_global.Name = "radio_scope_global";
            this.radio_scope_global.Size = new Size(120, 20);
            this.radio_scope_global.Text = "Global";
            this.radio_scope_global.CheckedChanged += new EventHandler(this.radio_scope_CheckedChanged);
            this.radio_scope_profile.Checked = true;
            this.radio_scope_profile.Location = new Point(510, 510);
            this.radio_scope_profile.Name = "radio_scope_profile";
            this.radio_scope_profile.Size = new Size(120, 20);
            this.radio_scope_profile.Text = "Profile";
            this.radio_scope_profile.CheckedChanged += new EventHandler(this.radio_scope_CheckedChanged);
            this._textFilter.Location = new Point(8, 30);
            this._textFilter.Name = "_textFilter";
            this._textFilter.Size = new Size(300, 20);
            this._buttonClearFilter.Location = new Point(312, 29);
            this._buttonClearFilter.Name = "_buttonClearFilter";
            this._buttonClearFilter.Size = new Size(56, 22);
            this._buttonClearFilter.Text = "X";
            this._listFilter.Location = new Point(8, 52);
            this._listFilter.Name = "_listFilter";
            this._listFilter.Size = new Size(300, 100);
            this._listFilter.Visible = false;
            this.label_current_profile.Location = new Point(8, 480);
            this.label_current_profile.Name = "label_current_profile";
            this.label_current_profile.Size = new Size(360, 18);
            this.label_current_settings.Location = new Point(8, 500);
            this.label_current_settings.Name = "label_current_settings";
            this.label_current_settings.Size = new Size(360, 60);
            this.button_save.Location = new Point(380, 540);
            this.button_save.Name = "button_save";
            this.button_save.Size = new Size(80, 18);
            this.button_save.Text = "Save";
            this.button_discard.Location = new Point(470, 540);
            this.button_discard.Name = "button_discard";
            this.button_discard.Size = new Size(80, 18);
            this.button_discard.Text = "Discard";
            this.picture_radeon.Location = new Point(720, 530);
            this.picture_radeon.Name = "picture_radeon";
            this.picture_radeon.Size = new Size(32, 32);
            this.picture_radeon.Click += new EventHandler(this.picture_radeon_Click);
            this.picture_donate.Location = new Point(680, 530);
            this.picture_donate.Name = "picture_donate";
            this.picture_donate.Size = new Size(32, 32);
            this.picture_donate.Click += new EventHandler(this.picture_donate_Click);
            this.link_changelog.Location = new Point(560, 540);
            this.link_changelog.Name = "linkLabel1";
            this.link_changelog.Size = new Size(110, 18);
            this.link_changelog.Text = "Change log";
            this.link_changelog.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_changelog_LinkClicked);
            // 
            // tabs
            // 
            this.tabs.Controls.AddRange(new Control[] { this.tab_aa, this.tab_effects, this.tab_driver, this.tab_launcher, this.tab_scripts });
            this.tabs.Location = new Point(376, 30);
            this.tabs.Name = "tabs";
            this.tabs.Size = new Size(400, 476);
            SetPage(this.tab_aa, "tab_aa", "Antialiasing");
            SetPage(this.tab_effects, "tab_effects", "Effects");
            SetPage(this.tab_driver, "tab_driver", "Driver");
            SetPage(this.tab_launcher, "tab_launcher", "Launcher");
            SetPage(this.tab_scripts, "tab_scripts", "Scripts");
            // 
            // tab_aa
            // 
            SetGroup(this.group_aa, "group_aa", "Antialiasing", 4, 4, 380, 190, this.group_aa_TitleCheckedChanged);
            this.group_aa.Controls.AddRange(new Control[] { this.comboAALevel, this.trackAALevel, this.label_aa_quality, this.label_aa_samples, this.radio_MS, this.radio_cfaa_edge, this.radio_cfaa_narrow, this.radio_cfaa_wide, this.combo_aa_profile, this.link_manage_profiles_aa });
            SetCombo(this.comboAALevel, "comboAALevel", 8, 22, this.comboAALevel_SelectedIndexChanged);
            this.comboAALevel.Items.AddRange(new object[] { "Use application settings", "Enhance application settings", "Override application settings" });
            this.trackAALevel.Location = new Point(180, 20);
            this.trackAALevel.Maximum = 7;
            this.trackAALevel.Name = "trackAALevel";
            this.trackAALevel.Size = new Size(190, 45);
            this.trackAALevel.Scroll += new EventHandler(this.trackAALevel_Scroll);
            SetLabel(this.label_aa_quality, "label_aa_quality", 8, 70);
            SetLabel(this.label_aa_samples, "label_aa_samples", 180, 70);
            SetRadio(this.radio_MS, "radio_MS", "Multisample", 8, 92);
            SetRadio(this.radio_cfaa_edge, "radio_cfaa_edge", "Edge detect", 180, 92);
            SetRadio(this.radio_cfaa_narrow, "radio_cfaa_narrow", "Narrow tent", 8, 114);
            SetRadio(this.radio_cfaa_wide, "radio_cfaa_wide", "Wide tent", 180, 114);
            SetCombo(this.combo_aa_profile, "combo_aa_profile", 8, 140, null);
            SetLink(this.link_manage_profiles_aa, "link_manage_profiles_aa", "Manage", 180, 143);
            this.link_manage_profiles_aa.Click += new EventHandler(this.link_manage_profiles_aa_Click);
            SetGroup(this.group_smaa, "group_smaa", "SMAA", 4, 198, 380, 160, this.group_smaa_TitleCheckedChanged);
            this.group_smaa.Controls.AddRange(new Control[] { this.comboSMAALevel, this.comboSMAAQuality, this.data_smaa });
            SetCombo(this.comboSMAALevel, "comboSMAALevel", 8, 22, this.comboSMAALevel_SelectedIndexChanged);
            this.comboSMAALevel.Items.AddRange(new object[] { "Low", "Medium", "High", "Ultra" });
            SetCombo(this.comboSMAAQuality, "comboSMAAQuality", 180, 22, this.comboSMAAQuality_SelectedIndexChanged);
            this.comboSMAAQuality.Items.AddRange(new object[] { "Default", "Low", "Medium", "High", "Ultra", "Custom" });
            this.data_smaa.AllowUserToAddRows = false;
            this.data_smaa.AllowUserToDeleteRows = false;
            this.data_smaa.ColumnCount = 2;
            this.data_smaa.Columns[0].ReadOnly = true;
            this.data_smaa.Location = new Point(8, 50);
            this.data_smaa.Name = "data_smaa";
            this.data_smaa.RowHeadersVisible = false;
            this.data_smaa.Size = new Size(364, 104);
            this.data_smaa.Rows.Add("SMAA_THRESHOLD", 0.1M);
            this.data_smaa.Rows.Add("SMAA_MAX_SEARCH_STEPS", 16M);
            this.data_smaa.Rows.Add("SMAA_MAX_SEARCH_STEPS_DIAG", 8M);
            this.data_smaa.Rows.Add("SMAA_CORNER_ROUNDING", 25M);
            this.data_smaa.CellValueChanged += new DataGridViewCellEventHandler(this.data_smaa_CellValueChanged);
            SetGroup(this.group_fxaa, "group_fxaa", "FXAA", 4, 362, 185, 56, this.group_fxaa_TitleCheckedChanged);
            this.group_fxaa.Controls.Add(this.comboFXAAQuality);
            SetCombo(this.comboFXAAQuality, "comboFXAAQuality", 8, 22, this.comboFXAAQuality_SelectedIndexChanged);
            this.comboFXAAQuality.Items.AddRange(new object[] { "Low", "Medium", "High", "Ultra" });
            SetGroup(this.group_aaa, "group_aaa", "Adaptive AA", 195, 362, 189, 56, this.group_aaa_TitleCheckedChanged);
            this.tab_aa.Controls.AddRange(new Control[] { this.group_aa, this.group_smaa, this.group_fxaa, this.group_aaa });
            // 
            // tab_effects
            // 
            SetGroup(this.group_ao, "group_ao", "Ambient occlusion", 4, 4, 380, 56, this.group_ao_TitleCheckedChanged);
            this.group_ao.Controls.AddRange(new Control[] { this.combo_ao_type, this.combo_ao_quality });
            SetCombo(this.combo_ao_type, "combo_ao_type", 8, 22, this.combo_ao_type_SelectedIndexChanged);
            this.combo_ao_type.Items.AddRange(new object[] { "SSAO", "HBAO", "HDAO" });
            SetCombo(this.combo_ao_quality, "combo_ao_quality", 180, 22, this.combo_ao_quality_SelectedIndexChanged);
            this.combo_ao_quality.Items.AddRange(new object[] { "Low", "Medium", "High" });
            SetGroup(this.group_aaf, "group_aaf", "Surface format", 4, 64, 185, 56, this.group_aaf_TitleCheckedChanged);
            this.group_aaf.Controls.Add(this.check_surface_format_opt);
            SetCheck(this.check_surface_format_opt, "check_surface_format_opt", "Optimize", 8, 22, this.check_surface_format_opt_Click);
            SetGroup(this.group_af, "group_af", "Anisotropic filtering", 195, 64, 189, 56, this.group_af_TitleCheckedChanged);
            this.group_af.Controls.Add(this.check_mlaa);
            SetCheck(this.check_mlaa, "check_mlaa", "MLAA", 8, 22, this.check_mlaa_Click);
            SetGroup(this.group_taa, "group_taa", "Temporal AA", 4, 124, 185, 56, this.group_taa_TitleCheckedChanged);
            this.group_taa.Controls.Add(this.check_windowed);
            SetCheck(this.check_windowed, "check_windowed", "Windowed", 8, 22, this.check_windowed_Click);
            SetGroup(this.group_tess, "group_tess", "Tessellation", 195, 124, 189, 56, this.group_tess_TitleCheckedChanged);
            this.group_tess.Controls.Add(this.track_ai);
            this.track_ai.Location = new Point(8, 18);
            this.track_ai.Maximum = 2;
            this.track_ai.Name = "track_ai";
            this.track_ai.Size = new Size(170, 45);
            this.track_ai.Scroll += new EventHandler(this.track_ai_Scroll);
            SetGroup(this.group_vsync, "group_vsync", "Vertical sync", 4, 184, 185, 56, this.group_vsync_TitleCheckedChanged);
            this.group_vsync.Controls.Add(this.text_refresh_rate);
            this.text_refresh_rate.Location = new Point(8, 22);
            this.text_refresh_rate.Name = "text_refresh_rate";
            this.text_refresh_rate.Size = new Size(80, 20);
            this.text_refresh_rate.TextChanged += new EventHandler(this.text_refresh_rate_TextChanged);
            SetGroup(this.group_osd_settings, "group_osd_settings", "On-screen display", 195, 184, 189, 56, this.group_osd_settings_TitleCheckedChanged);
            SetGroup(this.group_xfire, "group_xfire", "CrossFire", 4, 244, 380, 56, this.group_xfire_TitleCheckedChanged);
            this.group_xfire.Controls.AddRange(new Control[] { this.combo_xfire_compat, this.check_driver_cfx, this.link_manage_profiles_cfx });
            SetCombo(this.combo_xfire_compat, "combo_xfire_compat", 8, 22, null);
            SetCheck(this.check_driver_cfx, "check_driver_cfx", "Driver", 180, 22, this.check_driver_cfx_Click);
            SetLink(this.link_manage_profiles_cfx, "link_manage_profiles_cfx", "Manage", 280, 25);
            this.link_manage_profiles_cfx.Click += new EventHandler(this.link_manage_profiles_cfx_Click);
            this.tab_effects.Controls.AddRange(new Control[] { this.group_ao, this.group_aaf, this.group_af, this.group_taa, this.group_tess, this.group_vsync, this.group_osd_settings, this.group_xfire });
            // 
            // tab_driver
            // 
            SetCombo(this.combo_driver, "combo_driver", 8, 8, null);
            this.combo_driver.Width = 260;
            SetLink(this.link_manage_drivers, "link_manage_drivers", "Manage drivers", 276, 11);
            this.link_manage_drivers.Click += new EventHandler(this.link_manage_drivers_Click);
            SetCheck(this.check_driver_d3d, "check_driver_d3d", "Direct3D", 8, 36, this.check_driver_d3d_Click);
            SetCheck(this.check_driver_ogl, "check_driver_ogl", "OpenGL", 180, 36, this.check_driver_ogl_Click);
            this.tab_driver.Controls.AddRange(new Control[] { this.combo_driver, this.link_manage_drivers, this.check_driver_d3d, this.check_driver_ogl });
            // 
            // tab_launcher
            // 
            SetCombo(this.combo_launcher, "combo_launcher", 8, 8, this.combo_launcher_SelectedIndexChanged);
            this.combo_launcher.Items.AddRange(new object[] { "None", "Launcher", "Game", "Launcher and game" });
            this.group_launcher.Controls.AddRange(new Control[] { this.text_launcher, this.link_launcher_browse });
            this.group_launcher.Location = new Point(8, 36);
            this.group_launcher.Name = "group_launcher";
            this.group_launcher.Size = new Size(376, 52);
            this.group_launcher.Text = "Launcher";
            this.text_launcher.Location = new Point(8, 20);
            this.text_launcher.Name = "text_launcher";
            this.text_launcher.Size = new Size(280, 20);
            SetLink(this.link_launcher_browse, "link_launcher_browse", "Browse", 296, 23);
            this.link_launcher_browse.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_launcher_browse_LinkClicked);
            this.text_working_dir.Location = new Point(8, 96);
            this.text_working_dir.Name = "text_working_dir";
            this.text_working_dir.Size = new Size(288, 20);
            this.text_working_dir.TextChanged += new EventHandler(this.text_working_dir_TextChanged);
            SetLink(this.link_home_browser, "link_home_browser", "Working folder", 304, 99);
            this.link_home_browser.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_home_browser_LinkClicked);
            this.tab_launcher.Controls.AddRange(new Control[] { this.combo_launcher, this.group_launcher, this.text_working_dir, this.link_home_browser });
            // 
            // tab_scripts
            // 
            SetScript(this.text_pre_script, "text_pre_script", 4, this.text_pre_script_Leave);
            SetScript(this.text_pos_script, "text_pos_script", 234, this.text_pos_script_Leave);
            SetFileBox(this.text_file_pre, "text_file_pre", 160, this.text_file_pre_TextChanged);
            SetFileBox(this.text_file_pos, "text_file_pos", 390, this.text_file_pos_TextChanged);
            SetButton(this.button_browse_pre_script, "button_browse_pre_script", "...", 220, 160, this.button_browse_pre_script_Click);
            SetButton(this.button_browse_pos_script, "button_browse_pos_script", "...", 220, 390, this.button_browse_pos_script_Click);
            SetButton(this.button_test_script_pre, "button_test_script_pre", "Test", 260, 160, this.button_test_script_pre_Click);
            SetButton(this.button_test_script_pos, "button_test_script_pos", "Test", 260, 390, this.button_test_script_pos_Click);
            SetCombo(this.combo_template_pre, "combo_template_pre", 8, 186, this.combo_template_pre_SelectedIndexChanged);
            SetCombo(this.combo_template_pos, "combo_template_pos", 8, 416, this.combo_template_pos_SelectedIndexChanged);
            SetLink(this.link_scripting_guide_pre, "link_scripting_guide_pre", "Scripting guide", 180, 189);
            this.link_scripting_guide_pre.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_scripting_guide_pre_LinkClicked);
            SetLink(this.link_scripting_guide_pos, "link_scripting_guide_pos", "Scripting guide", 180, 419);
            this.link_scripting_guide_pos.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_scripting_guide_pos_LinkClicked);
            this.tab_scripts.Controls.AddRange(new Control[] { this.text_pre_script, this.text_pos_script, this.text_file_pre, this.text_file_pos, this.button_browse_pre_script, this.button_browse_pos_script, this.button_test_script_pre, this.button_test_script_pos, this.combo_template_pre, this.combo_template_pos, this.link_scripting_guide_pre, this.link_scripting_guide_pos });
            // 
            // BaseForm
            // 
            this.ClientSize = new Size(784, 566);
            this.Controls.AddRange(new Control[] { this._listFilter, this.tabs, this.list_profiles, this._textFilter, this._buttonClearFilter, this.label_current_profile, this.label_current_settings, this.radio_scope_global, this.radio_scope_profile, this.button_save, this.button_discard, this.picture_radeon, this.picture_donate, this.link_changelog, this.menu_main });
            this.MainMenuStrip = this.menu_main;
            this.Name = "BaseForm";
            this.Text = "RadeonPro";
            this.HelpRequested += new HelpEventHandler(this.BaseForm_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void SetMenuItem(ToolStripMenuItem item, string name, string text, EventHandler click)
        {
            item.Name = name;
            item.Text = text;
            item.Click += click;
        }

        private static void SetPage(TabPage page, string name, string text)
        {
            page.Name = name;
            page.Text = text;
            page.AutoScroll = true;
        }

        private static void SetGroup(GroupBoxCheckBoxTitle group, string name, string text, int x, int y, int width, int height, EventHandler titleChanged)
        {
            group.Name = name;
            group.Text = text;
            group.Location = new Point(x, y);
            group.Size = new Size(width, height);
            group.TitleCheckedChanged += titleChanged;
        }

        private static void SetCombo(ComboBox combo, string name, int x, int y, EventHandler changed)
        {
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(x, y);
            combo.Name = name;
            combo.Size = new Size(164, 21);
            if (changed != null)
                combo.SelectedIndexChanged += changed;
        }

        private void SetRadio(RadioButton radio, string name, string text, int x, int y)
        {
            radio.Location = new Point(x, y);
            radio.Name = name;
            radio.Size = new Size(164, 20);
            radio.Text = text;
            radio.CheckedChanged += new EventHandler(this.radio_aa_level_changed);
        }

        private static void SetCheck(CheckBox check, string name, string text, int x, int y, EventHandler click)
        {
            check.Location = new Point(x, y);
            check.Name = name;
            check.Size = new Size(96, 20);
            check.Text = text;
            check.Click += click;
        }

        private static void SetLabel(Label label, string name, int x, int y)
        {
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(164, 18);
        }

        private static void SetLink(LinkLabel link, string name, string text, int x, int y)
        {
            link.AutoSize = true;
            link.Location = new Point(x, y);
            link.Name = name;
            link.Text = text;
        }

        private static void SetButton(Button button, string name, string text, int x, int y, EventHandler click)
        {
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(36, 22);
            button.Text = text;
            button.Click += click;
        }

        private static void SetFileBox(TextBox box, string name, int y, EventHandler changed)
        {
            box.Location = new Point(8, y);
            box.Name = name;
            box.Size = new Size(206, 20);
            box.TextChanged += changed;
        }

        private static void SetScript(JsEdit editor, string name, int y, EventHandler leave)
        {
            editor.Location = new Point(8, y);
            editor.Name = name;
            editor.Size = new Size(372, 150);
            editor.Leave += leave;
        }
    }
}
