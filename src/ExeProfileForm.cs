/*
 * Edits two lists of program entries, each a display name and an executable name, kept as Entry
 * elements with list, name and exe attributes in an XML file. LoadProfiles must run first: it
 * opens or creates the file, fills the white and black list boxes and the autocomplete sources,
 * and sets the document that each later add, copy, edit and delete changes and saves at once.
 * SetBaseForm must also run before use, because verifyForm asks the owner form about new entries
 * and the owner form receives the document when the dialog closes. Editing takes two steps: the
 * edit button stores the target box and index in the name box's Tag, and the split button's click
 * then applies the change.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using RadeonPro;
using RadeonPro.Localization;

public sealed partial class ExeProfileForm : Form
{
    /// <summary>
    /// Path of the file the document is written back to after each change.
    /// </summary>
    protected string ProfilePath;
    /// <summary>
    /// Built by LoadProfiles; entries are added to, replaced in and removed from its document
    /// element.
    /// </summary>
    protected XmlDocument ProfileDocument;
    protected BaseForm OwnerForm;
    /// <summary>
    /// "Whitelist" or "Blacklist", set by whichever list box last raised SelectedIndexChanged; null
    /// until then.
    /// </summary>
    protected string CurrentList;
    protected ToolStripDropDownMenu DropDownMenu;

    public ExeProfileForm()
    {
        InitializeComponent();
    }

    public void SetBaseForm(BaseForm form)
    {
        OwnerForm = form;
    }

    /// <summary>
    /// Walks the control tree and replaces each Text with its translation. A lookup result that
    /// starts with the translator's not-found marker is taken as a missing key, so the design-time
    /// text is kept.
    /// </summary>
    private void localizeForm(Control.ControlCollection controls)
    {
        foreach (Control ctl in controls)
        {
            if (ctl == null)
                continue;

            // Panels and split containers only pass through to their children, while a GroupBox
            // falls through so its own caption is translated too.
            if (ctl is Panel || ctl is SplitContainer || ctl is SplitterPanel || ctl is GroupBox)
            {
                localizeForm(ctl.Controls);

                if (!(ctl is GroupBox))
                    continue;
            }
            else if (ctl is TabControl)
            {
                // Each page is translated by its Name and then its children are walked; the
                // TabControl itself is translated by name after this branch.
                foreach (TabPage page in ((TabControl)ctl).TabPages)
                {
                    string locTxt = BaseForm.Translator[page.Name];

                    if (!locTxt.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        page.Text = locTxt;

                    localizeForm(page.Controls);
                }
            }
            else if (ctl is ListView)
            {
                foreach (ColumnHeader col in ((ListView)ctl).Columns)
                {
                    string key;
                    // A column without a Name uses its Tag, cast to string, as the lookup key.
                    key = string.IsNullOrEmpty(col.Name) ? (string)(col.Tag) : col.Name;

                    string locTxt = BaseForm.Translator[key];
                    if (!locTxt.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        col.Text = locTxt;
                }
            }
            else if (ctl is ToolStrip)
            {
                {
                    // Only the strip's top-level items are visited, so entries inside a split
                    // button's drop-down keep their design-time text.
                    foreach (ToolStripItem item in ((ToolStrip)ctl).Items)
                    {
                        string key = item.Name;
                        string locTxt = BaseForm.Translator[key];

                        if (!locTxt.StartsWith(BaseForm.Translator.InvalidLanguageString))
                            item.Text = locTxt;
                    }
                }

            }


            // Every control that reaches this point, containers with their own caption included,
            // is looked up by its Name.
            string name = ctl.Name;
            string text = BaseForm.Translator[name];

            if (!text.StartsWith(BaseForm.Translator.InvalidLanguageString))
                ctl.Text = text;
        }
    }

    public void LoadProfiles(string path)
    {
        ProfilePath = path;
        ProfileDocument = new XmlDocument();
        // With no resolver, external resources that the file refers to, such as DTDs, are not
        // fetched during Load.
        ProfileDocument.XmlResolver = null;
        if (!File.Exists(path))
        {
            // A missing file is written at once with a declaration and an empty root, and the loop
            // below then finds no entries.
            ProfileDocument.AppendChild(ProfileDocument.CreateXmlDeclaration("1.0", "utf-8", null));
            ProfileDocument.AppendChild(ProfileDocument.CreateElement("Compatibility"));
            ProfileDocument.Save(path);
        }
        else
        {
            try
            {
                ProfileDocument.Load(path);
                // The saved entries feed the autocomplete sources, and the Contains checks keep
                // each suggestion single.
                foreach (XmlNode node in ProfileDocument.SelectNodes("//Entry"))
                {
                    if (node.Attributes["name"] != null && !addGameTx.AutoCompleteCustomSource.Contains(node.Attributes["name"].Value))
                        addGameTx.AutoCompleteCustomSource.Add(node.Attributes["name"].Value);

                    if (node.Attributes["exe"] != null && !addExeTx.AutoCompleteCustomSource.Contains(node.Attributes["exe"].Value))
                        addExeTx.AutoCompleteCustomSource.Add(node.Attributes["exe"].Value);
                }
            }
            catch (System.Exception)
            {
                // On a load or parse failure both lists stay empty and ProfileDocument starts
                // afresh, so a later add saves a new file.
                ProfileDocument.RemoveAll();
                ProfileDocument.AppendChild(ProfileDocument.CreateElement("Compatibility"));
                return;
            }
        }

        foreach (XmlNode node in ProfileDocument.SelectNodes("//Entry"))
        {
            string list = node.Attributes["list"].Value;
            string name = node.Attributes["name"].Value;
            string exe = node.Attributes["exe"].Value;
            ExeProfileEntry item = new ExeProfileEntry(name, exe);

            // Only the exact value "Whitelist" selects the white box; any other value, including
            // "whitelist" in another case, goes to the black box.
            if (list == "Whitelist")
                allowedListBox.Items.Add(item);
            else
                blockedListBox.Items.Add(item);
        }
    }

    private void add2blockedBtn_Click(object sender, System.EventArgs e)
    {
        // Copies rather than moves: the selected entry is added to the other box and to the XML
        // under the other list name, while its source row and node stay. Example: ("Game",
        // "game.exe") selected in the white box ends up in both boxes and as two Entry nodes.
        if (CurrentList == "Whitelist" && allowedListBox.SelectedIndex != -1)
        {
            ExeProfileEntry item = (ExeProfileEntry)allowedListBox.SelectedItem;
            // hasDuplicate returns true when a duplicate exists and has already warned the user.
            if (hasDuplicate(blockedListBox, item.Name, item.Exe))
                return;

            // The same entry object now sits in both boxes.
            blockedListBox.Items.Add(item);
            updateXML("Blacklist", item);
        }
        else if (CurrentList == "Blacklist" && blockedListBox.SelectedIndex != -1)
        {
            ExeProfileEntry item = (ExeProfileEntry)blockedListBox.SelectedItem;
            if (hasDuplicate(allowedListBox, item.Name, item.Exe))
                return;

            allowedListBox.Items.Add(item);
            updateXML("Whitelist", item);
        }
    }

    private void modifyBtn_Click(object sender, System.EventArgs e)
    {
        // Any value other than "Whitelist", null included, selects the black box.
        ListBox bx;
        if (CurrentList == "Whitelist")
        {
            bx = allowedListBox;
        }
        else
        {
            bx = blockedListBox;
        }
        if (bx.SelectedIndex == -1)
        {
            NativeMethods.MessageBeep(NativeMethods.MessageBeepKind.MB_ICONINFORMATION);
            return;
        }
        // updateBtn_Click reads this pair back and overwrites that exact position; a null Tag
        // means add mode.
        addGameTx.Tag = new object[] { bx, bx.SelectedIndex };
        setActionOnButton();
        // With hideLists true the copy, edit and delete buttons are disabled until a list
        // selection changes again.
        changeList(CurrentList, true);
        ExeProfileEntry item = (ExeProfileEntry)bx.SelectedItem;
        addGameTx.Text = item.Name;
        addExeTx.Text = item.Exe;
        addGameTx.Focus();
    }

    private void deleteBtn_Click(object sender, System.EventArgs e)
    {
        ListBox bx;

        if (CurrentList == "Whitelist")
        {
            bx = allowedListBox;
        }
        else
        {
            bx = blockedListBox;
        }
        if (bx.SelectedIndex == -1)
        {
            NativeMethods.MessageBeep(NativeMethods.MessageBeepKind.MB_ICONINFORMATION);
            return;
        }

        if (MessageBox.Show(this, BaseForm.Translator["confirm_app_deletion"], "warning",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            ExeProfileEntry item = (ExeProfileEntry)bx.SelectedItem;
            // The item is read before RemoveAt, because removing the row changes SelectedItem.
            bx.Items.RemoveAt(bx.SelectedIndex);
            // deleteListItem removes the first node with exactly these list, name and exe values.
            deleteListItem(CurrentList, item);
        }
    }

    private void add2allowedBtn_Click(object sender, System.EventArgs e)
    {
        // On bad format verifyForm beeps, and on a clash in this box hasDuplicate shows a warning;
        // on false nothing is added.
        if (verifyForm(allowedListBox))
        {
            ExeProfileEntry item = new ExeProfileEntry(addGameTx.Text.Trim(), addExeTx.Text.Trim());
            allowedListBox.Items.Add(item);
            updateXML("Whitelist", item);
            addExeTx.Text = string.Empty;
            addGameTx.Text = string.Empty;
            addGameTx.Focus();
            // Clearing the Tag leaves edit mode, so a pending edit is dropped and
            // setActionOnButton restores the add caption.
            addGameTx.Tag = null;
            setActionOnButton();
        }
    }

    private void add2BlockBtn_Click(object sender, System.EventArgs e)
    {
        if (verifyForm(blockedListBox))
        {
            ExeProfileEntry item = new ExeProfileEntry(addGameTx.Text.Trim(), addExeTx.Text.Trim());
            blockedListBox.Items.Add(item);
            updateXML("Blacklist", item);
            addExeTx.Text = string.Empty;
            addGameTx.Text = string.Empty;
            addGameTx.Focus();
            addGameTx.Tag = null;
            setActionOnButton();
        }
    }

    private void setActionOnButton()
    {
        // The name box's Tag is the single mode flag: null means add, and an object[] set by
        // modifyBtn_Click means update.
        if (addGameTx.Tag == null)
        {
            allowedListButton.Text = BaseForm.Translator["list_addto_whitelist"];
            allowedListButton.Tag = null;
        }
        else
        {
            allowedListButton.Text = BaseForm.Translator["list_update"];
            // The button's Tag mirrors the mode, 1 while updating and null while adding.
            allowedListButton.Tag = 1;
        }
    }

    private void showAllowed(object sender, System.EventArgs e)
    {
        // CurrentList is set after changeList, which does not read it.
        changeList("Whitelist");
        CurrentList = "Whitelist";
    }

    private void showBlocked(object sender, System.EventArgs e)
    {
        changeList("Blacklist");
        CurrentList = "Blacklist";
    }

    private void changeList(string listName)
    {
        changeList(listName, false);
    }

    private void changeList(string listName, bool hideLists)
    {
        // The buttons are enabled if either box has a selection, not only the one named, and never
        // while hideLists is true.
        bool enableBtns = !hideLists && (allowedListBox.SelectedIndex != -1 || blockedListBox.SelectedIndex != -1);
        add2blockedBtn.Enabled = enableBtns;
        modifyBtn.Enabled = enableBtns;
        deleteBtn.Enabled = enableBtns;

        // The arrow shows the copy direction. Example: "Copy" becomes "Copy->" for the white list;
        // switching to the black list gives "<-Copy->" and then "<-Copy"; switching back gives
        // "<-Copy->" and then "Copy->".
        if (listName == "Whitelist")
        {
            if (add2blockedBtn.Text.IndexOf("->") == -1)
                add2blockedBtn.Text += "->";

            add2blockedBtn.Text = add2blockedBtn.Text.Replace("<-", string.Empty);
        }
        else
        {
            if (add2blockedBtn.Text.IndexOf("<-") == -1)
                add2blockedBtn.Text = "<-" + add2blockedBtn.Text;

            add2blockedBtn.Text = add2blockedBtn.Text.Replace("->", string.Empty);
        }
    }

    private void close(object sender, System.EventArgs e)
    {
        Close();
    }

    private bool verifyEntry(string name, string exe)
    {
        // Names need at least 3 characters and executables at least 5, such as "a.exe"; neither
        // may contain ';', and the executable may not contain '\', so a bare file name is accepted
        // but not a path. Example: ("ab", "game.exe") fails on the name length.
        return (name.Length > 2 && exe.Length > 4 && name.IndexOf(';') == -1 && exe.IndexOf(';') == -1 && exe.IndexOf('\\') == -1);
    }

    private bool verifyForm(ListBox bx)
    {
        // Values are trimmed before every check, matching what the add handlers store.
        if (verifyEntry(addGameTx.Text.Trim(), addExeTx.Text.Trim()))
        {
            bool dupliEntry = hasDuplicate(bx, addGameTx.Text.Trim(), addExeTx.Text.Trim());
            // FindInList gets true for the white box, and a true result counts as a duplicate just
            // like a clash in the box.
            if (!dupliEntry)
                dupliEntry = OwnerForm.FindInList(bx == allowedListBox, addGameTx.Text.Trim(), addExeTx.Text.Trim());

            return !dupliEntry;
        }

        NativeMethods.MessageBeep(NativeMethods.MessageBeepKind.MB_ICONERROR);
        return false;
    }

    private bool hasDuplicate(ListBox bx, string name, string exe)
    {
        // A match on either field is enough, compared without case. Example: with ("Game",
        // "game.exe") listed, ("Other", "GAME.EXE") is rejected. Only one warning is shown, at the
        // first match.
        foreach (ExeProfileEntry item in bx.Items)
            if (string.Compare(item.Name, name, true) == 0 || string.Compare(item.Exe, exe, true) == 0)
            {
                MessageBox.Show(this, BaseForm.Translator["already_exist"], "warning", MessageBoxButtons.OK);
                return true;
            }

        return false;
    }

    private void updateXML(string listName, ExeProfileEntry item)
    {
        //Add an entry
        XmlNode newNode = ProfileDocument.CreateElement("Entry");
        newNode.Attributes.Append(ProfileDocument.CreateAttribute("list"));
        newNode.Attributes["list"].Value = listName;
        newNode.Attributes.Append(ProfileDocument.CreateAttribute("name"));
        newNode.Attributes["name"].Value = item.Name;
        newNode.Attributes.Append(ProfileDocument.CreateAttribute("exe"));
        newNode.Attributes["exe"].Value = item.Exe;
        // The entry becomes the last child of the document element, and the whole document is
        // written back at once.
        ProfileDocument.DocumentElement.AppendChild(newNode);
        ProfileDocument.Save(ProfilePath);
    }

    private XmlNode findEntryNode(string listName, ExeProfileEntry item)
    {
        // Stored values are read already decoded, so they are compared as they are.
        string name = item.Name;
        string exe = item.Exe;
        // The comparison is ordinal and case-sensitive, entries missing any of the three
        // attributes are skipped, and the first match is returned.
        foreach (XmlNode node in ProfileDocument.SelectNodes("//Entry"))
        {
            XmlAttribute listAttr = node.Attributes["list"];
            XmlAttribute nameAttr = node.Attributes["name"];
            XmlAttribute exeAttr = node.Attributes["exe"];
            if (listAttr != null && nameAttr != null && exeAttr != null
                && listAttr.Value == listName && nameAttr.Value == name && exeAttr.Value == exe)
                return node;
        }

        return null;
    }

    private void updateEntry(string listName, ExeProfileEntry oldItem, ExeProfileEntry newItem)
    {
        XmlNode node = findEntryNode(listName, oldItem);
        if (node != null)
        {
            XmlNode updated = ProfileDocument.CreateElement("Entry");
            updated.Attributes.Append(ProfileDocument.CreateAttribute("list"));
            updated.Attributes["list"].Value = listName;
            updated.Attributes.Append(ProfileDocument.CreateAttribute("name"));
            updated.Attributes["name"].Value = newItem.Name;
            updated.Attributes.Append(ProfileDocument.CreateAttribute("exe"));
            updated.Attributes["exe"].Value = newItem.Exe;
            // ReplaceChild keeps the entry's position in the document; when no node matches,
            // nothing is changed or saved.
            ProfileDocument.DocumentElement.ReplaceChild(updated, node);
            ProfileDocument.Save(ProfilePath);
        }
    }

    private void deleteListItem(string listName, ExeProfileEntry item)
    {
        XmlNode node = findEntryNode(listName, item);
        if (node != null)
        {
            ProfileDocument.DocumentElement.RemoveChild(node);
            ProfileDocument.Save(ProfilePath);
        }
    }

    private void closing(object sender, FormClosingEventArgs e)
    {
        // This runs on every close, whatever triggers it, and hands the owner the live document
        // object; OwnerForm must already be set through SetBaseForm.
        OwnerForm.SyncCompatibilityProfiles(ProfileDocument);
    }

    private void updateBtn_Click(object sender, System.EventArgs e)
    {
        // In add mode the split button's body does nothing; adding goes through its drop-down
        // items.
        if (addGameTx.Tag == null)
            return;

        object[] editInfo = (object[])addGameTx.Tag;
        ListBox bx = (ListBox)editInfo[0];
        int index = (int)editInfo[1];
        // The edit is checked for format only; hasDuplicate and FindInList are not called here, so
        // the update can create a duplicate.
        if (verifyEntry(addGameTx.Text.Trim(), addExeTx.Text.Trim()))
        {
            // The old entry is read before its row is replaced, so that its values can still
            // locate the XML node.
            ExeProfileEntry oldItem = (ExeProfileEntry)bx.Items[index];
            ExeProfileEntry newItem = new ExeProfileEntry(addGameTx.Text.Trim(), addExeTx.Text.Trim());
            // The white list box picks the list name, the same rule verifyForm uses.
            updateEntry(bx == allowedListBox ? "Whitelist" : "Blacklist", oldItem, newItem);
            bx.Items[index] = newItem;
            addExeTx.Text = string.Empty;
            addGameTx.Text = string.Empty;
            addGameTx.Focus();
            addGameTx.Tag = null;
            setActionOnButton();
        }

        // The drop-down is hidden whether or not the edit passed; on failure edit mode and the
        // typed text remain.
        allowedListButton.HideDropDown();
    }

    protected override void OnClosed(System.EventArgs e)
    {
        base.OnClosed(e);

        // Pairs with PushContext in the Load handler.
        BaseForm.Translator.PopContext();
    }

    private void load(object sender, System.EventArgs e)
    {
        // The context is pushed before localizeForm, so all of its lookups resolve within it.
        BaseForm.Translator.PushContext("FM_Compatibility");
        localizeForm(this.Controls);
    }
}
