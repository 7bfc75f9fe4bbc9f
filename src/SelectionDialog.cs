/*
 * Modal list from which the user picks one ResourceEntry. The caller fills it with AddItems, shows
 * it, and reads GetSelectedItem after it closes. Select or a double-click gives an OK result, and
 * Cancel gives a Cancel result. On load it pushes a translation context and replaces control texts
 * with translations looked up by control name. OnClosed pops that context again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RadeonPro;

public sealed class SelectionDialog : Form
{
    private System.ComponentModel.IContainer components;
    private Label promptLabel;
    private ListBox drivers;
    private Button selectDriver;
    private Button Cancel_Button;

    public SelectionDialog()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The Name values set here ("label1", "drivers" and so on) are the keys Translate looks up, so
    /// renaming a control changes which translation it receives.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionDialog));
        promptLabel = new Label();
        drivers = new ListBox();
        selectDriver = new Button();
        Cancel_Button = new Button();
        SuspendLayout();
        // 
        // label1
        // 
        promptLabel.AutoSize = true;
        promptLabel.Location = new System.Drawing.Point(13, 13);
        promptLabel.Name = "label1";
        promptLabel.Size = new System.Drawing.Size(234, 13);
        promptLabel.TabIndex = 0;
        promptLabel.Text = "RadeonPro has detected the following drivers:";
        // 
        // drivers
        // 
        drivers.FormattingEnabled = true;
        drivers.Location = new System.Drawing.Point(16, 39);
        drivers.Name = "drivers";
        drivers.Size = new System.Drawing.Size(392, 238);
        drivers.TabIndex = 1;
        drivers.DoubleClick += new EventHandler(drivers_DoubleClick);
        // 
        // selectDriver
        // 
        selectDriver.Location = new System.Drawing.Point(89, 284);
        selectDriver.Name = "selectDriver";
        selectDriver.Size = new System.Drawing.Size(75, 23);
        selectDriver.TabIndex = 2;
        selectDriver.Text = "Select";
        selectDriver.UseVisualStyleBackColor = true;
        selectDriver.Click += new EventHandler(buttonOK_Click);
        // 
        // Cancel_Button
        // 
        Cancel_Button.DialogResult = DialogResult.Cancel;
        Cancel_Button.Location = new System.Drawing.Point(277, 284);
        Cancel_Button.Name = "Cancel_Button";
        Cancel_Button.Size = new System.Drawing.Size(75, 23);
        Cancel_Button.TabIndex = 3;
        Cancel_Button.Text = "Cancel";
        Cancel_Button.UseVisualStyleBackColor = true;
        Cancel_Button.Click += new EventHandler(Cancel_Button_Click);
        // 
        // DialogDriverSelect
        // 
        AcceptButton = selectDriver;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = Cancel_Button;
        ClientSize = new System.Drawing.Size(427, 318);
        Controls.Add(Cancel_Button);
        Controls.Add(selectDriver);
        Controls.Add(drivers);
        Controls.Add(promptLabel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        Name = "DialogDriverSelect";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Driver Selection";
        Load += new EventHandler(DialogDriverSelect_Load);
        ResumeLayout(false);
        PerformLayout();
    }

    public void AddItems(List<ResourceEntry> drivers)
    {
        // Items are appended without clearing, and the ListBox shows each entry by its ToString.
        foreach (ResourceEntry info in drivers)
        {
            this.drivers.Items.Add(info);
        }
    }

    public ResourceEntry GetSelectedItem()
    {
        // Returns null when nothing is selected, which can still happen after an OK result from
        // the Select button.
        if (drivers.SelectedIndex != -1)
        {
            return (ResourceEntry)drivers.SelectedItem;
        }
        return null;
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        // Setting DialogResult on a form shown modally closes it, so no Close call is needed here.
        DialogResult = DialogResult.OK;
    }

    private void Cancel_Button_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void drivers_DoubleClick(object sender, EventArgs e)
    {
        buttonOK_Click(sender, e);
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        BaseForm.Translator.PopContext();
    }

    private void DialogDriverSelect_Load(object sender, EventArgs e)
    {
        BaseForm.Translator.PushContext("RadeonPro.DialogDriverSelect");

        Translate(Controls);
    }
    private void Translate(Control.ControlCollection controls)
    {
        foreach (Control ctrl in controls)
        {
            if (ctrl == null)
            {
                continue;
            }

            // Panels and split containers are only walked into; a GroupBox is walked into and then
            // falls through, so its own caption is translated too.
            if (ctrl is Panel || ctrl is SplitContainer || ctrl is SplitterPanel || ctrl is GroupBox)
            {
                Translate(ctrl.Controls);
                if (!(ctrl is GroupBox))
                    continue;
            }

            if (ctrl is TabControl)
            {
                TabControl tab = (TabControl)ctrl;

                foreach (TabPage pg in tab.TabPages)
                {
                    string translation = BaseForm.Translator[pg.Name];
                    // A lookup result starting with the translator's not-found marker is treated as untranslated, and the
                    // designer text is kept.
                    if (!translation.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        pg.Text = translation;

                    Translate(pg.Controls);
                }
            }

            if (ctrl is ListView)
            {
                ListView list = (ListView)ctrl;

                foreach (ColumnHeader column in list.Columns)
                {

                    // Columns without a Name use their Tag as the lookup key.
                    string cname = string.IsNullOrEmpty(column.Name) ? (string)column.Tag : column.Name;

                    string translation = BaseForm.Translator[cname];
                    if (!translation.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        column.Text = translation;
                }
            }

            if (ctrl is ToolStrip)
            {
                foreach (ToolStripItem item in ((ToolStrip)ctrl).Items)
                {

                    string tname = item.Name;

                    string translation = BaseForm.Translator[tname];
                    if (!translation.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        item.Text = translation;
                }
            }

            {
                // Every control reaching this point, including a TabControl, ListView or
                // ToolStrip, also gets its own Text looked up by its Name.
                string name = ctrl.Name;
                string translation = BaseForm.Translator[name];
                if (!translation.StartsWith(BaseForm.Translator.InvalidLanguageString))
                    ctrl.Text = translation;
            }
        }
    }
}
