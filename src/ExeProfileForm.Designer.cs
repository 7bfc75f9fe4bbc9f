using System.Drawing;
using System.Windows.Forms;

partial class ExeProfileForm
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExeProfileForm));
        this.modeLabel = new System.Windows.Forms.Label();
        this.wLabel = new System.Windows.Forms.Label();
        this.bLabel = new System.Windows.Forms.Label();
        this.allowedListBox = new System.Windows.Forms.ListBox();
        this.blockedListBox = new System.Windows.Forms.ListBox();
        this.add2blockedBtn = new System.Windows.Forms.Button();
        this.deleteBtn = new System.Windows.Forms.Button();
        this.fmLabel = new System.Windows.Forms.Label();
        this.addGameLabel = new System.Windows.Forms.Label();
        this.exeLabel = new System.Windows.Forms.Label();
        this.addGameTx = new System.Windows.Forms.TextBox();
        this.addExeTx = new System.Windows.Forms.TextBox();
        this.modifyBtn = new System.Windows.Forms.Button();
        this.toolbarStrip = new System.Windows.Forms.ToolStrip();
        this.allowedListButton = new System.Windows.Forms.ToolStripSplitButton();
        this.menuAdd2Whitelist = new System.Windows.Forms.ToolStripMenuItem();
        this.menuAdd2Blacklist = new System.Windows.Forms.ToolStripMenuItem();
        this.closeBtn = new System.Windows.Forms.ToolStripButton();
        this.multipleSelectWarnLabel = new System.Windows.Forms.Label();
        this.toolbarStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // modeLabel
        // 
        this.modeLabel.Location = new System.Drawing.Point(10, 10);
        this.modeLabel.Name = "modeLabel";
        this.modeLabel.Size = new System.Drawing.Size(633, 81);
        this.modeLabel.TabIndex = 0;
        this.modeLabel.Text = resources.GetString("modeLabel.Text");
        // 
        // wLabel
        // 
        this.wLabel.AutoSize = true;
        this.wLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.wLabel.Location = new System.Drawing.Point(10, 99);
        this.wLabel.Name = "wLabel";
        this.wLabel.Size = new System.Drawing.Size(97, 13);
        this.wLabel.TabIndex = 1;
        this.wLabel.Text = "list_whitelist_title";
        // 
        // bLabel
        // 
        this.bLabel.AutoSize = true;
        this.bLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bLabel.Location = new System.Drawing.Point(388, 99);
        this.bLabel.Name = "bLabel";
        this.bLabel.Size = new System.Drawing.Size(104, 13);
        this.bLabel.TabIndex = 2;
        this.bLabel.Text = "list_blacklist_title";
        // 
        // allowedListBox
        // 
        this.allowedListBox.FormattingEnabled = true;
        this.allowedListBox.Location = new System.Drawing.Point(13, 124);
        this.allowedListBox.Name = "allowedListBox";
        this.allowedListBox.Size = new System.Drawing.Size(252, 316);
        this.allowedListBox.TabIndex = 3;
        this.allowedListBox.SelectedIndexChanged += new System.EventHandler(this.showAllowed);
        // 
        // blockedListBox
        // 
        this.blockedListBox.FormattingEnabled = true;
        this.blockedListBox.Location = new System.Drawing.Point(391, 124);
        this.blockedListBox.Name = "blockedListBox";
        this.blockedListBox.Size = new System.Drawing.Size(252, 316);
        this.blockedListBox.TabIndex = 4;
        this.blockedListBox.SelectedIndexChanged += new System.EventHandler(this.showBlocked);
        // 
        // add2blockedBtn
        // 
        this.add2blockedBtn.Enabled = false;
        this.add2blockedBtn.Location = new System.Drawing.Point(289, 156);
        this.add2blockedBtn.Name = "add2blockedBtn";
        this.add2blockedBtn.Size = new System.Drawing.Size(75, 23);
        this.add2blockedBtn.TabIndex = 5;
        this.add2blockedBtn.Text = "list_addto_blacklist";
        this.add2blockedBtn.UseVisualStyleBackColor = true;
        this.add2blockedBtn.Click += new System.EventHandler(this.add2blockedBtn_Click);
        // 
        // deleteBtn
        // 
        this.deleteBtn.Enabled = false;
        this.deleteBtn.Location = new System.Drawing.Point(289, 272);
        this.deleteBtn.Name = "deleteBtn";
        this.deleteBtn.Size = new System.Drawing.Size(75, 23);
        this.deleteBtn.TabIndex = 6;
        this.deleteBtn.Text = "list_delete";
        this.deleteBtn.UseVisualStyleBackColor = true;
        this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
        // 
        // fmLabel
        // 
        this.fmLabel.AutoSize = true;
        this.fmLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.fmLabel.Location = new System.Drawing.Point(10, 469);
        this.fmLabel.Name = "fmLabel";
        this.fmLabel.Size = new System.Drawing.Size(166, 13);
        this.fmLabel.TabIndex = 7;
        this.fmLabel.Text = "list_addManually_label";
        // 
        // addGameLabel
        // 
        this.addGameLabel.AutoSize = true;
        this.addGameLabel.Location = new System.Drawing.Point(13, 499);
        this.addGameLabel.Name = "addGameLabel";
        this.addGameLabel.Size = new System.Drawing.Size(58, 13);
        this.addGameLabel.TabIndex = 8;
        this.addGameLabel.Text = "list_name";
        // 
        // exeLabel
        // 
        this.exeLabel.AutoSize = true;
        this.exeLabel.Location = new System.Drawing.Point(13, 528);
        this.exeLabel.Name = "exeLabel";
        this.exeLabel.Size = new System.Drawing.Size(89, 13);
        this.exeLabel.TabIndex = 9;
        this.exeLabel.Text = "list_executable";
        // 
        // addGameTx
        // 
        this.addGameTx.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.addGameTx.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        this.addGameTx.Location = new System.Drawing.Point(147, 499);
        this.addGameTx.MaxLength = 64;
        this.addGameTx.Name = "addGameTx";
        this.addGameTx.Size = new System.Drawing.Size(304, 20);
        this.addGameTx.TabIndex = 10;
        // 
        // addExeTx
        // 
        this.addExeTx.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.addExeTx.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        this.addExeTx.Location = new System.Drawing.Point(147, 525);
        this.addExeTx.MaxLength = 64;
        this.addExeTx.Name = "addExeTx";
        this.addExeTx.Size = new System.Drawing.Size(304, 20);
        this.addExeTx.TabIndex = 11;
        // 
        // modifyBtn
        // 
        this.modifyBtn.Enabled = false;
        this.modifyBtn.Location = new System.Drawing.Point(289, 212);
        this.modifyBtn.Name = "modifyBtn";
        this.modifyBtn.Size = new System.Drawing.Size(75, 23);
        this.modifyBtn.TabIndex = 13;
        this.modifyBtn.Text = "list_edit";
        this.modifyBtn.UseVisualStyleBackColor = true;
        this.modifyBtn.Click += new System.EventHandler(this.modifyBtn_Click);
        // 
        // toolbarStrip
        // 
        this.toolbarStrip.AutoSize = false;
        this.toolbarStrip.CanOverflow = false;
        this.toolbarStrip.Dock = System.Windows.Forms.DockStyle.None;
        this.toolbarStrip.GripMargin = new System.Windows.Forms.Padding(0);
        this.toolbarStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolbarStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.allowedListButton,
        this.closeBtn});
        this.toolbarStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
        this.toolbarStrip.Location = new System.Drawing.Point(466, 499);
        this.toolbarStrip.Name = "toolbarStrip";
        this.toolbarStrip.Padding = new System.Windows.Forms.Padding(0);
        this.toolbarStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.toolbarStrip.Size = new System.Drawing.Size(172, 44);
        this.toolbarStrip.TabIndex = 14;
        this.toolbarStrip.Text = "toolbarStrip";
        // 
        // allowedListButton
        // 
        this.allowedListButton.AutoSize = false;
        this.allowedListButton.AutoToolTip = false;
        this.allowedListButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.allowedListButton.DropDownButtonWidth = 22;
        this.allowedListButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.menuAdd2Whitelist,
        this.menuAdd2Blacklist});
        this.allowedListButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.allowedListButton.Image = ((System.Drawing.Image)(resources.GetObject("allowedListButton.Image")));
        this.allowedListButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.allowedListButton.Name = "allowedListButton";
        this.allowedListButton.Size = new System.Drawing.Size(80, 41);
        this.allowedListButton.Text = "list_add";
        this.allowedListButton.Click += new System.EventHandler(this.updateBtn_Click);
        // 
        // menuAdd2Whitelist
        // 
        this.menuAdd2Whitelist.Name = "menuAdd2Whitelist";
        this.menuAdd2Whitelist.Size = new System.Drawing.Size(154, 22);
        this.menuAdd2Whitelist.Text = "list_whitelist_title";
        this.menuAdd2Whitelist.Click += new System.EventHandler(this.add2allowedBtn_Click);
        // 
        // menuAdd2Blacklist
        // 
        this.menuAdd2Blacklist.Name = "menuAdd2Blacklist";
        this.menuAdd2Blacklist.Size = new System.Drawing.Size(154, 22);
        this.menuAdd2Blacklist.Text = "list_blacklist_title";
        this.menuAdd2Blacklist.Click += new System.EventHandler(this.add2BlockBtn_Click);
        // 
        // closeBtn
        // 
        this.closeBtn.AutoSize = false;
        this.closeBtn.AutoToolTip = false;
        this.closeBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.closeBtn.Image = ((System.Drawing.Image)(resources.GetObject("closeBtn.Image")));
        this.closeBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.closeBtn.Name = "closeBtn";
        this.closeBtn.Size = new System.Drawing.Size(80, 41);
        this.closeBtn.Text = "button_close";
        this.closeBtn.Click += new System.EventHandler(this.close);
        // 
        // multipleSelectWarnLabel
        // 
        this.multipleSelectWarnLabel.AutoSize = true;
        this.multipleSelectWarnLabel.Location = new System.Drawing.Point(144, 548);
        this.multipleSelectWarnLabel.Name = "multipleSelectWarnLabel";
        this.multipleSelectWarnLabel.Size = new System.Drawing.Size(80, 13);
        this.multipleSelectWarnLabel.TabIndex = 15;
        this.multipleSelectWarnLabel.Text = "warn_multiple_sel";
        // 
        // ExeProfileForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(656, 579);
        this.Controls.Add(this.multipleSelectWarnLabel);
        this.Controls.Add(this.toolbarStrip);
        this.Controls.Add(this.modifyBtn);
        this.Controls.Add(this.addExeTx);
        this.Controls.Add(this.addGameTx);
        this.Controls.Add(this.exeLabel);
        this.Controls.Add(this.addGameLabel);
        this.Controls.Add(this.fmLabel);
        this.Controls.Add(this.deleteBtn);
        this.Controls.Add(this.add2blockedBtn);
        this.Controls.Add(this.blockedListBox);
        this.Controls.Add(this.allowedListBox);
        this.Controls.Add(this.bLabel);
        this.Controls.Add(this.wLabel);
        this.Controls.Add(this.modeLabel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "EntryEditForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "title";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.closing);
        this.Load += new System.EventHandler(load);
        this.toolbarStrip.ResumeLayout(false);
        this.toolbarStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    
    private System.Windows.Forms.Label modeLabel;
	private System.Windows.Forms.Label wLabel;
	private System.Windows.Forms.Label bLabel;
	private System.Windows.Forms.ListBox allowedListBox;
	private System.Windows.Forms.ListBox blockedListBox;
	private System.Windows.Forms.Button add2blockedBtn;
	private System.Windows.Forms.Button deleteBtn;
	private System.Windows.Forms.Label fmLabel;
	private System.Windows.Forms.Label addGameLabel;
	private System.Windows.Forms.Label exeLabel;
	private System.Windows.Forms.TextBox addGameTx;
	private System.Windows.Forms.TextBox addExeTx;
	private System.Windows.Forms.Button modifyBtn;
	private System.Windows.Forms.ToolStrip toolbarStrip;
	private System.Windows.Forms.ToolStripSplitButton allowedListButton;
	private System.Windows.Forms.ToolStripMenuItem menuAdd2Whitelist;
	private System.Windows.Forms.ToolStripMenuItem menuAdd2Blacklist;
	private System.Windows.Forms.ToolStripButton closeBtn;

    private Label multipleSelectWarnLabel;
}
