/*
 * Shows a fixed, taskbar-less window with a title, a progress bar, status and detail lines and one
 * cancel button. Callers drive it through the setters, and must supply the event that a cancel
 * signals through SetCancelEvent beforehand. Cancel, whether by the button or by Escape through
 * CancelButton, and AcceptDialog both end it by setting DialogResult, which closes a dialog shown
 * with ShowDialog.
 */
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
	ProgressBar m_progressBar;
	Label m_statusLabel;
	Label m_detailLabel;
	Button m_cancelButton;
	ManualResetEvent m_cancelEvent;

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
		this.m_progressBar = new System.Windows.Forms.ProgressBar();
		this.m_statusLabel = new System.Windows.Forms.Label();
		this.m_detailLabel = new System.Windows.Forms.Label();
		this.m_cancelButton = new System.Windows.Forms.Button();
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
		this.m_progressBar.Location = new System.Drawing.Point(15, 104);
		this.m_progressBar.Name = "progressBar1";
		this.m_progressBar.Size = new System.Drawing.Size(473, 13);
		this.m_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
		this.m_progressBar.TabIndex = 1;
		// 
		// label1
		// 
		this.m_statusLabel.AutoSize = true;
		this.m_statusLabel.Location = new System.Drawing.Point(12, 124);
		this.m_statusLabel.Name = "label1";
		this.m_statusLabel.Size = new System.Drawing.Size(24, 13);
		this.m_statusLabel.TabIndex = 2;
		this.m_statusLabel.Text = "xxx";
		// 
		// label2
		// 
		this.m_detailLabel.AutoSize = true;
		this.m_detailLabel.Location = new System.Drawing.Point(12, 81);
		this.m_detailLabel.Name = "label2";
		this.m_detailLabel.Size = new System.Drawing.Size(0, 13);
		this.m_detailLabel.TabIndex = 4;
		// 
		// m_buttonModeless
		// 
		this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.m_cancelButton.Location = new System.Drawing.Point(196, 167);
		this.m_cancelButton.Name = "m_buttonModeless";
		this.m_cancelButton.Size = new System.Drawing.Size(118, 23);
		this.m_cancelButton.TabIndex = 5;
		this.m_cancelButton.Text = "button1";
		this.m_cancelButton.UseVisualStyleBackColor = true;
		this.m_cancelButton.Click += new System.EventHandler(this.BtnCancelClick);
		// 
		// ProgressDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.m_cancelButton;
		this.ClientSize = new System.Drawing.Size(500, 198);
		this.Controls.Add(this.m_cancelButton);
		this.Controls.Add(this.m_detailLabel);
		this.Controls.Add(this.m_statusLabel);
		this.Controls.Add(this.m_progressBar);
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
		m_statusLabel.Text = txt;
	}

	public string GetStatus() {
		return m_statusLabel.Text;
	}

	public void SetDetail(string txt) {
		m_detailLabel.Text = txt;
	}

	public string GetDetail() {
		return m_detailLabel.Text;
	}

	/// <summary>
	/// Must be set before cancelling; CancelOperation calls Set on it with no null check.
	/// </summary>
	public ManualResetEvent GetCancelEvent() {
		return m_cancelEvent;
	}

	public void SetCancelEvent(ManualResetEvent ev) {
		m_cancelEvent = ev;
	}

	public void SetMaximum(int val) {
		m_progressBar.Maximum = val;
	}

	/// <summary>
	/// -1 switches to marquee; any other value must lie within the bar's Minimum and Maximum, or
	/// setting Value throws.
	/// </summary>
	public void SetProgress(int val) {
		if (val == -1) {
			m_progressBar.Style = ProgressBarStyle.Marquee;
		}
		else
		{
			// Leaving marquee for blocks lets the Value just set show as a filled bar.
			if (m_progressBar.Style != ProgressBarStyle.Blocks)
				m_progressBar.Style = ProgressBarStyle.Blocks;
			m_progressBar.Value = val;
		}
	}
	
	void ProgressDialogLoad(object sender, EventArgs e) {
		// The designer text is a placeholder; the translated title replaces it each time the form
		// loads.
		m_titleLabel.Text = BaseForm.Translator["m_titleLabel"];
	}
	
	void BtnCancelClick(object sender, EventArgs e) {
		CancelOperation();
	}
	
	public void AcceptDialog() {
		DialogResult = DialogResult.OK;
	}
	
	public void CancelOperation() {
		// Disabled first so a second click cannot signal the event again.
		m_cancelButton.Enabled = false;
		m_cancelEvent.Set();
		DialogResult = DialogResult.Cancel;
	}
}
