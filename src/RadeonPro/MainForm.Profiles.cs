/*
 * Runs a profile-editing form: it fills combo boxes from embedded XML resources and per-user XML
 * files, reads two registry flags, checks the executable path, and turns the form's controls into
 * a ProfileInfo made of name/value items. Built-in entries are loaded first, behind a blank entry
 * at index 0, so a selected index above zero always means a real choice in BuildProfile.
 * ShowSection drives the wizard: before it swaps panels it checks the panel being left through
 * ValidateExecutable, and it keeps visiblePanel, currentPanel and navigating as shared state. On
 * close, confirmingClose subscribers may cancel, and only a close that goes ahead disposes the
 * tracked subscriptions.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Microsoft.Win32;

using RadeonPro;
using RadeonPro.Localization;
namespace RadeonPro {

public sealed partial class MainForm : Form
{
	#region Events

	/// <summary>
	/// Lock-free subscribe: it reads the current delegate, builds a combined one, and stores it
	/// only if the field still holds the value it read. Otherwise it retries with the newer value,
	/// so a concurrent add or remove is never lost. This works because delegates are immutable.
	/// </summary>
	public void add_PathValidating(PathValidatingHandler value)
	{
		PathValidatingHandler handler = pathValidating;
		PathValidatingHandler newHandler;
		do
		{
			newHandler = handler;
			PathValidatingHandler tmpHandler = (PathValidatingHandler)Delegate.Combine(newHandler, value);
			handler = Interlocked.CompareExchange(ref pathValidating, tmpHandler, newHandler);
		}
		while (handler != newHandler);
	}

	/// <summary>
	/// Same compare-and-swap loop with Delegate.Remove. Removing a handler that was never added
	/// leaves the list unchanged, and removing the last one leaves the field null.
	/// </summary>
	public void remove_PathValidating(PathValidatingHandler value)
	{
		PathValidatingHandler handler = pathValidating;
		PathValidatingHandler newHandler;
		do
		{
			newHandler = handler;
			PathValidatingHandler tmpHandler = (PathValidatingHandler)Delegate.Remove(newHandler, value);
			handler = Interlocked.CompareExchange(ref pathValidating, tmpHandler, newHandler);
		}
		while (handler != newHandler);
	}

	/// <summary>
	/// Same compare-and-swap subscribe pattern, applied to the confirmingClose field.
	/// </summary>
	public void add_ConfirmingClose(CancelEventHandler value)
	{
		CancelEventHandler handler = confirmingClose;
		CancelEventHandler newHandler;
		do
		{
			newHandler = handler;
			CancelEventHandler tmpHandler = (CancelEventHandler)Delegate.Combine(newHandler, value);
			handler = Interlocked.CompareExchange(ref confirmingClose, tmpHandler, newHandler);
		}
		while (handler != newHandler);
	}

	public void remove_ConfirmingClose(CancelEventHandler value)
	{
		CancelEventHandler handler = confirmingClose;
		CancelEventHandler newHandler;
		do
		{
			newHandler = handler;
			CancelEventHandler tmpHandler = (CancelEventHandler)Delegate.Remove(newHandler, value);
			handler = Interlocked.CompareExchange(ref confirmingClose, tmpHandler, newHandler);
		}
		while (handler != newHandler);
	}

	/// <summary>
	/// Same compare-and-swap subscribe pattern, applied to the profilesUpdated field.
	/// </summary>
	public void add_ProfilesUpdated(EventHandler value)
	{
		EventHandler handler = profilesUpdated;
		EventHandler newHandler;
		do
		{
			newHandler = handler;
			EventHandler tmpHandler = (EventHandler)Delegate.Combine(newHandler, value);
			handler = Interlocked.CompareExchange(ref profilesUpdated, tmpHandler, newHandler);
		}
		while (handler != newHandler);
	}

	public void remove_ProfilesUpdated(EventHandler value)
	{
		EventHandler handler = profilesUpdated;
		EventHandler newHandler;
		do
		{
			newHandler = handler;
			EventHandler tmpHandler = (EventHandler)Delegate.Remove(newHandler, value);
			handler = Interlocked.CompareExchange(ref profilesUpdated, tmpHandler, newHandler);
		}
		while (handler != newHandler);
	}

	/// <summary>
	/// Same compare-and-swap subscribe pattern, applied to the selectionChanged field.
	/// </summary>
	public void add_SelectionChanged(SelectionChangedHandler value)
	{
		SelectionChangedHandler handler = selectionChanged;
		SelectionChangedHandler newHandler;
		do
		{
			newHandler = handler;
			SelectionChangedHandler tmpHandler = (SelectionChangedHandler)Delegate.Combine(newHandler, value);
			handler = Interlocked.CompareExchange(ref selectionChanged, tmpHandler, newHandler);
		}
		while (handler != newHandler);
	}

	public void remove_SelectionChanged(SelectionChangedHandler value)
	{
		SelectionChangedHandler handler = selectionChanged;
		SelectionChangedHandler newHandler;
		do
		{
			newHandler = handler;
			SelectionChangedHandler tmpHandler = (SelectionChangedHandler)Delegate.Remove(newHandler, value);
			handler = Interlocked.CompareExchange(ref selectionChanged, tmpHandler, newHandler);
		}
		while (handler != newHandler);
	}

	#endregion

	public bool IsOverrideEnabled()
	{
		return OverrideEnabledCheck.Checked;
	}

	#region Profile List

	/// <summary>
	/// Merges profile nodes into one of two combos, chosen by a case-insensitive match of the
	/// location attribute. An existing item that matches by name or exe, ignoring case, is
	/// overwritten only if it is not Internal. When only Internal items match, a new entry is
	/// appended beside them. A node without one of the three attributes throws on .Value. The cast
	/// assumes every combo item is an ExeProfileEntry.
	/// </summary>
	private void LoadExeProfiles(XmlDocument doc)
	{
		XmlNodeList nodes = doc.SelectNodes(StringTable.Get(-1860789268));
		foreach (XmlNode node in nodes)
		{
			string location = node.Attributes[StringTable.Get(-1860789374)].Value;
			string profileName = node.Attributes[StringTable.Get(-1860771056)].Value;
			string profileExe = node.Attributes[StringTable.Get(-1860770749)].Value;
			ComboBox comboBox = String.Compare(location, StringTable.Get(-1860789363), true) == 0 ? ExeProfileCombo : ProfileCombo;
			bool found = false;

			for (int i = 0; i < comboBox.Items.Count; i++)
			{
				ExeProfileEntry entry = (ExeProfileEntry)comboBox.Items[i];

				if (String.Compare(entry.Name, profileName, true) == 0 || String.Compare(entry.Exe, profileExe, true) == 0)
				{
					if (!entry.Internal)
					{
						entry.Name = profileName;
						entry.Exe = profileExe;
						// Writing the entry back through the indexer makes the combo store and
						// redisplay the updated name and exe.
						comboBox.Items[i] = entry;

						found = true;
						break;
					}
				}
			}

			if (!found)
			{
				ExeProfileEntry entry = new ExeProfileEntry(profileName, profileExe, false);
				comboBox.Items.Add(entry);
			}
		}
	}

	/// <summary>
	/// The base handler runs first, then confirmingClose subscribers get the same args and may set
	/// Cancel. Subscriptions are disposed only when the close is not cancelled.
	/// </summary>
	protected override void OnClosing(CancelEventArgs e)
	{
		base.OnClosing(e);

		if (confirmingClose != null)
			confirmingClose(this, e);

		if (!e.Cancel)
		{
			DisposeSubscriptions();
		}
	}

	/// <summary>
	/// Holding the lock on the list keeps it from changing while it is walked. Null entries are
	/// skipped. Clearing the list means a later call finds it empty and disposes nothing a second
	/// time.
	/// </summary>
	private void DisposeSubscriptions()
	{
		lock (disposables)
		{
			foreach (IDisposable disposable in disposables)
			{
				if (disposable != null)
					disposable.Dispose();
			}

			disposables.Clear();
		}
	}

	/// <summary>
	/// Returns true only when the value under the current-user subkey equals 1. A missing key or
	/// value gives false, because the value defaults to 0. A value stored as a non-integer type
	/// makes the int cast throw.
	/// </summary>
	private bool LoadSavedFlag()
	{
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StringTable.Get(-1860789354)))
		{
			if (key != null)
			{
				try
				{
					int value = (int)key.GetValue(StringTable.Get(-1860789329), 0);
					return value == 1;
				}
				finally
				{
					key.Close();
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Reads a second value from the same subkey. Only a value of exactly 1 ticks the auto-apply
	/// box and loads the settings file, which happens while the key is still open.
	/// </summary>
	private void LoadRegistrySettings()
	{
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StringTable.Get(-1860789354)))
		{
			if (key != null)
			{
				try
				{
					int value = (int)key.GetValue(StringTable.Get(-1860789427), 0);

					if (value == 1)
					{
						RegistryAutoApplyCheck.Checked = true;
						LoadSettingsFile();
					}
				}
				finally
				{
					key.Close();
				}
			}
		}
	}

	#endregion

	#region Profiles

	/// <summary>
	/// The index is the position in sectionPanels of the panel being left, and only position 1 is
	/// checked, so every other panel passes. An empty path also passes. A path to a file that does
	/// not exist fails with a message. An existing file is offered to pathValidating subscribers
	/// with the trimmed profile name, and any subscriber can veto it.
	/// </summary>
	private bool ValidateExecutable(int index)
	{
		if (validationSkipped)
			return true;

		string exe;

		switch (index)
		{
			case 1:

				exe = ExecutablePathBox.Text;

				if (exe != String.Empty)
				{
					if (!File.Exists(exe))
					{
						MessageBox.Show(this, BaseForm.Translator[StringTable.Get(-1860789402)], StringTable.Get(-1860779435));
						return false;
					}
					else if (pathValidating != null)
					{
						PathValidatingArgs eventArgs = new PathValidatingArgs(exe, ProfileNameBox.Text.Trim());

						pathValidating(this, eventArgs);

						if (eventArgs.Cancel)
						{
							MessageBox.Show(this, BaseForm.Translator[StringTable.Get(-1860789382)], StringTable.Get(-1860779435));

							// Selecting and focusing the name box points the user at the field to
							// change after a veto.
							ProfileNameBox.SelectAll();
							ProfileNameBox.Focus();
							return false;
						}
					}
				}

				break;
		}

		return true;
	}

	/// <summary>
	/// Fills ExeProfileCombo with the blank entry, then the built-in entries, whose exe is
	/// lower-cased. Entries from the user file are added only when their hex attribute equals
	/// entry.GetHashCode() and the combo does not already hold an equal entry. User-file exe values
	/// are not lower-cased, so the stored hash must match the exe text exactly as written.
	/// </summary>
	private void LoadGameProfiles()
	{
		using (Stream stream = BaseForm.GetEmbeddedFile(StringTable.Get(-1860789463)))
		{
			ExeProfileCombo.SuspendLayout();

			XmlDocument doc = new XmlDocument();
			doc.Load(stream);

			ExeProfileCombo.Items.Add(new ExeProfileEntry(String.Empty, String.Empty));

			foreach (XmlNode node in doc.SelectNodes(StringTable.Get(-1860789444)))
			{
				string exe = node.Attributes[StringTable.Get(-1860779075)].Value.ToLower();
				ExeProfileCombo.Items.Add(new ExeProfileEntry(node.Attributes[StringTable.Get(-1860779086)].Value, exe));
			}

			stream.Close();
			// The document is emptied here and then reused to load the user file.
			doc.RemoveAll();

			string userProfileFile = String.Format(StringTable.Get(-1860789555), BaseForm.RadeonProLocalData);

			if (File.Exists(userProfileFile))
			{
				doc.Load(userProfileFile);

				foreach (XmlNode node in doc.SelectNodes(StringTable.Get(-1860789444)))
				{
					if (node.Attributes[StringTable.Get(-1860789532)] != null)
					{
						string c = node.Attributes[StringTable.Get(-1860789532)].Value;
						// Parses the attribute as base 16, for example "1A" gives 26, and
						// "FFFFFFFF" gives -1, so negative hash codes can match. Text that is not
						// hex throws FormatException and stops the load.
						int id = Convert.ToInt32(c, 16);

						string exe = node.Attributes[StringTable.Get(-1860779075)].Value;
						ExeProfileEntry entry = new ExeProfileEntry(node.Attributes[StringTable.Get(-1860779086)].Value, exe);

						if (entry.GetHashCode() == id)
						{
							// Contains relies on ExeProfileEntry's own equality to skip entries
							// the built-in list already has.
							if (!ExeProfileCombo.Items.Contains(entry))
								ExeProfileCombo.Items.Add(entry);
						}
					}
				}
			}

			ExeProfileCombo.ResumeLayout();
		}
	}

	/// <summary>
	/// Mirrors LoadGameProfiles for ProfileCombo, using a different resource and user file. Here
	/// the built-in exe values keep their case.
	/// </summary>
	private void LoadSecondaryProfiles()
	{
		using (Stream stream = BaseForm.GetEmbeddedFile(StringTable.Get(-1860789517)))
		{
			ProfileCombo.SuspendLayout();

			XmlDocument doc = new XmlDocument();
			doc.Load(stream);

			ProfileCombo.Items.Add(new ExeProfileEntry(String.Empty, String.Empty));

			foreach (XmlNode node in doc.SelectNodes(StringTable.Get(-1860789444)))
			{
				string exe = node.Attributes[StringTable.Get(-1860779075)].Value;
				ProfileCombo.Items.Add(new ExeProfileEntry(node.Attributes[StringTable.Get(-1860779086)].Value, exe));
			}

			stream.Close();
			doc.RemoveAll();

			string userProfileFile = String.Format(StringTable.Get(-1860789620), BaseForm.RadeonProLocalData);

			if (File.Exists(userProfileFile))
			{
				doc.Load(userProfileFile);

				foreach (XmlNode node in doc.SelectNodes(StringTable.Get(-1860789444)))
				{
					if (node.Attributes[StringTable.Get(-1860789532)] != null)
					{
						string c = node.Attributes[StringTable.Get(-1860789532)].Value;
						int id = Convert.ToInt32(c, 16);

						string exe = node.Attributes[StringTable.Get(-1860779075)].Value;
						ExeProfileEntry entry = new ExeProfileEntry(node.Attributes[StringTable.Get(-1860779086)].Value, exe);

						if (entry.GetHashCode() == id)
						{
							if (!ProfileCombo.Items.Contains(entry))
								ProfileCombo.Items.Add(entry);
						}
					}
				}
			}

			ProfileCombo.ResumeLayout();
		}
	}

	/// <summary>
	/// Loads the embedded catalog into DataCatalog, puts a blank entry with ID 0 at index 0, then
	/// adds one SpoofEntry per distinct GroupId, in catalog order. Each description is looked up by
	/// GroupId in the group-name table.
	/// </summary>
	private void LoadSpoofEntries()
	{
		using (Stream stream = BaseForm.GetEmbeddedFile(StringTable.Get(-1860789591)))
		{
			DataCatalog.LoadXml(stream);

			SpoofEntryCombo.SuspendLayout();

			SpoofEntryCombo.Items.Add(new SpoofEntry(0, String.Empty));

			List<string> list = new List<string>();
			foreach (ResourceEntry item in DataCatalog.GetEntries())
			{
				// Only the first entry per GroupId adds a combo item. Group IDs are decimal.
				if (list.Contains(item.GroupId)) continue;

				list.Add(item.GroupId);
				// Parses the group ID as decimal, so "12" gives 12. A non-numeric GroupId throws.
				int id = Convert.ToInt32(item.GroupId);
				string description = DataCatalog.GetGroupNames()[item.GroupId];
				SpoofEntryCombo.Items.Add(new SpoofEntry(id, description));
			}

			SpoofEntryCombo.ResumeLayout();

			stream.Close();
		}
	}

	/// <summary>
	/// Returns null and jumps to the executable panel when the path names no existing file, which
	/// includes an empty path. Otherwise it adds items only for settings moved off their Default
	/// choice, in the order the checks below run. Name and Arguments are trimmed.
	/// </summary>
	public ProfileInfo BuildProfile()
	{
		string exe = ExecutablePathBox.Text;
		if (!File.Exists(exe))
		{
			MessageBox.Show(this, BaseForm.Translator[StringTable.Get(-1860789402)], StringTable.Get(-1860779435));
			ShowSection(ExecutablePanel);
			return null;
		}

		ProfileInfo profile = new ProfileInfo();
		profile.Executable = exe;
		profile.Name = ProfileNameBox.Text.Trim();
		profile.Arguments = ArgumentsBox.Text.Trim();

		// When vsync is on or adaptive, two fixed items are written, and adaptive adds a third.
		// Otherwise the second item's value comes from the first checked texture radio, with a
		// fallback when none is checked.
		if (!TextureFilterDefaultRadio.Checked)
		{
			if (VsyncOnRadio.Checked || VsyncAdaptiveRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777671), StringTable.Get(-1860777661)));
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778001), StringTable.Get(-1860777541)));

				if (VsyncAdaptiveRadio.Checked)
				{
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860789572), StringTable.Get(-1860777661)));
				}
			}
			else
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777671), StringTable.Get(-1860779391)));
				// The nested conditionals take the first checked radio in the order Balanced,
				// Quality, Performance, Optimized, and fall back to the last value if none is
				// checked.
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778001), TextureBalancedRadio.Checked ? StringTable.Get(-1860779391) : TextureQualityRadio.Checked ? StringTable.Get(-1860779367) : TexturePerformanceRadio.Checked ? StringTable.Get(-1860779383) : TextureOptimizedRadio.Checked ? StringTable.Get(-1860779272) : StringTable.Get(-1860777541)));
			}
		}

		if (!AnisotropicDefaultRadio.Checked)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779315), AnisotropicHighRadio.Checked ? StringTable.Get(-1860777541) : AnisotropicMediumRadio.Checked ? StringTable.Get(-1860777661) : AnisotropicLowRadio.Checked ? StringTable.Get(-1860779391) : AnisotropicOffRadio.Checked ? StringTable.Get(-1860779375) : StringTable.Get(-1860777541)));
		}

		// With super-sampling support, each choice writes the same four keys: High, Medium, or
		// anything else. Without support, only High and Medium write items, in a different key
		// order, and any other choice writes nothing.
		if (!SuperSamplingDefaultRadio.Checked)
		{
			if (BaseForm.Radeon.SupportSuperSampling)
			{
				if (SuperSamplingHighRadio.Checked)
				{
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777742), StringTable.Get(-1860777541)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777731), StringTable.Get(-1860779063)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777849), StringTable.Get(-1860777541)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777839), StringTable.Get(-1860779063)));
				}
				else if (SuperSamplingMediumRadio.Checked)
				{
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777742), StringTable.Get(-1860777661)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777731), StringTable.Get(-1860777661)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777849), StringTable.Get(-1860777541)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777839), StringTable.Get(-1860779063)));
				}
				else
				{
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777742), StringTable.Get(-1860777661)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777731), StringTable.Get(-1860777661)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777849), StringTable.Get(-1860777661)));
					profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777839), StringTable.Get(-1860779063)));
				}
			}
			else if (SuperSamplingHighRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777731), StringTable.Get(-1860779391)));
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777742), StringTable.Get(-1860777661)));
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777839), StringTable.Get(-1860779063)));
			}
			else if (SuperSamplingMediumRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777731), StringTable.Get(-1860777661)));
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777742), StringTable.Get(-1860777661)));
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777839), StringTable.Get(-1860779063)));
			}
		}

		// MLAA items are written only when the adapter supports MLAA. The quality value starts at
		// one default, which High or Low replaces, so any other non-default radio keeps that
		// default.
		if (BaseForm.Radeon.SupportMLAA)
		{
			if (MlaaEnabledCheck.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777637), StringTable.Get(-1860777661)));
			}

			if (MlaaTemporalCheck.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777617), StringTable.Get(-1860777661)));
			}

			if (!MlaaDefaultRadio.Checked)
			{
				string value = StringTable.Get(-1860779391);

				if (MlaaHighRadio.Checked)
				{
					value = StringTable.Get(-1860777541);
				}
				else if (MlaaLowRadio.Checked)
				{
					value = StringTable.Get(-1860777661);
				}

				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777627), value));
			}
		}

		if (!FilterDefaultRadio.Checked)
		{
			if (FilterOffRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777783), StringTable.Get(-1860777661)));
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778106), StringTable.Get(-1860777541)));
			}
			else
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777783), StringTable.Get(-1860777541)));
				// Picks the value for the first checked option among 2x, 4x, 8x and 16x, falling
				// back to the last value if none is checked.
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778106), Filter2xRadio.Checked ? StringTable.Get(-1860779391) : Filter4xRadio.Checked ? StringTable.Get(-1860779367) : Filter8xRadio.Checked ? StringTable.Get(-1860779383) : Filter16xRadio.Checked ? StringTable.Get(-1860779272) : StringTable.Get(-1860777541)));
			}
		}

		if (!TextureDefaultRadio.Checked)
		{
			if (TextureLowRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779873), StringTable.Get(-1860779375)));
			}
			else if (TextureMediumRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779873), StringTable.Get(-1860779391)));
			}
			else if (TextureHighRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779873), StringTable.Get(-1860777661)));
			}
			else
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779873), StringTable.Get(-1860777541)));
			}
		}

		if (LodBiasEnabledCheck.Checked)
		{
			// The track bar's integer position is written as is, so a negative position stays
			// negative in the text.
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778386), LodBiasTrackBar.Value.ToString()));
		}

		if (!ReflectionDefaultRadio.Checked)
		{
			if (ReflectionHighRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778980), StringTable.Get(-1860777541)));
			}
			else if (ReflectionMediumRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778980), StringTable.Get(-1860777661)));
			}
			else
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778980), StringTable.Get(-1860779391)));
			}
		}

		if (!ShadowDefaultRadio.Checked)
		{
			if (ShadowHighRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779856), StringTable.Get(-1860777541)));
			}
			else if (ShadowMediumRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779856), StringTable.Get(-1860777661)));
			}
			else if (ShadowOffRadio.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779856), StringTable.Get(-1860779391)));
			}
			else
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779856), StringTable.Get(-1860779375)));
			}
		}

		// Index 0 means no limit and writes nothing. Index n writes n - 1, so index 3 writes "2".
		if (FrameLimitCombo.SelectedIndex > 0)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779054), (FrameLimitCombo.SelectedIndex - 1).ToString()));
		}

		// Each extra executable's first column is turned into a profile key. A single key is
		// written alone, and several keys are joined with a separator into one value.
		if (ExtraExecutablesList.Items.Count > 0)
		{
			if (ExtraExecutablesList.Items.Count == 1)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777692), BaseForm.GetProfileKey(ExtraExecutablesList.Items[0].SubItems[0].Text)));
			}
			else
			{
				List<string> names = new List<string>();

				foreach (ListViewItem item in ExtraExecutablesList.Items)
				{
					names.Add(BaseForm.GetProfileKey(item.SubItems[0].Text));
				}

				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860777692), String.Join(StringTable.Get(-1860776369), names.ToArray())));
			}
		}

		// Index 0 is the blank entry from LoadGameProfiles, so only a real choice writes its name
		// and exe as one formatted value.
		if (ExeProfileCombo.SelectedIndex > 0)
		{
			ExeProfileEntry entry = (ExeProfileEntry)ExeProfileCombo.SelectedItem;
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778299), String.Format(StringTable.Get(-1860768454), entry.Name, entry.Exe)));
		}

		if (TessellationCheck.Checked)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778237), StringTable.Get(-1860777661)));
		}

		if (FastSyncCheck.Checked)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860789682), StringTable.Get(-1860777661)));
		}

		// The optimization items are written only while optimizations are enabled. When they are
		// disabled, a single item takes their place.
		if (!OptimizationsDisabledCheck.Checked)
		{
			if (ShaderCacheCheck.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860789655), StringTable.Get(-1860777661)));
			}

			if (ThreadedOptimizationCheck.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860789633), StringTable.Get(-1860777661)));
			}

			if (ShaderDiskCacheCheck.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860789729), StringTable.Get(-1860777661)));
			}

			if (SharpenEnabledCheck.Checked)
			{
				// The sharpen value starts at a default, and the High, Medium or Low radio
				// replaces it.
				string value = StringTable.Get(-1860777541);

				if (SharpenHighRadio.Checked)
				{
					value = StringTable.Get(-1860777661);
				}
				else if (SharpenMediumRadio.Checked)
				{
					value = StringTable.Get(-1860779391);
				}
				else if (SharpenLowRadio.Checked)
				{
					value = StringTable.Get(-1860779375);
				}

				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860789824), value));
			}

			if (AsyncComputeCheck.Checked)
			{
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860789807), StringTable.Get(-1860777661)));
			}
		}
		else
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778675), StringTable.Get(-1860777661)));
		}

		#region Launcher

		string launcher = LauncherBox.Text.Trim();

		// The launcher is stored only when its text is non-empty and a method is chosen. Method is
		// the 1-based index, so index 0 gives "1".
		if (!String.IsNullOrEmpty(launcher) && LauncherMethodCombo.SelectedIndex >= 0)
		{
			profile.Launcher = launcher;
			profile.Method = (LauncherMethodCombo.SelectedIndex + 1).ToString();
		}

		string extraOptions = ExtraOptionsBox.Text.Trim();

		if (!String.IsNullOrEmpty(extraOptions))
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860789788), extraOptions));
		}

		#endregion

		if (ProfileCombo.SelectedIndex > 0)
		{
			ExeProfileEntry secondary = (ExeProfileEntry)ProfileCombo.SelectedItem;
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778279), String.Format(StringTable.Get(-1860768454), secondary.Name, secondary.Exe)));
		}

		if (!MipmapDefaultRadio.Checked)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778210), MipmapOffRadio.Checked ? StringTable.Get(-1860779063) : MipmapNearestRadio.Checked ? StringTable.Get(-1860777541) : MipmapPointRadio.Checked ? StringTable.Get(-1860777661) : MipmapBilinearRadio.Checked ? StringTable.Get(-1860779391) : MipmapTrilinearRadio.Checked ? StringTable.Get(-1860779375) : StringTable.Get(-1860779063)));
		}

		if (FullScreenOptimizeCheck.Checked)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778195), StringTable.Get(-1860777661)));
		}

		if (ShaderLevelEnabledCheck.Checked && ShaderLevelCombo.SelectedIndex >= 0)
		{
			// The shader level is 1-based, so combo index 0 is written as "1".
			string shaderLevel = (ShaderLevelCombo.SelectedIndex + 1).ToString();
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778592), shaderLevel));
		}

		if (ForceTripleBufferCheck.Checked)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778157), StringTable.Get(-1860777661)));
		}

		if (SharpenOverrideCheck.Checked)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778482), StringTable.Get(-1860777661)));
		}

		if (SuperSamplingSmoothCheck.Checked)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778373), StringTable.Get(-1860777661)));
		}

		StringBuilder flags = new StringBuilder();

		// Insert(0) prepends, so CoreList item 0 ends up as the last character, which is the least
		// significant bit after base-2 conversion.
		for (int i = 0; i < CoreList.Items.Count; i++)
		{
			flags.Insert(0, CoreList.GetItemChecked(i) ? StringTable.Get(-1860777661) : StringTable.Get(-1860777541));
		}

		// Builds a mask with one bit per core, all set; e.g. 5 items gives "11111" = 31.
		// The flags entry is written only when at least one item is unchecked. An empty list makes
		// Convert.ToInt32 fail on the empty string, and more than 31 items overflow an int.
		int allFlagValues = Convert.ToInt32(new string('1', CoreList.Items.Count), 2);
		int currentFlagValues = Convert.ToInt32(flags.ToString(), 2);

		if (currentFlagValues != allFlagValues)
		{
			profile.Items.Add(CreateProfileItem(StringTable.Get(-1860778457), currentFlagValues.ToString()));
		}

		#region ID Spoofing

		// Spoof items are written only when spoofing is enabled, a non-blank entry is selected,
		// and the status label's Tag is true. The (bool) cast throws if Tag holds no bool.
		int id = 0;
		int deviceId = 0;
		string name = String.Empty;

		if (SpoofEnabledCheck.Checked)
		{
			if (SpoofEntryCombo.SelectedIndex > 0 && (bool)SpoofStatusLabel.Tag)
			{
				id = ((SpoofEntry)SpoofEntryCombo.SelectedItem).ID;
				// The device ID text is parsed as hex, for example "6810" gives 26640. Text that
				// is not hex throws FormatException.
				deviceId = Convert.ToInt32(SpoofIdBox.Text, 16);
				name = SpoofStatusLabel.Text;

				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779965), StringTable.Get(-1860777661)));
				profile.Items.Add(CreateProfileItem(StringTable.Get(-1860779945), String.Format(StringTable.Get(-1860789767), id, deviceId, name)));
			}
		}

		#endregion

		return profile;
	}

	/// <summary>
	/// Every item BuildProfile adds is created through this one helper.
	/// </summary>
	private ProfileInfoEntry CreateProfileItem(string name, string value)
	{
		return new ProfileInfoEntry(name, value);
	}

	#endregion

	#region Wizard event

	/// <summary>
	/// Navigates to a section panel. A panel not in sectionPanels is ignored and still returns
	/// true. If checking the panel being left fails, it returns false and leaves that panel
	/// showing. The tree node is looked up by the panel's index under the first root node, so both
	/// lists must share one order.
	/// </summary>
	private bool ShowSection(Panel section)
	{
		if (sectionPanels.Contains(section))
		{
			if (visiblePanel != null)
			{
				int index = sectionPanels.IndexOf(visiblePanel);

				if (!ValidateExecutable(index))
					return false;

				visiblePanel.Visible = false;
			}

			section.Visible = true;
			section.BringToFront();

			currentPanel = visiblePanel = section;
			// navigating stays true only while the tree selection and buttons are updated, and the
			// finally block clears it even if a step throws.
			navigating = true;

			try
			{
				int index = sectionPanels.IndexOf(section);
				SectionTree.SelectedNode = SectionTree.Nodes[0].Nodes[index];

				// With five panels, index 0 disables Previous and index 4 disables Next.
				PreviousButton.Enabled = (index > 0);
				NextButton.Enabled = ((index + 1) < sectionPanels.Count);

				if (index == sectionPanels.IndexOf(ExecutablePanel))
				{
					ExecutablePathBox.Focus();
				}
				else if (index == sectionPanels.IndexOf(ToolsPanel))
				{
					// Entering the tools panel rebuilds the summary list, so it reflects edits
					// made on earlier panels.
					PopulateSummaryList();
				}
			}
			finally
			{
				navigating = false;
			}
		}

		return true;
	}

	#endregion
}
}
