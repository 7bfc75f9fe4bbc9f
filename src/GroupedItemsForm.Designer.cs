using System.Windows.Forms;

public sealed partial class GroupedItemsForm : Form
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && m_components != null)
        {
            m_components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupedItemsForm));
        this.PatchesList = new System.Windows.Forms.ListView();
        this.DoneButton = new System.Windows.Forms.Button();
        this.ctlName = new System.Windows.Forms.ColumnHeader();
        this.ctlDescription = new System.Windows.Forms.ColumnHeader();
        this.TotalCounterLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // PatchesList
        // 
        this.PatchesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.ctlName,
        this.ctlDescription});
        this.PatchesList.Location = new System.Drawing.Point(12, 13);
        this.PatchesList.Name = "PatchesList";
        this.PatchesList.Size = new System.Drawing.Size(703, 329);
        this.PatchesList.TabIndex = 0;
        this.PatchesList.UseCompatibleStateImageBehavior = false;
        this.PatchesList.View = System.Windows.Forms.View.Details;
        // 
        // DoneButton
        // 
        this.DoneButton.Location = new System.Drawing.Point(610, 356);
        this.DoneButton.Name = "DoneButton";
        this.DoneButton.Size = new System.Drawing.Size(105, 23);
        this.DoneButton.TabIndex = 1;
        this.DoneButton.Text = "OK";
        this.DoneButton.UseVisualStyleBackColor = true;
        this.DoneButton.Click += new System.EventHandler(this.DoneButton_Click);
        // 
        // ctlName
        // 
        this.ctlName.Text = "Patch";
        this.ctlName.Width = 318;
        // 
        // ctlDescription
        // 
        this.ctlDescription.Text = "Description";
        this.ctlDescription.Width = 359;
        // 
        // TotalCounterLabel
        // 
        this.TotalCounterLabel.AutoSize = true;
        this.TotalCounterLabel.Location = new System.Drawing.Point(13, 356);
        this.TotalCounterLabel.Name = "TotalCounterLabel";
        this.TotalCounterLabel.Size = new System.Drawing.Size(0, 13);
        this.TotalCounterLabel.TabIndex = 2;
        // 
        // GroupedItemsForm
        // 
        this.AcceptButton = this.DoneButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(727, 391);
        this.Controls.Add(this.TotalCounterLabel);
        this.Controls.Add(this.DoneButton);
        this.Controls.Add(this.PatchesList);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PatchListForm";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "List Of Known Patches";
        this.Load += new System.EventHandler(this.GroupedItemsForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    private System.ComponentModel.IContainer m_components;
    private System.Windows.Forms.ListView PatchesList;
    private System.Windows.Forms.Button DoneButton;
    private System.Windows.Forms.ColumnHeader ctlName;
    private System.Windows.Forms.ColumnHeader ctlDescription;
    private System.Windows.Forms.Label TotalCounterLabel;
}
