/*
 * Collects the user's description and a contact address, shows a read-only RTF report built from
 * caller-supplied notes, a title and SystemInfo, and posts all three to the project site in one
 * request. Callers set these values through the setters and AddDetail, then call BuildReport
 * before showing the form so the report box is filled. The Send handler repeats the request until
 * it gets a reply or the user declines a retry, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PSTaskDialog;
using RadeonPro;

using RadeonPro.Localization;

using System.Web;

/// <summary>
/// Shows an RTF-formatted system report and sends it, together with the user's text and contact
/// address, in a single POST.
/// </summary>
public sealed class FeedbackForm : Form
{
    private SystemInfo systemInfo;
    /// <summary>
    /// Starts as the shared BaseForm translator; SetTranslator swaps it, and only the send messages
    /// use it.
    /// </summary>
    private MyTranslator translator = BaseForm.Translator;
    /// <summary>
    /// Sent as the "value" field of the request; it stays null unless SetContactAddress is called.
    /// </summary>
    private string contactAddress = null;
    private string title = null;

    /// <summary>
    /// Each note becomes its own RTF group with no separator, so notes "a" and "b" render as "ab".
    /// </summary>
    private readonly List<String> notesText;

    private readonly IContainer components;
    private Label label1;
    private RichTextBox txtReport;
    private Button btnSend;
    private Button btnCancel;
    private Label label2;
    private TextBox txtQuery;

    public FeedbackForm()
    {
        InitializeComponent();
        notesText = new List<string>();
    }


    public void SetTranslator(MyTranslator translator)
    {
        this.translator = translator;
    }

    public string GetContactAddress()
    {
        return contactAddress;
    }

    public void SetContactAddress(string contactAddress)
    {
        this.contactAddress = contactAddress;
    }
    public void AddDetail(String note)
    {
        notesText.Add(note);
    }

    public void SetTitle(string title)
    {
        this.title = title;
    }

    public void SetReport(SystemInfo systemInfo)
    {
        // Only stores the info; the report text changes only when BuildReport runs afterwards.
        this.systemInfo = systemInfo;
    }

    /// <summary>
    /// The report is built in order: notes, then the title, then the system line, each group ending
    /// in \par. Text is inserted without RTF escaping, so braces or backslashes in the values
    /// change the markup.
    /// </summary>
    public void BuildReport()
    {
        StringBuilder sb = new StringBuilder();

        sb.Append(@"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Segoe UI;}}");
        foreach (String note in notesText)
        {
            // Doubled braces are literal braces in the format string, so note "x" becomes
            // {\f0\fs17 x}.
            sb.AppendFormat(@"{{\f0\fs17 {0}}}", note);
        }
        sb.Append(@"\par ");
        sb.AppendFormat(@"{{\f0\fs17 {0}}}", title);
        sb.Append(@"\par ");
        if (systemInfo != null)
        {
            // Line breaks in the adapter name are flattened so the system details stay on one
            // line.
            sb.AppendFormat(@"{{\f0\fs17 {0} {1} {2} {3} {4} {5} {6} {7}}}", new object[]
            {
                systemInfo.OsName, systemInfo.AdapterName.Replace("\r\n", " "), systemInfo.CatalystVersion,
                systemInfo.DriverVersion, systemInfo.AdapterMemory, systemInfo.OsVersion, systemInfo.CpuName,
                systemInfo.MemorySize
            });
        }
        else
        {
            // An empty group keeps the same layout when no system info was set.
            sb.AppendFormat(@"{{\f0\fs17 }}", new object[0]);
        }
        sb.Append(@"\par }");

        // Setting Rtf replaces the whole box content, so each BuildReport call starts the report
        // afresh.
        txtReport.Rtf = sb.ToString();
    }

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackForm));
        this.label1 = new System.Windows.Forms.Label();
        this.txtReport = new System.Windows.Forms.RichTextBox();
        this.btnSend = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.txtQuery = new System.Windows.Forms.TextBox();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.Location = new System.Drawing.Point(14, 13);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(539, 20);
        this.label1.TabIndex = 0;
        this.label1.Text = "New version available";
        // 
        // txtReport
        // 
        this.txtReport.BackColor = System.Drawing.Color.LightGray;
        this.txtReport.Location = new System.Drawing.Point(17, 50);
        this.txtReport.Multiline = true;
        this.txtReport.Name = "textBox1";
        this.txtReport.ReadOnly = true;
        this.txtReport.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
        this.txtReport.Size = new System.Drawing.Size(750, 186);
        this.txtReport.TabIndex = 1;
        // 
        // btnSend
        // 
        this.btnSend.Location = new System.Drawing.Point(185, 427);
        this.btnSend.Name = "button3";
        this.btnSend.Size = new System.Drawing.Size(130, 25);
        this.btnSend.TabIndex = 2;
        this.btnSend.Text = "Open download page";
        this.btnSend.UseVisualStyleBackColor = true;
        this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(447, 428);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(168, 25);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "No Thanks!";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.Location = new System.Drawing.Point(17, 243);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(638, 20);
        this.label2.TabIndex = 4;
        this.label2.Text = "Please help us make RadeonPro better. What were you doing?";
        // 
        // txtQuery
        // 
        this.txtQuery.BackColor = System.Drawing.Color.LightGray;
        this.txtQuery.Location = new System.Drawing.Point(17, 281);
        this.txtQuery.MaxLength = 16384;
        this.txtQuery.Multiline = true;
        this.txtQuery.Name = "textBox2";
        this.txtQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtQuery.Size = new System.Drawing.Size(750, 130);
        this.txtQuery.TabIndex = 5;
        // 
        // FeedbackForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(779, 463);
        this.Controls.Add(this.txtQuery);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnSend);
        this.Controls.Add(this.txtReport);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("RadeonProIcon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "UpdateCheckForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "RadeonPro";
        this.Load += new System.EventHandler(this.WindowLoad);
        this.Shown += new System.EventHandler(this.FeedbackForm_Shown);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private void WindowLoad(object sender, EventArgs e)
    {
        
    }


    /// <summary>
    /// Both buttons stay disabled for the whole send. The form always closes afterwards, whether
    /// the send succeeded or the user declined to retry.
    /// </summary>
    private void btnSend_Click(object sender, EventArgs e)
    {
        // Text is the rendered plain text, so the request carries the report without RTF markup.
        var regData = txtReport.Text;
        var query = txtQuery.Text.Trim();

        btnSend.Enabled = false;
        btnCancel.Enabled = false;

        while (true)
        {
            // A new downloader on each try keeps the query fields from a failed attempt from being
            // added twice.
            var wc = new HttpDownloader();
            try
            {
                wc.SetUrl("http://" + BaseForm.RadeonProSite + "/register.php");
                wc.QueryString.Add(@"value", GetContactAddress());
                wc.QueryString.Add(@"data", regData);
                wc.QueryString.Add(@"query", query);
                var res = wc.DownloadString("POST");
                // A reply starting with "--" carries a site announcement. Any other reply is used
                // as a translator key for the message shown.
                if (res.StartsWith("--"))
                {
                    // StartsWith already put "--" at index 0, so "--abc" yields "abc".
                    var newSite = res.Substring(res.IndexOf(@"--")+2);
                    if (MessageBox.Show(this, string.Format(translator["NewSiteAnnouncement"], newSite), @"RadeonPro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        BaseForm.LaunchBrowser(@"https://site.example/");
                    }
                }
                else
                {
                    // An unknown key still shows whatever the translator returns for it.
                    MessageBox.Show(this, translator[res], @"RadeonPro");
                }
            }
            catch
            {
                // Answering Yes repeats the POST with the same data. Any other answer ends the
                // loop.
                if (DialogResult.Yes == MessageBox.Show(this, translator["UnableToSendSubmission"], @"RadeonPro", MessageBoxButtons.YesNo))
                {
                    continue;
                }
            }
            // Reached after a reply was handled or a retry was declined.
            break;
        }
        

        Close();
    }


    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void FeedbackForm_Shown(object sender, EventArgs e)
    {
        // Selecting all lets the user's typing replace any text already in the box.
        txtQuery.SelectAll();
        txtQuery.Focus();
    }

}
