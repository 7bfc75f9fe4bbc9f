/*
 * Serves a local help/web front end and handles most of the main form's control events.
 * GetWebResource maps a request path onto an htdocs folder chosen by culture. IsSpecialCommand
 * gets the first chance to answer with JSON built from the shared _profiles dictionary, and the
 * file system is used only when it declines. The UI handlers mostly end in SaveChange. Their guard
 * on _updating keeps programmatic control changes, such as loading a profile, from being written
 * back. ShowAALevel turns the AA combo, slider and filter radios into displayed sample counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using PSTaskDialog;
using RadeonPro.Controls;
using RadeonPro.Localization;

namespace RadeonPro
{
	public partial class BaseForm : Form
	{
		#region Common Routines

		/// <summary>
		/// Uses htdocs\&lt;culture&gt;, or htdocs\DefaultCulture when no culture is configured.
		/// Special commands are answered first. A file is served only if it exists and lies inside
		/// that folder: images as binary, everything else as UTF-8 text. Any other path gets a 404
		/// code with the body of 404.html.
		/// </summary>
		static void GetWebResource(ResponseData e, RequestData p)
		{
			string base_path = Path.Combine(RadeonProLocalData, "htdocs");
			if (!string.IsNullOrEmpty(AppConfig.CurrentCulture))
				base_path = Path.Combine(base_path, AppConfig.CurrentCulture);
			else
				base_path = Path.Combine(base_path, DefaultCulture);
			// Converting slashes and stripping the leading backslash makes the path relative, so
			// "/img/a.png" becomes "img\a.png". A rooted "\img" would make Path.Combine drop
			// base_path.
			string path = p.GetFileName().Replace('/', '\\');
			if (path.StartsWith(@"\"))
				path = path.Substring(1);
			// A request for "/" arrives as an empty path and maps to the start page.
			if (path.Length == 0)
				path = "index.html";

			if (!IsSpecialCommand(path, e, p))
			{
				string resourcePath = Path.Combine(base_path, path);
				// Both full paths are compared with a separator appended to the base. A "..\x"
				// path that resolves above the folder gets the 404, and so does a sibling folder
				// whose name merely starts with the same text.
				if (File.Exists(resourcePath) && Path.GetFullPath(resourcePath).StartsWith(Path.GetFullPath(base_path) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
				{
					if (IsImageResource(path))
					{
						// For images, Response carries the relative path and Data carries the
						// bytes.
						e.Response = path;
						e.Data = GetWebResourceAsBinary(resourcePath);
						e.Kind = ResponseKind.Binary;
					}
					else
					{
						e.Response = GetWebResourceAsText(resourcePath);
						e.Kind = ResponseKind.Text;
					}
				}
				else
				{
					e.ReturnCode = "404 Not Found";
					// If 404.html is missing too, GetWebResourceAsText yields an empty body.
					e.Response = GetWebResourceAsText(Path.Combine(base_path, "404.html"));
					e.Kind = ResponseKind.Text;
				}
			}
		}


		/// <summary>
		/// HTML-encodes, then doubles backslashes and escapes double quotes so the value fits
		/// inside a JSON string literal; "C:\a" becomes "C:\\a".
		/// </summary>
		static string GetEscapeString(string s)
		{
			return HttpUtility.HtmlEncode(s).Replace(@"\", "\\\\").Replace("\"", "\\\"");
		}

		/// <summary>
		/// The first backslash segment selects the command. "profiles" lists every profile as
		/// {"n":[...]}. "play" and "get" need at least one more segment, which is rejoined and used
		/// as a profile key. Returning false, including for an unknown key, lets the caller treat
		/// the path as a file.
		/// </summary>
		static bool IsSpecialCommand(string cmd, ResponseData e, RequestData p)
		{
			var window = Form;
			var sb = new StringBuilder();
			var parts = new List<string>(cmd.Split('\\'));
			cmd = parts[0];
			if ((string.Compare(cmd, "profiles", true) == 0))
			{
				sb.Append("{\"n\":[");
				foreach (var key in window._profiles.Keys)
				{
					var pi = window._profiles[key];
					sb.AppendFormat("{{\"KEY\":\"{0}\",\"NAME\":\"{1}\",\"FILE\":\"{2}\",\"TRIGGERS\":\"{3}\"}}, ", GetEscapeString(key), GetEscapeString(pi.Name), GetEscapeString(pi.Executable), GetEscapeString(pi.GetTriggers()));
				}
				// Every entry is written with a trailing ", ", so the last two characters are cut
				// only when something was written; with no profiles the result is {"n":[]}.
				if (window._profiles.Count > 0)
					sb.Length -= 2;
				sb.Append("]}");
				e.Response = sb.ToString();
				e.Kind = ResponseKind.Json;
				return true;
			}
			else if (parts.Count > 1 && (string.Compare(cmd, "play", true) == 0 || string.Compare(cmd, "get", true) == 0))
			{
				parts.RemoveAt(0);
				// For example "play\games%20x\a.exe" gives parts ["games%20x","a.exe"], which
				// decode to "\games x\a.exe", the key looked up in _profiles.
				var file = HttpUtility.UrlDecode("\\" + string.Join("\\", parts.ToArray()));
				if (!string.IsNullOrEmpty(file))
				{
					// Decoding can produce forward slashes, for example from %2F, so they are
					// normalised again before the lookup.
					file = file.Replace('/', '\\');
					if (window._profiles.ContainsKey(file))
					{
						var pi = window._profiles[file];
						if (string.Compare(cmd, "get", true) == 0)
						{
							e.Response = GetProfileJson(pi);
							e.Kind = ResponseKind.Json;
						}
						else
						{
							// "play" starts the profile and echoes its key as plain text; "get"
							// returns the profile's full JSON.
							window.Play(pi);
							e.Response = file;
							e.Kind = ResponseKind.Text;
						}
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Builds one object with the profile's fields and an ITEMS array of PROP/VALUE pairs,
		/// using the same trailing-separator trim as the profile list.
		/// </summary>
		private static string GetProfileJson(ProfileInfo pi)
		{
			var sb = new StringBuilder();
			sb.AppendFormat("{{\"KEY\":\"{0}\",\"NAME\":\"{1}\",\"FILE\":\"{2}\",\"TRIGGERS\":\"{3}\",\"ITEMS\":[", GetEscapeString(pi.Key), GetEscapeString(pi.Name), GetEscapeString(pi.Executable), GetEscapeString(pi.GetTriggers()));
			foreach (var item in pi.Items)
				sb.AppendFormat("{{\"PROP\":\"{0}\",\"VALUE\":\"{1}\"}}, ", item.Property, GetEscapeString(item.Value));
			if (pi.Items.Count > 0)
				sb.Length -= 2;
			sb.Append("]}");
			return sb.ToString();
		}

		/// <summary>
		/// The array is sized to the stream length. FileShare.ReadWrite lets the file be opened
		/// even while another handle has it open for writing.
		/// </summary>
		static byte[] GetWebResourceAsBinary(string path)
		{
			using (var f = new
FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				var s = new byte[(int)f.Length];
				f.Read(s, 0, (int)f.Length);
				return s;
			}
		}

		/// <summary>
		/// Returns an empty string instead of throwing when the file does not exist.
		/// </summary>
		static string GetWebResourceAsText(string path)
		{
			string data = string.Empty;
			if (File.Exists(path))
			{
				var f = new StreamReader(path, Encoding.UTF8);
				data = f.ReadToEnd();
				f.Close();
			}
			return data;

		}
		/// <summary>
		/// A case-insensitive extension test; only these four extensions are sent as binary.
		/// </summary>
		static bool IsImageResource(string f)
		{
			return f.EndsWith(".png", StringComparison.InvariantCultureIgnoreCase) ||
				f.EndsWith(".jpeg", StringComparison.InvariantCultureIgnoreCase) ||
				f.EndsWith(".jpg", StringComparison.InvariantCultureIgnoreCase) ||
				f.EndsWith(".gif", StringComparison.InvariantCultureIgnoreCase);
		}
		/// <summary>
		/// Produces a JSON reply with the status text in i.r, a fixed version string and empty n
		/// and p arrays.
		/// </summary>
		static string GetBlankResponse(string s)
		{
			return string.Format(@"{{""i"":{{""r"":""{0}"",""v"":""1.0.0.0""}},""n"":[],""p"":[]}}", s);
		}
		/// <summary>
		/// Keeps the text before "by: ", dropping the character just before it, and trims it; "Game
		/// X by: Foo" gives "Game X". The filter is cleared first so the item is in the list. The
		/// first case-insensitive match in the first column is selected and scrolled into view.
		/// </summary>
		private void SelectProfileByName(string sel)
		{
			sel = sel.Substring(0, sel.LastIndexOf("by: ") - 1).Trim();
			RemoveProfileListFilter();
			list_profiles.Focus();
			foreach (ListViewItem it in list_profiles.Items)
			{
				if (string.Compare(it.SubItems[0].Text, sel, true) == 0)
				{
					it.Selected = true;
					it.EnsureVisible();
					return;
				}
			}
		}
		/// <summary>
		/// Empties and hides the filter text box, its clear button and the filter list, then gives
		/// the profile list focus.
		/// </summary>
		private void RemoveProfileListFilter()
		{
			_textFilter.Text = string.Empty;
			_textFilter.Hide();
			_buttonClearFilter.Hide();
			_listFilter.Hide();
			list_profiles.Focus();
		}

		#endregion


		/// <summary>
		/// Keeps one localizer window in _formTranslator. The FormClosed handler clears the field
		/// so the next click builds a fresh window; an open window is restored if minimised and
		/// then shown.
		/// </summary>
		private void toolTrans_Click(object sender, EventArgs e)
		{
			if (_formTranslator == null)
			{
				_formTranslator = new FormLocalizer(this);
				_formTranslator.FormClosed += (sender1, e1) => _formTranslator = null;
				_formTranslator.PopulateTranslations(AppConfig.GetLanguage());
			}
			if (_formTranslator.WindowState == FormWindowState.Minimized)
				_formTranslator.WindowState = FormWindowState.Normal;
			_formTranslator.Show();
		}
		/// <summary>
		/// MousePos is in screen coordinates, which is what FindControl's hit test expects. The
		/// event is marked handled only when a control was found.
		/// </summary>
		private void BaseForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			var pt = hlpevent.MousePos;
			Control ctrl = FindControl(Controls, pt, null, null);
			if (ctrl != null)
			{
				LaunchHelp(ctrl.Name);
				hlpevent.Handled = true;
			}
		}
		/// <summary>
		/// The help index is read once from an embedded resource and cached in the static
		/// helpSections. The element with a matching ID supplies its parent's name attribute as the
		/// category. The URL adds the current culture name, such as "de-DE"; an unknown ID does
		/// nothing.
		/// </summary>
		public static void LaunchHelp(string id)
		{
			if (helpSections == null)
			{
				var s = GetEmbeddedFile("RadeonPro.helpsections.xml");
				helpSections = new XmlDocument();
				helpSections.Load(s);
				s.Close();
			}

			var node = helpSections.SelectSingleNode(string.Format("/control-help/control[@ID='{0}']", id));
			if (node != null)
			{
				string country = CultureInfo.CurrentCulture.Name;
				string category = node.ParentNode.Attributes["name"].Value;
				string page = string.Format("http://" + RadeonProSite + "/help/{0}/fidelityfx/{1}", country, category);
				LaunchBrowser(page);
			}
		}
		/// <summary>
		/// Works in two modes. With containers null it hit-tests: it recurses into panels, split
		/// containers, tab controls and group boxes, and returns the first visible non-container
		/// control whose screen rectangle, edges included, holds the point. With a dictionary it
		/// does no hit test and instead maps each container's name to the names of its direct
		/// children, with key as the current parent's name.
		/// </summary>
		private Control FindControl(Control.ControlCollection controls, Point formPoint, Dictionary<string, List<string>> containers, string key)
		{
			foreach (Control ctrl in controls)
			{
				if (ctrl != null)
				{
					if (ctrl is Panel || ctrl is SplitContainer || ctrl is TabControl || ctrl is GroupBox)
					{
						if (containers != null && !containers.ContainsKey(ctrl.Name))
							containers.Add(ctrl.Name, new List<string>());
						var found = FindControl(ctrl.Controls, formPoint, containers, ctrl.Name);
						if (found != null && containers == null)
							return found;
					}
					else if (ctrl.Visible)
					{
						// Location is relative to the parent, so it is converted through the
						// parent's PointToScreen before being compared with the screen-space
						// point.
						var location = ctrl.Parent.PointToScreen(ctrl.Location);
						var size = ctrl.Size;
						if (formPoint.X >= location.X && formPoint.Y >= location.Y && formPoint.X <= location.X + size.Width && formPoint.Y <= location.Y + size.Height && containers == null)
							return ctrl;

					}
					// Containers are also recorded, after their recursion, in the child list of
					// their own parent.
					if (containers != null && key != null)
						containers[key].Add(ctrl.Name);
				}
			}
			return null;
		}

		private void trackAALevel_Scroll(object sender, EventArgs e)
		{
			ShowAALevel();
			SaveChange();
		}

		/// <summary>
		/// AA level index 0, or index 1 when EQAA is supported, disables the slider and clears the
		/// sample label. Otherwise the slider value is divided by 2 with EQAA support, or by 1
		/// without it, to get a rank. Rank 0, 1 and 2 give 2, 4 and 8 samples; any other rank gives
		/// 16.
		/// </summary>
		private void ShowAALevel()
		{
			if (
				(comboAALevel != null)
				&&
				(comboAALevel.SelectedIndex == 0 ||
				(SupportEQAA() && comboAALevel.SelectedIndex == 1)))
			{
				radio_cfaa_edge.Enabled = true;
				trackAALevel.Enabled = false;
				label_aa_samples.Text = String.Empty;
				return;
			}
			var eqaa = SupportEQAA();
			var multiplier = eqaa ? 2 : 1;
			var rank = trackAALevel.Value / multiplier;
			// Compares decimal with integer division. With EQAA support, slider value 3 gives 1.5
			// against 1, so it is odd at rank 1 and shows "MSAA 4x (EQAA)". Without EQAA support
			// the divisor is 1, so odd stays false.
			var odd = ((decimal)trackAALevel.Value / multiplier) != (trackAALevel.Value / multiplier);
			var dataSamples = rank == 2 ? 8 : (rank == 1 ? 4 : (rank == 0 ? 2 : 16));
			label_aa_quality.Text = string.Format("MSAA {0}x {1}", dataSamples, odd ? "(EQAA)" : string.Empty);
			var coverage = dataSamples;

			// With EQAA support, the edge filter triples 4 or 8 samples (to 12 or 24), and other
			// counts force MS. Without it, narrow maps 2/4/8/16 to 4/6/12/24, wide maps them to
			// 6/8/16/32, and edge again triples only 4 or 8.
			if (eqaa)
			{
				if (radio_cfaa_edge.Checked)
					if (dataSamples == 4 || dataSamples == 8)
					{
						coverage = dataSamples * 3;
						radio_cfaa_edge.Enabled = true;
					}
					else
					{
						radio_cfaa_edge.Enabled = false;
						radio_MS.Checked = true;
					}
			}
			else
			{
				if (radio_cfaa_narrow.Checked)
					coverage = dataSamples == 8 ? 12 : (dataSamples == 4 ? 6 : (dataSamples == 2 ? 4 : 24));
				else if (radio_cfaa_wide.Checked)
					coverage = dataSamples == 8 ? 16 : (dataSamples == 4 ? 8 : (dataSamples == 2 ? 6 : 32));
				else if (radio_cfaa_edge.Checked)
					if (dataSamples == 4 || dataSamples == 8)
					{
						coverage *= 3;
						radio_cfaa_edge.Enabled = true;
					}
					else
					{
						radio_cfaa_edge.Enabled = false;
						radio_MS.Checked = true;
					}
			}

			label_aa_samples.Text = string.Format("{0}: {1}x, {2}", my_lang["RESOLVE_OUTPUT_AREA_TITLE"], coverage, odd ? "(EQAA)" : string.Empty);
			// This last step decides the edge radio's state: it is enabled only at ranks 1 and 2
			// (4x or 8x) and falls back to MS if it was checked while disabled.
			radio_cfaa_edge.Enabled = rank == 1 || rank == 2;
			if (!radio_cfaa_edge.Enabled && radio_cfaa_edge.Checked)
				radio_MS.Checked = true;
		}
		/// <summary>
		/// Uses the same index test as ShowAALevel to decide whether the slider is active. Refresh
		/// and save are skipped while _updating so loading a profile does not write it back.
		/// </summary>
		private void comboAALevel_SelectedIndexChanged(object sender, EventArgs e)
		{			
			if (
				comboAALevel.SelectedIndex == 0 ||
				(SupportEQAA() &&
				comboAALevel.SelectedIndex == 1)
				)
			{
				trackAALevel.Enabled = false;
				if (!_updating)
					ShowAALevel();
			}
			else 
			{
				trackAALevel.Enabled = true;
				if (!_updating)
					ShowAALevel();
			}
			if (!_updating)
				SaveChange();
		}
		private void comboSMAALevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating)
				SaveChange();
		}

		/// <summary>
		/// Only the last entry (custom) makes the grid editable. Indices 1 to 4 write presets into
		/// the value column of rows 0 to 3; index 3, for example, gives 0.1, 16, 8 and 25. Other
		/// indices leave the grid values alone.
		/// </summary>
		private void comboSMAAQuality_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating)
			{
				var index = comboSMAAQuality.SelectedIndex;
				data_smaa.Enabled = index == comboSMAAQuality.Items.Count - 1;
				setSmaaCustomFields();
				switch (index)
				{
					case 1:
						data_smaa.Rows[0].Cells[1].Value = 0.15M;
						data_smaa.Rows[1].Cells[1].Value = 4M;
						data_smaa.Rows[2].Cells[1].Value = 0M;
						data_smaa.Rows[3].Cells[1].Value = 100M;
						break;
					case 2:
						data_smaa.Rows[0].Cells[1].Value = 0.1M;
						data_smaa.Rows[1].Cells[1].Value = 8M;
						data_smaa.Rows[2].Cells[1].Value = 0M;
						data_smaa.Rows[3].Cells[1].Value = 100M;
						break;
					case 3:
						data_smaa.Rows[0].Cells[1].Value = 0.1M;
						data_smaa.Rows[1].Cells[1].Value = 16M;
						data_smaa.Rows[2].Cells[1].Value = 8M;
						data_smaa.Rows[3].Cells[1].Value = 25M;
						break;
					case 4:
						data_smaa.Rows[0].Cells[1].Value = 0.05M;
						data_smaa.Rows[1].Cells[1].Value = 32M;
						data_smaa.Rows[2].Cells[1].Value = 16M;
						data_smaa.Rows[3].Cells[1].Value = 25M;
						break;
					case 0:
					case 5:
					default:
						break;
				}
				SaveChange();
			}
		}

		/// <summary>
		/// With no argument it joins the grid rows as "name=value&amp;name=value". With customData
		/// it splits on '&amp;' and joins again, which returns the same text.
		/// </summary>
		private string getSmaaCustomString(string customData = null)
		{
			var custom = new List<string>();
			if (customData == null)
				foreach (DataGridViewRow row in data_smaa.Rows)
					custom.Add(string.Format("{0}={1}", row.Cells[0].Value, row.Cells[1].Value));
			else
			{
				var keyvalues = customData.Split('&');
				foreach (var keyvalue in keyvalues)
					custom.Add(keyvalue);
			}
			return string.Join("&", custom.ToArray());
		}

		/// <summary>
		/// Each name=value pair goes to the first row whose first cell matches case-insensitively.
		/// Text that does not parse as a decimal stores 0, and names with no matching row are
		/// skipped.
		/// </summary>
		private void setSmaaCustomValues(string values)
		{
			var pairs = new List<string>(values.Split('&'));
			foreach (var line in pairs)
			{
				var pair = line.Split('=');
				foreach (DataGridViewRow row in data_smaa.Rows)
				{
					if (string.Compare((string)row.Cells[0].Value, pair[0], true) == 0)
					{
						var v = 0M;
						decimal.TryParse(pair[1], out v);
						row.Cells[1].Value = v;
						break;
					}
				}
			}
		}

		private void comboFXAAQuality_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating)
				SaveChange();
		}

		private void combo_ao_type_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating)
				SaveChange();
		}

		private void combo_ao_quality_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating)
				SaveChange();
		}

		/// <summary>
		/// Collects the listed profiles whose executable no longer exists, asks for confirmation,
		/// and deletes each one's XML file under profiles. The first failed delete shows an error
		/// and stops the loop. The lists are reloaded in every case after confirmation, so profiles
		/// already deleted still disappear.
		/// </summary>
		private void toolPurge_Click(object sender, EventArgs e)
		{
			if (list_profiles != null)
			{
				var profilesToPurge = new List<ProfileInfo>();
				foreach (ListViewItem item in list_profiles.Items)
				{
					var key = (String)item.Tag;
					if (_profiles.ContainsKey(key))
					{
						var p = _profiles[key];
						if (!File.Exists(p.Executable))
							profilesToPurge.Add(p);
					}
				}

				if (profilesToPurge.Count > 0)
				{
					StringBuilder msg = new StringBuilder();
					int counter = 0;
					foreach (ProfileInfo p in profilesToPurge)
					{
						msg.AppendFormat("- {0}\n", p.Name);
						// Stops after the fifth name only when more remain; with 7 profiles the
						// message shows five names and then the count 2, while exactly five are
						// all listed.
						if (++counter == 5 && profilesToPurge.Count > counter)
						{
							msg.AppendFormat(my_lang["IdsMsgPurgeProfileListMax"], profilesToPurge.Count - 5);
							break;
						}
					}
					cTaskDialog.ShowTaskDialogBox(this, my_lang["IdsOpPurgeProfile"], my_lang["IdsMsgPurgeProfile"], string.Empty, msg.ToString(), string.Empty, string.Empty, string.Empty, string.Format("{0}|{1}", my_lang["IDS_DELETE"], my_lang["IdsOpCancel"]), eTaskDialogButtons.None, eSysIcons.Question, eSysIcons.Question);
					// Command button 0 is Delete; any other result, including closing the dialog,
					// cancels.
					if (cTaskDialog.CommandButtonResult != 0)
						return;
					foreach (ProfileInfo p in profilesToPurge)
					{
						var file = string.Format(@"{0}\profiles\{1}.xml", RadeonProLocalData, GetProfileKey(p.Executable).Replace('\\', '-'));
						if (File.Exists(file))
						{
							try
							{
								File.Delete(file);
							}
							catch (Exception)
							{
								MessageBox.Show(this, my_lang["IdsMsgCannotPurgeProfile"], "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
								break;
							}
						}
					}
					LoadApplicationProfiles();
					RebuildLists();
					SetupContextItems();
				}
				else
					MessageBox.Show(this, my_lang["IdsMsgNoProfileToPurge"], "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void toolHelp_Click(object sender, EventArgs e)
		{
			var culture = CultureInfo.CurrentCulture.Name;
			LaunchBrowser(string.Format("http://{0}/help/{1}", RadeonProSite, culture));
		}

		private void check_surface_format_opt_Click(object sender, EventArgs e)
		{
			SaveChange();
		}

		private void check_mlaa_Click(object sender, EventArgs e)
		{
			SaveChange();
		}

		private void check_windowed_Click(object sender, EventArgs e)
		{
			SaveChange();
		}

		private void link_manage_drivers_Click(object sender, EventArgs e)
		{
			ManageDrivers();
		}

		/// <summary>
		/// The dialog is modal and disposed on close, and reads its configuration from the drivers
		/// folder.
		/// </summary>
		public void ManageDrivers()
		{
			using (var f = new DriverPathForm())
			{
				f.SetParentForm(this);
				f.LoadConfig(Path.Combine(RadeonProLocalData, "drivers"));
				f.ShowDialog(this);
			}
		}

		/// <summary>
		/// ListAA selects the AA combo, otherwise the crossfire combo; a match on either the name
		/// or the exe, ignoring case, counts.
		/// </summary>
		public bool FindInList(bool ListAA, string title, string exe)
		{
			if (ListAA)
			{
				foreach (ExeProfileEntry it in combo_aa_profile.Items)
					if (string.Compare(it.Name, title, true) == 0 || string.Compare(it.Exe, exe, true) == 0)
						return true;
			}
			else
			{
				foreach (ExeProfileEntry it in combo_xfire_compat.Items)
					if (string.Compare(it.Name, title, true) == 0 || string.Compare(it.Exe, exe, true) == 0)
						return true;
			}
			return false;
		}

		/// <summary>
		/// Resets the combo to the "all drivers" entry at index 0 before LoadMyDrivers appends the
		/// rest.
		/// </summary>
		public void SyncDrivers()
		{
			combo_driver.Items.Clear();
			combo_driver.Items.Add("* " + my_lang["IDS_ALL_DRIVERS"]);
			LoadMyDrivers();
		}

		/// <summary>
		/// Entries whose list attribute is "Whitelist" go to the AA combo and all others to the
		/// crossfire combo. After the clearing step only internal entries remain, so the update
		/// path merges only entries that repeat earlier ones in the same file by name or exe. A
		/// match on an internal entry is not counted, so a new entry is added beside it.
		/// </summary>
		public void SyncCompatibilityProfiles(XmlDocument xml)
		{
			// The combos follow the file: only their built-in entries stay before it is read.
			foreach (var combo in new[] { combo_aa_profile, combo_xfire_compat })
				for (int i = combo.Items.Count - 1; i >= 0; i--)
					if (!((ExeProfileEntry)combo.Items[i]).Internal)
						combo.Items.RemoveAt(i);
			foreach (XmlNode it in xml.SelectNodes(@"//Entry"))
			{
				var what = it.Attributes["list"].Value;
				var title = it.Attributes["name"].Value;
				var exe = it.Attributes["exe"].Value;
				var list = string.Compare(what, "Whitelist", true) == 0 ? combo_aa_profile : combo_xfire_compat;
				var found = false;
				for (int i = 0; i < list.Items.Count; i++)
				{
					var el = (ExeProfileEntry)list.Items[i];
					if (string.Compare(el.Name, title, true) == 0 || string.Compare(el.Exe, exe, true) == 0)
					{
						// update entry :-)
						if (!el.Internal)
						{
							el.Name = title;
							el.Exe = exe;
							// Reassigning the item makes the combo redraw its text for the changed
							// entry.
							list.Items[i] = el;
							found = true;
							break;
						}
					}
				}
				if (!found)
				{
					list.Items.Add(new ExeProfileEntry(title, exe, false));
				}
			}
		}

		private void check_driver_cfx_Click(object sender, EventArgs e)
		{
			SaveChange();
		}

		private void check_driver_d3d_Click(object sender, EventArgs e)
		{
			SaveChange();
		}

		private void check_driver_ogl_Click(object sender, EventArgs e)
		{
			SaveChange();
		}
		private void link_manage_profiles_aa_Click(object sender, EventArgs e)
		{
			ShowCustomProfileManager();
		}

		private void link_manage_profiles_cfx_Click(object sender, EventArgs e)
		{
			ShowCustomProfileManager();
		}
		public void ShowCustomProfileManager()
		{
			using (var f = new ExeProfileForm())
			{
				f.SetBaseForm(this);
				f.LoadProfiles(Path.Combine(RadeonProLocalData, "user-profiles"));
				f.ShowDialog(this);
			}
		}

		private void text_refresh_rate_TextChanged(object sender, EventArgs e)
		{
			SaveChange();
		}

		/// <summary>
		/// The configuration is unlocked just around registering the .rpp extension for the
		/// program's own executable.
		/// </summary>
		public void RegisterFileAssociations()
		{
			AppConfig.Log("Registering file types ...");
			var rpd = new RPClient();
			rpd.UnlockConfig();
			rpd.RegisterFileAssociations(MyExecutable, ".rpp", ".rpp", new string[] { ".rpp" });
			rpd.LockConfig();
			AppConfig.Log("File types registered successfully.");
		}

		/// <summary>
		/// Skipped while Updating. Indices 1 and 3 enable the launcher group; every other index
		/// disables it.
		/// </summary>
		private void combo_launcher_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Updating)
				return;
			switch (combo_launcher.SelectedIndex)
			{
				case 1:
					group_launcher.Enabled = true;
					break;
				case 2:
					group_launcher.Enabled = false;
					break;
				case 3:
					group_launcher.Enabled = true;
					break;
				default:
					group_launcher.Enabled = false;
					break;
			}
			SaveChange();
		}

		/// <summary>
		/// The folder dialog opens at the selected profile's executable folder. It is reset
		/// afterwards so its settings do not carry into its next use.
		/// </summary>
		private void link_home_browser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var key = OnGetSelectedProfileItemKey();
			if (!string.IsNullOrEmpty(key) && _profiles.ContainsKey(key))
			{
				var pi = _profiles[key];
				browser.SelectedPath = Path.GetDirectoryName(pi.Executable);
				browser.Description = my_lang["IDS_WD_SELECT"];
				browser.ShowNewFolderButton = false;
				if (browser.ShowDialog() == DialogResult.OK)
				{
					text_working_dir.Text = browser.SelectedPath;
					SaveChange();
				}
				browser.Reset();
			}
		}

		private void text_working_dir_TextChanged(object sender, EventArgs e)
		{
			SaveChange();
		}

		private void link_launcher_browse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var key = OnGetSelectedProfileItemKey();
			if (!string.IsNullOrEmpty(key) && _profiles.ContainsKey(key))
			{
				var pi = _profiles[key];
				open.InitialDirectory = Path.GetDirectoryName(pi.Executable);
				if (open.ShowDialog() == DialogResult.OK)
				{
					// The full path is kept in Tag, while only the file name is shown.
					text_launcher.Tag = open.FileName;
					text_launcher.Text = Path.GetFileName(open.FileName);
					SaveChange();
				}
			}
		}

		/// <summary>
		/// Global scope simply forces the group checked. Profile scope with a selected profile
		/// enables the group's contents according to its title check box and saves unless
		/// _updating. group.Updating is set meanwhile and its old value restored in finally, even
		/// on an exception. With neither scope nothing happens.
		/// </summary>
		private void refreshCurrentProfile(GroupBoxCheckBoxTitle group)
		{
			if (IsScopeGlobalChecked())
			{
				group.Checked = true;
				return;
			}
			else if (IsScopeProfileChecked() && OnIsProfileItemSelected())
			{
				bool updating = group.Updating;
				group.Updating = true;
				try
				{
					group.Enabled = group.Checked;
					if (!_updating)
						SaveChange();
				}
				finally
				{
					group.Updating = updating;
				}
			}
		}

		private void group_aa_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_aa);
		}

		/// <summary>
		/// Picks the first quality when none is selected, so an enabled group always has a value.
		/// </summary>
		private void group_fxaa_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_fxaa);
			if (comboFXAAQuality.SelectedIndex == -1)
				comboFXAAQuality.SelectedIndex = 0;
		}

		private void group_smaa_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_smaa);
			if (comboSMAAQuality.SelectedIndex == -1)
				comboSMAAQuality.SelectedIndex = 0;
		}

		private void group_ao_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_ao);
			if (combo_ao_type.SelectedIndex == -1)
				combo_ao_type.SelectedIndex = 0;
			if (combo_ao_quality.SelectedIndex == -1)
				combo_ao_quality.SelectedIndex = 0;
		}

		private void group_aaf_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_aaf);
		}

		private void group_aaa_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_aaa);
		}

		private void group_af_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_af);
		}

		private void group_taa_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_taa);
		}

		private void group_xfire_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_xfire);
		}

		private void group_tess_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_tess);
		}
		private void group_osd_settings_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_osd_settings);
		}
		private void group_vsync_TitleCheckedChanged(object sender, EventArgs e)
		{
			refreshCurrentProfile(group_vsync);
		}

		private void link_scripting_guide_pos_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			RadeonProScriptingEngineHelp();
		}

		/// <summary>
		/// Blank scripts are ignored; a failed ExecuteScript call shows an error message.
		/// </summary>
		private void button_test_script_pos_Click(object sender, EventArgs e)
		{
			string code = text_pos_script.Text.Trim();
			if (code.Length > 0)
				if (!ExecuteScript(code))
					MessageBox.Show(this, my_lang["IDS_INVALID_SCRIPT"], "Script Error");
		}

		/// <summary>
		/// The chosen folder is stored in _lastUsedFolder and in the config only when it differs,
		/// ignoring case.
		/// </summary>
		private void button_browse_pos_script_Click(object sender, EventArgs e)
		{
			open.InitialDirectory = _lastUsedFolder;
			open.Filter = string.Format(@"{0} (*.rps)|*.rps|{1} (*.*)|*.*", my_lang["IDS_SCRIPTS"], my_lang["IDS_ALL_FILES"]);
			open.FileName = string.Empty;
			if (System.Windows.Forms.DialogResult.OK == open.ShowDialog(this))
			{
				var folder = Path.GetDirectoryName(open.FileName);
				if (string.Compare(folder, _lastUsedFolder, true) != 0)
				{
					_lastUsedFolder = folder;
					RPConfig.SetConfigValue("LastUsedFolder", _lastUsedFolder);
				}
				text_file_pos.Text = open.FileName;
				SaveChange();
			}
		}
		/// <summary>
		/// The template combo works as a one-shot action. Choosing an item copies its Description
		/// into the script and saves it, then clears the selection. The clear runs with _updating
		/// set, so the re-entered handler returns at once. If the script is not empty and the user
		/// answers No, only the selection is cleared. The earlier _updating value is restored in
		/// both paths.
		/// </summary>
		private void combo_template_pos_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_updating)
				return;
			if (combo_template_pos.SelectedIndex == -1)
				return;
			bool updating = _updating;
			if (text_pos_script.Text.Trim().Length > 0 &&
				MessageBox.Show(this, my_lang["IDS_REPLACE_SCRIPT_CONFIRM"], "Error", MessageBoxButtons.YesNo) == DialogResult.No)
			{
				_updating = true;
				try
				{
					combo_template_pos.SelectedIndex = -1;
				}
				finally
				{
					_updating = updating;
				}
				return;
			}
			text_pos_script.Text = ((NamedEntry)combo_template_pos.SelectedItem).Description;
			SaveChange();
			_updating = true;
			try
			{
				combo_template_pos.SelectedIndex = -1;
			}
			finally
			{
				_updating = updating;
			}
		}

		private void text_file_pos_TextChanged(object sender, EventArgs e)
		{
		}

		private void link_scripting_guide_pre_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			RadeonProScriptingEngineHelp();
		}

		/// <summary>
		/// Behaves the same as the post-script test, using the pre-script text.
		/// </summary>
		private void button_test_script_pre_Click(object sender, EventArgs e)
		{
			string code = text_pre_script.Text.Trim();
			if (code.Length > 0)
				if (!ExecuteScript(code))
					MessageBox.Show(this, my_lang["IDS_INVALID_SCRIPT"], "Script Error");
		}
	}
}
