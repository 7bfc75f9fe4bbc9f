/*
 * Shows items in a list view under groups made on first use, keeps a per-group item count, and on
 * load writes the counts for three fixed group names into the label, so items should be added
 * before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public sealed partial class GroupedItemsForm : Form
{
    private Dictionary<string, ListViewGroup> m_groups;
    private Dictionary<string, int> m_groupCounts;

    public GroupedItemsForm()
    {
        InitializeComponent();
        PatchesList.ShowGroups = true;
        m_groups = new Dictionary<string, ListViewGroup>();
        m_groupCounts = new Dictionary<string, int>();
    }

    public void AddItem(string[] values, string groupName)
    {
        // The first item for a name creates and registers its group with a count of 1; later items
        // join that group and bump the count.
        if (!m_groups.ContainsKey(groupName))
        {
            m_groups.Add(groupName, new ListViewGroup(groupName));
            PatchesList.Groups.Add(m_groups[groupName]);
            m_groupCounts.Add(groupName, 1);
        }
        else
        {
            m_groupCounts[groupName] = m_groupCounts[groupName] + 1;
        }
        PatchesList.Items.Add(new ListViewItem(values, m_groups[groupName]));
    }

    private int CountOf(string groupName)
    {
        return m_groupCounts.ContainsKey(groupName) ? m_groupCounts[groupName] : 0;
    }

    private void GroupedItemsForm_Load(object sender, EventArgs e)
    {
        // A name never passed to AddItem counts as 0, giving for example "3 / 0 / 0".
        TotalCounterLabel.Text = string.Format("{0} / {1} / {2}", CountOf("Group 1"), CountOf("Group 2"), CountOf("Group 3"));
    }

    private void DoneButton_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }
}
