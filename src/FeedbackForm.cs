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
    private MyTranslator translator = BaseForm.Translator;
    private string contactAddress = null;
    private string title = null;

    private readonly List<String> notesText;

    private readonly IContainer components;
    private Label label1;
    private RichTextBox textBox1;
    private Button button3;
    private Button button2;
    private Label label2;
    private TextBox textBox2;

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
            sb.AppendFormat(@"{{\f0\fs17 }}", new object[0]);
        }
        sb.Append(@"\par }");

        textBox1.Rtf = sb.ToString();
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
        this.textBox1 = new System.Windows.Forms.RichTextBox();
        this.button3 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.textBox2 = new System.Windows.Forms.TextBox();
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
        // textBox1
        // 
        this.textBox1.BackColor = System.Drawing.Color.LightGray;
        this.textBox1.Location = new System.Drawing.Point(17, 50);
        this.textBox1.Multiline = true;
        this.textBox1.Name = "textBox1";
        this.textBox1.ReadOnly = true;
        this.textBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
        this.textBox1.Size = new System.Drawing.Size(750, 186);
        this.textBox1.TabIndex = 1;
        // 
        // button3
        // 
        this.button3.Location = new System.Drawing.Point(185, 427);
        this.button3.Name = "button3";
        this.button3.Size = new System.Drawing.Size(130, 25);
        this.button3.TabIndex = 2;
        this.button3.Text = "Open download page";
        this.button3.UseVisualStyleBackColor = true;
        this.button3.Click += new System.EventHandler(this.navigateButton_Click);
        // 
        // button2
        // 
        this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button2.Location = new System.Drawing.Point(447, 428);
        this.button2.Name = "btnCancel";
        this.button2.Size = new System.Drawing.Size(168, 25);
        this.button2.TabIndex = 3;
        this.button2.Text = "No Thanks!";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new System.EventHandler(this.cleanNavigateButton_Click);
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
        // textBox2
        // 
        this.textBox2.BackColor = System.Drawing.Color.LightGray;
        this.textBox2.Location = new System.Drawing.Point(17, 281);
        this.textBox2.MaxLength = 16384;
        this.textBox2.Multiline = true;
        this.textBox2.Name = "textBox2";
        this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.textBox2.Size = new System.Drawing.Size(750, 130);
        this.textBox2.TabIndex = 5;
        // 
        // FeedbackForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.button2;
        this.ClientSize = new System.Drawing.Size(779, 463);
        this.Controls.Add(this.textBox2);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.button2);
        this.Controls.Add(this.button3);
        this.Controls.Add(this.textBox1);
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
        this.Shown += new System.EventHandler(this.UpdateNotesForm_Shown);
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
    private void navigateButton_Click(object sender, EventArgs e)
    {
        var regData = textBox1.Text;
        var query = textBox2.Text.Trim();

        button3.Enabled = false;
        button2.Enabled = false;

        while (true)
        {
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
                    var newSite = res.Substring(res.IndexOf(@"--")+2);
                    if (MessageBox.Show(this, string.Format(translator["NewSiteAnnouncement"], newSite), @"RadeonPro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        BaseForm.LaunchBrowser(@"https://site.example/");
                    }
                }
                else
                {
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
            break;
        }
        

        Close();
    }


    private void cleanNavigateButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void UpdateNotesForm_Shown(object sender, EventArgs e)
    {
        textBox2.SelectAll();
        textBox2.Focus();
    }

}
