/*
 * Holds the part of MainForm that fills a two-column summary list from the current control states,
 * translates control texts recursively, saves and restores those states in an XML file named
 * settings.ini, and moves between section panels with validation. HandleFormLoad pushes a
 * translator context, fills the frame-limit combo and the core list, and swaps in the MLAA panels
 * when the hardware reports that support. It then loads profile lists, registry settings and this
 * file's settings before translating the controls; OnClosed pops the same context.
 * SaveSettingsFile and LoadSettingsFile must list each section's controls in the same order,
 * because stored children map to controls by position. Sections themselves are found by name, so
 * the order of sections may differ between the two. Navigation handlers set validationSkipped
 * around moves made by code, so HandleTreeViewBeforeSelect lets those moves through without
 * validation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace RadeonPro {

public sealed partial class MainForm : Form {
    /// <summary>
    /// Calls the base method first, so Closed handlers run while the translation context is still
    /// active.
    /// </summary>
    protected override void OnClosed(EventArgs e) {
        base.OnClosed(e);
        // Closes the translation context that HandleFormLoad opened.
        RadeonPro.BaseForm.Translator.PopContext();
    }

    /// <summary>
    /// Обновление панельки с предпросмотром.
    /// </summary>
    private void PopulateSummaryList() {
        // Labels for the anisotropic level, indexed by lodbiaslevel from 0 to 3; lodbiaslevel -1
        // never reaches this array.
        string[] texts = new string[] { "Trilinear", "Anisotropic 2x", "Anisotropic 4x", "Anisotropic 8x" };
        // Each translated string is split on '|' into option labels; qualityLevels is later
        // indexed up to 3 and waitModes up to 2, so those strings need at least four and three
        // parts.
        string[] qualityLevels = RadeonPro.BaseForm.Translator["FlipQueue_TessellationOptLevel"].Split('|');
        string[] waitModes = RadeonPro.BaseForm.Translator["FlipQueue_AntiAliasarmmAAnotMLAA"].Split('|');
        // adaptiveModes is indexed 0 to 3 below, so its translated string needs four parts.
        string[] adaptiveModes = RadeonPro.BaseForm.Translator["FlipQueue_EngineClockspeed"].Split('|');
        // Later indexing reaches mipmapModes[4], sharpenModes[3] and mlaaModes[2], which sets how
        // many '|' parts each translated string must hold.
        string[] mipmapModes = RadeonPro.BaseForm.Translator[StringTable.Get(-1860789825)].Split('|');
        string[] sharpenModes = RadeonPro.BaseForm.Translator[StringTable.Get(-1860789936)].Split('|');
        string[] mlaaModes = RadeonPro.BaseForm.Translator[StringTable.Get(-1860789918)].Split('|');
        string defaultText = RadeonPro.BaseForm.Translator[StringTable.Get(-1860789898)];
        string disabledText = RadeonPro.BaseForm.Translator[StringTable.Get(-1860790009)];
        string on = RadeonPro.BaseForm.Translator["FlipQueue_On"];
        string off = RadeonPro.BaseForm.Translator["FlipQueue_Off"];
        // The executable path is trimmed before the existence test, so surrounding spaces in the
        // box don't make a valid file look missing.
        string ExecPath = ExecutablePathBox.Text.Trim();
        string ExecCaption = string.Empty;
        string ExecArgs = ArgumentsBox.Text.Trim();
        // For a missing file, both the path row and the caption row show the translated None text
        // instead of the typed path.
        if (!File.Exists(ExecPath)) {
            ExecPath = RadeonPro.BaseForm.Translator["FlipQueue_None"];
            ExecCaption = RadeonPro.BaseForm.Translator["FlipQueue_None"];
        }
        else {
            ExecCaption = ProfileNameBox.Text.Trim();
            // An empty profile name falls back to the file name of the path, so a path ending in
            // game.exe shows the caption game.exe.
            if (ExecCaption.Length == 0) ExecCaption = Path.GetFileName(ExecPath);
        }

        // Layout is suspended while the list is cleared and rebuilt, and the finally block resumes
        // it even when a row throws.
        ToolsListView.SuspendLayout();
        ToolsListView.Items.Clear();
        try {
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_SpecifiedExePath"], ExecPath);
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_SpecifiedExeCaption"], ExecCaption);
            // An empty or blank argument box shows the None text rather than an empty cell.
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_ProcessToController"], string.IsNullOrEmpty(ExecArgs) ? RadeonPro.BaseForm.Translator["FlipQueue_None"] : ExecArgs);
            // -1 means default. Values 0 to 3 index the four entries of texts[]; the Off radio
            // gives 3, the last entry.
            int lodbiaslevel = AnisotropicDefaultRadio.Checked ? -1 : AnisotropicHighRadio.Checked ? 0 : AnisotropicMediumRadio.Checked ? 1 : AnisotropicLowRadio.Checked ? 2 : 3;
            // Without SupportMLAA this row is left out, so the number and position of summary rows
            // depend on the hardware flags.
            if (RadeonPro.BaseForm.Radeon.SupportMLAA) {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_MultisampleAntiAliasing"], MlaaEnabledCheck.Checked ? on : defaultText);
            }

            // texture filtering
            if (TextureFilterDefaultRadio.Checked) {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureFilteringSettings"], defaultText);
            }
            else {
                // Base factor by radio: Balanced 2, Quality 4, Performance 8, Optimized 16; with
                // none of them checked the value is 0 and the row shows the disabled text.
                int quality = TextureBalancedRadio.Checked ? 2 : TextureQualityRadio.Checked ? 4 : TexturePerformanceRadio.Checked ? 8 : TextureOptimizedRadio.Checked ? 16 : 0;
                // Only lodbiaslevel 1 to 3 replaces the base factor; -1 (default) and 0 (High)
                // keep it. For example Quality with Medium gives level 1 and 6, shown as "6x", and
                // Performance with Low gives level 2 and 16.
                if (lodbiaslevel > 0) {
                    switch (lodbiaslevel) {
                        case 1:
                            quality = TextureBalancedRadio.Checked ? 4 : TextureQualityRadio.Checked ? 6 : TexturePerformanceRadio.Checked ? 12 : TextureOptimizedRadio.Checked ? 24 : 0;
                            break;
                        case 2:
                            quality = TextureBalancedRadio.Checked ? 6 : TextureQualityRadio.Checked ? 8 : TexturePerformanceRadio.Checked ? 16 : TextureOptimizedRadio.Checked ? 32 : 0;
                            break;
                        case 3:
                            // At level 3 only Balanced (12) and Quality (24) produce a value;
                            // Performance or Optimized give 0, which is shown as the disabled
                            // text.
                            quality = TextureBalancedRadio.Checked ? 12 : TextureQualityRadio.Checked ? 24 : 0;
                            break;
                    }
                }

                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureFilteringSettings"], quality == 0 ? disabledText : quality.ToString() + "x");
            }
            // Default shows the default text; otherwise the level picks from texts, so the Off
            // radio, level 3, shows "Anisotropic 8x".
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationTrilinear"], lodbiaslevel == -1 ? defaultText : texts[lodbiaslevel]);

            if (SuperSamplingDefaultRadio.Checked) {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureSharpeningClamp"], defaultText);
            }
            else {
                // High shows 0.3 and Medium 0.8; any other state, Low included, shows 0.5.
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureSharpeningClamp"], SuperSamplingHighRadio.Checked ? "0.3" : SuperSamplingMediumRadio.Checked ? "0.8" : "0.5");
            }

            // Index 0 of ExeProfileCombo counts as no profile, so only a later entry shows its
            // item text.
            if (ExeProfileCombo.SelectedIndex > 0) {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_ChannelClamping"], ExeProfileCombo.SelectedItem.ToString());
            }
            else {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_ChannelClamping"], RadeonPro.BaseForm.Translator["FlipQueue_None"]);
            }

            if (FilterDefaultRadio.Checked) {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationAniso"], defaultText);
            }
            else {
                // Filter2x to Filter16x map to their multipliers; the Off radio, or no radio
                // checked, leaves 0 and shows the disabled text.
                int anisolevel = Filter2xRadio.Checked ? 2 : Filter4xRadio.Checked ? 4 : Filter8xRadio.Checked ? 8 : Filter16xRadio.Checked ? 16 : 0;
                if (anisolevel == 0) {
                    AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationAniso"], disabledText);
                }
                else {
                    AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationAniso"], anisolevel.ToString() + "x");
                }
            }

            if (TextureDefaultRadio.Checked) {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationTrilinearThreshold"], defaultText);
            }
            else {
                // Low gives 3, Medium 2, High 1 and anything else (Highest) 0; the label index is
                // 3 minus this value, so Low reads qualityLevels[0] and Highest reads
                // qualityLevels[3].
                int adaptivelevel = TextureLowRadio.Checked ? 3 : TextureMediumRadio.Checked ? 2 : TextureHighRadio.Checked ? 1 : 0;
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationTrilinearThreshold"], qualityLevels[3 - adaptivelevel]);
            }

            // With MLAA support the mode and temporal rows take this slot; only without it does
            // the wait-for-vblank row appear, driven by the Reflection radios.
            if (RadeonPro.BaseForm.Radeon.SupportMLAA) {
                if (!MlaaDefaultRadio.Checked) {
                    // High reads mlaaModes[2], Low mlaaModes[1], and Medium falls through to
                    // mlaaModes[0].
                    AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationCatalystAI"], MlaaHighRadio.Checked ? mlaaModes[2] : MlaaLowRadio.Checked ? mlaaModes[1] : mlaaModes[0]);
                } else
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationCatalystAI"], defaultText);
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_Tesselation"], MlaaTemporalCheck.Checked ? on : defaultText);
            }
            else if (ReflectionDefaultRadio.Checked) {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_WaitForVBlank"], defaultText);
            }
            else {
                // High maps to waitModes[0], Medium to [1], and Low or no radio to [2].
                int waitvalue = ReflectionHighRadio.Checked ? 0 : ReflectionMediumRadio.Checked ? 1 : 2;
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_WaitForVBlank"], waitModes[waitvalue]);
            }

            if (ShadowDefaultRadio.Checked) {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_FrameRateTarget"], defaultText);
            }
            else {
                // High 0, Medium 1, Off 2, and Low or no radio 3 select among the four
                // adaptiveModes labels.
                int adaptid = ShadowHighRadio.Checked ? 0 : ShadowMediumRadio.Checked ? 1 : ShadowOffRadio.Checked ? 2 : 3;
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_FrameRateTarget"], adaptiveModes[adaptid]);
            }

            string am = defaultText;
            // Index 0 keeps the default text and index 1 shows the appDef text; from index 2 on,
            // the summary shows index minus 2, so index 2 shows "0" and index 5 shows "3",
            // whatever the item's own text is.
            if (FrameLimitCombo.SelectedIndex > 0) {
                if (FrameLimitCombo.SelectedIndex == 1) {
                    am = RadeonPro.BaseForm.Translator["appDef"];
                }
                else {
                    am = (FrameLimitCombo.SelectedIndex - 2).ToString();
                }
            }
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_MultisampleAntiaMlaa"], am);

            // When enabled, combo index 0 and 1 pick the first two labels and any other index the
            // third; when disabled the default text is shown whatever the combo holds.
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationDixera"], ShaderLevelEnabledCheck.Checked ? ShaderLevelCombo.SelectedIndex == 0 ? RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationDixeraHigh"] : ShaderLevelCombo.SelectedIndex == 1 ? RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationDixeraMomo"] : RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationDixeraLow"] : defaultText);
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_MultiMonitorPerformance"], ForceTripleBufferCheck.Checked ? on : off);

            if (SharpenEnabledCheck.Checked) {
                // Shown as the On text followed by the mode in parentheses; Default reads
                // sharpenModes[0], High [1], Medium [2], and Low or none [3].
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_AntiAliasarmm"], string.Format("{0} (AA {1})", on, SharpenDefaultRadio.Checked ? sharpenModes[0] : SharpenHighRadio.Checked ? sharpenModes[1] : SharpenMediumRadio.Checked ? sharpenModes[2] : sharpenModes[3]));
            }
            else {
                AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_AntiAliasarmm"], off);
            }

            AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860788281)], SuperSamplingSmoothCheck.Checked ? on : off);

            // Default shows the default text; otherwise Off to Trilinear select entries 0 to 4,
            // and with no radio checked the index falls back to 0, the same as Off.
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_ApiPresentationMethod"], MipmapDefaultRadio.Checked ? defaultText : mipmapModes[MipmapOffRadio.Checked ? 0 : MipmapNearestRadio.Checked ? 1 : MipmapPointRadio.Checked ? 2 : MipmapBilinearRadio.Checked ? 3 : MipmapTrilinearRadio.Checked ? 4 : 0]);

            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_ShowGraphicsEngineVersion"], FullScreenOptimizeCheck.Checked ? on : off);
            AddSummaryRow(RadeonPro.BaseForm.Translator["FlipQueue_MultiMonitorIsVision"], TessellationCheck.Checked ? on : off);
            AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860790577)], LowLatencyCheck.Checked ? on : off);
            AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860790544)], FastSyncCheck.Checked ? on : off);

            // As with the executable profile, index 0 of ProfileCombo is shown as None.
            if (ProfileCombo.SelectedIndex > 0) {
                AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860790645)], ProfileCombo.SelectedItem.ToString());
            }
            else {
                AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860790645)], RadeonPro.BaseForm.Translator["FlipQueue_None"]);
            }

            // The label's Tag must hold a bool for this cast; HandleFormLoad sets it to false, so
            // the spoof details appear only once it becomes true and the check is on.
            if (SpoofEnabledCheck.Checked && (bool)SpoofStatusLabel.Tag) {
                AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860790620)], string.Format(StringTable.Get(-1860790602), SpoofEntryCombo.SelectedItem.ToString(), SpoofStatusLabel.Text, SpoofIdBox.Text));
            }
            else {
                AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860790620)], RadeonPro.BaseForm.Translator["FlipQueue_None"]);
            }

            AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860795905)], SharpenOverrideCheck.Checked ? on : off);

            // Each core's checked state is inserted at the front, so item 0 ends up as the
            // rightmost bit; with four cores where only 0 and 1 are checked the string is "0011",
            // which is 3.
            StringBuilder coreMask = new StringBuilder();
            for (int i = 0; i < CoreList.Items.Count; i++) {
                coreMask.Insert(0, CoreList.GetItemChecked(i) ? "1" : "0");
            }
            // A string of ones, one per core, is the all-checked mask, 15 for four cores; a match
            // shows the translated text instead of the number.
            int allCores = Convert.ToInt32(new string('1', CoreList.Items.Count), 2);
            int checkedCores = Convert.ToInt32(coreMask.ToString(), 2);
            AddSummaryRow(RadeonPro.BaseForm.Translator[StringTable.Get(-1860795921)], allCores == checkedCores ? RadeonPro.BaseForm.Translator[StringTable.Get(-1860790710)] : checkedCores.ToString());
        }
        finally {
            ToolsListView.ResumeLayout();
        }
    }

    /// <summary>
    /// Добавление строки в список.
    /// </summary>
    private void AddSummaryRow(string key, string value) {
        // Each row holds the setting label in the first column and its value in the second.
        ListViewItem item = new ListViewItem(new string[] { key, value });
        ToolsListView.Items.Add(item);
    }

    /// <summary>
    /// Инициализация формы при первом появлении.
    /// </summary>
    private void HandleFormLoad(object sender, EventArgs e) {
        // Paired with PopContext in OnClosed, so the context stays pushed for as long as the form
        // is open.
        RadeonPro.BaseForm.Translator.PushContext("FlipQueue");
        // expand section tree
        SectionTree.ExpandAll();

        // The item order fixes the index rules used elsewhere: 0 is the default text, 1 the appDef
        // text, and 2 onward stand for numbers in PopulateSummaryList, while the index itself is
        // what the settings file stores.
        FrameLimitCombo.Items.AddRange(new object[] { RadeonPro.BaseForm.Translator[StringTable.Get(-1860789898)], RadeonPro.BaseForm.Translator["appDef"], "0", "1", StringTable.Get(-1860779391), StringTable.Get(-1860779375), StringTable.Get(-1860779367), StringTable.Get(-1860779996) });

        // Selecting 0 gives the default until LoadSettingsFile, if called, restores the stored
        // index.
        FrameLimitCombo.SelectedIndex = 0;

        // Runs the LodBias checkbox handler before any settings are read; LoadSettingsFile runs it
        // again after restoring the checkbox.
        HandleLodBiasEnabledCheckedChanged(sender, e);
        string core = RadeonPro.BaseForm.Translator["FlipQueue_AllCore"];
        // fill core list
        for (int i = 0; i < RadeonPro.BaseForm.SystemInfo.CoreCount; i++) {
            int index = CoreList.Items.Add(new RadeonPro.CoreItem(core, i));
            CoreList.SetItemChecked(index, true);
        }

        // A bool Tag is needed by the (bool) cast in PopulateSummaryList, which would fail on a
        // null Tag.
        SpoofStatusLabel.Tag = false;
        ShaderLevelCombo.Items.Clear();
        ShaderLevelCombo.Items.AddRange(new object[] { RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationDixeraHigh"], RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationDixeraMomo"], RadeonPro.BaseForm.Translator["FlipQueue_TextureOptimizationDixeraLow"] });
        ShaderLevelCombo.Enabled = false;
        AsyncComputeCheck.Enabled = false;
        // With MLAA support the MLAA panels take the standard panels' positions and the standard
        // panels are hidden; otherwise the MLAA panels are hidden.
        if (RadeonPro.BaseForm.Radeon.SupportMLAA) {
            StandardOptionPanel.Visible = false;
            StandardDetailPanel.Visible = false;
            MlaaOptionPanel.Location = StandardOptionPanel.Location;
            MlaaOptionPanel.Visible = true;
            MlaaDetailPanel.Location = StandardDetailPanel.Location;
            MlaaDetailPanel.Visible = true;
            MlaaSectionLabel.Text = StringTable.Get(-1860790674);

            // настройка положения кнопок, сдвиг по вертикали
            List<Control> vertCentered = new List<Control> {
                                                                ShaderLevelCombo,
                                                                MlaaOptionPanel,
                                                                AdvancedCaptionLabel,
                                                                AdvancedHintLabel,
                                                                AdvancedNoteLabel,
                                                                ForceTripleBufferCheck,
                                                                ShaderLevelEnabledCheck,
                                                                MlaaTemporalCheck
															};
            // The listed controls move up by the height difference between the two detail panels,
            // less 10; a standard panel of 200 and an MLAA panel of 120 give a shift of 70. A
            // taller MLAA panel gives a negative shift, which moves them down.
            int shift = StandardDetailPanel.Size.Height - MlaaDetailPanel.Size.Height - 10;
            foreach (Control c in vertCentered) {
                c.Location = new Point(c.Left, c.Top - shift);
            }
        }
        else {
            MlaaOptionPanel.Visible = false;
            MlaaDetailPanel.Visible = false;
        }

        MlaaTemporalCheck.Enabled = RadeonPro.BaseForm.Radeon.SupportSurfaceFormatOptimization;

        // Without super-sampling support the group and two radios get fixed English text and the
        // Low radio is hidden; the summary then shows 0.5 only when neither High nor Medium is
        // checked.
        if (!RadeonPro.BaseForm.Radeon.SupportSuperSampling) {
            SuperSamplingGroup.Text = "SuperSample not available May be";
            SuperSamplingHighRadio.Text = "0.3, 0.8 and 0.5";
            SuperSamplingMediumRadio.Text = "Enhanced Sharpening";
            SuperSamplingLowRadio.Enabled = false;
            SuperSamplingLowRadio.Visible = false;
        }

        // Profile lists are loaded before the registry settings, so any selection restored from
        // the registry has entries to point at.
        LoadProfileLists();

        LoadRegistrySettings();

        // The combo's enabled state follows the checkbox only after settings are loaded, because
        // loading may change the checkbox.
        ShaderLevelCombo.Enabled = ShaderLevelEnabledCheck.Checked;

        HandleOptionChanged(sender, e);

        //перевод интерфейса
        TranslateControls(Controls);

        View();
    }

    /// <summary>
    /// Рекурсивный проход по контролам для назначения локализованных значений текста.
    /// </summary>
    internal static void TranslateControls(Control.ControlCollection c) {
        // Panel, SplitContainer and SplitterPanel are only recursed into; a GroupBox is recursed
        // into and then also has its own caption translated by the code at the end of the loop.
        foreach (Control control in c) {
            if (control != null) {
                if (control is Panel || control is SplitContainer || control is SplitterPanel || control is GroupBox) {
                    TranslateControls(control.Controls);
                    if (!(control is GroupBox)) {
                        continue;
                    }
                }
                else if (control is TabControl) {
                    foreach (TabPage page in ((TabControl)control).TabPages) {
                        // Each tab page is looked up by its Name; its child controls are then
                        // translated and, after the loop, the TabControl's own Text as well.
                        string name = RadeonPro.BaseForm.Translator[page.Name];

                        // A result starting with the translator's not-found marker is treated as "no translation", and the
                        // existing text is kept.
                        if (!name.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString)) {
                            page.Text = name;
                        }

                        TranslateControls(page.Controls);
                    }
				}
                else if (control is TreeView) {
                    TranslateTreeNodes(((TreeView)control).Nodes);
                }
                else if (control is ListView) {
                    foreach (ColumnHeader header in ((ListView)control).Columns) {
                        // A column with an empty Name is looked up by its Tag, which must then
                        // hold a string for this cast to succeed.
                        string name = string.IsNullOrEmpty(header.Name) ? (string)header.Tag : header.Name;
                        string nameText = RadeonPro.BaseForm.Translator[name];
                        if (!nameText.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString)) {
                            header.Text = nameText;
                        }
                    }
                }
				else if (control is ToolStrip) {
					foreach (ToolStripItem item in ((ToolStrip)control).Items) {
                        string name = item.Name;
                        string nameText = RadeonPro.BaseForm.Translator[name];

                        if (!nameText.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString)) {
                            item.Text = nameText;
                        }
					}
				}

                // Every control that reaches here, the special cases above included, is looked up
                // by its own Name, and its Text changes only when a translation exists.
                string name1 = control.Name;
                string nameText1 = RadeonPro.BaseForm.Translator[name1];

                if (!nameText1.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString)) {
                    control.Text = nameText1;
                }
			}
        }
    }

    /// <summary>
    /// Walks the tree depth-first, using a node's Name, or its string Tag when the Name is empty,
    /// as the lookup key and keeping the existing text when no translation is found.
    /// </summary>
    private static void TranslateTreeNodes(TreeNodeCollection c) {
        foreach (TreeNode node in c) {
            string name = string.IsNullOrEmpty(node.Name) ? (string)node.Tag : node.Name;
            string nameText = RadeonPro.BaseForm.Translator[name];

            if (!nameText.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString)) {
                node.Text = nameText;
            }
			if (node.Nodes != null) {
                TranslateTreeNodes(node.Nodes);
            }
        }
    }

    /// <summary>
    /// Загрузка настроек из файла.
    /// </summary>
    private void LoadSettingsFile() {
        // The file sits directly in the RadeonProLocalData folder; exceptions from Load for a
        // missing or malformed file are not caught here and reach the caller.
        string filePath = string.Format(@"{0}\settings.ini", RadeonPro.BaseForm.RadeonProLocalData);
        XmlDocument doc = new XmlDocument();
        doc.Load(filePath);

        // Each call passes a section name and its controls in the same order SaveSettingsFile
        // writes them, since stored child i is applied to control i.
        ReadControlStates(doc, StringTable.Get(-1860790844), new Object[] {
			MlaaEnabledCheck});

        ReadControlStates(doc, "texture_filtering", new Object[] {
			TextureFilterDefaultRadio,
			VsyncOnRadio,
			VsyncAdaptiveRadio,
			TextureBalancedRadio,
			TextureQualityRadio,
			TexturePerformanceRadio,
			TextureOptimizedRadio});

        ReadControlStates(doc, "texture_optimization", new Object[]{
			AnisotropicDefaultRadio,
			AnisotropicHighRadio,
			AnisotropicMediumRadio,
			AnisotropicLowRadio,
			AnisotropicOffRadio});

        ReadControlStates(doc, "texture_sharpening", new Object[]{
			SuperSamplingDefaultRadio,
            SuperSamplingHighRadio,
			SuperSamplingMediumRadio,
			SuperSamplingLowRadio
        });

        ReadControlStates(doc, "texture_lod", new Object[] {
			FilterDefaultRadio,
			FilterOffRadio,
			Filter2xRadio,
			Filter4xRadio,
			Filter8xRadio,
			Filter16xRadio});

        ReadControlStates(doc, "texture_anti_aliasing", new Object[] {
			TextureDefaultRadio,
			TextureHighestRadio,
			TextureHighRadio,
			TextureMediumRadio,
			TextureLowRadio});

        // This section stores the checkbox state first and the track bar value second.
        ReadControlStates(doc, "anti_aliasing", new Object[] {
			LodBiasEnabledCheck,    // enable
			LodBiasTrackBar
		});

        // Rerun after the LodBias checkbox is restored, so the handler sees the loaded state
        // rather than the one from form load.
        HandleLodBiasEnabledCheckedChanged(this, EventArgs.Empty);

        ReadControlStates(doc, "wait_for_vertical_blank", new Object[] {
			MlaaTemporalCheck});

        ReadControlStates(doc, StringTable.Get(-1860790877), new Object[] {
			OptimizationsDisabledCheck,
			ShaderCacheCheck,
			ThreadedOptimizationCheck,
			ShaderDiskCacheCheck,
			AsyncComputeCheck});

        // The controls' order within each of these sections matches SaveSettingsFile, although the
        // sections are read in a different sequence from the one in which they are written.
        ReadControlStates(doc, "antialias_mode", new Object[] {
			AntialiasModeOffRadio,
			AntialiasModeOnRadio });
        ReadControlStates(doc, "mlaa_mode", new Object[] {
			MlaaDefaultRadio,
			MlaaHighRadio,
			MlaaLowRadio,
			MlaaMediumRadio});

        ReadControlStates(doc, "surface_format_opt", new Object[] {
				ReflectionDefaultRadio,
				ReflectionHighRadio,
				ReflectionMediumRadio,
				ReflectionLowRadio});

        ReadControlStates(doc, "adaptive_anti_aliasing", new Object[] {
				ShadowDefaultRadio,
				ShadowHighRadio,
				ShadowMediumRadio,
				ShadowOffRadio,
				ShadowLowRadio});

        ReadControlStates(doc, "performance", new Object[] {
				MipmapDefaultRadio,
				MipmapOffRadio,
				MipmapNearestRadio,
				MipmapPointRadio,
				MipmapBilinearRadio,
				MipmapTrilinearRadio,
				TessellationCheck,
				LowLatencyCheck,
				FastSyncCheck});

        ReadControlStates(doc, "advanced_settings", new Object[] {
				ShaderLevelEnabledCheck,
				ShaderLevelCombo,
				ForceTripleBufferCheck});

        ReadControlStates(doc, "AASamplesOverride", new Object[] {
			SharpenEnabledCheck,
			SharpenDefaultRadio,
			SharpenHighRadio,
			SharpenMediumRadio,
			SharpenLowRadio
			});

        ReadControlStates(doc, "ShadowCopy", new Object[] {
				SuperSamplingSmoothCheck});

        // core_ratio stores the checkbox as 0 or 1 and CoreList as an integer mask, bit i for core
        // i.
        ReadControlStates(doc, "core_ratio", new Object[] {
			SharpenOverrideCheck,
			CoreList});

        // The boxed int makes ReadValue convert the stored text to int; if the section is missing,
        // the value stays 0 and the first combo entry is selected.
        object indexOption = 0;
        ReadValue(doc,"option_level", ref indexOption);

        // A stored index outside the combo's items makes the SelectedIndex setter throw.
        FrameLimitCombo.SelectedIndex = (int)indexOption;
    }

    /// <summary>
    /// Считывание и установка значений из файла настроек в указанные для этих значений контролы.
    /// </summary>
    /// <param name="doc">Файл настроек.</param>
    /// <param name="section">Название секции.</param>
    /// <param name="controls">Массив контролов (проверяется тип значения).</param>
    private void ReadControlStates(XmlDocument doc, string section, Object[] controls) {
        // The "//" path finds the first element with this name anywhere in the document, and a
        // missing or empty section leaves every control unchanged.
        XmlNode node = doc.SelectSingleNode("//" + section);
        if (node != null && node.ChildNodes!=null && node.ChildNodes.Count>0) {
            for (int i = 0; i < controls.Length; i++) {
                // Controls with no stored child at their position keep their current state, and
                // stored children beyond the array are ignored.
                if (i < node.ChildNodes.Count) {
                    string value = node.ChildNodes[i].InnerText;
                    Object control = controls[i];
                    // Plain strings and ints cannot receive a value, so passing one here is
                    // rejected with an exception; ReadValue handles plain values instead.
                    if (control is string) {
                        throw new Exception(@"Wrong type specified to load data from the file with settings!");
                    }
                    else if (control is int) {
                        throw new Exception(@"Wrong type specified to load data from the file with settings!");
                    }
                    else if (control is RadioButton) {
                        ((RadioButton)control).Checked = Convert.ToInt32(value) == 1;
                    }
                    else if (control is CheckBox) {
                        ((CheckBox)control).Checked = Convert.ToInt32(value) == 1;
                    }
                    else if (control is TrackBar) {
                        // Text that does not parse leaves 0; a value outside the track bar's
                        // Minimum to Maximum makes the Value setter throw.
                        int testVal = 0;
                        int.TryParse(value, out testVal);
                        ((TrackBar)control).Value = testVal;
                    }
                    else if (control is CheckedListBox) {
                        CheckedListBox list = control as CheckedListBox;
                        int resultVal = 0;
                        int.TryParse(value, out resultVal);
                        // The mask is written in binary and left-padded to the item count, and
                        // item j reads the character at Count-j-1, which is bit j; with four items
                        // a stored 3 becomes "0011" and checks items 0 and 1.
                        string binary = Convert.ToString(resultVal,2).PadLeft(list.Items.Count,'0');
                        for (int j = 0; j < list.Items.Count; j++)
                        {
                            list.SetItemChecked(j, binary.Substring(list.Items.Count-j-1,1) == "1");
                        }
                    }
                    else if (control is ComboBox){
                        ComboBox comboBoxControl = control as ComboBox;
                        int testVal = 0;
                        int.TryParse(value, out testVal);
                        // Unparsable text selects index 0; the stored value is the index written
                        // by WriteControlStates.
                        comboBoxControl.SelectedIndex = testVal;
                    }
                }
            }
        }
    }
    /// <summary>
    /// The current type of the boxed value picks the conversion: int converts the first child's
    /// text with Convert.ToInt32, string takes it as it is, and any other type or a missing section
    /// leaves the value unchanged.
    /// </summary>
    private void ReadValue(XmlDocument doc, string section, ref Object control)
    {
        XmlNode node = doc.SelectSingleNode("//" + section);
        if (node != null && node.ChildNodes != null && node.ChildNodes.Count > 0)
        {
            string value = node.ChildNodes[0].InnerText;
            if (control is int) control = Convert.ToInt32(value);
            if (control is string) control = value;
        }
    }

	/// <summary>
	/// Сохранение настроек в файл.
	/// </summary>
	private void SaveSettingsFile() {
        // Writes to the same path LoadSettingsFile reads, and builds a new document each time, so
        // sections not written here are dropped.
        string filePath = string.Format(@"{0}\settings.ini", RadeonPro.BaseForm.RadeonProLocalData);

        XmlDocument doc = new XmlDocument();
        doc.AppendChild(
            doc.CreateXmlDeclaration(
				@"1.0", // version - always 1.0
				@"utf-8", // encoding - always utf-8
				null // external file
            ));
        // The root element must exist before WriteControlStates is called, since every section is
        // appended under DocumentElement.
        doc.AppendChild(
            doc.CreateElement(
                @"radeonpro"
            ));
        WriteControlStates(doc, StringTable.Get(-1860790844), new Object[] {
			MlaaEnabledCheck});

        WriteControlStates(doc, "texture_filtering", new Object[] {
			TextureFilterDefaultRadio,
			VsyncOnRadio,
			VsyncAdaptiveRadio,
			TextureBalancedRadio,
			TextureQualityRadio,
			TexturePerformanceRadio,
			TextureOptimizedRadio});

        WriteControlStates(doc, "texture_optimization", new Object[] {
			AnisotropicDefaultRadio,
			AnisotropicHighRadio,
			AnisotropicMediumRadio,
			AnisotropicLowRadio,
			AnisotropicOffRadio});

        WriteControlStates(doc, "texture_sharpening", new Object[] {
			SuperSamplingDefaultRadio,
            SuperSamplingHighRadio,
			SuperSamplingMediumRadio,
			SuperSamplingLowRadio
        });

        WriteControlStates(doc, "texture_lod", new Object[] {
			FilterDefaultRadio,
			FilterOffRadio,
			Filter2xRadio,
			Filter4xRadio,
			Filter8xRadio,
			Filter16xRadio});

        WriteControlStates(doc, "texture_anti_aliasing", new Object[] {
			TextureDefaultRadio,
			TextureHighestRadio,
			TextureHighRadio,
			TextureMediumRadio,
			TextureLowRadio});

        WriteControlStates(doc, "anti_aliasing", new Object[] {
			LodBiasEnabledCheck,
			LodBiasTrackBar
		});

        WriteControlStates(doc, "antialias_mode", new Object[] {
			AntialiasModeOffRadio,
			AntialiasModeOnRadio	});

        WriteControlStates(doc, "wait_for_vertical_blank", new Object[] {
			MlaaTemporalCheck});

        WriteControlStates(doc, StringTable.Get(-1860790877), new Object[] {
			OptimizationsDisabledCheck,
			ShaderCacheCheck,
			ThreadedOptimizationCheck,
			ShaderDiskCacheCheck,
			AsyncComputeCheck});

        WriteControlStates(doc, "mlaa_mode", new Object[] {
			MlaaDefaultRadio,
			MlaaHighRadio,
			MlaaLowRadio,
			MlaaMediumRadio});

        WriteControlStates(doc, "surface_format_opt", new Object[] {
				ReflectionDefaultRadio,
				ReflectionHighRadio,
				ReflectionMediumRadio,
				ReflectionLowRadio});

        WriteControlStates(doc, "adaptive_anti_aliasing", new Object[] {
				ShadowDefaultRadio,
				ShadowHighRadio,
				ShadowMediumRadio,
				ShadowOffRadio,
				ShadowLowRadio});

        WriteControlStates(doc, "performance", new Object[] {
				MipmapDefaultRadio,
				MipmapOffRadio,
				MipmapNearestRadio,
				MipmapPointRadio,
				MipmapBilinearRadio,
				MipmapTrilinearRadio,
				TessellationCheck,
				LowLatencyCheck,
				FastSyncCheck});

        WriteControlStates(doc, "advanced_settings", new Object[] {
				ShaderLevelEnabledCheck,
				ShaderLevelCombo,
				ForceTripleBufferCheck});

        WriteControlStates(doc, "AASamplesOverride", new Object[] {
			SharpenEnabledCheck,
			SharpenDefaultRadio,
			SharpenHighRadio,
			SharpenMediumRadio,
			SharpenLowRadio
			});
        WriteControlStates(doc, "ShadowCopy", new Object[] {
				SuperSamplingSmoothCheck});

        // The selected index is passed as a plain int, which WriteControlStates stores as text,
        // and LoadSettingsFile reads back through ReadValue.
        WriteControlStates(doc, "option_level", new Object[] { FrameLimitCombo.SelectedIndex });

        WriteControlStates(doc, "core_ratio", new Object[] {
			SharpenOverrideCheck,
			CoreList});

		// Save replaces any existing file at the path.
		doc.Save(filePath);
    }

    /// <summary>
    /// Сохранение и установка значений из контролов в указанные значения в файле настроек.
    /// </summary>
    /// <param name="doc">Файл настроек.</param>
    /// <param name="section">Название секции.</param>
    /// <param name="controls">Массив контролов (проверяется тип значения).</param>
    private void WriteControlStates(XmlDocument doc, string section, Object[] controls) {
        // Each control becomes one "Property" child in array order; that position is the only link
        // LoadSettingsFile uses to map it back.
        XmlNode node = doc.DocumentElement.AppendChild(doc.CreateElement(section));
        foreach (Object control in controls) {
            XmlNode subNode = node.AppendChild(doc.CreateElement("Property"));
            Object store = null;
            if (control is RadioButton) {
                store = ((RadioButton)control).Checked;
            }
            else if (control is CheckBox) {
                store = ((CheckBox)control).Checked;
            }
            else if (control is TrackBar) {
                store = ((TrackBar)control).Value;
            }
            else if (control is CheckedListBox) {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < CoreList.Items.Count; i++) {
                    sb.Insert(0, CoreList.GetItemChecked(i) ? "1" : "0");
                }
                // Packs the checked states into an integer, with item i stored as bit i. This
                // reads CoreList directly rather than the control passed in, so it always
                // stores that list's state.
                store = Convert.ToInt32(sb.ToString(), 2);
            }
            else if (control is ComboBox){
                // The ComboBox index is stored as a string, and the last block below writes it
                // unchanged.
                store = ((ComboBox)control).SelectedIndex.ToString();
            }else{
                // Values that are not controls are stored as they are; only strings, ints and
                // bools produce text, and anything else leaves the Property element empty.
                store = control;
            }

            if (store is string || store is int) {
                subNode.InnerText = store.ToString();
            }
            else if (store is bool) {
                // Booleans are written as "1" or "0", the form ReadControlStates compares against.
                subNode.InnerText = (bool)store ? "1" : "0";
            }
        }
    }

    private void HandleTreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e) {
        // validationSkipped is set while code changes the section, so those moves skip validation.
        if (validationSkipped) {
            return;
        }
        // Leaving a shown panel validates it by its index in sectionPanels, except when the target
        // node has the name from the string table; a failed check cancels the selection and keeps
        // the current node.
        if (visiblePanel != null && e.Node.Name != StringTable.Get(-1860764228)) {
            int i = sectionPanels.IndexOf(visiblePanel);
            if (!ValidateExecutable(i)) {
                e.Cancel = true;
            }
        }
    }

    private void HandleTreeViewAfterSelect(object sender, TreeViewEventArgs e) {
        // When navigating is set, the selection came from code and the panel switch is left to
        // that caller.
        if (navigating) {
            return;
        }
        // The panel whose Tag list contains the selected node is shown; a node that no panel lists
        // falls back to the first panel.
        int i = sectionPanels.FindIndex(delegate(Panel p) { return p.Tag is List<object> && ((List<object>)p.Tag).Contains(e.Node); });
        if (i == -1) {
            i = 0;
        }
        // ShowSection can change the tree selection, so validation stays off until it returns, and
        // the finally block clears the flag even if it throws.
        validationSkipped = true;
        try {
            ShowSection(sectionPanels[i]);
        }
        finally {
            validationSkipped = false;
        }
    }

    private void HandleCancelClick(object sender, EventArgs e) {
        // On the welcome panel the dialog cancels without a confirmation prompt; on any other
        // panel the user must answer Yes.
        if (currentPanel == WelcomePanel) {
            base.DialogResult = DialogResult.Cancel;
            return;
        }

        if (MessageBox.Show(this, RadeonPro.BaseForm.Translator["BtCancel_Click"], "RadeonPro", MessageBoxButtons.YesNo) == DialogResult.Yes) {
            this.DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// Empty boxes pass; a launcher path must name an existing file and the extra-options box an
    /// existing folder, and the first failure shows its message and returns false.
    /// </summary>
    private bool ValidatePaths() {
        string launcherPath = LauncherBox.Text.Trim();
        string acceleratedDataFolder = ExtraOptionsBox.Text.Trim();

        if (!string.IsNullOrEmpty(launcherPath) && !File.Exists(launcherPath)) {
            MessageBox.Show(this, RadeonPro.BaseForm.Translator["Invalid_1"], "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        if (!string.IsNullOrEmpty(acceleratedDataFolder) && !Directory.Exists(acceleratedDataFolder)) {
            MessageBox.Show(this, RadeonPro.BaseForm.Translator["Invalid_3"], "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks run in order: the executable file exists, then the other paths, then the executable
    /// validation with index 1; any failure leaves the dialog open.
    /// </summary>
    private void HandleOkClick(object sender, EventArgs e) {
        if (!File.Exists(ExecutablePathBox.Text)) {
            MessageBox.Show(this, RadeonPro.BaseForm.Translator["Invalid_1"], "RadeonPro");
            ShowSection(ExecutablePanel);
            return;
        }
        if (!ValidatePaths()) {
            return;
        }


        if (!ValidateExecutable(1)) {
            return;
        }
        // The settings file is saved only when auto-apply is checked, while the registry value
        // below is written either way.
        if (RegistryAutoApplyCheck.Checked) {
            SaveSettingsFile();
        }
        // The key and value are the ones LoadRegistrySettings reads; the key is created when
        // absent.
        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
            StringTable.Get(-1860789354)
        );
        // CreateSubKey can return null, in which case the value is not written, but the dialog
        // still closes with OK.
        if (key != null) {
            try {
                key.SetValue(StringTable.Get(-1860789427), RegistryAutoApplyCheck.Checked ? 1 : 0);
            }
            finally {
                key.Close();
            }
        }
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Moving forward validates the current panel first, and on the last panel the button does
    /// nothing.
    /// </summary>
    private void HandleNextClick(object sender, EventArgs e) {
        int i = sectionPanels.IndexOf(currentPanel);
        if (i + 1 < sectionPanels.Count) {
            if (ValidateExecutable(i)) {
                Panel panel = sectionPanels[i + 1];
                ShowSection(panel);
            }
        }
    }

    /// <summary>
    /// Moving back skips validation through the same flag used for tree clicks, and the first panel
    /// has no previous one.
    /// </summary>
    private void HandlePreviousClick(object sender, EventArgs e) {
        int i = sectionPanels.IndexOf(currentPanel);
        if (i > 0) {
            validationSkipped = true;
            try {
                Panel panel = sectionPanels[i - 1];
                ShowSection(panel);
            }
            finally {
                validationSkipped = false;
            }
        }
    }

    /// <summary>
    /// Opens the same registry key used by HandleOkClick but writes a separate value name.
    /// </summary>
    private void HandleStartupCheckChanged(object sender, EventArgs e) {
        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
            StringTable.Get(-1860789354)
        );
        if (rk != null) {
            try {
                // Writes the startup choice as soon as the box changes, independent of OK or
                // Cancel, into the key LoadSavedFlag reads.
                rk.SetValue(StringTable.Get(-1860789329), StartupCheck.Checked ? 1 : 0);
            }
            finally {
                // Closing in finally releases the key handle even when SetValue throws.
                rk.Close();
            }
        }
    }
}
}
