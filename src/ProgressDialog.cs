using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using RadeonPro;

public sealed class ProgressDialog : Form
{
	private IContainer components = null;
	Label m_titleLabel;
	ProgressBar progressBar1;
	Label label1;
	Label label2;
	Button m_buttonModeless;
	ManualResetEvent EventObject;

	public ProgressDialog()
	{
		InitializeComponent();
	}
	
	protected override void Dispose( bool disposing )
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose( disposing );
	}
	 void InitializeComponent(){
		ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
		this.m_titleLabel = new System.Windows.Forms.Label();
		this.progressBar1 = new System.Windows.Forms.ProgressBar();
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.m_buttonModeless = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// m_titleLabel
		// 
		this.m_titleLabel.Location = new System.Drawing.Point(12, 13);
		this.m_titleLabel.Name = "m_titleLabel";
		this.m_titleLabel.Size = new System.Drawing.Size(476, 56);
		this.m_titleLabel.TabIndex = 0;
		this.m_titleLabel.Text = "m_titleLabel";
		// 
		// progressBar1
		// 
		this.progressBar1.Location = new System.Drawing.Point(15, 104);
		this.progressBar1.Name = "progressBar1";
		this.progressBar1.Size = new System.Drawing.Size(473, 13);
		this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
		this.progressBar1.TabIndex = 1;
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(12, 124);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(24, 13);
		this.label1.TabIndex = 2;
		this.label1.Text = "xxx";
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(12, 81);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(0, 13);
		this.label2.TabIndex = 4;
		// 
		// m_buttonModeless
		// 
		this.m_buttonModeless.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.m_buttonModeless.Location = new System.Drawing.Point(196, 167);
		this.m_buttonModeless.Name = "m_buttonModeless";
		this.m_buttonModeless.Size = new System.Drawing.Size(118, 23);
		this.m_buttonModeless.TabIndex = 5;
		this.m_buttonModeless.Text = "button1";
		this.m_buttonModeless.UseVisualStyleBackColor = true;
		this.m_buttonModeless.Click += new System.EventHandler(this.BtnModelessClick);
		// 
		// ProgressDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.m_buttonModeless;
		this.ClientSize = new System.Drawing.Size(500, 198);
		this.Controls.Add(this.m_buttonModeless);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.progressBar1);
		this.Controls.Add(this.m_titleLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "WaitForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "WaitForm";
		this.Load += new System.EventHandler(this.ProgressDialogLoad);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	public void SetStatus(string txt) {
		label1.Text = txt;
	}

	public string GetStatus() {
		return label1.Text;
	}

	public void SetDetail(string txt) {
		label2.Text = txt;
	}

	public string GetDetail() {
		return label2.Text;
	}

	/// <summary>
	/// Must be set before cancelling; CancelOperation calls Set on it with no null check.
	/// </summary>
	public ManualResetEvent GetCancelEvent() {
		return EventObject;
	}

	public void SetCancelEvent(ManualResetEvent ev) {
		EventObject = ev;
	}

	public void SetMaximum(int val) {
		progressBar1.Maximum = val;
	}

	/// <summary>
	/// -1 switches to marquee; any other value must lie within the bar's Minimum and Maximum, or
	/// setting Value throws.
	/// </summary>
	public void SetProgress(int val) {
		if (val == -1) {
			progressBar1.Style = ProgressBarStyle.Marquee;
		}
		else
		{
			if (progressBar1.Style != ProgressBarStyle.Blocks)
				progressBar1.Style = ProgressBarStyle.Blocks;
			progressBar1.Value = val;
		}
	}
	
	void ProgressDialogLoad(object sender, EventArgs e) {
		m_titleLabel.Text = BaseForm.Translator["m_titleLabel"];
	}
	
	void BtnModelessClick(object sender, EventArgs e) {
		CancelOperation();
	}
	
	public void AcceptDialog() {
		DialogResult = DialogResult.OK;
	}
	
	public void CancelOperation() {
		// Disabled first so a second click cannot signal the event again.
		m_buttonModeless.Enabled = false;
		EventObject.Set();
		DialogResult = DialogResult.Cancel;
	}
}
