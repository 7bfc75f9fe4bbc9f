/*
 * Event handlers for a multi-page profile wizard form. Almost every option control forwards to
 * HandleOptionChanged, which rebuilds the summary through PopulateSummaryList, and enable
 * checkboxes pass their state down to the controls that depend on them. The executable page picks
 * a file in one of three ways: a file dialog, a list of running processes, or a drive and folder
 * tree whose executables a background worker reads. All three call SelectExecutable, which fills
 * the path and the profile name. Image lists and workers created here go into the shared
 * disposables list, and the setup helpers stop services, unpack driver archives and create a
 * registry key before setting IsEnabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;

namespace RadeonPro
{

public sealed partial class MainForm : Form
{
	#region Pages

	/// <summary>
	/// The twelve pages in the order of the section tree's nodes; each page's Tag lists its node.
	/// </summary>
	private void InitializeSections()
	{
		// Makes repeated calls do nothing, so the panels are not appended twice and each page
		// index still matches its tree node.
		if (sectionPanels.Count > 0)
			return;

		// Order matters because page i is paired with child node i of the tree's first root node.
		// The first root therefore needs at least twelve children, or the indexing below throws.
		sectionPanels.AddRange(new Panel[] { WelcomePanel, ExecutablePanel, QualityPanel, TexturePanel, EffectsPanel, GeneralPanel, OptimizationPanel, ExtraSettingsPanel, FeatureFlagsPanel, LauncherPanel, ExtraExecutablesPanel, ToolsPanel });

		for (int i = 0; i < sectionPanels.Count; i++)
		{
			// Each page's Tag is a fresh list whose first item is its node.
			sectionPanels[i].Tag = new List<object> { SectionTree.Nodes[0].Nodes[i] };
		}
	}

	/// <summary>
	/// Shows the wizard's first page.
	/// </summary>
	private void View()
	{
		// Runs before ShowSection so the page list and Tags exist on the first call.
		InitializeSections();
		ShowSection(WelcomePanel);
	}

	/// <summary>
	/// Fills the profile and spoof lists and reads the don't-show-again flag back.
	/// </summary>
	private void LoadProfileLists()
	{
		LoadGameProfiles();
		LoadSecondaryProfiles();

		// The user profile file is optional, and LoadExeProfiles is skipped when it is missing.
		// Malformed XML throws from Load, and nothing here catches it.
		string compatibilityFile = Path.Combine(BaseForm.RadeonProLocalData, "user-profiles");

		if (File.Exists(compatibilityFile))
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(compatibilityFile);
			LoadExeProfiles(doc);
		}

		LoadSpoofEntries();

		StartupCheck.Checked = LoadSavedFlag();

		// Raised only after every list is filled, so subscribers see complete data. The null check
		// skips it when nobody has subscribed.
		if (profilesUpdated != null)
			profilesUpdated(this, EventArgs.Empty);
	}

	private void HandleOptionChanged(object sender, EventArgs e)
	{
		PopulateSummaryList();
	}

	private void HandleProfileComboSelectedIndexChanged(object sender, EventArgs e)
	{
		// Listeners hear of the new selection before the summary is rebuilt.
		if (selectionChanged != null)
			selectionChanged(this, e);

		HandleOptionChanged(sender, e);
	}

	private void HandleExeProfileComboSelectedIndexChanged(object sender, EventArgs e)
	{
		if (selectionChanged != null)
			selectionChanged(this, e);

		HandleOptionChanged(sender, e);
	}

	#endregion

	#region Option pages

	/// <summary>
	/// Each one-line handler in this region only forwards to HandleOptionChanged, so the summary
	/// follows the newly clicked option.
	/// </summary>
	private void HandleMlaaTemporalClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleMlaaEnabledClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }

	private void HandleShadowDefaultClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleShadowLowClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleShadowOffClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleShadowMediumClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleShadowHighClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }

	private void HandleReflectionDefaultClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleReflectionLowClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleReflectionMediumClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleReflectionHighClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }

	private void HandleTextureDefaultClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTextureLowClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTextureMediumClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTextureHighClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTextureHighestClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }

	private void HandleFilterDefaultClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleFilter16xClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleFilter8xClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleFilter4xClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleFilter2xClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleFilterOffClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }

	private void HandleSuperSamplingDefaultClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleSuperSamplingLowClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleSuperSamplingMediumClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleSuperSamplingHighClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }

	private void HandleAnisotropicDefaultClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleAnisotropicOffClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleAnisotropicLowClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleAnisotropicMediumClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleAnisotropicHighClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }

	private void HandleVsyncAdaptiveClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleVsyncOnClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTextureFilterDefaultClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTextureOptimizedClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTexturePerformanceClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTextureQualityClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }
	private void HandleTextureBalancedClick(object sender, EventArgs e) { HandleOptionChanged(sender, e); }

	private void HandleShaderLevelEnabledClick(object sender, EventArgs e)
	{
		// The combo can be used only while its checkbox is ticked.
		ShaderLevelCombo.Enabled = ShaderLevelEnabledCheck.Checked;
		HandleOptionChanged(sender, e);
	}

	private void HandleLodBiasEnabledCheckedChanged(object sender, EventArgs e)
	{
		LodBiasTrackBar.Enabled = LodBiasEnabledCheck.Checked;
		LodBiasValueLabel.Enabled = LodBiasEnabledCheck.Checked;

		// The label is refreshed only when enabled; while disabled it keeps its last text. For
		// example, a track bar value of 3 shows "3".
		if (LodBiasEnabledCheck.Checked)
			LodBiasValueLabel.Text = LodBiasTrackBar.Value.ToString();
	}

	private void HandleLodBiasScroll(object sender, EventArgs e)
	{
		LodBiasValueLabel.Text = LodBiasTrackBar.Value.ToString();
	}

	/// <summary>
	/// Disabled optimizations are not written by BuildProfile, so their checks are disabled too.
	/// </summary>
	private void HandleOptimizationsDisabledClick(object sender, EventArgs e)
	{
		// A ticked "disabled" box gives enabled = false for every dependent check.
		bool enabled = !OptimizationsDisabledCheck.Checked;

		ShaderCacheCheck.Enabled = enabled;
		ThreadedOptimizationCheck.Enabled = enabled;
		ShaderDiskCacheCheck.Enabled = enabled;
		SharpenEnabledCheck.Enabled = enabled;
		// The sharpen sub-options depend on SharpenEnabledCheck.Enabled, which was just changed.
		// Without this call they would stay enabled after optimizations are turned off.
		HandleSharpenEnabledCheckedChanged(sender, e);
	}

	private void HandleSharpenEnabledCheckedChanged(object sender, EventArgs e)
	{
		// Both conditions must hold. A ticked but disabled sharpen check still gives false.
		bool enabled = SharpenEnabledCheck.Checked && SharpenEnabledCheck.Enabled;

		SharpenDefaultRadio.Enabled = enabled;
		SharpenHighRadio.Enabled = enabled;
		SharpenMediumRadio.Enabled = enabled;
		SharpenLowRadio.Enabled = enabled;
		AsyncComputeCheck.Enabled = enabled;
	}

	#endregion

	#region ID Spoofing

	private void HandleSpoofEnabledClick(object sender, EventArgs e)
	{
		SpoofEntryCombo.Enabled = SpoofEnabledCheck.Checked;
		SpoofIdBox.Enabled = SpoofEnabledCheck.Checked;
		// Index 0 counts as no choice, so Apply needs spoofing on and an index above zero.
		SpoofApplyButton.Enabled = SpoofEnabledCheck.Checked && SpoofEntryCombo.SelectedIndex > 0;
		HandleOptionChanged(sender, e);
	}

	private void HandleSpoofEntrySelectedIndexChanged(object sender, EventArgs e)
	{
		// Clears the earlier lookup result so it does not carry over to the newly chosen entry.
		SpoofStatusLabel.Tag = false;
		SpoofStatusLabel.Text = String.Empty;
		SpoofApplyButton.Enabled = SpoofEnabledCheck.Checked && SpoofEntryCombo.SelectedIndex > 0;
	}

	/// <summary>
	/// The hex id in SpoofIdBox must name a patch of the chosen group in DataCatalog; the patch's
	/// description then shows in SpoofStatusLabel, whose Tag tells BuildProfile it was found.
	/// </summary>
	private void HandleSpoofApplyClick(object sender, EventArgs e)
	{
		SpoofEntry entry = SpoofEntryCombo.SelectedItem as SpoofEntry;
		int deviceId;
		ResourceEntry found = null;

		// Parses the trimmed text as hex with the invariant culture. HexNumber accepts no "0x"
		// prefix, so "0x67DF" fails and found stays null, while "67df" gives 26591.
		if (entry != null && Int32.TryParse(SpoofIdBox.Text.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out deviceId))
		{
			foreach (ResourceEntry patch in DataCatalog.GetEntries())
			{
				int patchId;

				// Patch names are parsed as hex too, so "067DF" and "67DF" both equal 26591. The
				// break keeps the first matching patch in catalog order.
				if (Convert.ToInt32(patch.GroupId) == entry.ID &&
					Int32.TryParse(patch.Name, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out patchId) && patchId == deviceId)
				{
					found = patch;
					break;
				}
			}
		}

		// Tag holds a bool for BuildProfile. When nothing matches, Text falls back to a translated
		// string.
		SpoofStatusLabel.Tag = found != null;
		SpoofStatusLabel.Text = found != null ? found.Value.Trim() : RadeonPro.BaseForm.Translator["FlipQueue_None"];
		HandleOptionChanged(sender, e);
	}

	#endregion

	#region Executable page

	private void ShowExecutableView(Panel view)
	{
		view.Visible = true;
		// Puts this panel on top of its sibling views. A panel shown earlier stays Visible but
		// lies behind it.
		view.BringToFront();
	}

	private void SelectExecutable(string path)
	{
		ExecutablePathBox.Text = path;
		// The profile name is the file name without extension: "C:\Games\game.exe" gives "game".
		ProfileNameBox.Text = Path.GetFileNameWithoutExtension(path);
	}

	private static Icon GetFileIcon(string path)
	{
		try
		{
			// Any failure to extract an icon yields null, and callers then add the item without an
			// image.
			return Icon.ExtractAssociatedIcon(path);
		}
		catch (Exception)
		{
			return null;
		}
	}

	private string BrowseExecutable()
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.CheckFileExists = true;
			// Returns null when the dialog is cancelled.
			return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
		}
	}

	private void HandleBrowseExecutableClick(object sender, EventArgs e)
	{
		string path = BrowseExecutable();

		if (path != null)
			SelectExecutable(path);
	}

	/// <summary>
	/// Shows the programs that are running now, with their icons.
	/// </summary>
	private void HandleRunningProgramsClick(object sender, EventArgs e)
	{
		ImageList images = new ImageList();
		images.ImageSize = new Size(32, 32);
		images.ColorDepth = ColorDepth.Depth32Bit;
		// Kept in disposables so it can be released along with the form's other resources.
		disposables.Add(images);

		List<string> paths = new List<string>();

		foreach (Process process in Process.GetProcesses())
		{
			try
			{
				// MainModule throws for processes this user cannot read, and the empty catch skips
				// them.
				string path = process.MainModule.FileName;

				// Contains compares case-sensitively, so several instances of one program appear
				// once.
				if (!paths.Contains(path) && File.Exists(path))
					paths.Add(path);
			}
			catch (Exception)
			{
			}
			finally
			{
				// Each Process is disposed whether or not reading it succeeded.
				process.Dispose();
			}
		}

		paths.Sort(StringComparer.OrdinalIgnoreCase);

		ExecutableIconList.BeginUpdate();
		ExecutableIconList.Items.Clear();
		// Each click builds a new image list that replaces the previous one.
		ExecutableIconList.LargeImageList = images;

		foreach (string path in paths)
		{
			ListViewItem item = new ListViewItem(Path.GetFileName(path));
			item.Tag = path;

			Icon icon = GetFileIcon(path);

			if (icon != null)
			{
				// The full path is the image key, so two files with the same name in different
				// folders keep separate icons.
				images.Images.Add(path, icon);
				item.ImageKey = path;
			}

			ExecutableIconList.Items.Add(item);
		}

		ExecutableIconList.EndUpdate();
		ShowExecutableView(ExecutableIconPanel);
	}

	private void HandleBrowseFoldersClick(object sender, EventArgs e)
	{
		// Drives are added only on the first click. Later clicks keep the existing tree with its
		// expanded nodes.
		if (ExecutableFolderTree.Nodes.Count == 0)
		{
			foreach (string drive in Directory.GetLogicalDrives())
			{
				TreeNode node = ExecutableFolderTree.Nodes.Add(drive);
				// Holds the full path that the after-select handler reads.
				node.Tag = drive;
			}
		}

		ShowExecutableView(ExecutableBrowserPanel);
	}

	private void HandleExecutableIconSelectedIndexChanged(object sender, EventArgs e)
	{
		if (ExecutableIconList.SelectedItems.Count > 0)
			SelectExecutable((string)ExecutableIconList.SelectedItems[0].Tag);
	}

	private void HandleExecutableIconDoubleClick(object sender, EventArgs e)
	{
		// Double-clicking acts as Next only with a selection; the selection handler has already
		// filled the path.
		if (ExecutableIconList.SelectedItems.Count > 0)
			HandleNextClick(sender, e);
	}

	private void HandleExecutableFolderTreeDrawNode(object sender, DrawTreeNodeEventArgs e)
	{
		bool selected = (e.State & TreeNodeStates.Selected) != 0;
		// The rectangle spans the whole client width, so the highlight covers the full row and not
		// just the text.
		Rectangle bounds = new Rectangle(0, e.Bounds.Y, ExecutableFolderTree.ClientSize.Width, e.Bounds.Height);

		using (Brush background = new SolidBrush(selected ? SystemColors.Highlight : ExecutableFolderTree.BackColor))
		{
			e.Graphics.FillRectangle(background, bounds);
		}

		// Text is indented by level times Indent. No expand glyphs or icons are drawn here.
		Point location = new Point(e.Node.Level * ExecutableFolderTree.Indent, e.Bounds.Y);
		TextRenderer.DrawText(e.Graphics, e.Node.Text, ExecutableFolderTree.Font, location, selected ? SystemColors.HighlightText : ExecutableFolderTree.ForeColor);
	}

	/// <summary>
	/// Adds the folder's subfolders to the tree and lists its executables; the spinner turns while
	/// a worker reads the folder.
	/// </summary>
	private void HandleExecutableFolderTreeAfterSelect(object sender, TreeViewEventArgs e)
	{
		string folder = (string)e.Node.Tag;

		// Subfolders are read on the first selection only. A folder that has none, or that throws
		// (for example, access denied), stays empty and is read again each time it is selected.
		if (e.Node.Nodes.Count == 0)
		{
			try
			{
				foreach (string child in Directory.GetDirectories(folder))
				{
					TreeNode node = e.Node.Nodes.Add(Path.GetFileName(child));
					node.Tag = child;
				}
			}
			catch (Exception)
			{
			}

			e.Node.Expand();
		}

		// The list is cleared at once so the previous folder's files do not linger while the
		// worker runs.
		ExecutableListView.Items.Clear();
		ExecutableSpinner.Visible = true;
		ExecutableSpinner.Start();

		BackgroundWorker worker = new BackgroundWorker();
		disposables.Add(worker);
		// DoWork runs on a pool thread and touches no controls. It reads only the folder path
		// captured from the selected node.
		worker.DoWork += delegate(object s, DoWorkEventArgs args)
		{
			List<KeyValuePair<string, Icon>> files = new List<KeyValuePair<string, Icon>>();

			try
			{
				foreach (string file in Directory.GetFiles(folder, "*.exe"))
				{
					files.Add(new KeyValuePair<string, Icon>(file, GetFileIcon(file)));
				}
			}
			catch (Exception)
			{
			}

			// The list is passed on to RunWorkerCompleted, which builds the view.
			args.Result = files;
		};
		worker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
		{
			ExecutableSpinner.Stop();
			ExecutableSpinner.Visible = false;

			// Results are discarded if the form is gone or another node is now selected, so a slow
			// folder cannot overwrite a newer listing.
			if (IsDisposed || ExecutableFolderTree.SelectedNode != e.Node)
				return;

			ImageList images = new ImageList();
			images.ImageSize = new Size(32, 32);
			images.ColorDepth = ColorDepth.Depth32Bit;
			disposables.Add(images);

			ExecutableListView.BeginUpdate();
			ExecutableListView.LargeImageList = images;

			foreach (KeyValuePair<string, Icon> file in (List<KeyValuePair<string, Icon>>)args.Result)
			{
				ListViewItem item = new ListViewItem(Path.GetFileName(file.Key));
				item.Tag = file.Key;

				if (file.Value != null)
				{
					images.Images.Add(file.Key, file.Value);
					item.ImageKey = file.Key;
				}

				ExecutableListView.Items.Add(item);
			}

			ExecutableListView.EndUpdate();
		};
		worker.RunWorkerAsync();
	}

	private void HandleExecutableListSelectedIndexChanged(object sender, EventArgs e)
	{
		if (ExecutableListView.SelectedItems.Count == 0)
			return;

		ListViewItem item = ExecutableListView.SelectedItems[0];
		SelectExecutable((string)item.Tag);

		// An item without an icon has an empty ImageKey, so ContainsKey fails and the picture is
		// cleared.
		ExecutablePictureBox.Image = ExecutableListView.LargeImageList != null && ExecutableListView.LargeImageList.Images.ContainsKey(item.ImageKey) ? ExecutableListView.LargeImageList.Images[item.ImageKey] : null;
	}

	#endregion

	#region Extra executables

	private void HandleBrowseExtraExecutableClick(object sender, EventArgs e)
	{
		string path = BrowseExecutable();

		if (path != null)
			ExtraExecutableBox.Text = path;
	}

	/// <summary>
	/// Adds the executable in ExtraExecutableBox once; a missing file is refused.
	/// </summary>
	private void HandleExtraExecutablesButtonClick(object sender, EventArgs e)
	{
		string path = ExtraExecutableBox.Text.Trim();

		// The trimmed path must name an existing file; otherwise a translated message is shown and
		// nothing is added.
		if (!File.Exists(path))
		{
			MessageBox.Show(this, RadeonPro.BaseForm.Translator["Invalid_1"], "RadeonPro");
			return;
		}

		foreach (ListViewItem item in ExtraExecutablesList.Items)
		{
			// The comparison ignores case, so "C:\A.exe" and "c:\a.exe" count as one. A duplicate
			// is silently ignored and the box keeps its text.
			if (String.Compare(item.Text, path, true) == 0)
				return;
		}

		ExtraExecutablesList.Items.Add(path);
		ExtraExecutableBox.Clear();
	}

	private void HandleExtraExecutablesSelectedIndexChanged(object sender, EventArgs e)
	{
		if (ExtraExecutablesList.SelectedItems.Count > 0)
			ExtraExecutableBox.Text = ExtraExecutablesList.SelectedItems[0].Text;
	}

	/// <summary>
	/// Drops the listed executables that no longer exist.
	/// </summary>
	private void HandleRefreshExecutablesClick(object sender, EventArgs e)
	{
		// Walks backwards so RemoveAt does not shift items that have not been checked yet.
		for (int i = ExtraExecutablesList.Items.Count - 1; i >= 0; i--)
		{
			if (!File.Exists(ExtraExecutablesList.Items[i].Text))
				ExtraExecutablesList.Items.RemoveAt(i);
		}
	}

	#endregion

	#region Launcher

	private void HandleBrowseLauncherClick(object sender, EventArgs e)
	{
		string path = BrowseExecutable();

		if (path != null)
			LauncherBox.Text = path;
	}

	private void HandleBrowseExtraOptionsClick(object sender, EventArgs e)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			// The dialog starts at the folder already typed in the box.
			dialog.SelectedPath = ExtraOptionsBox.Text.Trim();

			if (dialog.ShowDialog(this) == DialogResult.OK)
				ExtraOptionsBox.Text = dialog.SelectedPath;
		}
	}

	#endregion

	#region Setup

	private Stream ReadResource(string name)
	{
		return BaseForm.GetEmbeddedFile(name);
	}

	/// <summary>
	/// Stops this program's running Windows services.
	/// </summary>
	private void StopServices()
	{
		foreach (ServiceController service in ServiceController.GetServices())
		{
			// Every controller is disposed, including those that are left running.
			using (service)
			{
				// Only services whose names start with the prefix, compared without case, and that
				// are not already stopped.
				if (service.ServiceName.StartsWith("RadeonPro", StringComparison.OrdinalIgnoreCase) && service.Status != ServiceControllerStatus.Stopped)
				{
					service.Stop();
					// WaitForStatus throws if the service is not stopped within 30 seconds, and
					// nothing here catches it.
					service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
				}
			}
		}
	}

	/// <summary>
	/// Unpacks each downloaded driver package that holds a setup information (.inf) file.
	/// </summary>
	private void UnpackDriverPackages()
	{
		string folder = Path.Combine(BaseForm.RadeonProLocalData, "drivers");

		if (!Directory.Exists(folder))
			return;

		foreach (string zip in Directory.GetFiles(folder, "*.zip"))
		{
			// The target folder is named after the archive: "drivers\pkg.zip" unpacks to
			// "drivers\pkg".
			string target = Path.Combine(folder, Path.GetFileNameWithoutExtension(zip));
			bool hasInf = false;

			using (ZipFile file = new ZipFile(zip))
			{
				foreach (ZipEntry entry in file)
				{
					// Only file entries count, and every entry is still visited after a match.
					if (entry.IsFile && entry.Name.EndsWith(".inf", StringComparison.OrdinalIgnoreCase))
						hasInf = true;
				}
			}

			// An existing target folder means the package is not unpacked again. The null filter
			// extracts all entries.
			if (hasInf && !Directory.Exists(target))
				new FastZip().ExtractZip(zip, target, null);
		}
	}

	/// <summary>
	/// Creates the key that the wizard keeps its flags in.
	/// </summary>
	private void CompleteSetup()
	{
		// CreateSubKey opens the key if it already exists. No value is written, and the using
		// disposes the key straight away.
		using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.Get(-1860789354)))
		{
		}

		// Set only after the key exists.
		IsEnabled = true;
	}

	#endregion
}
}
