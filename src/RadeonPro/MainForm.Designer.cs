using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using System.IO;
using System.Text;

namespace RadeonPro
{
	public sealed partial class MainForm : Form
	{
		/// <summary>
		/// Builds the wizard layout; panels in Panel2 are all docked Fill, so only one shows at a
		/// time.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("");
			System.Windows.Forms.TreeNode rootNode = new System.Windows.Forms.TreeNode("Wizard", new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode4, treeNode5, treeNode6, treeNode7, treeNode8, treeNode9, treeNode10, treeNode11, treeNode12 });

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadeonPro.MainForm));

			this.ButtonPanel = new System.Windows.Forms.Panel();
			this.ButtonPanelSpacer = new System.Windows.Forms.Panel();
			this.CancelDialogButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.NextButton = new System.Windows.Forms.Button();
			this.PreviousButton = new System.Windows.Forms.Button();
			this.BottomSplitter = new System.Windows.Forms.Splitter();
			this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.TreePanel = new System.Windows.Forms.Panel();
			this.SectionTree = new System.Windows.Forms.TreeView();
			this.TreeSplitter = new System.Windows.Forms.Splitter();
			this.LogoPanel = new System.Windows.Forms.Panel();
			this.LogoPictureBox = new System.Windows.Forms.PictureBox();
			this.GeneralPanel = new System.Windows.Forms.Panel();
			this.ExtraProfileCheck = new System.Windows.Forms.CheckBox();
			this.TessellationCheck = new System.Windows.Forms.CheckBox();
			this.ProfileNoteLabel = new System.Windows.Forms.Label();
			this.ProfileComboLabel = new System.Windows.Forms.Label();
			this.ProfileCombo = new System.Windows.Forms.ComboBox();
			this.GeneralNoteLabel = new System.Windows.Forms.Label();
			this.FullScreenNoteLabel = new System.Windows.Forms.Label();
			this.FullScreenOptimizeCheck = new System.Windows.Forms.CheckBox();
			this.MipmapNoteLabel = new System.Windows.Forms.Label();
			this.MipmapGroup = new System.Windows.Forms.GroupBox();
			this.MipmapDefaultRadio = new System.Windows.Forms.RadioButton();
			this.MipmapTrilinearRadio = new System.Windows.Forms.RadioButton();
			this.MipmapBilinearRadio = new System.Windows.Forms.RadioButton();
			this.MipmapPointRadio = new System.Windows.Forms.RadioButton();
			this.MipmapNearestRadio = new System.Windows.Forms.RadioButton();
			this.MipmapOffRadio = new System.Windows.Forms.RadioButton();
			this.GeneralDescriptionLabel = new System.Windows.Forms.Label();
			this.GeneralTitleLabel = new System.Windows.Forms.Label();
			this.FastSyncCheck = new System.Windows.Forms.CheckBox();
			this.ToolsPanel = new System.Windows.Forms.Panel();
			this.RegistryAutoApplyCheck = new System.Windows.Forms.CheckBox();
			this.ToolsListView = new System.Windows.Forms.ListView();
			this.ToolsNameColumn = new System.Windows.Forms.ColumnHeader();
			this.ToolsValueColumn = new System.Windows.Forms.ColumnHeader();
			this.OverrideEnabledCheck = new System.Windows.Forms.CheckBox();
			this.ToolsDescriptionLabel = new System.Windows.Forms.Label();
			this.ToolsPictureBox = new System.Windows.Forms.PictureBox();
			this.ToolsTitleLabel = new System.Windows.Forms.Label();
			this.ExtraExecutablesPanel = new System.Windows.Forms.Panel();
			this.RefreshExecutablesButton = new System.Windows.Forms.Button();
			this.ExtraExecutablesButton = new System.Windows.Forms.Button();
			this.ExtraExecutablesList = new System.Windows.Forms.ListView();
			this.ExtraExecutablesColumn = new System.Windows.Forms.ColumnHeader();
			this.BrowseExtraExecutableButton = new System.Windows.Forms.Button();
			this.ExtraExecutableBox = new System.Windows.Forms.TextBox();
			this.ExtraExecutableLabel = new System.Windows.Forms.Label();
			this.ExtraExecutablesDescriptionLabel = new System.Windows.Forms.Label();
			this.ExtraExecutablesTitleLabel = new System.Windows.Forms.Label();
			this.LauncherPanel = new System.Windows.Forms.Panel();
			this.BrowseExtraOptionsButton = new System.Windows.Forms.Button();
			this.ExtraOptionsLabel = new System.Windows.Forms.Label();
			this.ExtraOptionsBox = new System.Windows.Forms.TextBox();
			this.LauncherNoteLabel = new System.Windows.Forms.Label();
			this.LauncherMethodCombo = new System.Windows.Forms.ComboBox();
			this.LauncherMethodLabel = new System.Windows.Forms.Label();
			this.BrowseLauncherButton = new System.Windows.Forms.Button();
			this.LauncherBox = new System.Windows.Forms.TextBox();
			this.LauncherLabel = new System.Windows.Forms.Label();
			this.LauncherDescriptionLabel = new System.Windows.Forms.Label();
			this.LauncherTitleLabel = new System.Windows.Forms.Label();
			this.EffectsPanel = new System.Windows.Forms.Panel();
			this.MlaaNoteLabel = new System.Windows.Forms.Label();
			this.MlaaTemporalCheck = new System.Windows.Forms.CheckBox();
			this.EffectsIntroLabel = new System.Windows.Forms.Label();
			this.MlaaGroup = new System.Windows.Forms.GroupBox();
			this.MlaaMediumRadio = new System.Windows.Forms.RadioButton();
			this.MlaaLowRadio = new System.Windows.Forms.RadioButton();
			this.MlaaHighRadio = new System.Windows.Forms.RadioButton();
			this.MlaaDefaultRadio = new System.Windows.Forms.RadioButton();
			this.ShaderLevelCombo = new System.Windows.Forms.ComboBox();
			this.ForceTripleBufferCheck = new System.Windows.Forms.CheckBox();
			this.ShaderLevelEnabledCheck = new System.Windows.Forms.CheckBox();
			this.ShaderLevelNoteLabel = new System.Windows.Forms.Label();
			this.ShadowGroup = new System.Windows.Forms.GroupBox();
			this.ShadowDefaultRadio = new System.Windows.Forms.RadioButton();
			this.ShadowLowRadio = new System.Windows.Forms.RadioButton();
			this.ShadowOffRadio = new System.Windows.Forms.RadioButton();
			this.ShadowMediumRadio = new System.Windows.Forms.RadioButton();
			this.ShadowHighRadio = new System.Windows.Forms.RadioButton();
			this.ReflectionGroup = new System.Windows.Forms.GroupBox();
			this.ReflectionDefaultRadio = new System.Windows.Forms.RadioButton();
			this.ReflectionLowRadio = new System.Windows.Forms.RadioButton();
			this.ReflectionMediumRadio = new System.Windows.Forms.RadioButton();
			this.ReflectionHighRadio = new System.Windows.Forms.RadioButton();
			this.EffectsDescriptionLabel = new System.Windows.Forms.Label();
			this.EffectsTitleLabel = new System.Windows.Forms.Label();
			this.TexturePanel = new System.Windows.Forms.Panel();
			this.LodBiasValueLabel = new System.Windows.Forms.Label();
			this.LodBiasTrackBar = new System.Windows.Forms.TrackBar();
			this.LodBiasEnabledCheck = new System.Windows.Forms.CheckBox();
			this.TextureOptionACheck = new System.Windows.Forms.CheckBox();
			this.TextureOptionBCheck = new System.Windows.Forms.CheckBox();
			this.TextureNoteLabel = new System.Windows.Forms.Label();
			this.TextureGroup = new System.Windows.Forms.GroupBox();
			this.TextureDefaultRadio = new System.Windows.Forms.RadioButton();
			this.TextureLowRadio = new System.Windows.Forms.RadioButton();
			this.TextureMediumRadio = new System.Windows.Forms.RadioButton();
			this.TextureHighRadio = new System.Windows.Forms.RadioButton();
			this.TextureHighestRadio = new System.Windows.Forms.RadioButton();
			this.FilterGroup = new System.Windows.Forms.GroupBox();
			this.FilterDefaultRadio = new System.Windows.Forms.RadioButton();
			this.Filter16xRadio = new System.Windows.Forms.RadioButton();
			this.Filter8xRadio = new System.Windows.Forms.RadioButton();
			this.Filter4xRadio = new System.Windows.Forms.RadioButton();
			this.Filter2xRadio = new System.Windows.Forms.RadioButton();
			this.FilterOffRadio = new System.Windows.Forms.RadioButton();
			this.TextureDescriptionLabel = new System.Windows.Forms.Label();
			this.TextureTitleLabel = new System.Windows.Forms.Label();
			this.QualityPanel = new System.Windows.Forms.Panel();
			this.MlaaEnabledCheck = new System.Windows.Forms.CheckBox();
			this.ExeProfileCombo = new System.Windows.Forms.ComboBox();
			this.ExeProfileLabel = new System.Windows.Forms.Label();
			this.QualityProfileNoteLabel = new System.Windows.Forms.Label();
			this.QualityNoteLabel = new System.Windows.Forms.Label();
			this.SuperSamplingGroup = new System.Windows.Forms.GroupBox();
			this.SuperSamplingDefaultRadio = new System.Windows.Forms.RadioButton();
			this.SuperSamplingLowRadio = new System.Windows.Forms.RadioButton();
			this.SuperSamplingMediumRadio = new System.Windows.Forms.RadioButton();
			this.SuperSamplingHighRadio = new System.Windows.Forms.RadioButton();
			this.AnisotropicGroup = new System.Windows.Forms.GroupBox();
			this.AnisotropicDefaultRadio = new System.Windows.Forms.RadioButton();
			this.AnisotropicOffRadio = new System.Windows.Forms.RadioButton();
			this.AnisotropicLowRadio = new System.Windows.Forms.RadioButton();
			this.AnisotropicMediumRadio = new System.Windows.Forms.RadioButton();
			this.AnisotropicHighRadio = new System.Windows.Forms.RadioButton();
			this.TextureFilterGroup = new System.Windows.Forms.GroupBox();
			this.VsyncAdaptiveRadio = new System.Windows.Forms.RadioButton();
			this.TextureFilterDefaultRadio = new System.Windows.Forms.RadioButton();
			this.TextureOptimizedRadio = new System.Windows.Forms.RadioButton();
			this.TexturePerformanceRadio = new System.Windows.Forms.RadioButton();
			this.TextureQualityRadio = new System.Windows.Forms.RadioButton();
			this.TextureBalancedRadio = new System.Windows.Forms.RadioButton();
			this.VsyncOnRadio = new System.Windows.Forms.RadioButton();
			this.QualityDescriptionLabel = new System.Windows.Forms.Label();
			this.QualityTitleLabel = new System.Windows.Forms.Label();
			this.ExecutablePanel = new System.Windows.Forms.Panel();
			this.ExecutableBrowserPanel = new System.Windows.Forms.Panel();
			this.ExecutableSpinner = new RadeonPro.Spinner();
			this.ExecutableBrowserLabel = new System.Windows.Forms.Label();
			this.ExecutableListView = new RadeonPro.Controls.MyListView();
			this.ExecutablePictureBox = new System.Windows.Forms.PictureBox();
			this.ExecutableFolderTree = new RadeonPro.OwnerDrawTreeView();
			this.BrowseFoldersButton = new System.Windows.Forms.Button();
			this.ExecutableIconPanel = new System.Windows.Forms.Panel();
			this.ExecutableIconNoteLabel = new System.Windows.Forms.Label();
			this.ExecutableIconList = new System.Windows.Forms.ListView();
			this.ArgumentsBox = new System.Windows.Forms.TextBox();
			this.ArgumentsLabel = new System.Windows.Forms.Label();
			this.ProfileNameBox = new System.Windows.Forms.TextBox();
			this.ProfileNameLabel = new System.Windows.Forms.Label();
			this.RunningProgramsButton = new System.Windows.Forms.Button();
			this.BrowseExecutableButton = new System.Windows.Forms.Button();
			this.ExecutablePathBox = new System.Windows.Forms.TextBox();
			this.ExecutablePathLabel = new System.Windows.Forms.Label();
			this.ExecutableDescriptionLabel = new System.Windows.Forms.Label();
			this.ExecutableTitleLabel = new System.Windows.Forms.Label();
			this.WelcomePanel = new System.Windows.Forms.Panel();
			this.StartupCheck = new System.Windows.Forms.CheckBox();
			this.WelcomeDescriptionLabel = new System.Windows.Forms.Label();
			this.WelcomeTitleLabel = new System.Windows.Forms.Label();
			this.FeatureFlagsPanel = new System.Windows.Forms.Panel();
			this.CoreList = new System.Windows.Forms.CheckedListBox();
			this.SharpenOverrideCheck = new System.Windows.Forms.CheckBox();
			this.FeatureFlagsLabel = new System.Windows.Forms.Label();
			this.FeatureFlagsDescriptionLabel = new System.Windows.Forms.Label();
			this.FeatureFlagsTitleLabel = new System.Windows.Forms.Label();
			this.ExtraSettingsPanel = new System.Windows.Forms.Panel();
			this.SpoofApplyButton = new System.Windows.Forms.Button();
			this.SpoofIdBox = new System.Windows.Forms.TextBox();
			this.SpoofIdLabel = new System.Windows.Forms.Label();
			this.SpoofEntryCombo = new System.Windows.Forms.ComboBox();
			this.SpoofEntryLabel = new System.Windows.Forms.Label();
			this.SpoofEnabledCheck = new System.Windows.Forms.CheckBox();
			this.SpoofNoteLabel = new System.Windows.Forms.Label();
			this.FrameLimitCombo = new System.Windows.Forms.ComboBox();
			this.FrameLimitLabel = new System.Windows.Forms.Label();
			this.FrameLimitNoteLabel = new System.Windows.Forms.Label();
			this.SuperSamplingSmoothCheck = new System.Windows.Forms.CheckBox();
			this.ExtraSettingsDescriptionLabel = new System.Windows.Forms.Label();
			this.ExtraSettingsTitleLabel = new System.Windows.Forms.Label();
			this.OptimizationPanel = new System.Windows.Forms.Panel();
			this.AsyncComputeCheck = new System.Windows.Forms.CheckBox();
			this.OptimizationNoteLabel = new System.Windows.Forms.Label();
			this.ShaderCacheCheck = new System.Windows.Forms.CheckBox();
			this.ThreadedOptimizationCheck = new System.Windows.Forms.CheckBox();
			this.ShaderDiskCacheCheck = new System.Windows.Forms.CheckBox();
			this.ShaderCacheNoteLabel = new System.Windows.Forms.Label();
			this.OptimizationsDisabledCheck = new System.Windows.Forms.CheckBox();
			this.OptimizationDescriptionLabel = new System.Windows.Forms.Label();
			this.SpoofStatusLabel = new System.Windows.Forms.Label();
			this.SharpenGroup = new System.Windows.Forms.GroupBox();
			this.SharpenLowRadio = new System.Windows.Forms.RadioButton();
			this.SharpenMediumRadio = new System.Windows.Forms.RadioButton();
			this.SharpenHighRadio = new System.Windows.Forms.RadioButton();
			this.SharpenDefaultRadio = new System.Windows.Forms.RadioButton();
			this.SharpenEnabledCheck = new System.Windows.Forms.CheckBox();
			this.SharpenDescriptionLabel = new System.Windows.Forms.Label();
			this.OptimizationTitleLabel = new System.Windows.Forms.Label();
			this.HintToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.StandardOptionPanel = new System.Windows.Forms.Panel();
			this.AntialiasModeOffRadio = new System.Windows.Forms.RadioButton();
			this.AntialiasModeOnRadio = new System.Windows.Forms.RadioButton();
			this.StandardDetailPanel = new System.Windows.Forms.Panel();
			this.MlaaOptionPanel = new System.Windows.Forms.Panel();
			this.MlaaSectionLabel = new System.Windows.Forms.Label();
			this.MlaaDetailPanel = new System.Windows.Forms.Panel();
			this.AdvancedCaptionLabel = new System.Windows.Forms.Label();
			this.AdvancedHintLabel = new System.Windows.Forms.Label();
			this.AdvancedNoteLabel = new System.Windows.Forms.Label();
			this.LowLatencyCheck = new System.Windows.Forms.CheckBox();
			this.ButtonPanel.SuspendLayout();
			this.MainSplitContainer.Panel1.SuspendLayout();
			this.MainSplitContainer.Panel2.SuspendLayout();
			this.MainSplitContainer.SuspendLayout();
			this.TreePanel.SuspendLayout();
			this.LogoPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
			this.GeneralPanel.SuspendLayout();
			this.MipmapGroup.SuspendLayout();
			this.ToolsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ToolsPictureBox)).BeginInit();
			this.ExtraExecutablesPanel.SuspendLayout();
			this.LauncherPanel.SuspendLayout();
			this.EffectsPanel.SuspendLayout();
			this.MlaaGroup.SuspendLayout();
			this.ShadowGroup.SuspendLayout();
			this.ReflectionGroup.SuspendLayout();
			this.TexturePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LodBiasTrackBar)).BeginInit();
			this.TextureGroup.SuspendLayout();
			this.FilterGroup.SuspendLayout();
			this.QualityPanel.SuspendLayout();
			this.SuperSamplingGroup.SuspendLayout();
			this.AnisotropicGroup.SuspendLayout();
			this.TextureFilterGroup.SuspendLayout();
			this.ExecutablePanel.SuspendLayout();
			this.ExecutableBrowserPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExecutablePictureBox)).BeginInit();
			this.ExecutableIconPanel.SuspendLayout();
			this.WelcomePanel.SuspendLayout();
			this.FeatureFlagsPanel.SuspendLayout();
			this.ExtraSettingsPanel.SuspendLayout();
			this.OptimizationPanel.SuspendLayout();
			this.SharpenGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.ButtonPanelSpacer);
			this.ButtonPanel.Controls.Add(this.CancelDialogButton);
			this.ButtonPanel.Controls.Add(this.OkButton);
			this.ButtonPanel.Controls.Add(this.NextButton);
			this.ButtonPanel.Controls.Add(this.PreviousButton);
			this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ButtonPanel.Location = new System.Drawing.Point(0, 591);
			this.ButtonPanel.Name = "ir";
			this.ButtonPanel.Size = new System.Drawing.Size(885, 57);
			this.ButtonPanel.TabIndex = 0;
			// 
			// ButtonPanelSpacer
			// 
			this.ButtonPanelSpacer.BackColor = System.Drawing.Color.Black;
			this.ButtonPanelSpacer.Location = new System.Drawing.Point(0, 0);
			this.ButtonPanelSpacer.Name = "me";
			this.ButtonPanelSpacer.Size = new System.Drawing.Size(227, 57);
			this.ButtonPanelSpacer.TabIndex = 4;
			// 
			// CancelDialogButton
			// 
			this.CancelDialogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelDialogButton.Location = new System.Drawing.Point(753, 10);
			this.CancelDialogButton.Name = "iv";
			this.CancelDialogButton.Size = new System.Drawing.Size(120, 34);
			this.CancelDialogButton.TabIndex = 3;
			this.CancelDialogButton.Text = "Cancel";
			this.CancelDialogButton.UseVisualStyleBackColor = true;
			this.CancelDialogButton.Click += new System.EventHandler(this.HandleCancelClick);
			// 
			// OkButton
			// 
			this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkButton.Location = new System.Drawing.Point(618, 10);
			this.OkButton.Name = "iw";
			this.OkButton.Size = new System.Drawing.Size(120, 34);
			this.OkButton.TabIndex = 2;
			this.OkButton.Text = "Save to Registry";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.HandleOkClick);
			// 
			// NextButton
			// 
			this.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.NextButton.Location = new System.Drawing.Point(483, 10);
			this.NextButton.Name = "ix";
			this.NextButton.Size = new System.Drawing.Size(120, 34);
			this.NextButton.TabIndex = 1;
			this.NextButton.Text = "Next";
			this.NextButton.UseVisualStyleBackColor = true;
			this.NextButton.Click += new System.EventHandler(this.HandleNextClick);
			// 
			// PreviousButton
			// 
			this.PreviousButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.PreviousButton.Location = new System.Drawing.Point(347, 10);
			this.PreviousButton.Name = "iy";
			this.PreviousButton.Size = new System.Drawing.Size(120, 35);
			this.PreviousButton.TabIndex = 0;
			this.PreviousButton.Text = "Back";
			this.PreviousButton.UseVisualStyleBackColor = true;
			this.PreviousButton.Click += new System.EventHandler(this.HandlePreviousClick);
			// 
			// BottomSplitter
			// 
			this.BottomSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomSplitter.Enabled = false;
			this.BottomSplitter.Location = new System.Drawing.Point(0, 588);
			this.BottomSplitter.Name = "it";
			this.BottomSplitter.Size = new System.Drawing.Size(885, 3);
			this.BottomSplitter.TabIndex = 1;
			this.BottomSplitter.TabStop = false;
			this.BottomSplitter.Visible = false;
			// 
			// MainSplitContainer
			// 
			this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.MainSplitContainer.IsSplitterFixed = true;
			this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.MainSplitContainer.Name = "iu";
			// 
			// MainSplitContainer.Panel1
			// 
			this.MainSplitContainer.Panel1.Controls.Add(this.TreePanel);
			this.MainSplitContainer.Panel1.Controls.Add(this.TreeSplitter);
			this.MainSplitContainer.Panel1.Controls.Add(this.LogoPanel);
			// 
			// MainSplitContainer.Panel2
			// 
			this.MainSplitContainer.Panel2.Controls.Add(this.ExecutablePanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.WelcomePanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.FeatureFlagsPanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.ExtraSettingsPanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.OptimizationPanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.GeneralPanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.ToolsPanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.ExtraExecutablesPanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.LauncherPanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.EffectsPanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.TexturePanel);
			this.MainSplitContainer.Panel2.Controls.Add(this.QualityPanel);
			this.MainSplitContainer.Size = new System.Drawing.Size(885, 588);
			this.MainSplitContainer.SplitterDistance = 227;
			this.MainSplitContainer.TabIndex = 2;
			// 
			// TreePanel
			// 
			this.TreePanel.BackColor = System.Drawing.Color.Black;
			this.TreePanel.Controls.Add(this.SectionTree);
			this.TreePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreePanel.ForeColor = System.Drawing.Color.White;
			this.TreePanel.Location = new System.Drawing.Point(0, 353);
			this.TreePanel.Name = "iz";
			this.TreePanel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.TreePanel.Size = new System.Drawing.Size(227, 235);
			this.TreePanel.TabIndex = 2;
			// 
			// SectionTree
			// 
			this.SectionTree.BackColor = System.Drawing.Color.Black;
			this.SectionTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SectionTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SectionTree.ForeColor = System.Drawing.Color.PeachPuff;
			this.SectionTree.FullRowSelect = true;
			this.SectionTree.HideSelection = false;
			this.SectionTree.Indent = 8;
			this.SectionTree.ItemHeight = 16;
			this.SectionTree.LineColor = System.Drawing.Color.White;
			this.SectionTree.Location = new System.Drawing.Point(0, 10);
			this.SectionTree.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.SectionTree.Name = "jd";
			treeNode1.Name = "";
			treeNode1.Text = "Getting started";
			treeNode2.Name = "";
			treeNode2.Text = "Scanning";
			treeNode3.Name = "";
			treeNode3.Text = "";
			treeNode4.Name = "";
			treeNode4.Text = "";
			treeNode5.Name = "";
			treeNode5.Text = "";
			treeNode6.Name = "";
			treeNode6.Text = "";
			treeNode7.Name = "";
			treeNode7.Text = "";
			treeNode8.Name = "";
			treeNode8.Text = "";
			treeNode9.Name = "";
			treeNode9.Text = "Done";
			treeNode10.Name = "";
			treeNode10.Text = "";
			treeNode11.Name = "";
			treeNode11.Text = "";
			treeNode12.Name = "";
			treeNode12.Text = "User profiles";
			rootNode.Name = "";
			rootNode.Text = "";
			this.SectionTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            rootNode});
			this.SectionTree.ShowLines = false;
			this.SectionTree.ShowPlusMinus = false;
			this.SectionTree.ShowRootLines = false;
			this.SectionTree.Size = new System.Drawing.Size(227, 225);
			this.SectionTree.TabIndex = 1;
			this.SectionTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.HandleTreeViewBeforeSelect);
			this.SectionTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.HandleTreeViewAfterSelect);
			// 
			// TreeSplitter
			// 
			this.TreeSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.TreeSplitter.Enabled = false;
			this.TreeSplitter.Location = new System.Drawing.Point(0, 350);
			this.TreeSplitter.Name = "ja";
			this.TreeSplitter.Size = new System.Drawing.Size(227, 3);
			this.TreeSplitter.TabIndex = 1;
			this.TreeSplitter.TabStop = false;
			this.TreeSplitter.Visible = false;
			// 
			// LogoPanel
			// 
			this.LogoPanel.Controls.Add(this.LogoPictureBox);
			this.LogoPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.LogoPanel.Location = new System.Drawing.Point(0, 0);
			this.LogoPanel.Name = "jb";
			this.LogoPanel.Size = new System.Drawing.Size(227, 350);
			this.LogoPanel.TabIndex = 0;
			// 
			// LogoPictureBox
			// 
			this.LogoPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LogoPictureBox.Image = global::RadeonPro.ImageResources.GetSettingsBitmap();
			this.LogoPictureBox.InitialImage = global::RadeonPro.ImageResources.GetSettingsBitmap();
			this.LogoPictureBox.Location = new System.Drawing.Point(0, 0);
			this.LogoPictureBox.Name = "jc";
			this.LogoPictureBox.Size = new System.Drawing.Size(227, 350);
			this.LogoPictureBox.TabIndex = 3;
			this.LogoPictureBox.TabStop = false;
			// 
			// GeneralPanel
			// 
			this.GeneralPanel.Controls.Add(this.ExtraProfileCheck);
			this.GeneralPanel.Controls.Add(this.TessellationCheck);
			this.GeneralPanel.Controls.Add(this.ProfileNoteLabel);
			this.GeneralPanel.Controls.Add(this.ProfileComboLabel);
			this.GeneralPanel.Controls.Add(this.ProfileCombo);
			this.GeneralPanel.Controls.Add(this.GeneralNoteLabel);
			this.GeneralPanel.Controls.Add(this.FullScreenNoteLabel);
			this.GeneralPanel.Controls.Add(this.FullScreenOptimizeCheck);
			this.GeneralPanel.Controls.Add(this.MipmapNoteLabel);
			this.GeneralPanel.Controls.Add(this.MipmapGroup);
			this.GeneralPanel.Controls.Add(this.GeneralDescriptionLabel);
			this.GeneralPanel.Controls.Add(this.GeneralTitleLabel);
			this.GeneralPanel.Controls.Add(this.FastSyncCheck);
			this.GeneralPanel.Controls.Add(this.LowLatencyCheck);
			this.GeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GeneralPanel.Location = new System.Drawing.Point(0, 0);
			this.GeneralPanel.Name = "iq";
			this.GeneralPanel.Size = new System.Drawing.Size(654, 588);
			this.GeneralPanel.TabIndex = 50;
			// 
			// ExtraProfileCheck
			// 
			this.ExtraProfileCheck.AutoSize = true;
			this.ExtraProfileCheck.Location = new System.Drawing.Point(48, 388);
			this.ExtraProfileCheck.Name = "ql";
			this.ExtraProfileCheck.Size = new System.Drawing.Size(476, 17);
			this.ExtraProfileCheck.TabIndex = 12;
			this.ExtraProfileCheck.Text = "Generate Wolfman model-specific profile if unknown external GPU is detected";
			this.ExtraProfileCheck.UseVisualStyleBackColor = true;
			// 
			// TessellationCheck
			// 
			this.TessellationCheck.AutoSize = true;
			this.TessellationCheck.Location = new System.Drawing.Point(48, 340);
			this.TessellationCheck.Name = "nr";
			this.TessellationCheck.Size = new System.Drawing.Size(508, 17);
			this.TessellationCheck.TabIndex = 10;
			this.TessellationCheck.Text = "Generate \"generic APD\" profiles for systems without hybrid graphics in user config" +
    "uration";
			this.TessellationCheck.UseVisualStyleBackColor = true;
			// 
			// ProfileNoteLabel
			// 
			this.ProfileNoteLabel.Location = new System.Drawing.Point(31, 543);
			this.ProfileNoteLabel.Name = "nc";
			this.ProfileNoteLabel.Size = new System.Drawing.Size(578, 35);
			this.ProfileNoteLabel.TabIndex = 9;
			this.ProfileNoteLabel.Text = "Per profile setting, options set to \"(None)\" will be removed from ATI\'s shared con" +
    "figuration and saved to RadeonPro\'s user profile instead.";
			// 
			// ProfileComboLabel
			// 
			this.ProfileComboLabel.AutoSize = true;
			this.ProfileComboLabel.Location = new System.Drawing.Point(31, 510);
			this.ProfileComboLabel.Name = "nd";
			this.ProfileComboLabel.Size = new System.Drawing.Size(193, 13);
			this.ProfileComboLabel.TabIndex = 8;
			this.ProfileComboLabel.Text = "App Specific Settings global override";
			// 
			// ProfileCombo
			// 
			this.ProfileCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ProfileCombo.FormattingEnabled = true;
			this.ProfileCombo.Location = new System.Drawing.Point(300, 507);
			this.ProfileCombo.Name = "ne";
			this.ProfileCombo.Size = new System.Drawing.Size(305, 21);
			this.ProfileCombo.Sorted = true;
			this.ProfileCombo.TabIndex = 7;
			this.ProfileCombo.SelectedIndexChanged += new System.EventHandler(this.HandleProfileComboSelectedIndexChanged);
			// 
			// GeneralNoteLabel
			// 
			this.GeneralNoteLabel.Location = new System.Drawing.Point(13, 424);
			this.GeneralNoteLabel.Name = "ms";
			this.GeneralNoteLabel.Size = new System.Drawing.Size(615, 73);
			this.GeneralNoteLabel.TabIndex = 6;
			this.GeneralNoteLabel.Text = "CrossFire Frame Rate Target Control (Frame Pacing) introduced in driver version " +
    "15.7 is a leftover experimental feature and causes choppy playback for any non-t" +
    "rivial 3D app.";
			// 
			// FullScreenNoteLabel
			// 
			this.FullScreenNoteLabel.AutoSize = true;
			this.FullScreenNoteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FullScreenNoteLabel.Location = new System.Drawing.Point(368, 269);
			this.FullScreenNoteLabel.Name = "mt";
			this.FullScreenNoteLabel.Size = new System.Drawing.Size(187, 13);
			this.FullScreenNoteLabel.TabIndex = 5;
			this.FullScreenNoteLabel.Text = "(requires Windows Vista or newer)";
			// 
			// FullScreenOptimizeCheck
			// 
			this.FullScreenOptimizeCheck.AutoSize = true;
			this.FullScreenOptimizeCheck.Location = new System.Drawing.Point(371, 237);
			this.FullScreenOptimizeCheck.Name = "mu";
			this.FullScreenOptimizeCheck.Size = new System.Drawing.Size(116, 17);
			this.FullScreenOptimizeCheck.TabIndex = 4;
			this.FullScreenOptimizeCheck.Text = "Borderless";
			this.FullScreenOptimizeCheck.UseVisualStyleBackColor = true;
			// 
			// MipmapNoteLabel
			// 
			this.MipmapNoteLabel.Location = new System.Drawing.Point(360, 148);
			this.MipmapNoteLabel.Name = "mv";
			this.MipmapNoteLabel.Size = new System.Drawing.Size(249, 78);
			this.MipmapNoteLabel.TabIndex = 3;
			this.MipmapNoteLabel.Text = "Note that this settings may lead to unsupported configurations on several hardwa" +
    "re-software configurations; Please consult our Support section if in doubt.";
			// 
			// MipmapGroup
			// 
			this.MipmapGroup.Controls.Add(this.MipmapDefaultRadio);
			this.MipmapGroup.Controls.Add(this.MipmapTrilinearRadio);
			this.MipmapGroup.Controls.Add(this.MipmapBilinearRadio);
			this.MipmapGroup.Controls.Add(this.MipmapPointRadio);
			this.MipmapGroup.Controls.Add(this.MipmapNearestRadio);
			this.MipmapGroup.Controls.Add(this.MipmapOffRadio);
			this.MipmapGroup.Location = new System.Drawing.Point(16, 146);
			this.MipmapGroup.Name = "mw";
			this.MipmapGroup.Size = new System.Drawing.Size(336, 182);
			this.MipmapGroup.TabIndex = 2;
			this.MipmapGroup.TabStop = false;
			this.MipmapGroup.Text = "File System Cache (advanced)";
			// 
			// MipmapDefaultRadio
			// 
			this.MipmapDefaultRadio.AutoSize = true;
			this.MipmapDefaultRadio.Checked = true;
			this.MipmapDefaultRadio.Location = new System.Drawing.Point(13, 21);
			this.MipmapDefaultRadio.Name = "nn";
			this.MipmapDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.MipmapDefaultRadio.TabIndex = 5;
			this.MipmapDefaultRadio.TabStop = true;
			this.MipmapDefaultRadio.Text = "Nothing (default)";
			this.MipmapDefaultRadio.UseVisualStyleBackColor = true;
			// 
			// MipmapTrilinearRadio
			// 
			this.MipmapTrilinearRadio.AutoSize = true;
			this.MipmapTrilinearRadio.Location = new System.Drawing.Point(13, 141);
			this.MipmapTrilinearRadio.Name = "mx";
			this.MipmapTrilinearRadio.Size = new System.Drawing.Size(66, 17);
			this.MipmapTrilinearRadio.TabIndex = 4;
			this.MipmapTrilinearRadio.Text = "Force Lazy access to Writing back";
			this.MipmapTrilinearRadio.UseVisualStyleBackColor = true;
			// 
			// MipmapBilinearRadio
			// 
			this.MipmapBilinearRadio.AutoSize = true;
			this.MipmapBilinearRadio.Location = new System.Drawing.Point(13, 117);
			this.MipmapBilinearRadio.Name = "my";
			this.MipmapBilinearRadio.Size = new System.Drawing.Size(59, 17);
			this.MipmapBilinearRadio.TabIndex = 3;
			this.MipmapBilinearRadio.Text = "Force Write Combining (with associated cache invalidation)";
			this.MipmapBilinearRadio.UseVisualStyleBackColor = true;
			// 
			// MipmapPointRadio
			// 
			this.MipmapPointRadio.AutoSize = true;
			this.MipmapPointRadio.Location = new System.Drawing.Point(13, 93);
			this.MipmapPointRadio.Name = "mz";
			this.MipmapPointRadio.Size = new System.Drawing.Size(151, 17);
			this.MipmapPointRadio.TabIndex = 2;
			this.MipmapPointRadio.Text = "Force Write-back (most efficient with Windows 7)";
			this.MipmapPointRadio.UseVisualStyleBackColor = true;
			// 
			// MipmapNearestRadio
			// 
			this.MipmapNearestRadio.AutoSize = true;
			this.MipmapNearestRadio.Location = new System.Drawing.Point(13, 69);
			this.MipmapNearestRadio.Name = "na";
			this.MipmapNearestRadio.Size = new System.Drawing.Size(114, 17);
			this.MipmapNearestRadio.TabIndex = 1;
			this.MipmapNearestRadio.Text = "Force Write-through (most efficient with Windows XP)";
			this.MipmapNearestRadio.UseVisualStyleBackColor = true;
			// 
			// MipmapOffRadio
			// 
			this.MipmapOffRadio.AutoSize = true;
			this.MipmapOffRadio.Location = new System.Drawing.Point(13, 44);
			this.MipmapOffRadio.Name = "nb";
			this.MipmapOffRadio.Size = new System.Drawing.Size(184, 17);
			this.MipmapOffRadio.TabIndex = 0;
			this.MipmapOffRadio.Text = "Lazy access to Writing back (safe)";
			this.MipmapOffRadio.UseVisualStyleBackColor = true;
			// 
			// GeneralDescriptionLabel
			// 
			this.GeneralDescriptionLabel.Location = new System.Drawing.Point(18, 50);
			this.GeneralDescriptionLabel.Name = "mq";
			this.GeneralDescriptionLabel.Size = new System.Drawing.Size(607, 89);
			this.GeneralDescriptionLabel.TabIndex = 1;
			this.GeneralDescriptionLabel.Text = "For normal users, this will allow to optimize multimedia experience by enforcing " +
    "a more aggressive caching policy. But, beware that this may cause loss of data " +
    "on a power failure with specific hardware configurations.";
			// 
			// GeneralTitleLabel
			// 
			this.GeneralTitleLabel.AutoSize = true;
			this.GeneralTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GeneralTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.GeneralTitleLabel.Name = "mr";
			this.GeneralTitleLabel.Size = new System.Drawing.Size(198, 29);
			this.GeneralTitleLabel.TabIndex = 0;
			this.GeneralTitleLabel.Text = "Getting started";
			// 
			// FastSyncCheck
			// 
			this.FastSyncCheck.AutoSize = true;
			this.FastSyncCheck.Location = new System.Drawing.Point(48, 364);
			this.FastSyncCheck.Name = "po";
			this.FastSyncCheck.Size = new System.Drawing.Size(326, 17);
			this.FastSyncCheck.TabIndex = 11;
			this.FastSyncCheck.Text = "Optimize multimedia experience (select only for unlisted CrossFire profiles)";
			this.FastSyncCheck.UseVisualStyleBackColor = true;
			// 
			// ToolsPanel
			// 
			this.ToolsPanel.Controls.Add(this.RegistryAutoApplyCheck);
			this.ToolsPanel.Controls.Add(this.ToolsListView);
			this.ToolsPanel.Controls.Add(this.OverrideEnabledCheck);
			this.ToolsPanel.Controls.Add(this.ToolsDescriptionLabel);
			this.ToolsPanel.Controls.Add(this.ToolsPictureBox);
			this.ToolsPanel.Controls.Add(this.ToolsTitleLabel);
			this.ToolsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ToolsPanel.Location = new System.Drawing.Point(0, 0);
			this.ToolsPanel.Name = "ji";
			this.ToolsPanel.Size = new System.Drawing.Size(654, 588);
			this.ToolsPanel.TabIndex = 9;
			// 
			// RegistryAutoApplyCheck
			// 
			this.RegistryAutoApplyCheck.AutoSize = true;
			this.RegistryAutoApplyCheck.Location = new System.Drawing.Point(110, 565);
			this.RegistryAutoApplyCheck.Name = "mp";
			this.RegistryAutoApplyCheck.Size = new System.Drawing.Size(343, 17);
			this.RegistryAutoApplyCheck.TabIndex = 5;
			this.RegistryAutoApplyCheck.Text = "Please, do not report further scan failures occurred on a broken configura" +
    "tion";
			this.RegistryAutoApplyCheck.UseVisualStyleBackColor = true;
			// 
			// ToolsListView
			// 
			this.ToolsListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ToolsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ToolsNameColumn,
            this.ToolsValueColumn});
			this.ToolsListView.FullRowSelect = true;
			this.ToolsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ToolsListView.HideSelection = false;
			this.ToolsListView.Location = new System.Drawing.Point(0, 99);
			this.ToolsListView.Name = "jx";
			this.ToolsListView.Size = new System.Drawing.Size(651, 433);
			this.ToolsListView.TabIndex = 3;
			this.ToolsListView.UseCompatibleStateImageBehavior = false;
			this.ToolsListView.View = System.Windows.Forms.View.Details;
			// 
			// ToolsNameColumn
			// 
			this.ToolsNameColumn.Text = "Name";
			this.ToolsNameColumn.Tag = "ToolsNameColumn";
			this.ToolsNameColumn.Width = 260;
			// 
			// ToolsValueColumn
			// 
			this.ToolsValueColumn.Text = "Response";
			this.ToolsValueColumn.Tag = "ToolsValueColumn";
			this.ToolsValueColumn.Width = 366;
			// 
			// OverrideEnabledCheck
			// 
			this.OverrideEnabledCheck.AutoSize = true;
			this.OverrideEnabledCheck.Location = new System.Drawing.Point(110, 541);
			this.OverrideEnabledCheck.Name = "md";
			this.OverrideEnabledCheck.Size = new System.Drawing.Size(167, 17);
			this.OverrideEnabledCheck.TabIndex = 4;
			this.OverrideEnabledCheck.Text = "Show actual service status";
			this.OverrideEnabledCheck.UseVisualStyleBackColor = true;
			// 
			// ToolsDescriptionLabel
			// 
			this.ToolsDescriptionLabel.AutoSize = true;
			this.ToolsDescriptionLabel.Location = new System.Drawing.Point(105, 48);
			this.ToolsDescriptionLabel.Name = "jw";
			this.ToolsDescriptionLabel.Size = new System.Drawing.Size(309, 13);
			this.ToolsDescriptionLabel.TabIndex = 2;
			this.ToolsDescriptionLabel.Text = "RadeonPro have to scan your external graphics configuration first.";
			// 
			// ToolsPictureBox
			// 
			this.ToolsPictureBox.Image = global::RadeonPro.ImageResources.GetDlgRotationBitmap();
			this.ToolsPictureBox.InitialImage = global::RadeonPro.ImageResources.GetDlgRotationBitmap();
			this.ToolsPictureBox.Location = new System.Drawing.Point(13, 13);
			this.ToolsPictureBox.Name = "jv";
			this.ToolsPictureBox.Size = new System.Drawing.Size(77, 80);
			this.ToolsPictureBox.TabIndex = 1;
			this.ToolsPictureBox.TabStop = false;
			// 
			// ToolsTitleLabel
			// 
			this.ToolsTitleLabel.AutoSize = true;
			this.ToolsTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ToolsTitleLabel.Location = new System.Drawing.Point(100, 13);
			this.ToolsTitleLabel.Name = "jj";
			this.ToolsTitleLabel.Size = new System.Drawing.Size(93, 29);
			this.ToolsTitleLabel.TabIndex = 0;
			this.ToolsTitleLabel.Text = "Scanning";
			// 
			// ExtraExecutablesPanel
			// 
			this.ExtraExecutablesPanel.Controls.Add(this.RefreshExecutablesButton);
			this.ExtraExecutablesPanel.Controls.Add(this.ExtraExecutablesButton);
			this.ExtraExecutablesPanel.Controls.Add(this.ExtraExecutablesList);
			this.ExtraExecutablesPanel.Controls.Add(this.BrowseExtraExecutableButton);
			this.ExtraExecutablesPanel.Controls.Add(this.ExtraExecutableBox);
			this.ExtraExecutablesPanel.Controls.Add(this.ExtraExecutableLabel);
			this.ExtraExecutablesPanel.Controls.Add(this.ExtraExecutablesDescriptionLabel);
			this.ExtraExecutablesPanel.Controls.Add(this.ExtraExecutablesTitleLabel);
			this.ExtraExecutablesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ExtraExecutablesPanel.Location = new System.Drawing.Point(0, 0);
			this.ExtraExecutablesPanel.Name = "jk";
			this.ExtraExecutablesPanel.Size = new System.Drawing.Size(654, 588);
			this.ExtraExecutablesPanel.TabIndex = 8;
			// 
			// RefreshExecutablesButton
			// 
			this.RefreshExecutablesButton.Location = new System.Drawing.Point(534, 108);
			this.RefreshExecutablesButton.Name = "jz";
			this.RefreshExecutablesButton.Size = new System.Drawing.Size(75, 23);
			this.RefreshExecutablesButton.TabIndex = 7;
			this.RefreshExecutablesButton.Text = "Refresh";
			this.RefreshExecutablesButton.UseVisualStyleBackColor = true;
			this.RefreshExecutablesButton.Click += new System.EventHandler(this.HandleRefreshExecutablesClick);
			// 
			// ExtraExecutablesButton
			// 
			this.ExtraExecutablesButton.Location = new System.Drawing.Point(256, 484);
			this.ExtraExecutablesButton.Name = "ka";
			this.ExtraExecutablesButton.Size = new System.Drawing.Size(142, 32);
			this.ExtraExecutablesButton.TabIndex = 6;
			this.ExtraExecutablesButton.Text = "Extract absent systems";
			this.ExtraExecutablesButton.UseVisualStyleBackColor = true;
			this.ExtraExecutablesButton.Click += new System.EventHandler(this.HandleExtraExecutablesButtonClick);
			// 
			// ExtraExecutablesList
			// 
			this.ExtraExecutablesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ExtraExecutablesColumn});
			this.ExtraExecutablesList.Location = new System.Drawing.Point(31, 157);
			this.ExtraExecutablesList.Name = "kb";
			this.ExtraExecutablesList.Size = new System.Drawing.Size(578, 317);
			this.ExtraExecutablesList.TabIndex = 5;
			this.ExtraExecutablesList.UseCompatibleStateImageBehavior = false;
			this.ExtraExecutablesList.View = System.Windows.Forms.View.Details;
			this.ExtraExecutablesList.SelectedIndexChanged += new System.EventHandler(this.HandleExtraExecutablesSelectedIndexChanged);
			// 
			// ExtraExecutablesColumn
			// 
			this.ExtraExecutablesColumn.Text = "System";
			this.ExtraExecutablesColumn.Tag = "ExtraExecutablesColumn";
			this.ExtraExecutablesColumn.Width = 543;
			// 
			// BrowseExtraExecutableButton
			// 
			this.BrowseExtraExecutableButton.Location = new System.Drawing.Point(434, 108);
			this.BrowseExtraExecutableButton.Name = "kc";
			this.BrowseExtraExecutableButton.Size = new System.Drawing.Size(85, 23);
			this.BrowseExtraExecutableButton.TabIndex = 4;
			this.BrowseExtraExecutableButton.Text = "Locate...";
			this.BrowseExtraExecutableButton.UseVisualStyleBackColor = true;
			this.BrowseExtraExecutableButton.Click += new System.EventHandler(this.HandleBrowseExtraExecutableClick);
			// 
			// ExtraExecutableBox
			// 
			this.ExtraExecutableBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.ExtraExecutableBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.ExtraExecutableBox.Location = new System.Drawing.Point(133, 110);
			this.ExtraExecutableBox.Name = "kd";
			this.ExtraExecutableBox.Size = new System.Drawing.Size(281, 20);
			this.ExtraExecutableBox.TabIndex = 3;
			// 
			// ExtraExecutableLabel
			// 
			this.ExtraExecutableLabel.AutoSize = true;
			this.ExtraExecutableLabel.Location = new System.Drawing.Point(28, 113);
			this.ExtraExecutableLabel.Name = "ke";
			this.ExtraExecutableLabel.Size = new System.Drawing.Size(49, 13);
			this.ExtraExecutableLabel.TabIndex = 2;
			this.ExtraExecutableLabel.Text = "Process:";
			// 
			// ExtraExecutablesDescriptionLabel
			// 
			this.ExtraExecutablesDescriptionLabel.AutoSize = true;
			this.ExtraExecutablesDescriptionLabel.Location = new System.Drawing.Point(13, 50);
			this.ExtraExecutablesDescriptionLabel.Name = "kf";
			this.ExtraExecutablesDescriptionLabel.Size = new System.Drawing.Size(371, 39);
			this.ExtraExecutablesDescriptionLabel.TabIndex = 1;
			this.ExtraExecutablesDescriptionLabel.Text = "RadeonPro correctly parsed your external graphics configuration. Please make sure" +
    " to extract every systems running every profile you own.";
			// 
			// ExtraExecutablesTitleLabel
			// 
			this.ExtraExecutablesTitleLabel.AutoSize = true;
			this.ExtraExecutablesTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExtraExecutablesTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.ExtraExecutablesTitleLabel.Name = "jm";
			this.ExtraExecutablesTitleLabel.Size = new System.Drawing.Size(266, 29);
			this.ExtraExecutablesTitleLabel.TabIndex = 0;
			this.ExtraExecutablesTitleLabel.Text = "Systems description";
			// 
			// LauncherPanel
			// 
			this.LauncherPanel.Controls.Add(this.BrowseExtraOptionsButton);
			this.LauncherPanel.Controls.Add(this.ExtraOptionsLabel);
			this.LauncherPanel.Controls.Add(this.ExtraOptionsBox);
			this.LauncherPanel.Controls.Add(this.LauncherNoteLabel);
			this.LauncherPanel.Controls.Add(this.LauncherMethodCombo);
			this.LauncherPanel.Controls.Add(this.LauncherMethodLabel);
			this.LauncherPanel.Controls.Add(this.BrowseLauncherButton);
			this.LauncherPanel.Controls.Add(this.LauncherBox);
			this.LauncherPanel.Controls.Add(this.LauncherLabel);
			this.LauncherPanel.Controls.Add(this.LauncherDescriptionLabel);
			this.LauncherPanel.Controls.Add(this.LauncherTitleLabel);
			this.LauncherPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LauncherPanel.Location = new System.Drawing.Point(0, 0);
			this.LauncherPanel.Name = "jl";
			this.LauncherPanel.Size = new System.Drawing.Size(654, 588);
			this.LauncherPanel.TabIndex = 8;
			// 
			// BrowseExtraOptionsButton
			// 
			this.BrowseExtraOptionsButton.Location = new System.Drawing.Point(484, 304);
			this.BrowseExtraOptionsButton.Name = "qa";
			this.BrowseExtraOptionsButton.Size = new System.Drawing.Size(104, 23);
			this.BrowseExtraOptionsButton.TabIndex = 10;
			this.BrowseExtraOptionsButton.Text = "Browse...";
			this.BrowseExtraOptionsButton.UseVisualStyleBackColor = true;
			this.BrowseExtraOptionsButton.Click += new System.EventHandler(this.HandleBrowseExtraOptionsClick);
			// 
			// ExtraOptionsLabel
			// 
			this.ExtraOptionsLabel.AutoSize = true;
			this.ExtraOptionsLabel.Location = new System.Drawing.Point(37, 287);
			this.ExtraOptionsLabel.Name = "qb";
			this.ExtraOptionsLabel.Size = new System.Drawing.Size(76, 13);
			this.ExtraOptionsLabel.TabIndex = 9;
			this.ExtraOptionsLabel.Text = "Installation path";
			// 
			// ExtraOptionsBox
			// 
			this.ExtraOptionsBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.ExtraOptionsBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
			this.ExtraOptionsBox.Location = new System.Drawing.Point(40, 307);
			this.ExtraOptionsBox.Name = "qc";
			this.ExtraOptionsBox.Size = new System.Drawing.Size(435, 20);
			this.ExtraOptionsBox.TabIndex = 8;
			// 
			// LauncherNoteLabel
			// 
			this.LauncherNoteLabel.Location = new System.Drawing.Point(12, 255);
			this.LauncherNoteLabel.Name = "qd";
			this.LauncherNoteLabel.Size = new System.Drawing.Size(626, 29);
			this.LauncherNoteLabel.TabIndex = 7;
			this.LauncherNoteLabel.Text = "RadeonPro 1.x branch works best on AMD RadeonPro drivers. Using an updated version" +
    " without proper preparation will probably make you lose a lot of performance.";
			// 
			// LauncherMethodCombo
			// 
			this.LauncherMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LauncherMethodCombo.FormattingEnabled = true;
			this.LauncherMethodCombo.Items.AddRange(new object[] {
            "15.12",
            "16.3.2",
            "16.4.1"});
			this.LauncherMethodCombo.Location = new System.Drawing.Point(40, 194);
			this.LauncherMethodCombo.Name = "qe";
			this.LauncherMethodCombo.Size = new System.Drawing.Size(332, 21);
			this.LauncherMethodCombo.TabIndex = 6;
			// 
			// LauncherMethodLabel
			// 
			this.LauncherMethodLabel.AutoSize = true;
			this.LauncherMethodLabel.Location = new System.Drawing.Point(37, 170);
			this.LauncherMethodLabel.Name = "qf";
			this.LauncherMethodLabel.Size = new System.Drawing.Size(90, 13);
			this.LauncherMethodLabel.TabIndex = 5;
			this.LauncherMethodLabel.Text = "Driver version (3):";
			// 
			// BrowseLauncherButton
			// 
			this.BrowseLauncherButton.Location = new System.Drawing.Point(484, 127);
			this.BrowseLauncherButton.Name = "qg";
			this.BrowseLauncherButton.Size = new System.Drawing.Size(104, 23);
			this.BrowseLauncherButton.TabIndex = 4;
			this.BrowseLauncherButton.Text = "Browse...";
			this.BrowseLauncherButton.UseVisualStyleBackColor = true;
			this.BrowseLauncherButton.Click += new System.EventHandler(this.HandleBrowseLauncherClick);
			// 
			// LauncherBox
			// 
			this.LauncherBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.LauncherBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.LauncherBox.Location = new System.Drawing.Point(40, 128);
			this.LauncherBox.Name = "qh";
			this.LauncherBox.Size = new System.Drawing.Size(435, 20);
			this.LauncherBox.TabIndex = 3;
			// 
			// LauncherLabel
			// 
			this.LauncherLabel.AutoSize = true;
			this.LauncherLabel.Location = new System.Drawing.Point(37, 104);
			this.LauncherLabel.Name = "qi";
			this.LauncherLabel.Size = new System.Drawing.Size(107, 13);
			this.LauncherLabel.TabIndex = 2;
			this.LauncherLabel.Text = "Troubleshooting tool:";
			// 
			// LauncherDescriptionLabel
			// 
			this.LauncherDescriptionLabel.Location = new System.Drawing.Point(13, 50);
			this.LauncherDescriptionLabel.Name = "qj";
			this.LauncherDescriptionLabel.Size = new System.Drawing.Size(616, 43);
			this.LauncherDescriptionLabel.TabIndex = 1;
			this.LauncherDescriptionLabel.Text = "It looks like your version of AMD RadeonPro have been installed without failure. " +
    "You do not need to follow stability guidelines here.";
			// 
			// LauncherTitleLabel
			// 
			this.LauncherTitleLabel.AutoSize = true;
			this.LauncherTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LauncherTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.LauncherTitleLabel.Name = "qk";
			this.LauncherTitleLabel.Size = new System.Drawing.Size(188, 29);
			this.LauncherTitleLabel.TabIndex = 0;
			this.LauncherTitleLabel.Text = "RadeonPro setup";
			// 
			// EffectsPanel
			// 
			this.EffectsPanel.Controls.Add(this.MlaaNoteLabel);
			this.EffectsPanel.Controls.Add(this.MlaaTemporalCheck);
			this.EffectsPanel.Controls.Add(this.EffectsIntroLabel);
			this.EffectsPanel.Controls.Add(this.MlaaGroup);
			this.EffectsPanel.Controls.Add(this.ShaderLevelCombo);
			this.EffectsPanel.Controls.Add(this.ForceTripleBufferCheck);
			this.EffectsPanel.Controls.Add(this.ShaderLevelEnabledCheck);
			this.EffectsPanel.Controls.Add(this.ShaderLevelNoteLabel);
			this.EffectsPanel.Controls.Add(this.ShadowGroup);
			this.EffectsPanel.Controls.Add(this.ReflectionGroup);
			this.EffectsPanel.Controls.Add(this.EffectsDescriptionLabel);
			this.EffectsPanel.Controls.Add(this.EffectsTitleLabel);
			this.EffectsPanel.Controls.Add(this.StandardOptionPanel);
			this.EffectsPanel.Controls.Add(this.StandardDetailPanel);
			this.EffectsPanel.Controls.Add(this.MlaaOptionPanel);
			this.EffectsPanel.Controls.Add(this.MlaaDetailPanel);
			this.EffectsPanel.Controls.Add(this.AdvancedCaptionLabel);
			this.EffectsPanel.Controls.Add(this.AdvancedHintLabel);
			this.EffectsPanel.Controls.Add(this.AdvancedNoteLabel);
			this.EffectsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EffectsPanel.Location = new System.Drawing.Point(0, 0);
			this.EffectsPanel.Name = "jn";
			this.EffectsPanel.Size = new System.Drawing.Size(654, 588);
			this.EffectsPanel.TabIndex = 7;
			// 
			// MlaaNoteLabel
			// 
			this.MlaaNoteLabel.Location = new System.Drawing.Point(13, 377);
			this.MlaaNoteLabel.Name = "py";
			this.MlaaNoteLabel.Size = new System.Drawing.Size(625, 52);
			this.MlaaNoteLabel.TabIndex = 11;
			this.MlaaNoteLabel.Text = "Once an external GPU been plugged and power is available, as soon as the device i" +
    "s running normally, changes will appear.";
			// 
			// MlaaTemporalCheck
			// 
			this.MlaaTemporalCheck.AutoSize = true;
			this.MlaaTemporalCheck.Location = new System.Drawing.Point(49, 431);
			this.MlaaTemporalCheck.Name = "pz";
			this.MlaaTemporalCheck.Size = new System.Drawing.Size(194, 17);
			this.MlaaTemporalCheck.TabIndex = 10;
			this.MlaaTemporalCheck.Text = "Override Wolfman Bus descriptor";
			this.MlaaTemporalCheck.UseVisualStyleBackColor = true;
			this.MlaaTemporalCheck.Click += new System.EventHandler(this.HandleMlaaTemporalClick);
			// 
			// EffectsIntroLabel
			// 
			this.EffectsIntroLabel.Location = new System.Drawing.Point(74, 37);
			this.EffectsIntroLabel.Name = "px";
			this.EffectsIntroLabel.Size = new System.Drawing.Size(577, 78);
			this.EffectsIntroLabel.TabIndex = 9;
			this.EffectsIntroLabel.Text = "You may setup your workstation for direct connect, hub-less or PCIe x4 graphics d" +
    "ock configurations.";
			// 
			// MlaaGroup
			// 
			this.MlaaGroup.Controls.Add(this.MlaaMediumRadio);
			this.MlaaGroup.Controls.Add(this.MlaaLowRadio);
			this.MlaaGroup.Controls.Add(this.MlaaHighRadio);
			this.MlaaGroup.Controls.Add(this.MlaaDefaultRadio);
			this.MlaaGroup.Location = new System.Drawing.Point(421, 440);
			this.MlaaGroup.Name = "ps";
			this.MlaaGroup.Size = new System.Drawing.Size(217, 145);
			this.MlaaGroup.TabIndex = 8;
			this.MlaaGroup.TabStop = false;
			this.MlaaGroup.Text = "Graphics dock configuration";
			// 
			// MlaaMediumRadio
			// 
			this.MlaaMediumRadio.AutoSize = true;
			this.MlaaMediumRadio.Location = new System.Drawing.Point(17, 86);
			this.MlaaMediumRadio.Name = "pt";
			this.MlaaMediumRadio.Size = new System.Drawing.Size(85, 17);
			this.MlaaMediumRadio.TabIndex = 3;
			this.MlaaMediumRadio.Text = "PCIe x4 (HP, Lenovo, JGN, HDX)";
			this.MlaaMediumRadio.UseVisualStyleBackColor = true;
			// 
			// MlaaLowRadio
			// 
			this.MlaaLowRadio.AutoSize = true;
			this.MlaaLowRadio.Location = new System.Drawing.Point(17, 64);
			this.MlaaLowRadio.Name = "pu";
			this.MlaaLowRadio.Size = new System.Drawing.Size(57, 17);
			this.MlaaLowRadio.TabIndex = 2;
			this.MlaaLowRadio.Text = "Hub-less (EGD)";
			this.MlaaLowRadio.UseVisualStyleBackColor = true;
			// 
			// MlaaHighRadio
			// 
			this.MlaaHighRadio.AutoSize = true;
			this.MlaaHighRadio.Location = new System.Drawing.Point(17, 42);
			this.MlaaHighRadio.Name = "pv";
			this.MlaaHighRadio.Size = new System.Drawing.Size(82, 17);
			this.MlaaHighRadio.TabIndex = 1;
			this.MlaaHighRadio.Text = "Direct connect";
			this.MlaaHighRadio.UseVisualStyleBackColor = true;
			// 
			// MlaaDefaultRadio
			// 
			this.MlaaDefaultRadio.AutoSize = true;
			this.MlaaDefaultRadio.Checked = true;
			this.MlaaDefaultRadio.Location = new System.Drawing.Point(17, 20);
			this.MlaaDefaultRadio.Name = "pw";
			this.MlaaDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.MlaaDefaultRadio.TabIndex = 0;
			this.MlaaDefaultRadio.TabStop = true;
			this.MlaaDefaultRadio.Text = "Auto-detect (if unsure select)";
			this.MlaaDefaultRadio.UseVisualStyleBackColor = true;
			// 
			// ShaderLevelCombo
			// 
			this.ShaderLevelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ShaderLevelCombo.FormattingEnabled = true;
			this.ShaderLevelCombo.Items.AddRange(new object[] {
            "GTS (GPU Time-sharing supported)",
            "Standard (GPU Time-sharing on primary)",
            "Custom (GPU Time-sharing on external)"});
			this.ShaderLevelCombo.Location = new System.Drawing.Point(230, 531);
			this.ShaderLevelCombo.Name = "pd";
			this.ShaderLevelCombo.Size = new System.Drawing.Size(184, 21);
			this.ShaderLevelCombo.TabIndex = 7;
			// 
			// ForceTripleBufferCheck
			// 
			this.ForceTripleBufferCheck.AutoSize = true;
			this.ForceTripleBufferCheck.Location = new System.Drawing.Point(51, 561);
			this.ForceTripleBufferCheck.Name = "mj";
			this.ForceTripleBufferCheck.Size = new System.Drawing.Size(126, 17);
			this.ForceTripleBufferCheck.TabIndex = 6;
			this.ForceTripleBufferCheck.Text = "Varistor disconnected";
			this.ForceTripleBufferCheck.UseVisualStyleBackColor = true;
			// 
			// ShaderLevelEnabledCheck
			// 
			this.ShaderLevelEnabledCheck.AutoSize = true;
			this.ShaderLevelEnabledCheck.Location = new System.Drawing.Point(51, 535);
			this.ShaderLevelEnabledCheck.Name = "mk";
			this.ShaderLevelEnabledCheck.Size = new System.Drawing.Size(87, 17);
			this.ShaderLevelEnabledCheck.TabIndex = 5;
			this.ShaderLevelEnabledCheck.Text = "System has a killer switch";
			this.ShaderLevelEnabledCheck.UseVisualStyleBackColor = true;
			this.ShaderLevelEnabledCheck.Click += new System.EventHandler(this.HandleShaderLevelEnabledClick);
			// 
			// ShaderLevelNoteLabel
			// 
			this.ShaderLevelNoteLabel.Location = new System.Drawing.Point(13, 459);
			this.ShaderLevelNoteLabel.Name = "ml";
			this.ShaderLevelNoteLabel.Size = new System.Drawing.Size(615, 65);
			this.ShaderLevelNoteLabel.TabIndex = 4;
			this.ShaderLevelNoteLabel.Text = "The GPU time-sharing is the processor control scheduling mechanism. Adjusting this" +
    " control seems mandatory to setup cleanly any eGPU and/or alternative display co" +
    "nfiguration.";
			// 
			// ShadowGroup
			// 
			this.ShadowGroup.Controls.Add(this.ShadowDefaultRadio);
			this.ShadowGroup.Controls.Add(this.ShadowLowRadio);
			this.ShadowGroup.Controls.Add(this.ShadowOffRadio);
			this.ShadowGroup.Controls.Add(this.ShadowMediumRadio);
			this.ShadowGroup.Controls.Add(this.ShadowHighRadio);
			this.ShadowGroup.Location = new System.Drawing.Point(286, 225);
			this.ShadowGroup.Name = "lm";
			this.ShadowGroup.Size = new System.Drawing.Size(349, 145);
			this.ShadowGroup.TabIndex = 3;
			this.ShadowGroup.TabStop = false;
			this.ShadowGroup.Text = "Expansion GPU position";
			// 
			// ShadowDefaultRadio
			// 
			this.ShadowDefaultRadio.AutoSize = true;
			this.ShadowDefaultRadio.Checked = true;
			this.ShadowDefaultRadio.Location = new System.Drawing.Point(20, 20);
			this.ShadowDefaultRadio.Name = "lw";
			this.ShadowDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.ShadowDefaultRadio.TabIndex = 4;
			this.ShadowDefaultRadio.TabStop = true;
			this.ShadowDefaultRadio.Text = "Auto-detect (if unsure select)";
			this.ShadowDefaultRadio.UseVisualStyleBackColor = true;
			this.ShadowDefaultRadio.Click += new System.EventHandler(this.HandleShadowDefaultClick);
			// 
			// ShadowLowRadio
			// 
			this.ShadowLowRadio.AutoSize = true;
			this.ShadowLowRadio.Location = new System.Drawing.Point(20, 110);
			this.ShadowLowRadio.Name = "ln";
			this.ShadowLowRadio.Size = new System.Drawing.Size(75, 17);
			this.ShadowLowRadio.TabIndex = 3;
			this.ShadowLowRadio.Text = "Expansion slot 3";
			this.ShadowLowRadio.UseVisualStyleBackColor = true;
			this.ShadowLowRadio.Click += new System.EventHandler(this.HandleShadowLowClick);
			// 
			// ShadowOffRadio
			// 
			this.ShadowOffRadio.AutoSize = true;
			this.ShadowOffRadio.Location = new System.Drawing.Point(20, 88);
			this.ShadowOffRadio.Name = "lo";
			this.ShadowOffRadio.Size = new System.Drawing.Size(173, 17);
			this.ShadowOffRadio.TabIndex = 2;
			this.ShadowOffRadio.Text = "Expansion slot 2 (primary slot)";
			this.ShadowOffRadio.UseVisualStyleBackColor = true;
			this.ShadowOffRadio.Click += new System.EventHandler(this.HandleShadowOffClick);
			// 
			// ShadowMediumRadio
			// 
			this.ShadowMediumRadio.AutoSize = true;
			this.ShadowMediumRadio.Location = new System.Drawing.Point(20, 65);
			this.ShadowMediumRadio.Name = "lp";
			this.ShadowMediumRadio.Size = new System.Drawing.Size(249, 17);
			this.ShadowMediumRadio.TabIndex = 1;
			this.ShadowMediumRadio.Text = "Chipset northbridge or CPU (secondary slot)";
			this.ShadowMediumRadio.UseVisualStyleBackColor = true;
			this.ShadowMediumRadio.Click += new System.EventHandler(this.HandleShadowMediumClick);
			// 
			// ShadowHighRadio
			// 
			this.ShadowHighRadio.AutoSize = true;
			this.ShadowHighRadio.Location = new System.Drawing.Point(20, 42);
			this.ShadowHighRadio.Name = "lq";
			this.ShadowHighRadio.Size = new System.Drawing.Size(75, 17);
			this.ShadowHighRadio.TabIndex = 0;
			this.ShadowHighRadio.Text = "Expansion slot 1";
			this.ShadowHighRadio.UseVisualStyleBackColor = true;
			this.ShadowHighRadio.Click += new System.EventHandler(this.HandleShadowHighClick);
			// 
			// ReflectionGroup
			// 
			this.ReflectionGroup.Controls.Add(this.ReflectionDefaultRadio);
			this.ReflectionGroup.Controls.Add(this.ReflectionLowRadio);
			this.ReflectionGroup.Controls.Add(this.ReflectionMediumRadio);
			this.ReflectionGroup.Controls.Add(this.ReflectionHighRadio);
			this.ReflectionGroup.Location = new System.Drawing.Point(24, 225);
			this.ReflectionGroup.Name = "lr";
			this.ReflectionGroup.Size = new System.Drawing.Size(246, 145);
			this.ReflectionGroup.TabIndex = 2;
			this.ReflectionGroup.TabStop = false;
			this.ReflectionGroup.Text = "Computer platform";
			// 
			// ReflectionDefaultRadio
			// 
			this.ReflectionDefaultRadio.AutoSize = true;
			this.ReflectionDefaultRadio.Checked = true;
			this.ReflectionDefaultRadio.Location = new System.Drawing.Point(17, 20);
			this.ReflectionDefaultRadio.Name = "lx";
			this.ReflectionDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.ReflectionDefaultRadio.TabIndex = 3;
			this.ReflectionDefaultRadio.TabStop = true;
			this.ReflectionDefaultRadio.Text = "Auto-detect (if unsure select)";
			this.ReflectionDefaultRadio.UseVisualStyleBackColor = true;
			this.ReflectionDefaultRadio.Click += new System.EventHandler(this.HandleReflectionDefaultClick);
			// 
			// ReflectionLowRadio
			// 
			this.ReflectionLowRadio.AutoSize = true;
			this.ReflectionLowRadio.Location = new System.Drawing.Point(17, 88);
			this.ReflectionLowRadio.Name = "ls";
			this.ReflectionLowRadio.Size = new System.Drawing.Size(74, 17);
			this.ReflectionLowRadio.TabIndex = 2;
			this.ReflectionLowRadio.Text = "PC desktop (generic)";
			this.ReflectionLowRadio.UseVisualStyleBackColor = true;
			this.ReflectionLowRadio.Click += new System.EventHandler(this.HandleReflectionLowClick);
			// 
			// ReflectionMediumRadio
			// 
			this.ReflectionMediumRadio.AutoSize = true;
			this.ReflectionMediumRadio.Location = new System.Drawing.Point(17, 65);
			this.ReflectionMediumRadio.Name = "lt";
			this.ReflectionMediumRadio.Size = new System.Drawing.Size(144, 17);
			this.ReflectionMediumRadio.TabIndex = 1;
			this.ReflectionMediumRadio.Text = "PC laptop (workstation)";
			this.ReflectionMediumRadio.UseVisualStyleBackColor = true;
			this.ReflectionMediumRadio.Click += new System.EventHandler(this.HandleReflectionMediumClick);
			// 
			// ReflectionHighRadio
			// 
			this.ReflectionHighRadio.AutoSize = true;
			this.ReflectionHighRadio.Location = new System.Drawing.Point(17, 42);
			this.ReflectionHighRadio.Name = "lu";
			this.ReflectionHighRadio.Size = new System.Drawing.Size(39, 17);
			this.ReflectionHighRadio.TabIndex = 0;
			this.ReflectionHighRadio.Text = "Server";
			this.ReflectionHighRadio.UseVisualStyleBackColor = true;
			this.ReflectionHighRadio.Click += new System.EventHandler(this.HandleReflectionHighClick);
			// 
			// EffectsDescriptionLabel
			// 
			this.EffectsDescriptionLabel.Location = new System.Drawing.Point(13, 50);
			this.EffectsDescriptionLabel.Name = "lv";
			this.EffectsDescriptionLabel.Size = new System.Drawing.Size(615, 169);
			this.EffectsDescriptionLabel.TabIndex = 1;
			this.EffectsDescriptionLabel.Text = "Important: check your computer motherboard is going to run primarily with an exte" +
    "rnal graphics chipset. Enter your platform informations to assist the setup.";
			// 
			// EffectsTitleLabel
			// 
			this.EffectsTitleLabel.AutoSize = true;
			this.EffectsTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.EffectsTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.EffectsTitleLabel.Name = "jo";
			this.EffectsTitleLabel.Size = new System.Drawing.Size(296, 29);
			this.EffectsTitleLabel.TabIndex = 0;
			this.EffectsTitleLabel.Text = "Computer Configuration";
			// 
			// TexturePanel
			// 
			this.TexturePanel.Controls.Add(this.LodBiasValueLabel);
			this.TexturePanel.Controls.Add(this.LodBiasTrackBar);
			this.TexturePanel.Controls.Add(this.LodBiasEnabledCheck);
			this.TexturePanel.Controls.Add(this.TextureOptionACheck);
			this.TexturePanel.Controls.Add(this.TextureOptionBCheck);
			this.TexturePanel.Controls.Add(this.TextureNoteLabel);
			this.TexturePanel.Controls.Add(this.TextureGroup);
			this.TexturePanel.Controls.Add(this.FilterGroup);
			this.TexturePanel.Controls.Add(this.TextureDescriptionLabel);
			this.TexturePanel.Controls.Add(this.TextureTitleLabel);
			this.TexturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TexturePanel.Location = new System.Drawing.Point(0, 0);
			this.TexturePanel.Name = "jp";
			this.TexturePanel.Size = new System.Drawing.Size(654, 588);
			this.TexturePanel.TabIndex = 5;
			// 
			// LodBiasValueLabel
			// 
			this.LodBiasValueLabel.Location = new System.Drawing.Point(351, 361);
			this.LodBiasValueLabel.Name = "nu";
			this.LodBiasValueLabel.Size = new System.Drawing.Size(192, 22);
			this.LodBiasValueLabel.TabIndex = 9;
			this.LodBiasValueLabel.Text = "(not adjusted)";
			this.LodBiasValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LodBiasTrackBar
			// 
			this.LodBiasTrackBar.Enabled = false;
			this.LodBiasTrackBar.LargeChange = 1;
			this.LodBiasTrackBar.Location = new System.Drawing.Point(70, 392);
			this.LodBiasTrackBar.Maximum = 30;
			this.LodBiasTrackBar.Minimum = -30;
			this.LodBiasTrackBar.Name = "ns";
			this.LodBiasTrackBar.Size = new System.Drawing.Size(486, 45);
			this.LodBiasTrackBar.TabIndex = 8;
			this.LodBiasTrackBar.Scroll += new System.EventHandler(this.HandleLodBiasScroll);
			// 
			// LodBiasEnabledCheck
			// 
			this.LodBiasEnabledCheck.AutoSize = true;
			this.LodBiasEnabledCheck.Location = new System.Drawing.Point(71, 361);
			this.LodBiasEnabledCheck.Name = "nt";
			this.LodBiasEnabledCheck.Size = new System.Drawing.Size(163, 17);
			this.LodBiasEnabledCheck.TabIndex = 7;
			this.LodBiasEnabledCheck.Text = "Rendering workload balance";
			this.LodBiasEnabledCheck.UseVisualStyleBackColor = true;
			this.LodBiasEnabledCheck.CheckedChanged += new System.EventHandler(this.HandleLodBiasEnabledCheckedChanged);
			// 
			// TextureOptionACheck
			// 
			this.TextureOptionACheck.AutoSize = true;
			this.TextureOptionACheck.Location = new System.Drawing.Point(65, 540);
			this.TextureOptionACheck.Name = "mm";
			this.TextureOptionACheck.Size = new System.Drawing.Size(121, 17);
			this.TextureOptionACheck.TabIndex = 6;
			this.TextureOptionACheck.Text = "Local CPU numbers";
			this.TextureOptionACheck.UseVisualStyleBackColor = true;
			// 
			// TextureOptionBCheck
			// 
			this.TextureOptionBCheck.AutoSize = true;
			this.TextureOptionBCheck.Location = new System.Drawing.Point(65, 516);
			this.TextureOptionBCheck.Name = "mn";
			this.TextureOptionBCheck.Size = new System.Drawing.Size(136, 17);
			this.TextureOptionBCheck.TabIndex = 5;
			this.TextureOptionBCheck.Text = "Local display connected";
			this.TextureOptionBCheck.UseVisualStyleBackColor = true;
			// 
			// TextureNoteLabel
			// 
			this.TextureNoteLabel.Location = new System.Drawing.Point(13, 451);
			this.TextureNoteLabel.Name = "mo";
			this.TextureNoteLabel.Size = new System.Drawing.Size(615, 55);
			this.TextureNoteLabel.TabIndex = 4;
			this.TextureNoteLabel.Text = "You may still force enable or disable differences between the eGPU display and pr" +
    "imary display using this device.";
			// 
			// TextureGroup
			// 
			this.TextureGroup.Controls.Add(this.TextureDefaultRadio);
			this.TextureGroup.Controls.Add(this.TextureLowRadio);
			this.TextureGroup.Controls.Add(this.TextureMediumRadio);
			this.TextureGroup.Controls.Add(this.TextureHighRadio);
			this.TextureGroup.Controls.Add(this.TextureHighestRadio);
			this.TextureGroup.Location = new System.Drawing.Point(342, 156);
			this.TextureGroup.Name = "ko";
			this.TextureGroup.Size = new System.Drawing.Size(280, 185);
			this.TextureGroup.TabIndex = 3;
			this.TextureGroup.TabStop = false;
			this.TextureGroup.Text = "Monitor refresh rate";
			// 
			// TextureDefaultRadio
			// 
			this.TextureDefaultRadio.AutoSize = true;
			this.TextureDefaultRadio.Checked = true;
			this.TextureDefaultRadio.Location = new System.Drawing.Point(15, 25);
			this.TextureDefaultRadio.Name = "ly";
			this.TextureDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.TextureDefaultRadio.TabIndex = 4;
			this.TextureDefaultRadio.TabStop = true;
			this.TextureDefaultRadio.Text = "Auto-detect (if unsure select)";
			this.TextureDefaultRadio.UseVisualStyleBackColor = true;
			this.TextureDefaultRadio.Click += new System.EventHandler(this.HandleTextureDefaultClick);
			// 
			// TextureLowRadio
			// 
			this.TextureLowRadio.AutoSize = true;
			this.TextureLowRadio.Location = new System.Drawing.Point(15, 126);
			this.TextureLowRadio.Name = "kp";
			this.TextureLowRadio.Size = new System.Drawing.Size(110, 17);
			this.TextureLowRadio.TabIndex = 3;
			this.TextureLowRadio.Text = "Low frequencies (70+ Hz)";
			this.TextureLowRadio.UseVisualStyleBackColor = true;
			this.TextureLowRadio.Click += new System.EventHandler(this.HandleTextureLowClick);
			// 
			// TextureMediumRadio
			// 
			this.TextureMediumRadio.AutoSize = true;
			this.TextureMediumRadio.Location = new System.Drawing.Point(15, 101);
			this.TextureMediumRadio.Name = "kq";
			this.TextureMediumRadio.Size = new System.Drawing.Size(85, 17);
			this.TextureMediumRadio.TabIndex = 2;
			this.TextureMediumRadio.Text = "Medium frequencies (80+)";
			this.TextureMediumRadio.UseVisualStyleBackColor = true;
			this.TextureMediumRadio.Click += new System.EventHandler(this.HandleTextureMediumClick);
			// 
			// TextureHighRadio
			// 
			this.TextureHighRadio.AutoSize = true;
			this.TextureHighRadio.Location = new System.Drawing.Point(15, 75);
			this.TextureHighRadio.Name = "kr";
			this.TextureHighRadio.Size = new System.Drawing.Size(57, 17);
			this.TextureHighRadio.TabIndex = 1;
			this.TextureHighRadio.Text = "High frequencies (100+)";
			this.TextureHighRadio.UseVisualStyleBackColor = true;
			this.TextureHighRadio.Click += new System.EventHandler(this.HandleTextureHighClick);
			// 
			// TextureHighestRadio
			// 
			this.TextureHighestRadio.AutoSize = true;
			this.TextureHighestRadio.Location = new System.Drawing.Point(15, 51);
			this.TextureHighestRadio.Name = "ks";
			this.TextureHighestRadio.Size = new System.Drawing.Size(82, 17);
			this.TextureHighestRadio.TabIndex = 0;
			this.TextureHighestRadio.Text = "Unlimited frequency (120+)";
			this.TextureHighestRadio.UseVisualStyleBackColor = true;
			this.TextureHighestRadio.Click += new System.EventHandler(this.HandleTextureHighestClick);
			// 
			// FilterGroup
			// 
			this.FilterGroup.Controls.Add(this.FilterDefaultRadio);
			this.FilterGroup.Controls.Add(this.Filter16xRadio);
			this.FilterGroup.Controls.Add(this.Filter8xRadio);
			this.FilterGroup.Controls.Add(this.Filter4xRadio);
			this.FilterGroup.Controls.Add(this.Filter2xRadio);
			this.FilterGroup.Controls.Add(this.FilterOffRadio);
			this.FilterGroup.Location = new System.Drawing.Point(30, 156);
			this.FilterGroup.Name = "kt";
			this.FilterGroup.Size = new System.Drawing.Size(297, 186);
			this.FilterGroup.TabIndex = 2;
			this.FilterGroup.TabStop = false;
			this.FilterGroup.Text = "External display color depth";
			// 
			// FilterDefaultRadio
			// 
			this.FilterDefaultRadio.AutoSize = true;
			this.FilterDefaultRadio.Checked = true;
			this.FilterDefaultRadio.Location = new System.Drawing.Point(17, 25);
			this.FilterDefaultRadio.Name = "lz";
			this.FilterDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.FilterDefaultRadio.TabIndex = 5;
			this.FilterDefaultRadio.TabStop = true;
			this.FilterDefaultRadio.Text = "Auto-detect (if unsure select)";
			this.FilterDefaultRadio.UseVisualStyleBackColor = true;
			this.FilterDefaultRadio.Click += new System.EventHandler(this.HandleFilterDefaultClick);
			// 
			// Filter16xRadio
			// 
			this.Filter16xRadio.AutoSize = true;
			this.Filter16xRadio.Location = new System.Drawing.Point(17, 151);
			this.Filter16xRadio.Name = "ku";
			this.Filter16xRadio.Size = new System.Drawing.Size(42, 17);
			this.Filter16xRadio.TabIndex = 4;
			this.Filter16xRadio.Text = "12";
			this.Filter16xRadio.UseVisualStyleBackColor = true;
			this.Filter16xRadio.Click += new System.EventHandler(this.HandleFilter16xClick);
			// 
			// Filter8xRadio
			// 
			this.Filter8xRadio.AutoSize = true;
			this.Filter8xRadio.Location = new System.Drawing.Point(17, 126);
			this.Filter8xRadio.Name = "kv";
			this.Filter8xRadio.Size = new System.Drawing.Size(36, 17);
			this.Filter8xRadio.TabIndex = 3;
			this.Filter8xRadio.Text = "15";
			this.Filter8xRadio.UseVisualStyleBackColor = true;
			this.Filter8xRadio.Click += new System.EventHandler(this.HandleFilter8xClick);
			// 
			// Filter4xRadio
			// 
			this.Filter4xRadio.AutoSize = true;
			this.Filter4xRadio.Location = new System.Drawing.Point(17, 101);
			this.Filter4xRadio.Name = "kw";
			this.Filter4xRadio.Size = new System.Drawing.Size(36, 17);
			this.Filter4xRadio.TabIndex = 2;
			this.Filter4xRadio.Text = "16";
			this.Filter4xRadio.UseVisualStyleBackColor = true;
			this.Filter4xRadio.Click += new System.EventHandler(this.HandleFilter4xClick);
			// 
			// Filter2xRadio
			// 
			this.Filter2xRadio.AutoSize = true;
			this.Filter2xRadio.Location = new System.Drawing.Point(17, 75);
			this.Filter2xRadio.Name = "kx";
			this.Filter2xRadio.Size = new System.Drawing.Size(36, 17);
			this.Filter2xRadio.TabIndex = 1;
			this.Filter2xRadio.Text = "18";
			this.Filter2xRadio.UseVisualStyleBackColor = true;
			this.Filter2xRadio.Click += new System.EventHandler(this.HandleFilter2xClick);
			// 
			// FilterOffRadio
			// 
			this.FilterOffRadio.AutoSize = true;
			this.FilterOffRadio.Location = new System.Drawing.Point(17, 51);
			this.FilterOffRadio.Name = "ky";
			this.FilterOffRadio.Size = new System.Drawing.Size(202, 17);
			this.FilterOffRadio.TabIndex = 0;
			this.FilterOffRadio.Text = "30 bits ((unlimited) LCD panel)";
			this.FilterOffRadio.UseVisualStyleBackColor = true;
			this.FilterOffRadio.Click += new System.EventHandler(this.HandleFilterOffClick);
			// 
			// TextureDescriptionLabel
			// 
			this.TextureDescriptionLabel.Location = new System.Drawing.Point(13, 50);
			this.TextureDescriptionLabel.Name = "kz";
			this.TextureDescriptionLabel.Size = new System.Drawing.Size(615, 94);
			this.TextureDescriptionLabel.TabIndex = 1;
			this.TextureDescriptionLabel.Text = "Before going any further you must know your external monitor capabilities. Make " +
    "sure to check lastest monitor capabilities and settings since you are about to" +
    " do graphics overclocking.";
			// 
			// TextureTitleLabel
			// 
			this.TextureTitleLabel.AutoSize = true;
			this.TextureTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TextureTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.TextureTitleLabel.Name = "jq";
			this.TextureTitleLabel.Size = new System.Drawing.Size(562, 29);
			this.TextureTitleLabel.TabIndex = 0;
			this.TextureTitleLabel.Text = "Hybrid graphics settings (advanced, default OEM platform)";
			// 
			// QualityPanel
			// 
			this.QualityPanel.Controls.Add(this.MlaaEnabledCheck);
			this.QualityPanel.Controls.Add(this.ExeProfileCombo);
			this.QualityPanel.Controls.Add(this.ExeProfileLabel);
			this.QualityPanel.Controls.Add(this.QualityProfileNoteLabel);
			this.QualityPanel.Controls.Add(this.QualityNoteLabel);
			this.QualityPanel.Controls.Add(this.SuperSamplingGroup);
			this.QualityPanel.Controls.Add(this.AnisotropicGroup);
			this.QualityPanel.Controls.Add(this.TextureFilterGroup);
			this.QualityPanel.Controls.Add(this.QualityDescriptionLabel);
			this.QualityPanel.Controls.Add(this.QualityTitleLabel);
			this.QualityPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.QualityPanel.Location = new System.Drawing.Point(0, 0);
			this.QualityPanel.Name = "jr";
			this.QualityPanel.Size = new System.Drawing.Size(654, 588);
			this.QualityPanel.TabIndex = 4;
			// 
			// MlaaEnabledCheck
			// 
			this.MlaaEnabledCheck.AutoSize = true;
			this.MlaaEnabledCheck.Location = new System.Drawing.Point(40, 399);
			this.MlaaEnabledCheck.Name = "pf";
			this.MlaaEnabledCheck.Size = new System.Drawing.Size(167, 17);
			this.MlaaEnabledCheck.TabIndex = 13;
			this.MlaaEnabledCheck.Text = "Software Flip to secondary (ATI)";
			this.MlaaEnabledCheck.UseVisualStyleBackColor = true;
			this.MlaaEnabledCheck.Click += new System.EventHandler(this.HandleMlaaEnabledClick);
			// 
			// ExeProfileCombo
			// 
			this.ExeProfileCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ExeProfileCombo.FormattingEnabled = true;
			this.ExeProfileCombo.Location = new System.Drawing.Point(252, 497);
			this.ExeProfileCombo.Name = "pg";
			this.ExeProfileCombo.Size = new System.Drawing.Size(290, 21);
			this.ExeProfileCombo.Sorted = true;
			this.ExeProfileCombo.TabIndex = 12;
			this.ExeProfileCombo.SelectedIndexChanged += new System.EventHandler(this.HandleExeProfileComboSelectedIndexChanged);
			// 
			// ExeProfileLabel
			// 
			this.ExeProfileLabel.AutoSize = true;
			this.ExeProfileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExeProfileLabel.Location = new System.Drawing.Point(40, 502);
			this.ExeProfileLabel.Name = "ph";
			this.ExeProfileLabel.Size = new System.Drawing.Size(126, 13);
			this.ExeProfileLabel.TabIndex = 11;
			this.ExeProfileLabel.Text = "Internal Configuration graphics adapter (iGPU)";
			// 
			// QualityProfileNoteLabel
			// 
			this.QualityProfileNoteLabel.Location = new System.Drawing.Point(13, 530);
			this.QualityProfileNoteLabel.Name = "oa";
			this.QualityProfileNoteLabel.Size = new System.Drawing.Size(629, 52);
			this.QualityProfileNoteLabel.TabIndex = 10;
			this.QualityProfileNoteLabel.Text = "Per profile setting, options set to \"(None)\" will be removed from ATI\'s shared con" +
    "figuration and saved to RadeonPro\'s user profile instead.";
			// 
			// QualityNoteLabel
			// 
			this.QualityNoteLabel.Location = new System.Drawing.Point(13, 433);
			this.QualityNoteLabel.Name = "mi";
			this.QualityNoteLabel.Size = new System.Drawing.Size(612, 51);
			this.QualityNoteLabel.TabIndex = 6;
			this.QualityNoteLabel.Text = "You may still force given displayContainer(s) to the stock adapter when exist, or" +
    " force to the external adapter.";
			// 
			// SuperSamplingGroup
			// 
			this.SuperSamplingGroup.Controls.Add(this.SuperSamplingDefaultRadio);
			this.SuperSamplingGroup.Controls.Add(this.SuperSamplingLowRadio);
			this.SuperSamplingGroup.Controls.Add(this.SuperSamplingMediumRadio);
			this.SuperSamplingGroup.Controls.Add(this.SuperSamplingHighRadio);
			this.SuperSamplingGroup.Location = new System.Drawing.Point(431, 190);
			this.SuperSamplingGroup.Name = "kg";
			this.SuperSamplingGroup.Size = new System.Drawing.Size(209, 197);
			this.SuperSamplingGroup.TabIndex = 4;
			this.SuperSamplingGroup.TabStop = false;
			this.SuperSamplingGroup.Text = "Geometry sharing mode";
			// 
			// SuperSamplingDefaultRadio
			// 
			this.SuperSamplingDefaultRadio.AutoSize = true;
			this.SuperSamplingDefaultRadio.Checked = true;
			this.SuperSamplingDefaultRadio.Location = new System.Drawing.Point(23, 26);
			this.SuperSamplingDefaultRadio.Name = "ma";
			this.SuperSamplingDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.SuperSamplingDefaultRadio.TabIndex = 3;
			this.SuperSamplingDefaultRadio.TabStop = true;
			this.SuperSamplingDefaultRadio.Text = "Default (if unsure select)";
			this.SuperSamplingDefaultRadio.UseVisualStyleBackColor = true;
			this.SuperSamplingDefaultRadio.Click += new System.EventHandler(this.HandleSuperSamplingDefaultClick);
			// 
			// SuperSamplingLowRadio
			// 
			this.SuperSamplingLowRadio.AutoSize = true;
			this.SuperSamplingLowRadio.Location = new System.Drawing.Point(23, 98);
			this.SuperSamplingLowRadio.Name = "la";
			this.SuperSamplingLowRadio.Size = new System.Drawing.Size(99, 17);
			this.SuperSamplingLowRadio.TabIndex = 2;
			this.SuperSamplingLowRadio.Text = "Background";
			this.SuperSamplingLowRadio.UseVisualStyleBackColor = true;
			this.SuperSamplingLowRadio.Click += new System.EventHandler(this.HandleSuperSamplingLowClick);
			// 
			// SuperSamplingMediumRadio
			// 
			this.SuperSamplingMediumRadio.AutoSize = true;
			this.SuperSamplingMediumRadio.Location = new System.Drawing.Point(23, 74);
			this.SuperSamplingMediumRadio.Name = "lb";
			this.SuperSamplingMediumRadio.Size = new System.Drawing.Size(67, 17);
			this.SuperSamplingMediumRadio.TabIndex = 1;
			this.SuperSamplingMediumRadio.Text = "Balanced";
			this.SuperSamplingMediumRadio.UseVisualStyleBackColor = true;
			this.SuperSamplingMediumRadio.Click += new System.EventHandler(this.HandleSuperSamplingMediumClick);
			// 
			// SuperSamplingHighRadio
			// 
			this.SuperSamplingHighRadio.AutoSize = true;
			this.SuperSamplingHighRadio.Location = new System.Drawing.Point(23, 50);
			this.SuperSamplingHighRadio.Name = "lc";
			this.SuperSamplingHighRadio.Size = new System.Drawing.Size(93, 17);
			this.SuperSamplingHighRadio.TabIndex = 0;
			this.SuperSamplingHighRadio.Text = "Tight";
			this.SuperSamplingHighRadio.UseVisualStyleBackColor = true;
			this.SuperSamplingHighRadio.Click += new System.EventHandler(this.HandleSuperSamplingHighClick);
			// 
			// AnisotropicGroup
			// 
			this.AnisotropicGroup.Controls.Add(this.AnisotropicDefaultRadio);
			this.AnisotropicGroup.Controls.Add(this.AnisotropicOffRadio);
			this.AnisotropicGroup.Controls.Add(this.AnisotropicLowRadio);
			this.AnisotropicGroup.Controls.Add(this.AnisotropicMediumRadio);
			this.AnisotropicGroup.Controls.Add(this.AnisotropicHighRadio);
			this.AnisotropicGroup.Location = new System.Drawing.Point(224, 190);
			this.AnisotropicGroup.Name = "kh";
			this.AnisotropicGroup.Size = new System.Drawing.Size(199, 197);
			this.AnisotropicGroup.TabIndex = 3;
			this.AnisotropicGroup.TabStop = false;
			this.AnisotropicGroup.Text = "Resource preemption";
			// 
			// AnisotropicDefaultRadio
			// 
			this.AnisotropicDefaultRadio.AutoSize = true;
			this.AnisotropicDefaultRadio.Checked = true;
			this.AnisotropicDefaultRadio.Location = new System.Drawing.Point(21, 26);
			this.AnisotropicDefaultRadio.Name = "mb";
			this.AnisotropicDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.AnisotropicDefaultRadio.TabIndex = 4;
			this.AnisotropicDefaultRadio.TabStop = true;
			this.AnisotropicDefaultRadio.Text = "Default (if unsure select)";
			this.AnisotropicDefaultRadio.UseVisualStyleBackColor = true;
			this.AnisotropicDefaultRadio.Click += new System.EventHandler(this.HandleAnisotropicDefaultClick);
			// 
			// AnisotropicOffRadio
			// 
			this.AnisotropicOffRadio.AutoSize = true;
			this.AnisotropicOffRadio.Location = new System.Drawing.Point(21, 122);
			this.AnisotropicOffRadio.Name = "ld";
			this.AnisotropicOffRadio.Size = new System.Drawing.Size(119, 17);
			this.AnisotropicOffRadio.TabIndex = 3;
			this.AnisotropicOffRadio.Text = "Minimum Cost";
			this.AnisotropicOffRadio.UseVisualStyleBackColor = true;
			this.AnisotropicOffRadio.Click += new System.EventHandler(this.HandleAnisotropicOffClick);
			// 
			// AnisotropicLowRadio
			// 
			this.AnisotropicLowRadio.AutoSize = true;
			this.AnisotropicLowRadio.Location = new System.Drawing.Point(21, 98);
			this.AnisotropicLowRadio.Name = "le";
			this.AnisotropicLowRadio.Size = new System.Drawing.Size(107, 17);
			this.AnisotropicLowRadio.TabIndex = 2;
			this.AnisotropicLowRadio.Text = "Cooperative";
			this.AnisotropicLowRadio.UseVisualStyleBackColor = true;
			this.AnisotropicLowRadio.Click += new System.EventHandler(this.HandleAnisotropicLowClick);
			// 
			// AnisotropicMediumRadio
			// 
			this.AnisotropicMediumRadio.AutoSize = true;
			this.AnisotropicMediumRadio.Location = new System.Drawing.Point(21, 74);
			this.AnisotropicMediumRadio.Name = "lf";
			this.AnisotropicMediumRadio.Size = new System.Drawing.Size(116, 17);
			this.AnisotropicMediumRadio.TabIndex = 1;
			this.AnisotropicMediumRadio.Text = "Context switch";
			this.AnisotropicMediumRadio.UseVisualStyleBackColor = true;
			this.AnisotropicMediumRadio.Click += new System.EventHandler(this.HandleAnisotropicMediumClick);
			// 
			// AnisotropicHighRadio
			// 
			this.AnisotropicHighRadio.AutoSize = true;
			this.AnisotropicHighRadio.Location = new System.Drawing.Point(21, 50);
			this.AnisotropicHighRadio.Name = "lg";
			this.AnisotropicHighRadio.Size = new System.Drawing.Size(82, 17);
			this.AnisotropicHighRadio.TabIndex = 0;
			this.AnisotropicHighRadio.Text = "Unlimited";
			this.AnisotropicHighRadio.UseVisualStyleBackColor = true;
			this.AnisotropicHighRadio.Click += new System.EventHandler(this.HandleAnisotropicHighClick);
			// 
			// TextureFilterGroup
			// 
			this.TextureFilterGroup.Controls.Add(this.VsyncAdaptiveRadio);
			this.TextureFilterGroup.Controls.Add(this.TextureFilterDefaultRadio);
			this.TextureFilterGroup.Controls.Add(this.TextureOptimizedRadio);
			this.TextureFilterGroup.Controls.Add(this.TexturePerformanceRadio);
			this.TextureFilterGroup.Controls.Add(this.TextureQualityRadio);
			this.TextureFilterGroup.Controls.Add(this.TextureBalancedRadio);
			this.TextureFilterGroup.Controls.Add(this.VsyncOnRadio);
			this.TextureFilterGroup.Location = new System.Drawing.Point(13, 190);
			this.TextureFilterGroup.Name = "ki";
			this.TextureFilterGroup.Size = new System.Drawing.Size(203, 197);
			this.TextureFilterGroup.TabIndex = 2;
			this.TextureFilterGroup.TabStop = false;
			this.TextureFilterGroup.Text = "Maximum render quality level";
			// 
			// VsyncAdaptiveRadio
			// 
			this.VsyncAdaptiveRadio.AutoSize = true;
			this.VsyncAdaptiveRadio.Location = new System.Drawing.Point(22, 72);
			this.VsyncAdaptiveRadio.Name = "pp";
			this.VsyncAdaptiveRadio.Size = new System.Drawing.Size(70, 17);
			this.VsyncAdaptiveRadio.TabIndex = 6;
			this.VsyncAdaptiveRadio.TabStop = true;
			this.VsyncAdaptiveRadio.Text = "x16";
			this.VsyncAdaptiveRadio.UseVisualStyleBackColor = true;
			this.VsyncAdaptiveRadio.Click += new System.EventHandler(this.HandleVsyncAdaptiveClick);
			// 
			// TextureFilterDefaultRadio
			// 
			this.TextureFilterDefaultRadio.AutoSize = true;
			this.TextureFilterDefaultRadio.Checked = true;
			this.TextureFilterDefaultRadio.Location = new System.Drawing.Point(22, 24);
			this.TextureFilterDefaultRadio.Name = "mc";
			this.TextureFilterDefaultRadio.Size = new System.Drawing.Size(109, 17);
			this.TextureFilterDefaultRadio.TabIndex = 5;
			this.TextureFilterDefaultRadio.TabStop = true;
			this.TextureFilterDefaultRadio.Text = "Undefined (if unsure select)";
			this.TextureFilterDefaultRadio.UseVisualStyleBackColor = true;
			this.TextureFilterDefaultRadio.Click += new System.EventHandler(this.HandleTextureFilterDefaultClick);
			// 
			// TextureOptimizedRadio
			// 
			this.TextureOptimizedRadio.AutoSize = true;
			this.TextureOptimizedRadio.Location = new System.Drawing.Point(22, 168);
			this.TextureOptimizedRadio.Name = "lh";
			this.TextureOptimizedRadio.Size = new System.Drawing.Size(42, 17);
			this.TextureOptimizedRadio.TabIndex = 4;
			this.TextureOptimizedRadio.Text = "x2";
			this.TextureOptimizedRadio.UseVisualStyleBackColor = true;
			this.TextureOptimizedRadio.Click += new System.EventHandler(this.HandleTextureOptimizedClick);
			// 
			// TexturePerformanceRadio
			// 
			this.TexturePerformanceRadio.AutoSize = true;
			this.TexturePerformanceRadio.Location = new System.Drawing.Point(22, 144);
			this.TexturePerformanceRadio.Name = "li";
			this.TexturePerformanceRadio.Size = new System.Drawing.Size(36, 17);
			this.TexturePerformanceRadio.TabIndex = 3;
			this.TexturePerformanceRadio.Text = "x4";
			this.TexturePerformanceRadio.UseVisualStyleBackColor = true;
			this.TexturePerformanceRadio.Click += new System.EventHandler(this.HandleTexturePerformanceClick);
			// 
			// TextureQualityRadio
			// 
			this.TextureQualityRadio.AutoSize = true;
			this.TextureQualityRadio.Location = new System.Drawing.Point(22, 120);
			this.TextureQualityRadio.Name = "lj";
			this.TextureQualityRadio.Size = new System.Drawing.Size(36, 17);
			this.TextureQualityRadio.TabIndex = 2;
			this.TextureQualityRadio.Text = "x6";
			this.TextureQualityRadio.UseVisualStyleBackColor = true;
			this.TextureQualityRadio.Click += new System.EventHandler(this.HandleTextureQualityClick);
			// 
			// TextureBalancedRadio
			// 
			this.TextureBalancedRadio.AutoSize = true;
			this.TextureBalancedRadio.Location = new System.Drawing.Point(22, 96);
			this.TextureBalancedRadio.Name = "lk";
			this.TextureBalancedRadio.Size = new System.Drawing.Size(36, 17);
			this.TextureBalancedRadio.TabIndex = 1;
			this.TextureBalancedRadio.Text = "x8";
			this.TextureBalancedRadio.UseVisualStyleBackColor = true;
			this.TextureBalancedRadio.Click += new System.EventHandler(this.HandleTextureBalancedClick);
			// 
			// VsyncOnRadio
			// 
			this.VsyncOnRadio.AutoSize = true;
			this.VsyncOnRadio.Location = new System.Drawing.Point(22, 48);
			this.VsyncOnRadio.Name = "ll";
			this.VsyncOnRadio.Size = new System.Drawing.Size(126, 17);
			this.VsyncOnRadio.TabIndex = 0;
			this.VsyncOnRadio.Text = "No antialiasing (x1)";
			this.VsyncOnRadio.UseVisualStyleBackColor = true;
			this.VsyncOnRadio.Click += new System.EventHandler(this.HandleVsyncOnClick);
			// 
			// QualityDescriptionLabel
			// 
			this.QualityDescriptionLabel.Location = new System.Drawing.Point(13, 50);
			this.QualityDescriptionLabel.Name = "jy";
			this.QualityDescriptionLabel.Size = new System.Drawing.Size(629, 133);
			this.QualityDescriptionLabel.TabIndex = 1;
			this.QualityDescriptionLabel.Text = "If your external graphics chipset is being used for 3d acceleration, you may want" +
    " these settings to improve antialiasing quality, frames per secondContainers or" +
    " minimum delay.";
			// 
			// QualityTitleLabel
			// 
			this.QualityTitleLabel.AutoSize = true;
			this.QualityTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.QualityTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.QualityTitleLabel.Name = "js";
			this.QualityTitleLabel.Size = new System.Drawing.Size(287, 29);
			this.QualityTitleLabel.TabIndex = 0;
			this.QualityTitleLabel.Text = "Rendering settings";
			// 
			// ExecutablePanel
			// 
			this.ExecutablePanel.Controls.Add(this.ExecutableBrowserPanel);
			this.ExecutablePanel.Controls.Add(this.BrowseFoldersButton);
			this.ExecutablePanel.Controls.Add(this.ExecutableIconPanel);
			this.ExecutablePanel.Controls.Add(this.ArgumentsBox);
			this.ExecutablePanel.Controls.Add(this.ArgumentsLabel);
			this.ExecutablePanel.Controls.Add(this.ProfileNameBox);
			this.ExecutablePanel.Controls.Add(this.ProfileNameLabel);
			this.ExecutablePanel.Controls.Add(this.RunningProgramsButton);
			this.ExecutablePanel.Controls.Add(this.BrowseExecutableButton);
			this.ExecutablePanel.Controls.Add(this.ExecutablePathBox);
			this.ExecutablePanel.Controls.Add(this.ExecutablePathLabel);
			this.ExecutablePanel.Controls.Add(this.ExecutableDescriptionLabel);
			this.ExecutablePanel.Controls.Add(this.ExecutableTitleLabel);
			this.ExecutablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ExecutablePanel.Location = new System.Drawing.Point(0, 0);
			this.ExecutablePanel.Name = "jt";
			this.ExecutablePanel.Size = new System.Drawing.Size(654, 588);
			this.ExecutablePanel.TabIndex = 1;
			// 
			// ExecutableBrowserPanel
			// 
			this.ExecutableBrowserPanel.BackColor = System.Drawing.Color.Black;
			this.ExecutableBrowserPanel.Controls.Add(this.ExecutableSpinner);
			this.ExecutableBrowserPanel.Controls.Add(this.ExecutableBrowserLabel);
			this.ExecutableBrowserPanel.Controls.Add(this.ExecutableListView);
			this.ExecutableBrowserPanel.Controls.Add(this.ExecutablePictureBox);
			this.ExecutableBrowserPanel.Controls.Add(this.ExecutableFolderTree);
			this.ExecutableBrowserPanel.ForeColor = System.Drawing.Color.White;
			this.ExecutableBrowserPanel.Location = new System.Drawing.Point(0, 239);
			this.ExecutableBrowserPanel.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.ExecutableBrowserPanel.Name = "oi";
			this.ExecutableBrowserPanel.Size = new System.Drawing.Size(654, 352);
			this.ExecutableBrowserPanel.TabIndex = 12;
			// 
			// ExecutableSpinner
			// 
			this.ExecutableSpinner.BackColor = System.Drawing.Color.Transparent;
			this.ExecutableSpinner.SetInterval(60);
			this.ExecutableSpinner.Location = new System.Drawing.Point(380, 122);
			this.ExecutableSpinner.MinimumSize = new System.Drawing.Size(28, 28);
			this.ExecutableSpinner.Name = "ol";
			this.ExecutableSpinner.SetDirection(Spinner.Direction.Clockwise);
			this.ExecutableSpinner.Size = new System.Drawing.Size(60, 60);
			this.ExecutableSpinner.SetAngle(270);
			this.ExecutableSpinner.TabIndex = 2;
			this.ExecutableSpinner.SetColor(System.Drawing.Color.FromArgb(58, 58, 58));
			this.ExecutableSpinner.Visible = false;
			// 
			// ExecutableBrowserLabel
			// 
			this.ExecutableBrowserLabel.AutoSize = true;
			this.ExecutableBrowserLabel.ForeColor = System.Drawing.Color.White;
			this.ExecutableBrowserLabel.Location = new System.Drawing.Point(221, 13);
			this.ExecutableBrowserLabel.Name = "om";
			this.ExecutableBrowserLabel.Size = new System.Drawing.Size(311, 13);
			this.ExecutableBrowserLabel.TabIndex = 4;
			this.ExecutableBrowserLabel.Text = "Available frame buffer switch (tested ok on this system):";
			// 
			// ExecutableListView
			// 
			this.ExecutableListView.BackColor = System.Drawing.Color.Black;
			this.ExecutableListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ExecutableListView.ForeColor = System.Drawing.Color.White;
			this.ExecutableListView.Location = new System.Drawing.Point(221, 41);
			this.ExecutableListView.Name = "oo";
			this.ExecutableListView.Size = new System.Drawing.Size(407, 210);
			this.ExecutableListView.TabIndex = 3;
			this.ExecutableListView.UseCompatibleStateImageBehavior = false;
			this.ExecutableListView.SelectedIndexChanged += new System.EventHandler(this.HandleExecutableListSelectedIndexChanged);
			// 
			// ExecutablePictureBox
			// 
			this.ExecutablePictureBox.Location = new System.Drawing.Point(423, 267);
			this.ExecutablePictureBox.Name = "ok";
			this.ExecutablePictureBox.Size = new System.Drawing.Size(231, 87);
			this.ExecutablePictureBox.TabIndex = 1;
			this.ExecutablePictureBox.TabStop = false;
			// 
			// ExecutableFolderTree
			// 
			this.ExecutableFolderTree.BackColor = System.Drawing.Color.Black;
			this.ExecutableFolderTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ExecutableFolderTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.ExecutableFolderTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.ExecutableFolderTree.ForeColor = System.Drawing.Color.White;
			this.ExecutableFolderTree.FullRowSelect = true;
			this.ExecutableFolderTree.HideSelection = false;
			this.ExecutableFolderTree.LineColor = System.Drawing.Color.White;
			this.ExecutableFolderTree.Location = new System.Drawing.Point(0, 0);
			this.ExecutableFolderTree.Name = "oj";
			this.ExecutableFolderTree.ShowLines = false;
			this.ExecutableFolderTree.ShowPlusMinus = false;
			this.ExecutableFolderTree.Size = new System.Drawing.Size(201, 352);
			this.ExecutableFolderTree.TabIndex = 0;
			this.ExecutableFolderTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.HandleExecutableFolderTreeDrawNode);
			this.ExecutableFolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.HandleExecutableFolderTreeAfterSelect);
			// 
			// BrowseFoldersButton
			// 
			this.BrowseFoldersButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BrowseFoldersButton.Location = new System.Drawing.Point(467, 200);
			this.BrowseFoldersButton.Name = "oh";
			this.BrowseFoldersButton.Size = new System.Drawing.Size(155, 28);
			this.BrowseFoldersButton.TabIndex = 11;
			this.BrowseFoldersButton.Text = "Select all files and folders";
			this.BrowseFoldersButton.UseVisualStyleBackColor = true;
			this.BrowseFoldersButton.Click += new System.EventHandler(this.HandleBrowseFoldersClick);
			// 
			// ExecutableIconPanel
			// 
			this.ExecutableIconPanel.Controls.Add(this.ExecutableIconNoteLabel);
			this.ExecutableIconPanel.Controls.Add(this.ExecutableIconList);
			this.ExecutableIconPanel.Location = new System.Drawing.Point(0, 239);
			this.ExecutableIconPanel.Name = "oe";
			this.ExecutableIconPanel.Size = new System.Drawing.Size(654, 352);
			this.ExecutableIconPanel.TabIndex = 10;
			// 
			// ExecutableIconNoteLabel
			// 
			this.ExecutableIconNoteLabel.Location = new System.Drawing.Point(10, 302);
			this.ExecutableIconNoteLabel.Name = "of";
			this.ExecutableIconNoteLabel.Size = new System.Drawing.Size(632, 37);
			this.ExecutableIconNoteLabel.TabIndex = 10;
			this.ExecutableIconNoteLabel.Text = "Some utilites like AMD RadeonPro works to monitor GPU temperature or power usage " +
    "may use undocumented interfaces to interact with AMD Radeon Settings Graphics d" +
    "river and create dangerous feedback loops. Please be careful.";
			// 
			// ExecutableIconList
			// 
			this.ExecutableIconList.Location = new System.Drawing.Point(0, 0);
			this.ExecutableIconList.Name = "od";
			this.ExecutableIconList.Size = new System.Drawing.Size(654, 294);
			this.ExecutableIconList.TabIndex = 9;
			this.ExecutableIconList.TileSize = new System.Drawing.Size(168, 60);
			this.ExecutableIconList.UseCompatibleStateImageBehavior = false;
			this.ExecutableIconList.SelectedIndexChanged += new System.EventHandler(this.HandleExecutableIconSelectedIndexChanged);
			this.ExecutableIconList.DoubleClick += new System.EventHandler(this.HandleExecutableIconDoubleClick);
			// 
			// ArgumentsBox
			// 
			this.ArgumentsBox.Location = new System.Drawing.Point(170, 159);
			this.ArgumentsBox.MaxLength = 255;
			this.ArgumentsBox.Name = "ob";
			this.ArgumentsBox.Size = new System.Drawing.Size(446, 20);
			this.ArgumentsBox.TabIndex = 8;
			// 
			// ArgumentsLabel
			// 
			this.ArgumentsLabel.AutoSize = true;
			this.ArgumentsLabel.Location = new System.Drawing.Point(21, 162);
			this.ArgumentsLabel.Name = "oc";
			this.ArgumentsLabel.Size = new System.Drawing.Size(85, 13);
			this.ArgumentsLabel.TabIndex = 4;
			this.ArgumentsLabel.Text = "Game arguments:";
			// 
			// ProfileNameBox
			// 
			this.ProfileNameBox.Location = new System.Drawing.Point(170, 132);
			this.ProfileNameBox.Name = "np";
			this.ProfileNameBox.Size = new System.Drawing.Size(446, 20);
			this.ProfileNameBox.TabIndex = 7;
			// 
			// ProfileNameLabel
			// 
			this.ProfileNameLabel.AutoSize = true;
			this.ProfileNameLabel.Location = new System.Drawing.Point(21, 135);
			this.ProfileNameLabel.Name = "nq";
			this.ProfileNameLabel.Size = new System.Drawing.Size(90, 13);
			this.ProfileNameLabel.TabIndex = 6;
			this.ProfileNameLabel.Text = "Selected Profile:";
			// 
			// RunningProgramsButton
			// 
			this.RunningProgramsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.RunningProgramsButton.Location = new System.Drawing.Point(237, 200);
			this.RunningProgramsButton.Name = "kn";
			this.RunningProgramsButton.Size = new System.Drawing.Size(173, 28);
			this.RunningProgramsButton.TabIndex = 5;
			this.RunningProgramsButton.Text = "Select per profile files only";
			this.RunningProgramsButton.UseVisualStyleBackColor = true;
			this.RunningProgramsButton.Click += new System.EventHandler(this.HandleRunningProgramsClick);
			// 
			// BrowseExecutableButton
			// 
			this.BrowseExecutableButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BrowseExecutableButton.Location = new System.Drawing.Point(29, 200);
			this.BrowseExecutableButton.Name = "kj";
			this.BrowseExecutableButton.Size = new System.Drawing.Size(149, 28);
			this.BrowseExecutableButton.TabIndex = 4;
			this.BrowseExecutableButton.Text = "Select common files only";
			this.BrowseExecutableButton.UseVisualStyleBackColor = true;
			this.BrowseExecutableButton.Click += new System.EventHandler(this.HandleBrowseExecutableClick);
			// 
			// ExecutablePathBox
			// 
			this.ExecutablePathBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.ExecutablePathBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.ExecutablePathBox.Location = new System.Drawing.Point(170, 104);
			this.ExecutablePathBox.Name = "kk";
			this.ExecutablePathBox.Size = new System.Drawing.Size(446, 20);
			this.ExecutablePathBox.TabIndex = 3;
			// 
			// ExecutablePathLabel
			// 
			this.ExecutablePathLabel.AutoSize = true;
			this.ExecutablePathLabel.Location = new System.Drawing.Point(21, 107);
			this.ExecutablePathLabel.Name = "kl";
			this.ExecutablePathLabel.Size = new System.Drawing.Size(49, 13);
			this.ExecutablePathLabel.TabIndex = 2;
			this.ExecutablePathLabel.Text = "Process:";
			// 
			// ExecutableDescriptionLabel
			// 
			this.ExecutableDescriptionLabel.AutoSize = true;
			this.ExecutableDescriptionLabel.Location = new System.Drawing.Point(13, 50);
			this.ExecutableDescriptionLabel.Name = "km";
			this.ExecutableDescriptionLabel.Size = new System.Drawing.Size(573, 39);
			this.ExecutableDescriptionLabel.TabIndex = 1;
			this.ExecutableDescriptionLabel.Text = "Often when dealing with software supports at a company you are often asked for a " +
    "\'minidump\'. This is about a stripped down version of the actual data.";
			// 
			// ExecutableTitleLabel
			// 
			this.ExecutableTitleLabel.AutoSize = true;
			this.ExecutableTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExecutableTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.ExecutableTitleLabel.Name = "ju";
			this.ExecutableTitleLabel.Size = new System.Drawing.Size(276, 29);
			this.ExecutableTitleLabel.TabIndex = 0;
			this.ExecutableTitleLabel.Text = "Extract minidump files";
			// 
			// WelcomePanel
			// 
			this.WelcomePanel.Controls.Add(this.StartupCheck);
			this.WelcomePanel.Controls.Add(this.WelcomeDescriptionLabel);
			this.WelcomePanel.Controls.Add(this.WelcomeTitleLabel);
			this.WelcomePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WelcomePanel.Location = new System.Drawing.Point(0, 0);
			this.WelcomePanel.Name = "je";
			this.WelcomePanel.Size = new System.Drawing.Size(654, 588);
			this.WelcomePanel.TabIndex = 0;
			// 
			// StartupCheck
			// 
			this.StartupCheck.AutoSize = true;
			this.StartupCheck.Location = new System.Drawing.Point(18, 539);
			this.StartupCheck.Name = "jf";
			this.StartupCheck.Size = new System.Drawing.Size(334, 17);
			this.StartupCheck.TabIndex = 2;
			this.StartupCheck.Text = "Don\'t show this wizard again, unless dGae is entirely removed";
			this.StartupCheck.UseVisualStyleBackColor = true;
			this.StartupCheck.CheckedChanged += new System.EventHandler(this.HandleStartupCheckChanged);
			// 
			// WelcomeDescriptionLabel
			// 
			this.WelcomeDescriptionLabel.AutoSize = true;
			this.WelcomeDescriptionLabel.Location = new System.Drawing.Point(18, 50);
			this.WelcomeDescriptionLabel.Name = "jg";
			this.WelcomeDescriptionLabel.Size = new System.Drawing.Size(382, 65);
			this.WelcomeDescriptionLabel.TabIndex = 1;
			this.WelcomeDescriptionLabel.Text = resources.GetString("jg.Text");
			// 
			// WelcomeTitleLabel
			// 
			this.WelcomeTitleLabel.AutoSize = true;
			this.WelcomeTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.WelcomeTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.WelcomeTitleLabel.Name = "jh";
			this.WelcomeTitleLabel.Size = new System.Drawing.Size(370, 29);
			this.WelcomeTitleLabel.TabIndex = 0;
			this.WelcomeTitleLabel.Text = "Welcome to dGae";
			// 
			// FeatureFlagsPanel
			// 
			this.FeatureFlagsPanel.Controls.Add(this.CoreList);
			this.FeatureFlagsPanel.Controls.Add(this.SharpenOverrideCheck);
			this.FeatureFlagsPanel.Controls.Add(this.FeatureFlagsLabel);
			this.FeatureFlagsPanel.Controls.Add(this.FeatureFlagsDescriptionLabel);
			this.FeatureFlagsPanel.Controls.Add(this.FeatureFlagsTitleLabel);
			this.FeatureFlagsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FeatureFlagsPanel.Location = new System.Drawing.Point(0, 0);
			this.FeatureFlagsPanel.Name = "im";
			this.FeatureFlagsPanel.Size = new System.Drawing.Size(654, 588);
			this.FeatureFlagsPanel.TabIndex = 1;
			// 
			// CoreList
			// 
			this.CoreList.BackColor = System.Drawing.SystemColors.Control;
			this.CoreList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CoreList.CheckOnClick = true;
			this.CoreList.ColumnWidth = 80;
			this.CoreList.FormattingEnabled = true;
			this.CoreList.Location = new System.Drawing.Point(37, 174);
			this.CoreList.MultiColumn = true;
			this.CoreList.Name = "nx";
			this.CoreList.Size = new System.Drawing.Size(572, 150);
			this.CoreList.TabIndex = 13;
			// 
			// SharpenOverrideCheck
			// 
			this.SharpenOverrideCheck.AutoSize = true;
			this.SharpenOverrideCheck.Location = new System.Drawing.Point(37, 113);
			this.SharpenOverrideCheck.Name = "ny";
			this.SharpenOverrideCheck.Size = new System.Drawing.Size(112, 17);
			this.SharpenOverrideCheck.TabIndex = 14;
			this.SharpenOverrideCheck.Text = "System Services";
			this.SharpenOverrideCheck.UseVisualStyleBackColor = true;
			// 
			// FeatureFlagsLabel
			// 
			this.FeatureFlagsLabel.AutoSize = true;
			this.FeatureFlagsLabel.Location = new System.Drawing.Point(34, 153);
			this.FeatureFlagsLabel.Name = "nz";
			this.FeatureFlagsLabel.Size = new System.Drawing.Size(63, 13);
			this.FeatureFlagsLabel.TabIndex = 12;
			this.FeatureFlagsLabel.Text = "Extensions:";
			// 
			// FeatureFlagsDescriptionLabel
			// 
			this.FeatureFlagsDescriptionLabel.Location = new System.Drawing.Point(18, 50);
			this.FeatureFlagsDescriptionLabel.Name = "nw";
			this.FeatureFlagsDescriptionLabel.Size = new System.Drawing.Size(610, 55);
			this.FeatureFlagsDescriptionLabel.TabIndex = 1;
			this.FeatureFlagsDescriptionLabel.Text = "The following files from your operating system, AMD Catalyst and AMD Radeon Setti" +
    "ngs installations are associated to your external graphics user profile(s).";
			// 
			// FeatureFlagsTitleLabel
			// 
			this.FeatureFlagsTitleLabel.AutoSize = true;
			this.FeatureFlagsTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FeatureFlagsTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.FeatureFlagsTitleLabel.Name = "nv";
			this.FeatureFlagsTitleLabel.Size = new System.Drawing.Size(180, 29);
			this.FeatureFlagsTitleLabel.TabIndex = 0;
			this.FeatureFlagsTitleLabel.Text = "System professionals";
			// 
			// ExtraSettingsPanel
			// 
			this.ExtraSettingsPanel.Controls.Add(this.SpoofApplyButton);
			this.ExtraSettingsPanel.Controls.Add(this.SpoofIdBox);
			this.ExtraSettingsPanel.Controls.Add(this.SpoofIdLabel);
			this.ExtraSettingsPanel.Controls.Add(this.SpoofEntryCombo);
			this.ExtraSettingsPanel.Controls.Add(this.SpoofEntryLabel);
			this.ExtraSettingsPanel.Controls.Add(this.SpoofEnabledCheck);
			this.ExtraSettingsPanel.Controls.Add(this.SpoofNoteLabel);
			this.ExtraSettingsPanel.Controls.Add(this.FrameLimitCombo);
			this.ExtraSettingsPanel.Controls.Add(this.FrameLimitLabel);
			this.ExtraSettingsPanel.Controls.Add(this.FrameLimitNoteLabel);
			this.ExtraSettingsPanel.Controls.Add(this.SuperSamplingSmoothCheck);
			this.ExtraSettingsPanel.Controls.Add(this.ExtraSettingsDescriptionLabel);
			this.ExtraSettingsPanel.Controls.Add(this.ExtraSettingsTitleLabel);
			this.ExtraSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ExtraSettingsPanel.Location = new System.Drawing.Point(0, 0);
			this.ExtraSettingsPanel.Name = "ip";
			this.ExtraSettingsPanel.Size = new System.Drawing.Size(654, 588);
			this.ExtraSettingsPanel.TabIndex = 0;
			// 
			// SpoofApplyButton
			// 
			this.SpoofApplyButton.Enabled = false;
			this.SpoofApplyButton.Location = new System.Drawing.Point(300, 359);
			this.SpoofApplyButton.Name = "oq";
			this.SpoofApplyButton.Size = new System.Drawing.Size(85, 23);
			this.SpoofApplyButton.TabIndex = 33;
			this.SpoofApplyButton.Text = "Reduce";
			this.SpoofApplyButton.UseVisualStyleBackColor = true;
			this.SpoofApplyButton.Click += new System.EventHandler(this.HandleSpoofApplyClick);
			// 
			// SpoofIdBox
			// 
			this.SpoofIdBox.Enabled = false;
			this.SpoofIdBox.Location = new System.Drawing.Point(184, 361);
			this.SpoofIdBox.Name = "os";
			this.SpoofIdBox.Size = new System.Drawing.Size(105, 20);
			this.SpoofIdBox.TabIndex = 32;
			// 
			// SpoofIdLabel
			// 
			this.SpoofIdLabel.AutoSize = true;
			this.SpoofIdLabel.Location = new System.Drawing.Point(38, 365);
			this.SpoofIdLabel.Name = "ot";
			this.SpoofIdLabel.Size = new System.Drawing.Size(41, 13);
			this.SpoofIdLabel.TabIndex = 31;
			this.SpoofIdLabel.Text = "SMU Interpolation ratio:";
			// 
			// SpoofEntryCombo
			// 
			this.SpoofEntryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SpoofEntryCombo.Enabled = false;
			this.SpoofEntryCombo.FormattingEnabled = true;
			this.SpoofEntryCombo.Location = new System.Drawing.Point(184, 332);
			this.SpoofEntryCombo.Name = "ou";
			this.SpoofEntryCombo.Size = new System.Drawing.Size(200, 21);
			this.SpoofEntryCombo.TabIndex = 30;
			this.SpoofEntryCombo.SelectedIndexChanged += new System.EventHandler(this.HandleSpoofEntrySelectedIndexChanged);
			// 
			// SpoofEntryLabel
			// 
			this.SpoofEntryLabel.AutoSize = true;
			this.SpoofEntryLabel.Location = new System.Drawing.Point(38, 335);
			this.SpoofEntryLabel.Name = "ov";
			this.SpoofEntryLabel.Size = new System.Drawing.Size(41, 13);
			this.SpoofEntryLabel.TabIndex = 29;
			this.SpoofEntryLabel.Text = "Clocks configuration table:";
			// 
			// SpoofEnabledCheck
			// 
			this.SpoofEnabledCheck.AutoSize = true;
			this.SpoofEnabledCheck.Location = new System.Drawing.Point(38, 309);
			this.SpoofEnabledCheck.Name = "ow";
			this.SpoofEnabledCheck.Size = new System.Drawing.Size(59, 17);
			this.SpoofEnabledCheck.TabIndex = 28;
			this.SpoofEnabledCheck.Text = "Enable clocks duty muxing";
			this.SpoofEnabledCheck.UseVisualStyleBackColor = true;
			this.SpoofEnabledCheck.Click += new System.EventHandler(this.HandleSpoofEnabledClick);
			// 
			// SpoofNoteLabel
			// 
			this.SpoofNoteLabel.Location = new System.Drawing.Point(16, 266);
			this.SpoofNoteLabel.Name = "ox";
			this.SpoofNoteLabel.Size = new System.Drawing.Size(626, 37);
			this.SpoofNoteLabel.TabIndex = 27;
			this.SpoofNoteLabel.Text = "Multi-region coherency settings for Kaveri based graphics hardware. Clock speeds " +
    "will be adjusted down for improved interoperability (but one CU can be disabled" +
    " when table B or C is selected for compatibility).";
			// 
			// FrameLimitCombo
			// 
			this.FrameLimitCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FrameLimitCombo.FormattingEnabled = true;
			this.FrameLimitCombo.Location = new System.Drawing.Point(184, 227);
			this.FrameLimitCombo.Name = "oy";
			this.FrameLimitCombo.Size = new System.Drawing.Size(200, 21);
			this.FrameLimitCombo.TabIndex = 26;
			// 
			// FrameLimitLabel
			// 
			this.FrameLimitLabel.AutoSize = true;
			this.FrameLimitLabel.Location = new System.Drawing.Point(34, 230);
			this.FrameLimitLabel.Name = "oz";
			this.FrameLimitLabel.Size = new System.Drawing.Size(81, 13);
			this.FrameLimitLabel.TabIndex = 25;
			this.FrameLimitLabel.Text = "Maximum dGPU voltage:";
			// 
			// FrameLimitNoteLabel
			// 
			this.FrameLimitNoteLabel.Location = new System.Drawing.Point(13, 162);
			this.FrameLimitNoteLabel.Name = "pa";
			this.FrameLimitNoteLabel.Size = new System.Drawing.Size(629, 60);
			this.FrameLimitNoteLabel.TabIndex = 24;
			this.FrameLimitNoteLabel.Text = "External graphics hardware can be overclocked. Make sure connected monitors are s" +
    "upporting the higher clock frequencies you need before perforing any of the fol" +
    "lowing tasks.";
			// 
			// SuperSamplingSmoothCheck
			// 
			this.SuperSamplingSmoothCheck.AutoSize = true;
			this.SuperSamplingSmoothCheck.Location = new System.Drawing.Point(37, 125);
			this.SuperSamplingSmoothCheck.Name = "pb";
			this.SuperSamplingSmoothCheck.Size = new System.Drawing.Size(231, 17);
			this.SuperSamplingSmoothCheck.TabIndex = 23;
			this.SuperSamplingSmoothCheck.Text = "I want to see all enhancements available on this video card";
			this.SuperSamplingSmoothCheck.UseVisualStyleBackColor = true;
			// 
			// ExtraSettingsDescriptionLabel
			// 
			this.ExtraSettingsDescriptionLabel.Location = new System.Drawing.Point(13, 51);
			this.ExtraSettingsDescriptionLabel.Name = "pc";
			this.ExtraSettingsDescriptionLabel.Size = new System.Drawing.Size(629, 64);
			this.ExtraSettingsDescriptionLabel.TabIndex = 22;
			this.ExtraSettingsDescriptionLabel.Text = "Enable and adjust some enhancements that are normally disabled locally and introd" +
    "uced with version 16.3+ or by firmware upgrades. For more informations, use Goo" +
    "gle\'s search engine or reference AMD Radeon Settings documentation.";
			// 
			// ExtraSettingsTitleLabel
			// 
			this.ExtraSettingsTitleLabel.AutoSize = true;
			this.ExtraSettingsTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExtraSettingsTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.ExtraSettingsTitleLabel.Name = "op";
			this.ExtraSettingsTitleLabel.Size = new System.Drawing.Size(311, 29);
			this.ExtraSettingsTitleLabel.TabIndex = 0;
			this.ExtraSettingsTitleLabel.Text = "Platform experimental settings";
			// 
			// OptimizationPanel
			// 
			this.OptimizationPanel.Controls.Add(this.AsyncComputeCheck);
			this.OptimizationPanel.Controls.Add(this.OptimizationNoteLabel);
			this.OptimizationPanel.Controls.Add(this.ShaderCacheCheck);
			this.OptimizationPanel.Controls.Add(this.ThreadedOptimizationCheck);
			this.OptimizationPanel.Controls.Add(this.ShaderDiskCacheCheck);
			this.OptimizationPanel.Controls.Add(this.ShaderCacheNoteLabel);
			this.OptimizationPanel.Controls.Add(this.OptimizationsDisabledCheck);
			this.OptimizationPanel.Controls.Add(this.OptimizationDescriptionLabel);
			this.OptimizationPanel.Controls.Add(this.SpoofStatusLabel);
			this.OptimizationPanel.Controls.Add(this.SharpenGroup);
			this.OptimizationPanel.Controls.Add(this.SharpenEnabledCheck);
			this.OptimizationPanel.Controls.Add(this.SharpenDescriptionLabel);
			this.OptimizationPanel.Controls.Add(this.OptimizationTitleLabel);
			this.OptimizationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OptimizationPanel.Location = new System.Drawing.Point(0, 0);
			this.OptimizationPanel.Name = "io";
			this.OptimizationPanel.Size = new System.Drawing.Size(654, 588);
			this.OptimizationPanel.TabIndex = 0;
			// 
			// AsyncComputeCheck
			// 
			this.AsyncComputeCheck.AutoSize = true;
			this.AsyncComputeCheck.Location = new System.Drawing.Point(36, 549);
			this.AsyncComputeCheck.Name = "pq";
			this.AsyncComputeCheck.Size = new System.Drawing.Size(124, 17);
			this.AsyncComputeCheck.TabIndex = 30;
			this.AsyncComputeCheck.Text = "Use Asynchronous IO";
			this.AsyncComputeCheck.UseVisualStyleBackColor = true;
			// 
			// OptimizationNoteLabel
			// 
			this.OptimizationNoteLabel.Location = new System.Drawing.Point(13, 429);
			this.OptimizationNoteLabel.Name = "pr";
			this.OptimizationNoteLabel.Size = new System.Drawing.Size(629, 119);
			this.OptimizationNoteLabel.TabIndex = 29;
			this.OptimizationNoteLabel.Text = "Tweaking the multimedia entry when launching games using DirectX 11/12 can solve" +
    " platform incompatibilities that are caused by a wide range of HDR technologies" +
    ". Note that the clocks adjustment can cause major performance bottlenecks.";
			// 
			// ShaderCacheCheck
			// 
			this.ShaderCacheCheck.AutoSize = true;
			this.ShaderCacheCheck.Location = new System.Drawing.Point(36, 402);
			this.ShaderCacheCheck.Name = "pj";
			this.ShaderCacheCheck.Size = new System.Drawing.Size(180, 17);
			this.ShaderCacheCheck.TabIndex = 28;
			this.ShaderCacheCheck.Text = "Only one primary connection";
			this.ShaderCacheCheck.UseVisualStyleBackColor = true;
			// 
			// ThreadedOptimizationCheck
			// 
			this.ThreadedOptimizationCheck.AutoSize = true;
			this.ThreadedOptimizationCheck.Location = new System.Drawing.Point(36, 378);
			this.ThreadedOptimizationCheck.Name = "pk";
			this.ThreadedOptimizationCheck.Size = new System.Drawing.Size(159, 17);
			this.ThreadedOptimizationCheck.TabIndex = 27;
			this.ThreadedOptimizationCheck.Text = "Reduce secondary clocks";
			this.ThreadedOptimizationCheck.UseVisualStyleBackColor = true;
			// 
			// ShaderDiskCacheCheck
			// 
			this.ShaderDiskCacheCheck.AutoSize = true;
			this.ShaderDiskCacheCheck.Location = new System.Drawing.Point(36, 354);
			this.ShaderDiskCacheCheck.Name = "pl";
			this.ShaderDiskCacheCheck.Size = new System.Drawing.Size(159, 17);
			this.ShaderDiskCacheCheck.TabIndex = 26;
			this.ShaderDiskCacheCheck.Text = "Reduce primary clocks";
			this.ShaderDiskCacheCheck.UseVisualStyleBackColor = true;
			// 
			// ShaderCacheNoteLabel
			// 
			this.ShaderCacheNoteLabel.Location = new System.Drawing.Point(13, 325);
			this.ShaderCacheNoteLabel.Name = "pm";
			this.ShaderCacheNoteLabel.Size = new System.Drawing.Size(629, 23);
			this.ShaderCacheNoteLabel.TabIndex = 25;
			this.ShaderCacheNoteLabel.Text = "Enables dual-graphics compression (traffic between iGPU and dGPU).";
			// 
			// OptimizationsDisabledCheck
			// 
			this.OptimizationsDisabledCheck.AutoSize = true;
			this.OptimizationsDisabledCheck.Location = new System.Drawing.Point(36, 160);
			this.OptimizationsDisabledCheck.Name = "pn";
			this.OptimizationsDisabledCheck.Size = new System.Drawing.Size(193, 17);
			this.OptimizationsDisabledCheck.TabIndex = 24;
			this.OptimizationsDisabledCheck.Text = "Enforce override for this model";
			this.OptimizationsDisabledCheck.UseVisualStyleBackColor = true;
			this.OptimizationsDisabledCheck.Click += new System.EventHandler(this.HandleOptimizationsDisabledClick);
			// 
			// OptimizationDescriptionLabel
			// 
			this.OptimizationDescriptionLabel.Location = new System.Drawing.Point(13, 193);
			this.OptimizationDescriptionLabel.Name = "pe";
			this.OptimizationDescriptionLabel.Size = new System.Drawing.Size(629, 39);
			this.OptimizationDescriptionLabel.TabIndex = 23;
			this.OptimizationDescriptionLabel.Text = "Apply the following settings on every result obtained by the external graphics pr" +
    "obe.";
			// 
			// SpoofStatusLabel
			// 
			this.SpoofStatusLabel.AutoSize = true;
			this.SpoofStatusLabel.Location = new System.Drawing.Point(150, 475);
			this.SpoofStatusLabel.Name = "no";
			this.SpoofStatusLabel.Size = new System.Drawing.Size(0, 13);
			this.SpoofStatusLabel.TabIndex = 22;
			// 
			// SharpenGroup
			// 
			this.SharpenGroup.Controls.Add(this.SharpenLowRadio);
			this.SharpenGroup.Controls.Add(this.SharpenMediumRadio);
			this.SharpenGroup.Controls.Add(this.SharpenHighRadio);
			this.SharpenGroup.Controls.Add(this.SharpenDefaultRadio);
			this.SharpenGroup.Location = new System.Drawing.Point(345, 238);
			this.SharpenGroup.Name = "ng";
			this.SharpenGroup.Size = new System.Drawing.Size(277, 77);
			this.SharpenGroup.TabIndex = 3;
			this.SharpenGroup.TabStop = false;
			this.SharpenGroup.Text = "Video decode acceleration direction";
			// 
			// SharpenLowRadio
			// 
			this.SharpenLowRadio.AutoSize = true;
			this.SharpenLowRadio.Enabled = false;
			this.SharpenLowRadio.Location = new System.Drawing.Point(241, 52);
			this.SharpenLowRadio.Name = "nh";
			this.SharpenLowRadio.Size = new System.Drawing.Size(14, 13);
			this.SharpenLowRadio.TabIndex = 3;
			this.SharpenLowRadio.UseVisualStyleBackColor = true;
			// 
			// SharpenMediumRadio
			// 
			this.SharpenMediumRadio.AutoSize = true;
			this.SharpenMediumRadio.Enabled = false;
			this.SharpenMediumRadio.Location = new System.Drawing.Point(22, 52);
			this.SharpenMediumRadio.Name = "ni";
			this.SharpenMediumRadio.Size = new System.Drawing.Size(14, 13);
			this.SharpenMediumRadio.TabIndex = 2;
			this.SharpenMediumRadio.UseVisualStyleBackColor = true;
			// 
			// SharpenHighRadio
			// 
			this.SharpenHighRadio.AutoSize = true;
			this.SharpenHighRadio.Enabled = false;
			this.SharpenHighRadio.Location = new System.Drawing.Point(241, 16);
			this.SharpenHighRadio.Name = "nj";
			this.SharpenHighRadio.Size = new System.Drawing.Size(14, 13);
			this.SharpenHighRadio.TabIndex = 1;
			this.SharpenHighRadio.UseVisualStyleBackColor = true;
			// 
			// SharpenDefaultRadio
			// 
			this.SharpenDefaultRadio.AutoSize = true;
			this.SharpenDefaultRadio.Checked = true;
			this.SharpenDefaultRadio.Enabled = false;
			this.SharpenDefaultRadio.Location = new System.Drawing.Point(22, 20);
			this.SharpenDefaultRadio.Name = "nk";
			this.SharpenDefaultRadio.Size = new System.Drawing.Size(14, 13);
			this.SharpenDefaultRadio.TabIndex = 0;
			this.SharpenDefaultRadio.TabStop = true;
			this.SharpenDefaultRadio.UseVisualStyleBackColor = true;
			// 
			// SharpenEnabledCheck
			// 
			this.SharpenEnabledCheck.AutoSize = true;
			this.SharpenEnabledCheck.Location = new System.Drawing.Point(36, 238);
			this.SharpenEnabledCheck.Name = "nl";
			this.SharpenEnabledCheck.Size = new System.Drawing.Size(165, 17);
			this.SharpenEnabledCheck.TabIndex = 2;
			this.SharpenEnabledCheck.Text = "Enforce per model settings first";
			this.SharpenEnabledCheck.UseVisualStyleBackColor = true;
			this.SharpenEnabledCheck.CheckedChanged += new System.EventHandler(this.HandleSharpenEnabledCheckedChanged);
			// 
			// SharpenDescriptionLabel
			// 
			this.SharpenDescriptionLabel.Location = new System.Drawing.Point(13, 50);
			this.SharpenDescriptionLabel.Name = "nm";
			this.SharpenDescriptionLabel.Size = new System.Drawing.Size(629, 102);
			this.SharpenDescriptionLabel.TabIndex = 1;
			this.SharpenDescriptionLabel.Text = "You may skip any model specific workaround and see default behavior AMD developpe" +
    "rs wanted for this model within factory setups.";
			// 
			// OptimizationTitleLabel
			// 
			this.OptimizationTitleLabel.AutoSize = true;
			this.OptimizationTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OptimizationTitleLabel.Location = new System.Drawing.Point(13, 13);
			this.OptimizationTitleLabel.Name = "nf";
			this.OptimizationTitleLabel.Size = new System.Drawing.Size(311, 29);
			this.OptimizationTitleLabel.TabIndex = 0;
			this.OptimizationTitleLabel.Text = "Model-specific options";
			// 
			// StandardOptionPanel
			// 
			this.StandardOptionPanel.Controls.Add(this.AntialiasModeOffRadio);
			this.StandardOptionPanel.Controls.Add(this.AntialiasModeOnRadio);
			this.StandardOptionPanel.Location = new System.Drawing.Point(0, 0);
			this.StandardOptionPanel.Name = "StandardOptionPanel";
			this.StandardOptionPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// AntialiasModeOffRadio
			// 
			this.AntialiasModeOffRadio.Checked = true;
			this.AntialiasModeOffRadio.Name = "AntialiasModeOffRadio";
			// 
			// AntialiasModeOnRadio
			// 
			this.AntialiasModeOnRadio.Name = "AntialiasModeOnRadio";
			// 
			// StandardDetailPanel
			// 
			this.StandardDetailPanel.Location = new System.Drawing.Point(0, 0);
			this.StandardDetailPanel.Name = "StandardDetailPanel";
			this.StandardDetailPanel.Size = new System.Drawing.Size(0, 10);
			// 
			// MlaaOptionPanel
			// 
			this.MlaaOptionPanel.Controls.Add(this.MlaaSectionLabel);
			this.MlaaOptionPanel.Name = "MlaaOptionPanel";
			this.MlaaOptionPanel.Size = new System.Drawing.Size(0, 0);
			this.MlaaOptionPanel.Visible = false;
			// 
			// MlaaSectionLabel
			// 
			this.MlaaSectionLabel.Name = "MlaaSectionLabel";
			// 
			// MlaaDetailPanel
			// 
			this.MlaaDetailPanel.Name = "MlaaDetailPanel";
			this.MlaaDetailPanel.Size = new System.Drawing.Size(0, 0);
			this.MlaaDetailPanel.Visible = false;
			// 
			// AdvancedCaptionLabel
			// 
			this.AdvancedCaptionLabel.Name = "AdvancedCaptionLabel";
			this.AdvancedCaptionLabel.Size = new System.Drawing.Size(0, 0);
			// 
			// AdvancedHintLabel
			// 
			this.AdvancedHintLabel.Name = "AdvancedHintLabel";
			this.AdvancedHintLabel.Size = new System.Drawing.Size(0, 0);
			// 
			// AdvancedNoteLabel
			// 
			this.AdvancedNoteLabel.Name = "AdvancedNoteLabel";
			this.AdvancedNoteLabel.Size = new System.Drawing.Size(0, 0);
			// 
			// LowLatencyCheck
			// 
			this.LowLatencyCheck.AutoSize = true;
			this.LowLatencyCheck.Location = new System.Drawing.Point(390, 364);
			this.LowLatencyCheck.Name = "LowLatencyCheck";
			this.LowLatencyCheck.Text = "Low latency";
			this.LowLatencyCheck.UseVisualStyleBackColor = true;
			// 
			// MainForm
			// 
			this.HintToolTip.AutomaticDelay = 0;
			this.HintToolTip.IsBalloon = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(885, 648);
			this.Controls.Add(this.MainSplitContainer);
			this.Controls.Add(this.BottomSplitter);
			this.Controls.Add(this.ButtonPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ab";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Setup Assistant";
			this.Load += new System.EventHandler(this.HandleFormLoad);
			this.ButtonPanel.ResumeLayout(false);
			this.MainSplitContainer.Panel1.ResumeLayout(false);
			this.MainSplitContainer.Panel2.ResumeLayout(false);
			this.MainSplitContainer.ResumeLayout(false);
			this.TreePanel.ResumeLayout(false);
			this.LogoPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
			this.GeneralPanel.ResumeLayout(false);
			this.GeneralPanel.PerformLayout();
			this.MipmapGroup.ResumeLayout(false);
			this.MipmapGroup.PerformLayout();
			this.ToolsPanel.ResumeLayout(false);
			this.ToolsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ToolsPictureBox)).EndInit();
			this.ExtraExecutablesPanel.ResumeLayout(false);
			this.ExtraExecutablesPanel.PerformLayout();
			this.LauncherPanel.ResumeLayout(false);
			this.LauncherPanel.PerformLayout();
			this.EffectsPanel.ResumeLayout(false);
			this.EffectsPanel.PerformLayout();
			this.MlaaGroup.ResumeLayout(false);
			this.MlaaGroup.PerformLayout();
			this.ShadowGroup.ResumeLayout(false);
			this.ShadowGroup.PerformLayout();
			this.ReflectionGroup.ResumeLayout(false);
			this.ReflectionGroup.PerformLayout();
			this.TexturePanel.ResumeLayout(false);
			this.TexturePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LodBiasTrackBar)).EndInit();
			this.TextureGroup.ResumeLayout(false);
			this.TextureGroup.PerformLayout();
			this.FilterGroup.ResumeLayout(false);
			this.FilterGroup.PerformLayout();
			this.QualityPanel.ResumeLayout(false);
			this.QualityPanel.PerformLayout();
			this.SuperSamplingGroup.ResumeLayout(false);
			this.SuperSamplingGroup.PerformLayout();
			this.AnisotropicGroup.ResumeLayout(false);
			this.AnisotropicGroup.PerformLayout();
			this.TextureFilterGroup.ResumeLayout(false);
			this.TextureFilterGroup.PerformLayout();
			this.ExecutablePanel.ResumeLayout(false);
			this.ExecutablePanel.PerformLayout();
			this.ExecutableBrowserPanel.ResumeLayout(false);
			this.ExecutableBrowserPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExecutablePictureBox)).EndInit();
			this.ExecutableIconPanel.ResumeLayout(false);
			this.WelcomePanel.ResumeLayout(false);
			this.WelcomePanel.PerformLayout();
			this.FeatureFlagsPanel.ResumeLayout(false);
			this.FeatureFlagsPanel.PerformLayout();
			this.ExtraSettingsPanel.ResumeLayout(false);
			this.ExtraSettingsPanel.PerformLayout();
			this.OptimizationPanel.ResumeLayout(false);
			this.OptimizationPanel.PerformLayout();
			this.SharpenGroup.ResumeLayout(false);
			this.SharpenGroup.PerformLayout();
			this.ResumeLayout(false);

		}

	}
}
