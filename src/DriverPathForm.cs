/*
 * Keeps a list of named driver folders in an XML settings file and lets the user pick, add, edit,
 * delete or unpack them. LoadConfig reads or creates the file. The file's Setting root holds
 * Install elements with Name, Path and Type attributes, and loadDriverList fills the combo box
 * with only the entries whose folder still holds a driver file. The save, delete and install
 * handlers edit the in-memory XmlDocument, save it to ConfigPath at once, rebuild the list and set
 * Changed, which makes the closing handler ask the parent form to sync. The file checklist mirrors
 * what exists on disk in the path box folder, and UI text is translated within a context pushed on
 * load and popped on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using ICSharpCode.SharpZipLib.Zip;
using RadeonPro;
using RadeonPro.Localization;

/// <summary>
/// RadeonPro driver configuration dialog.
/// </summary>
public sealed class DriverPathForm : Form
{
  #region Fields
  /// <summary>
  /// Hides the inherited Form.ParentForm and is set only by SetParentForm. It is dereferenced when
  /// the form closes after a change and after the install dialog, so it must be set before either
  /// can happen.
  /// </summary>
  protected new BaseForm ParentForm;
  protected Translator Strings;
  /// <summary>
  /// Null until LoadConfig runs. Each edit below is saved to ConfigPath straight away rather than
  /// on close.
  /// </summary>
  protected XmlDocument Config;
  protected String ConfigPath;
  /// <summary>
  /// Set after any save, delete or install that writes the file, and read only in
  /// DriverPathForm_FormClosing.
  /// </summary>
  protected Boolean Changed = false;

  private IContainer components;
  private Label lblInfo;
  private Label lblDriver;
  private ComboBox listDriver;
  private Label lblPath;
  private TextBox txtDriverPath;
  private Label lblFiles;
  private CheckedListBox lstFile;
  private Button btnSave;
  private Button btnDelete;
  private Button btnOk;
  private Button btnScan;
  private Button btnManualInstall;
  #endregion

  #region Initialization
  /// <summary>
  /// Initializes a new instance of the DriverPathForm class.
  /// </summary>
  public DriverPathForm()
  {
    this.InitializeComponents();
  }
  #endregion

  #region Methods

  /// <summary>
  /// Set the parent main form for this window.
  /// </summary>
  public void SetParentForm(BaseForm parent)
  {
    this.ParentForm = parent;
  }

  /// <summary>
  /// Set the main driver configuration path for complete the combobox change path automatically for the active system driver.
  /// </summary>
  /// <param name="path">The path to the xml document driver list.</param>
  public void LoadConfig(String path)
  {
    this.ConfigPath = path;

    Boolean loaded = false;

    // A fresh document on each call, so a second call, as the install handler makes, rereads the
    // file from disk.
    this.Config = new XmlDocument();
    if (File.Exists(this.ConfigPath))
    {
      // A file that exists but fails to load is treated like a missing one and is overwritten
      // below with an empty settings document.
      try
      {
        this.Config.Load(this.ConfigPath);
        loaded = true;
      }
      catch (Exception) { }
    }

    if (!loaded)
    {
      // The empty document is just a declaration and the Setting root that every XPath query here
      // starts from.
      this.Config.AppendChild(this.Config.CreateXmlDeclaration("1.0", "utf-8", null));
      this.Config.AppendChild(this.Config.CreateElement("Setting"));
      this.Config.Save(this.ConfigPath);
    }

    this.loadDriverList();
  }

  private void loadDriverList()
  {
    // Cleared first so that repeated calls rebuild the list instead of appending to it.
    this.listDriver.Items.Clear();

    String name, value;
    Boolean ext;

    // Each Install element must carry Name, Path and Type attributes; the attribute indexer
    // returns null for a missing one, and reading .Value on it then throws.
    foreach (XmlNode item in this.Config.SelectNodes("/Setting/Install"))
    {
      name = item.Attributes["Name"].Value;
      value = item.Attributes["Path"].Value;
      // True only for Type "manual"; every other type, such as "checkout", passes false.
      ext = item.Attributes["Type"].Value == "manual";

      // Need to check for the driver files.
      String fullPath = Path.Combine(value, "atiadlxx.dll");
      String fullPathAlt = Path.Combine(value, "atiadlxx.dll");
      String fullPath64 = Path.Combine(value, "atiadlxy.dll");

      // Entries whose folder no longer holds a driver file stay in the XML but are not listed.
      // listDriver is sorted, so the display order follows item text, not file order.
      if (File.Exists(fullPath) || File.Exists(fullPathAlt) || File.Exists(fullPath64))
      {
        DriverItem d = new DriverItem(name, value, ext);
        this.listDriver.Items.Add(d);
      }
    }
  }

  /// <summary>
  /// The selected driver file type is selected.
  /// </summary>
  private void verifyDriverItem(Object sender, ItemCheckEventArgs e)
  {
    // Runs on every check change, whether from a click or from SetItemChecked, and replaces the
    // requested state with whether that item's file exists in the folder. The checklist therefore
    // reports disk state rather than taking input. If the folder does not exist, the requested
    // state stands, which lets scanDriverFile clear all three items.
    String path = this.txtDriverPath.Text.Trim();
    if (Directory.Exists(path))
    {
      // Indices match the order of the three items added in InitializeComponents.
      if (e.Index == 0)
      {
        e.NewValue = File.Exists(Path.Combine(path, "atiadlxx.dll")) ? CheckState.Checked : CheckState.Unchecked;
      }
      else if (e.Index == 1)
      {
        e.NewValue = File.Exists(Path.Combine(path, "atiadlxx.dll")) ? CheckState.Checked : CheckState.Unchecked;
      }
      else if (e.Index == 2)
      {
        e.NewValue = File.Exists(Path.Combine(path, "atiadlxy.dll")) ? CheckState.Checked : CheckState.Unchecked;
      }
    }
  }

  private static Boolean isInsideFolder(String baseDir, String path)
  {
    // The trailing separator keeps sibling names apart: with base "Updates\Beta",
    // "Updates\BetaX\a.dll" fails the prefix test, and "Updates\Beta\..\a.dll" resolves to
    // "Updates\a.dll" and fails too. The compare ignores case.
    String root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
    return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
  }

  private void listDriver_SelectedIndexChanged(Object sender, EventArgs e)
  {
    // SelectedIndex is -1 when the text was typed rather than picked from the list.
    if (this.listDriver.SelectedIndex != -1)
    {
      DriverItem d = (DriverItem)this.listDriver.SelectedItem;
      this.txtDriverPath.Text = d.Location;
      this.txtDriverPath.Enabled = d.UserDefined;
      // Refreshes the checklist for the new path.
      this.btnScan_Click(sender, e);
    }
  }

  protected override void OnClosed(EventArgs ev)
  {
    base.OnClosed(ev);
    // Pops the context pushed in DriverPathForm_Load; the two calls must stay paired because the
    // translator is shared through BaseForm.
    BaseForm.Translator.PopContext();
  }

  private void loadFormTranslation(Control.ControlCollection cols)
  {
    // Translates each control by looking up its Name, and recurses into containers and tab pages.
    foreach (Control item in cols)
    {
      if (item == null)
      {
        continue;
      }

      // Panels and split containers only pass through to their children. A GroupBox also falls
      // through so that its own caption is translated.
      if (item is Panel || item is SplitContainer || item is SplitterPanel || item is GroupBox)
      {
        this.loadFormTranslation(item.Controls);
        if (!(item is GroupBox))
        {
          continue;
        }
      }

      if (item is TabControl)
      {
        foreach (TabPage s in ((TabControl)item).TabPages)
        {
          String itemSec = BaseForm.Translator[s.Name];
          // A lookup result starting with the translator's not-found marker is treated as
          // untranslated, and the designer text is kept.
          if (!itemSec.StartsWith(BaseForm.Translator.InvalidLanguageString)) { s.Text = itemSec; }

          this.loadFormTranslation(s.Controls);
        }
      }

      if (item is ListView)
      {
        foreach (ColumnHeader s in ((ListView)item).Columns)
        {
          // A column with no Name uses its Tag as the lookup key.
          String itemName = String.IsNullOrEmpty(s.Name) ? (String)s.Tag : s.Name;
          String itemSec = BaseForm.Translator[itemName];
          if (!itemSec.StartsWith(BaseForm.Translator.InvalidLanguageString)) { s.Text = itemSec; }
        }
      }

      if (item is ToolStrip)
      {
        foreach (ToolStripItem s in ((ToolStrip)item).Items)
        {
          String itemName = s.Name;
          String itemSec = BaseForm.Translator[itemName];
          if (!itemSec.StartsWith(BaseForm.Translator.InvalidLanguageString))
          {
            s.Text = itemSec;
          }
        }
      }

      // Every control that reaches this point, including the TabControl, ListView and ToolStrip
      // handled above, also has its own Text looked up by its Name.
      String exposeName = item.Name;
      String exposeText = BaseForm.Translator[exposeName];
      if (!exposeText.StartsWith(BaseForm.Translator.InvalidLanguageString))
      {
        item.Text = exposeText;
      }
    }
  }

  /// <summary>
  /// Load the ui strings.
  /// </summary>
  private void DriverPathForm_Load(Object sender, EventArgs e)
  {
    // Pushed before the walk so that lookups by control name resolve in this dialog's context;
    // OnClosed pops it.
    BaseForm.Translator.PushContext("DriverDialog");
    this.loadFormTranslation(this.Controls);
  }

  #endregion  // Methods.


  #region Events

  private void btnOk_Click(Object sender, EventArgs e)
  {
    this.Close();
  }

  private void btnSave_Click(Object sender, EventArgs e)
  {
    // The combo box text, whether typed or picked.
    String name = this.listDriver.Text.Trim();
    String path = this.txtDriverPath.Text.Trim();

    if (Directory.Exists(path))
    {
      // Checks the same files as loadDriverList, so a saved entry will show up in the rebuilt
      // list.
      Boolean hasDriver = File.Exists(Path.Combine(path, "atiadlxx.dll")) ||
        File.Exists(Path.Combine(path, "atiadlxx.dll")) ||
        File.Exists(Path.Combine(path, "atiadlxy.dll"));
      if (hasDriver)
      {
        if (name.StartsWith("NAME: ", StringComparison.InvariantCultureIgnoreCase))
        {
          // Remove any name mark
          name = name.Substring(6).Trim();
        }

        // The name goes through xpathLiteral so that quote marks in it cannot break the query.
        String xpath = String.Format("/Setting/Install[@Name={0}]", xpathLiteral(name));

        XmlNode node = this.Config.SelectSingleNode(xpath);
        if (node == null)
        {
          // A name not yet in the file is added as a manual entry.
          node = this.Config.CreateElement("Install");

          node.Attributes.Append(this.Config.CreateAttribute("Name"));
          node.Attributes["Name"].Value = name;

          node.Attributes.Append(this.Config.CreateAttribute("Path"));
          node.Attributes["Path"].Value = this.txtDriverPath.Text.Trim();

          node.Attributes.Append(this.Config.CreateAttribute("Type"));
          node.Attributes["Type"].Value = "manual";

          this.Config.DocumentElement.AppendChild(node);
          this.Config.Save(this.ConfigPath);
          this.loadDriverList();
          this.Changed = true;
        }
        else if (node.Attributes["Type"].Value == "manual")
        {
          // For an existing manual entry only the path changes; its name and type are kept.
          node.Attributes["Path"].Value = this.txtDriverPath.Text.Trim();
          this.Config.Save(this.ConfigPath);
          this.loadDriverList();
          this.Changed = true;
        }
        else
        {
          // We can't save the driver list because the defined name is on the global driver list.
          NativeMethods.MessageBeep(NativeMethods.MessageBeepKind.MB_ICONEXCLAMATION);
        }

        // Returns so that the error beep below is not sounded, even after the exclamation beep.
        return;
      }
    }

    // We can't save the driver list because the value is wrong.
    NativeMethods.MessageBeep(NativeMethods.MessageBeepKind.MB_ICONERROR);
  }

  private void btnDelete_Click(Object sender, EventArgs e)
  {
    if (this.listDriver.SelectedIndex != -1)
    {
      if (MessageBox.Show(this, BaseForm.Translator["msgDeleteDriver"], "RadeonPro", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        // The selected item's Version is used as the key against the Name attribute.
        String driverVer = ((DriverItem)this.listDriver.SelectedItem).Version;
        String xpath = String.Format("/Setting/Install[@Name={0}]", xpathLiteral(driverVer));
        XmlNode node = this.Config.SelectSingleNode(xpath);
        if (node != null)
        {
          // Only checkout entries have their folder deleted from disk; other types keep their
          // files and only lose their XML entry.
          if (node.Attributes["Type"].Value == "checkout")
          {
            String driverPath = node.Attributes["Path"].Value;
            try
            {
              Directory.Delete(driverPath, true);
            }
            catch (Exception)
            {
              // A failed folder delete is reported, but the entry is still removed below, so the
              // folder remains on disk with no entry.
              MessageBox.Show(this, BaseForm.Translator["msgDeleteDriverFolderError"] + ": " + driverPath, "RadeonPro");
            }
          }

          this.Config.DocumentElement.RemoveChild(node);
          this.Config.Save(this.ConfigPath);
          this.loadDriverList();
          this.Changed = true;
          // Clearing the text fires listDriver_TextChanged, which finds no entry, empties the path
          // box and clears the checklist.
          this.listDriver.Text = String.Empty;
        }
        else
        {
          NativeMethods.MessageBeep(NativeMethods.MessageBeepKind.MB_ICONEXCLAMATION);
        }
      }
    }
  }

  private void btnScan_Click(Object sender, EventArgs e)
  {
    this.scanDriverFile();
  }

  private void scanDriverFile()
  {
    String path = this.txtDriverPath.Text.Trim();
    // Each SetItemChecked call fires verifyDriverItem, which sets the same state again from disk.
    if (Directory.Exists(path))
    {
      // Need to check for the driver files.
      this.lstFile.SetItemChecked(0, File.Exists(Path.Combine(path, "atiadlxx.dll")));
      this.lstFile.SetItemChecked(1, File.Exists(Path.Combine(path, "atiadlxx.dll")));
      this.lstFile.SetItemChecked(2, File.Exists(Path.Combine(path, "atiadlxy.dll")));
    }
    else
    {
      // Three is the number of checklist items; verifyDriverItem leaves them unchecked because the
      // folder check fails.
      for (Int32 n = 0; n < 3; n++)
      {
        this.lstFile.SetItemChecked(n, false);
      }
    }
  }

  private void listDriver_TextChanged(Object sender, EventArgs e)
  {
    // Runs on every keystroke as well as on selection, looking the current text up by Name.
    XmlNode node = this.Config.SelectSingleNode(String.Format("/Setting/Install[@Name={0}]", xpathLiteral(this.listDriver.Text.Trim())));
    if (node != null)
    {
      this.txtDriverPath.Text = node.Attributes["Path"].Value;
      // A known entry that is not manual locks the path box. An unknown name empties and unlocks
      // it so that a new manual entry can be typed.
      this.txtDriverPath.Enabled = node.Attributes["Type"].Value == "manual";
    }
    else
    {
      this.txtDriverPath.Text = String.Empty;
      this.txtDriverPath.Enabled = true;
    }

    this.scanDriverFile();
  }

  private void DriverPathForm_FormClosing(Object sender, FormClosingEventArgs e)
  {
    if (this.Changed)
    {
      // The parent is synced once per close, and only if something was written.
      this.ParentForm.SyncDrivers();
    }
  }

  /// <summary>
  /// In case the Remote Install fails, this method unzip the driver file manually.
  /// </summary>
  private void btnManualInstall_Click(Object sender, EventArgs e)
  {
    // After the download dialog returns OK, every archive in the Updates folder is unpacked,
    // deleted and registered as a checkout entry, and then the settings are reloaded.
    DriverDownloadForm select = new DriverDownloadForm();
    try
    {
      select.SetParentForm(this.ParentForm);
      select.SetInstalledChecker(this);
      if (DialogResult.OK == select.ShowDialog(this)) // Show the install driver dialog for a single driver to install.
      {
        // Every *.zip in the Updates folder, where the download dialog saves them, is unpacked
        // and registered, not only the one picked in the download dialog. Each archive "X.zip" is
        // unpacked into a sibling folder "X".
        String driverLocalPath = Path.Combine(BaseForm.RadeonProLocalData, "Updates");
        DirectoryInfo diPkgs = new DirectoryInfo(driverLocalPath);

        // Search all zip files in the local driver directory.
        foreach (FileInfo fi in diPkgs.GetFiles("*.zip"))
        {
          // Create new directory for the driver.
          String name = Path.GetFileNameWithoutExtension(fi.Name);
          // Example: "Updates\Beta 12.zip" unpacks into "Updates\Beta 12", which also becomes that
          // driver's Name unless it carries the "NAME: " prefix.
          String installDir = Path.Combine(Path.GetDirectoryName(fi.FullName), name);

          if (!Directory.Exists(installDir))
          {
            Directory.CreateDirectory(installDir);
          }

          FileStream sourceStream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read);
          ZipInputStream zipStream = new ZipInputStream(sourceStream);

          // One 16 KB buffer is reused for every entry in the archive.
          Int32 block = 16384;
          Byte[] data = new Byte[block];

          try
          {
            for (ZipEntry entry = zipStream.GetNextEntry(); entry != null; entry = zipStream.GetNextEntry())
            {
              // Each entry gets up to 20 attempts to open its target, 250 ms apart, so about 5 s at
              // most. A successful write leaves the loop through the break below. If every attempt
              // fails, or the copy fails once the target is open, the entry is dropped without
              // notice.
              for (Int32 attempt = 0; attempt < 20; attempt++)
              {
                FileStream targetStream = null;
                try
                {
                  String targetPath = Path.Combine(installDir, entry.Name);
                  // An entry name such as "..\x.dll" resolves outside installDir and is skipped.
                  if (!isInsideFolder(installDir, targetPath))
                  {
                    // Entries that point outside the driver folder are skipped.
                    break;
                  }

                  // An entry in a subfolder needs that folder; a folder entry has nothing to write.
                  Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                  if (entry.IsDirectory)
                  {
                    break;
                  }

                  targetStream = new FileStream(targetPath, FileMode.Create, FileAccess.Write);

                  Int32 actual = block;
                  // Reads until Read returns zero or less, which ends the current entry.
                  while (true)
                  {
                    actual = zipStream.Read(data, 0, actual);
                    if (actual <= 0)
                    {
                      break;
                    }

                    targetStream.Write(data, 0, actual);
                  }

                  // Closed here on success; the catch closes it on failure.
                  targetStream.Close();

                  break;
                }
                catch (Exception)
                {
                  // Once the target is open, the entry's data read so far cannot be read again, so
                  // the part written is removed and the entry is dropped.
                  if (targetStream != null)
                  {
                    targetStream.Close();
                    File.Delete(targetStream.Name);
                    break;
                  }

                  // Any exception before that, such as the target file being locked, just waits and
                  // tries the same entry again.
                  System.Threading.Thread.Sleep(250);
                }
              }
            }
          }
          finally
          {
            zipStream.Close();
            sourceStream.Close();
          }

          // The archive is deleted after unpacking whether or not every entry was written, so a
          // dropped entry cannot be retried from it.
          File.Delete(fi.FullName);

          // Register the driver on the system.
          String itemName = name;
          if (Directory.Exists(installDir))
          {
            // The driver mark must exist.
            if (File.Exists(Path.Combine(installDir, "atiadlxx.dll")) || File.Exists(Path.Combine(installDir, "atiadlxx.dll")) ||
              File.Exists(Path.Combine(installDir, "atiadlxy.dll")))
            {
              // Remove any name mark
              if (itemName.StartsWith("NAME: ", StringComparison.InvariantCultureIgnoreCase))
              {
                itemName = itemName.Substring(6).Trim();
              }

              String xpath = String.Format("/Setting/Install[@Name={0}]", xpathLiteral(itemName));

              XmlNode node = this.Config.SelectSingleNode(xpath);
              // A new name is added as "checkout", and an existing checkout entry gets the new
              // path. An existing entry of any other type with the same name is left unchanged
              // without any notice.
              if (node == null)
              {
                node = this.Config.CreateElement("Install");

                node.Attributes.Append(this.Config.CreateAttribute("Name"));
                node.Attributes["Name"].Value = itemName;

                node.Attributes.Append(this.Config.CreateAttribute("Path"));
                node.Attributes["Path"].Value = installDir;

                node.Attributes.Append(this.Config.CreateAttribute("Type"));
                node.Attributes["Type"].Value = "checkout";

                this.Config.DocumentElement.AppendChild(node);
                this.Config.Save(this.ConfigPath);
                this.Changed = true;
              }
              else if (node.Attributes["Type"].Value == "checkout")
              {
                node.Attributes["Path"].Value = installDir;
                this.Config.Save(this.ConfigPath);
                this.Changed = true;
              }
            }
          }
        }

        // Reloading from disk rebuilds the list once for all the drivers registered above.
        this.LoadConfig(this.ConfigPath);
      }
    }
    finally
    {
      // Runs on cancel and on error too, and clears any progress text left on the parent form.
      select.Dispose();
      this.ParentForm.SetProgressState(String.Empty);
    }
  }
  #endregion  // Events.

  #region Other methodes

  /// <summary>
  /// If the driver item exists.
  /// </summary>
  public Boolean HasConfigEntry(String item)
  {
    // True for any Install element with that Name, whatever its Type and whether or not its folder
    // exists, so it can be true for a name that the list does not show.
    XmlNode node = this.Config.SelectSingleNode(String.Format("/Setting/Install[@Name={0}]", xpathLiteral(item)));
    return (node != null);
  }

  /// <summary>
  /// Quotes a driver name for an XPath compare. A literal cannot hold its own quote mark, so a name
  /// with both marks is joined from parts with concat().
  /// </summary>
  private static String xpathLiteral(String value)
  {
    if (!value.Contains("\""))
    {
      // Example: Beta 12 becomes "Beta 12" in double quotes; a name with only single quotes stays
      // in double quotes as well.
      return "\"" + value + "\"";
    }

    if (!value.Contains("'"))
    {
      return "'" + value + "'";
    }

    // Example: a"b'c becomes concat("a", '"', "b'c"), which splits at each double quote and puts
    // that mark back as a single-quoted part.
    return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
  }

  #endregion  // Other methodes.

  #region Designer

  protected override void Dispose(Boolean disposing)
  {
    if (disposing && this.components != null)
    {
      this.components.Dispose();
    }

    base.Dispose(disposing);
  }

  private void InitializeComponents()
  {
    // Used only to load the form icon.
    ComponentResourceManager resources = new ComponentResourceManager(typeof(DriverPathForm));
    this.lblInfo = new Label();
    this.lblDriver = new Label();
    this.listDriver = new ComboBox();
    this.lblPath = new Label();
    this.txtDriverPath = new TextBox();
    this.lblFiles = new Label();
    this.lstFile = new CheckedListBox();
    this.btnSave = new Button();
    this.btnDelete = new Button();
    this.btnOk = new Button();
    this.btnScan = new Button();
    this.btnManualInstall = new Button();
    this.SuspendLayout();
    //
    // lblInfo
    //
    this.lblInfo.Location = new Point(10, 10);
    this.lblInfo.Name = "lblInfo";
    this.lblInfo.Size = new Size(592, 45);
    this.lblInfo.TabIndex = 0;
    this.lblInfo.Text = "Select a driver name and the folder that holds its files.";
    //
    // lblDriver
    //
    this.lblDriver.AutoSize = true;
    this.lblDriver.Location = new Point(10, 55);
    this.lblDriver.Name = "lblDriver";
    this.lblDriver.Size = new Size(52, 13);
    this.lblDriver.TabIndex = 1;
    this.lblDriver.Text = "Driver:";
    //
    // listDriver
    //
    this.listDriver.FormattingEnabled = true;
    this.listDriver.Location = new Point(111, 52);
    this.listDriver.Name = "listDriver";
    this.listDriver.Size = new Size(380, 21);
    // Sorting orders the list by item text, which is why loadDriverList does not depend on file
    // order.
    this.listDriver.Sorted = true;
    this.listDriver.TabIndex = 2;
    // Picking an item fires both handlers: SelectedIndexChanged for the item, and TextChanged
    // because the text changes.
    this.listDriver.SelectedIndexChanged += new EventHandler(this.listDriver_SelectedIndexChanged);
    this.listDriver.TextChanged += new EventHandler(this.listDriver_TextChanged);
    //
    // lblPath
    //
    this.lblPath.AutoSize = true;
    this.lblPath.Location = new Point(10, 87);
    this.lblPath.Name = "lblPath";
    this.lblPath.Size = new Size(60, 13);
    this.lblPath.TabIndex = 4;
    this.lblPath.Text = "Path:";
    //
    // txtDriverPath
    //
    this.txtDriverPath.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
    this.txtDriverPath.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
    this.txtDriverPath.Location = new Point(111, 84);
    this.txtDriverPath.Name = "txtDriverPath";
    this.txtDriverPath.Size = new Size(380, 20);
    this.txtDriverPath.TabIndex = 5;
    //
    // lblFiles
    //
    this.lblFiles.AutoSize = true;
    this.lblFiles.Location = new Point(13, 121);
    this.lblFiles.Name = "lblFiles";
    this.lblFiles.Size = new Size(104, 13);
    this.lblFiles.TabIndex = 7;
    this.lblFiles.Text = "Driver files:";
    //
    // lstFile
    //
    this.lstFile.BackColor = SystemColors.Control;
    this.lstFile.BorderStyle = BorderStyle.None;
    // A click fires ItemCheck at once, and verifyDriverItem then overrides the click with the
    // state on disk.
    this.lstFile.CheckOnClick = true;
    this.lstFile.FormattingEnabled = true;
    // verifyDriverItem and scanDriverFile address these items by index 0 to 2, so the order must
    // stay.
    this.lstFile.Items.AddRange(new Object[] { "atiadlxx.dll", "atiadlxx.dll", "atiadlxy.dll" });
    this.lstFile.Location = new Point(16, 152);
    this.lstFile.MultiColumn = true;
    this.lstFile.Name = "lstFile";
    this.lstFile.Size = new Size(586, 60);
    this.lstFile.TabIndex = 8;
    this.lstFile.ItemCheck += new ItemCheckEventHandler(this.verifyDriverItem);
    //
    // btnSave
    //
    this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.btnSave.Location = new Point(13, 238);
    this.btnSave.Name = "btnSave";
    this.btnSave.Size = new Size(215, 23);
    this.btnSave.TabIndex = 9;
    this.btnSave.Text = "Save driver";
    this.btnSave.UseVisualStyleBackColor = true;
    this.btnSave.Click += new EventHandler(this.btnSave_Click);
    //
    // btnDelete
    //
    this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.btnDelete.Location = new Point(250, 239);
    this.btnDelete.Name = "btnDelete";
    this.btnDelete.Size = new Size(216, 23);
    this.btnDelete.TabIndex = 10;
    this.btnDelete.Text = "Delete driver";
    this.btnDelete.UseVisualStyleBackColor = true;
    this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
    //
    // btnOk
    //
    this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    // Together with CancelButton below, Escape closes the dialog through the same FormClosing path
    // as the button.
    this.btnOk.DialogResult = DialogResult.Cancel;
    this.btnOk.Location = new Point(497, 239);
    this.btnOk.Name = "btnOk";
    this.btnOk.Size = new Size(105, 23);
    this.btnOk.TabIndex = 11;
    this.btnOk.Text = "Close";
    this.btnOk.UseVisualStyleBackColor = true;
    this.btnOk.Click += new EventHandler(this.btnOk_Click);
    //
    // btnScan
    //
    this.btnScan.Location = new Point(497, 82);
    this.btnScan.Name = "btnScan";
    this.btnScan.Size = new Size(105, 23);
    this.btnScan.TabIndex = 6;
    this.btnScan.Text = "Scan";
    this.btnScan.UseVisualStyleBackColor = true;
    this.btnScan.Click += new EventHandler(this.btnScan_Click);
    //
    // btnManualInstall
    //
    this.btnManualInstall.Location = new Point(497, 52);
    this.btnManualInstall.Name = "btnManualInstall";
    this.btnManualInstall.Size = new Size(105, 23);
    this.btnManualInstall.TabIndex = 3;
    this.btnManualInstall.Text = "Install...";
    this.btnManualInstall.UseVisualStyleBackColor = true;
    this.btnManualInstall.Click += new EventHandler(this.btnManualInstall_Click);
    //
    // DriverPathForm
    //
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.CancelButton = this.btnOk;
    this.ClientSize = new Size(614, 273);
    this.Controls.Add(this.btnManualInstall);
    this.Controls.Add(this.btnScan);
    this.Controls.Add(this.btnOk);
    this.Controls.Add(this.btnDelete);
    this.Controls.Add(this.btnSave);
    this.Controls.Add(this.lstFile);
    this.Controls.Add(this.lblFiles);
    this.Controls.Add(this.txtDriverPath);
    this.Controls.Add(this.lblPath);
    this.Controls.Add(this.listDriver);
    this.Controls.Add(this.lblDriver);
    this.Controls.Add(this.lblInfo);
    this.FormBorderStyle = FormBorderStyle.Fixed3D;
    this.Icon = (Icon)resources.GetObject("$this.Icon");
    this.Name = "DriverPathForm";
    this.ShowInTaskbar = false;
    this.SizeGripStyle = SizeGripStyle.Hide;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Driver paths";
    this.FormClosing += new FormClosingEventHandler(this.DriverPathForm_FormClosing);
    this.Load += new EventHandler(this.DriverPathForm_Load);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion  // Designer.
}


/// <summary>
/// Class to hold driver information as an object.
/// </summary>
public sealed class DriverEntry
{
  /// <summary>
  /// The driver title.
  /// </summary>
  public String Title;

  /// <summary>
  /// The driver version.
  /// </summary>
  public String Version;

  /// <summary>
  /// The path to the driver.
  /// </summary>
  public String Location;

  /// <summary>
  /// The driver notes.
  /// </summary>
  public String Notes;

  /// <summary>
  /// The driver image for the driver installer.
  /// </summary>
  public Image Icon;

  /// <summary>
  /// Whether this driver is selected.
  /// </summary>
  public Boolean Selected;

  /// <summary>
  /// Initializes a new instance of the DriverEntry class.
  /// </summary>
  public DriverEntry(String title, String version, String location, String notes, Image icon)
  {
    // Selected is not set here, so it starts false.
    this.Title = title;
    this.Version = version;
    this.Location = location;
    this.Notes = notes;
    this.Icon = icon;
  }
}
