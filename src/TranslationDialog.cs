/*
 * Shows a short message above a collapsible details pane whose text is downloaded when the pane is
 * first opened. Before the form loads, the caller supplies the message, the details URL through
 * SetSourceText, and a Translator through SetLocalizer. Load then pushes a BaseForm.Translator
 * context, translates the controls by name, and collapses the window to the button row. Expanding
 * the pane fetches a localized variant of the URL first, then either cuts the page at a marker
 * span or strips its tags. OnClosed pops the context that Load pushed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RadeonPro;
using RadeonPro.Localization;

public sealed class TranslationDialog : Form
{
    private System.ComponentModel.IContainer components;
    private Button btnQuickMessage;
    private Button btnToggleDetails;
    private Button btnClose;
    private TextBox txtDetails;
    private TextBox txtQuickMessage;

    /// <summary>
    /// URL of the details page; fetchWebServerString receives it and may rewrite its "beta" part
    /// for the current culture.
    /// </summary>
    private string m_detail;

    /// <summary>
    /// Supplies the placeholder and error texts of the details pane; it must be set before Load
    /// runs, because Load reads it at once.
    /// </summary>
    private Translator m_translator;

    public TranslationDialog()
    {
        InitializeComponent();
    }

    [DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationDialog));
        btnQuickMessage = new Button();
        btnToggleDetails = new Button();
        btnClose = new Button();
        txtDetails = new TextBox();
        txtQuickMessage = new TextBox();
        SuspendLayout();
        btnQuickMessage.Location = new Point(15, 160);
        btnQuickMessage.Name = "btnQuickMessage";
        btnQuickMessage.Size = new Size(134, 23);
        btnQuickMessage.TabIndex = 1;
        btnQuickMessage.Text = "授权信息(&M)..";
        btnQuickMessage.UseVisualStyleBackColor = true;
        btnQuickMessage.Click += new System.EventHandler(btnQuickMessage_Click);

        btnToggleDetails.Location = new Point(205, 160);
        btnToggleDetails.Name = "btnToggleDetails";
        btnToggleDetails.Size = new Size(167, 23);
        btnToggleDetails.TabIndex = 2;
        btnToggleDetails.Text = "显示详细信息(&D)";
        btnToggleDetails.UseVisualStyleBackColor = true;
        btnToggleDetails.Click += new System.EventHandler(btnToggleDetails_Click);

        btnClose.DialogResult = DialogResult.Cancel;
        btnClose.Location = new Point(429, 160);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(119, 23);
        btnClose.TabIndex = 3;
        btnClose.Text = "关闭";
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += new System.EventHandler(btnClose_Click);

        txtDetails.BackColor = System.Drawing.SystemColors.Window;
        txtDetails.Font = new Font("Consolas", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        txtDetails.Location = new Point(15, 201);
        txtDetails.Multiline = true;
        txtDetails.Name = "txtDetails";
        txtDetails.ReadOnly = true;
        txtDetails.ScrollBars = ScrollBars.Vertical;
        txtDetails.Size = new Size(533, 201);
        txtDetails.TabIndex = 4;
        txtDetails.Tag = string.Empty;

        txtQuickMessage.AcceptsReturn = true;
        txtQuickMessage.BorderStyle = BorderStyle.None;
        txtQuickMessage.Cursor = Cursors.Arrow;
        txtQuickMessage.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        txtQuickMessage.Location = new Point(15, 13);
        txtQuickMessage.Multiline = true;
        txtQuickMessage.Name = "txtQuickMessage";
        txtQuickMessage.ReadOnly = true;
        txtQuickMessage.ShortcutsEnabled = false;
        txtQuickMessage.Size = new Size(533, 130);
        txtQuickMessage.TabIndex = 5;

        AcceptButton = btnToggleDetails;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnClose;
        ClientSize = new Size(560, 415);
        Controls.Add(this.txtQuickMessage);
        Controls.Add(this.txtDetails);
        Controls.Add(this.btnClose);
        Controls.Add(this.btnToggleDetails);
        Controls.Add(this.btnQuickMessage);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmVersionString";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Radeon Pro 版本字符串";
        Load += new System.EventHandler(frmVersionString_Load);
        ResumeLayout(false);
        PerformLayout();

    }
    /// <summary>
    /// A multiline TextBox breaks lines only on CR LF, so each bare LF becomes CR LF; a null value
    /// throws.
    /// </summary>
    public void SetMessage(string value)
    {
        txtQuickMessage.Text = value.Replace("\n", "\r\n");
    }

    public string GetSourceText()
    {
        return m_detail;
    }

    public void SetSourceText(string value)
    {
        m_detail = value;
    }

    public void SetLocalizer(Translator value)
    {
        m_translator = value;
    }

    private void btnQuickMessage_Click(object sender, EventArgs e)
    {
        // Yes, unlike the Close button's Cancel, lets the caller tell the two buttons apart.
        DialogResult = DialogResult.Yes;
        Close();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void btnToggleDetails_Click(object sender, EventArgs e)
    {
        // A ▼ in the caption marks the pane as collapsed; any caption without a ▼ takes the
        // collapse branch.
        if (btnToggleDetails.Text.IndexOf("▼") != -1)
        {
            btnToggleDetails.Text = btnToggleDetails.Text.Replace("▼", "▲");

            // The height ends just below the details box: 201 + 201 + 3 + 12 = 417, plus the
            // caption height and twice the border height.
            this.Height = this.txtDetails.Location.Y + this.txtDetails.Height + 3 + SystemInformation.CaptionHeight + SystemInformation.BorderSize.Height * 2 + 12;

            // A null Tag means no page has been fetched yet. Success sets Tag to 1 so later
            // expansions reuse the text, while a failure leaves Tag null and the next expansion
            // retries.
            if (txtDetails.Tag == null)
            {
                try
                {
                    string content = fetchWebServerString(m_detail);
                    if (content != "ERROR")
                    {
                        txtDetails.Text = content;
                        txtDetails.Tag = 1;
                    }
                    else
                    {
                        txtDetails.Text = m_translator["检查服务器错误响应"];
                    }
                }
                catch
                {
                    txtDetails.Text = m_translator["检查服务器错误响应"];
                }
            }
        }
        else
        {
            btnToggleDetails.Text = btnToggleDetails.Text.Replace("▲", "▼");
            this.Height = this.btnToggleDetails.Location.Y + this.btnToggleDetails.Height + 3 + SystemInformation.CaptionHeight + SystemInformation.BorderSize.Height * 2 + 12;
        }
    }
    /// <summary>
    /// Recurses through containers. Each control's Name is the lookup key, and a result starting
    /// with the translator's not-found marker is taken as a missing key, so the designer text is kept.
    /// </summary>
    private void translateControls(Control.ControlCollection controls)
    {
        foreach (Control control in controls)
        {
            if (control != null)
            {
                // Containers are recursed into. All of them except GroupBox then skip the name
                // lookup for themselves, while a GroupBox also gets its own caption translated
                // below.
                if (control is Panel || control is SplitContainer || control is SplitterPanel || control is GroupBox)
                {
                    translateControls(control.Controls);
                    if (!(control is GroupBox))
                    {
                        continue;
                    }
                }
                else if (control is TabControl)
                {
                    // Each tab page's caption is looked up by its Name and its children are
                    // translated; the TabControl itself then falls through to the name lookup
                    // below.
                    foreach (TabPage tabPage in ((TabControl)control).TabPages)
                    {
                        string translation = BaseForm.Translator[tabPage.Name];
                        if (!translation.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        {
                            tabPage.Text = translation;
                        }
                        translateControls(tabPage.Controls);
                    }
                }
                else if (control is ListView)
                {
                    foreach (ColumnHeader item in ((ListView)control).Columns)
                    {
                        // A column without a Name uses the string in Tag as its key; a Tag that is
                        // not a string makes this cast throw.
                        var key = string.IsNullOrEmpty(item.Name) ? (string)item.Tag : item.Name;
                        string translation = BaseForm.Translator[key];
                        if (!translation.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        {
                            item.Text = translation;
                        }
                    }
                }
                else if (control is ToolStrip)
                {
                    // Only the strip's direct items are looked up; their drop-down children are
                    // not visited.
                    foreach (ToolStripItem toolStripItem in ((ToolStrip)control).Items)
                    {
                        var key = toolStripItem.Name;
                        string translation = BaseForm.Translator[key];
                        if (!translation.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        {
                            toolStripItem.Text = translation;
                        }
                    }
                }
                // Every control that reaches this point, leaf or not, is translated by its own
                // Name through BaseForm.Translator rather than m_translator.
                var name = control.Name;
                string text = BaseForm.Translator[name];
                if (!text.StartsWith(BaseForm.Translator.InvalidLanguageString))
                {
                    control.Text = text;
                }
            }
        }
    }

    protected override void OnClosed(EventArgs e)
    {
        // Pops the context pushed in the Load handler, keeping the translator's context stack
        // balanced for each dialog.
        BaseForm.Translator.PopContext();
        base.OnClosed(e);
    }

    private void frmVersionString_Load(object sender, EventArgs e)
    {
        BaseForm.Translator.PushContext(StringTable.Get(-1860826388));

        translateControls(Controls);

        // Starts collapsed at 160 + 23 + 3 + 12 = 198, plus the caption height and twice the
        // border height, which hides the details box at Y 201.
        this.Height = this.btnToggleDetails.Location.Y + this.btnToggleDetails.Height + 3 + SystemInformation.CaptionHeight + SystemInformation.BorderSize.Height * 2 + 12;
        txtDetails.Text = m_translator["正在检查文件版本..."];
        // Replaces the designer's empty-string Tag with null so the first expansion downloads the
        // page.
        txtDetails.Tag = null;
    }

    /// <summary>
    /// Tries the localized URL first. On a WebException for a localized URL it retries once with
    /// the plain URL; any other failure shows a message box and returns the "ERROR" marker.
    /// </summary>
    private string fetchWebServerString(string p_version)
    {
        string findString = "<span class=\"bjcommand\">";
        string localCulture = System.Globalization.CultureInfo.CurrentCulture.Name;
        HttpDownloader downloader = new HttpDownloader();
        //查看是否有本地化后连接
        string detailUrl = urlLocationWithBetaUrl(p_version, localCulture);
        downloader.SetUrl(detailUrl);
        string content = string.Empty;

        // A WebException on a URL without the marker is swallowed and breaks out of the loop with
        // content still empty, which the span search below turns into ERROR.
        while (true)
        {
            try
            {
                content = downloader.DownloadString(StringTable.Get(-1860784162));
            }
            catch (WebException)
            {
                if (downloader.GetUrl().IndexOf("文言版") != -1)//本地化不成功 使用原始版本
                {
                    downloader.SetUrl(p_version);
                    continue;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "ERROR";
            }
            break;
        }

        // The URL actually fetched decides, so the plain page taken after a failed localized one is
        // searched for the span too.
        if (downloader.GetUrl().IndexOf("文言版") == -1)
        {
            int spanIndex = content.IndexOf(findString);
            if (spanIndex != -1)
            {
                // Keeps the page from the span onward, so the returned text begins with the span
                // tag itself.
                content = content.Substring(spanIndex);
            }
            else
            {
                content = "ERROR";
            }
        }
        else
        {
            // Removes every tag but keeps the text between tags, so <b>2.1</b> becomes 2.1.
            Regex tagPattern = new Regex("<[^>]*>", RegexOptions.IgnoreCase);
            content = tagPattern.Replace(content, string.Empty);
        }
        return content;
    }

    /// <summary>
    /// Maps the culture to a short code, then puts the marker plus that code before every "beta" in
    /// the URL when the code occurs anywhere in the comma-joined list below.
    /// </summary>
    private string urlLocationWithBetaUrl(string p_url, string p_culture)
    {
        if (p_culture.StartsWith("zh-CN", StringComparison.InvariantCultureIgnoreCase))  //（简体中文）
            return p_url;

        // zh-HK is matched exactly and reuses the zh-TW page; the other cultures match by prefix
        // and shrink to a language code.
        if (string.Compare(p_culture, "zh-HK", true) == 0)
        {
            p_culture = "zh-TW";
        }
        else if (p_culture.StartsWith("ja-JP", StringComparison.InvariantCultureIgnoreCase))  //（日本）
        {
            p_culture = "ja";
        }
        else if (p_culture.StartsWith("pt-BR", StringComparison.InvariantCultureIgnoreCase))  // （巴西）
        {
            p_culture = "pt";
        }
        else if (p_culture.StartsWith("es-MX", StringComparison.InvariantCultureIgnoreCase))  //（墨西哥）
        {
            p_culture = "es";
        }
        else if (p_culture.StartsWith("es-ES", StringComparison.InvariantCultureIgnoreCase))  //（西班牙）
        {
            p_culture = "es";
        }
        else if (p_culture.StartsWith("fr-FR", StringComparison.InvariantCultureIgnoreCase))  //（法国）
        {
            p_culture = "fr";
        }

        string[] cultures = {
			"zh-TW",//（台湾）
			"zh-HK",//（香港）
			"zh-MO",//（澳门）
			"ko-KR",//（韩国）
			"ja-JP",//（日本）
			"pt-BR",//（巴西）
			"es-MX",//（墨西哥）
			"es-ES",//（西班牙）
			"fr-FR",//（法国）
		};

        string cultureList = string.Join(",", cultures);

        // This is a substring test, so short codes such as ja, pt, es and fr match the longer list
        // entries. For example, ja turns /beta/ into /文言版jabeta/, while en-US leaves the URL
        // unchanged.
        if (cultureList.IndexOf(p_culture, StringComparison.InvariantCultureIgnoreCase) != -1)
            p_url = p_url.Replace("beta", "文言版" + p_culture + "beta");

        return p_url;
    }
}
