/*
 * Dialog that fetches an update list from the RadeonPro site, shows the entries not yet installed
 * as check boxes, and downloads and unpacks the checked ones. On Load it pushes a translation
 * context, translates the controls and reads the XML list; closing the form pops that context. The
 * update button queues DownloadProc on the thread pool and shows a ProgressForm modally. The
 * worker and the progress form coordinate through its loaded, cancel, continue and finished
 * events, and progress callbacks are marshalled back to this form's thread. SetParentForm and
 * SetInstalledChecker must be called before the form is shown, because both Load and the update
 * path use them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using RadeonPro;
using PSTaskDialog;
using ICSharpCode.SharpZipLib.Zip;

public sealed class DriverDownloadForm : Form
{
    private readonly IContainer components;
    private Label label1;
    private Label lbAvailableLabel;
    private CheckedListBox cbAvailableUpdates;
    private Button btnUpdate;
    private Button btnCancel;

    /// <summary>
    /// Set by the caller. It receives the taskbar progress state and values during downloads.
    /// </summary>
    protected BaseForm parentForm;
    protected DriverPathForm installedChecker;
    protected List<String> pendingNames;
    /// <summary>
    /// Recreated for each update run and disposed once its modal loop ends.
    /// </summary>
    protected ProgressForm progressForm;
    /// <summary>
    /// The downloader for the file in progress, kept so the progress callback can set its Trigger
    /// on cancel.
    /// </summary>
    protected HttpDownloader downloader;

    protected int progressBase = 0;
    /// <summary>
    /// Bytes of the files already finished in the current run. The callback adds the current file's
    /// count to it to report cumulative progress.
    /// </summary>
    protected int completedBytes = 0;

    public DriverDownloadForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region WinForms Designer

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof (DriverDownloadForm));
        this.label1 = new Label();
        this.lbAvailableLabel = new Label();
        this.cbAvailableUpdates = new CheckedListBox();
        this.btnUpdate = new Button();
        this.btnCancel = new Button();

        this.SuspendLayout();

        this.label1.Location = new Point(10, 10);
        this.label1.Name = "label1";
        this.label1.Size = new Size(668, 55);
        this.label1.TabIndex = 0;
        this.label1.Text = resources.GetString("label1.Text");

        this.lbAvailableLabel.AutoSize = true;
        this.lbAvailableLabel.Location = new Point(10, 69);
        this.lbAvailableLabel.Name = "lbAvailableLabel";
        this.lbAvailableLabel.Size = new Size(101, 13);
        this.lbAvailableLabel.TabIndex = 1;
        this.lbAvailableLabel.Text = "TranslateAvailable: ";

        this.cbAvailableUpdates.BackColor = SystemColors.Control;
        this.cbAvailableUpdates.BorderStyle = BorderStyle.None;
        this.cbAvailableUpdates.CheckOnClick = true;
        this.cbAvailableUpdates.FormattingEnabled = true;
        this.cbAvailableUpdates.HorizontalScrollbar = true;
        this.cbAvailableUpdates.Location = new Point(10, 95);
        this.cbAvailableUpdates.MultiColumn = true;
        this.cbAvailableUpdates.Name = "cbAvailableUpdates";
        this.cbAvailableUpdates.Size = new Size(668, 225);
        this.cbAvailableUpdates.TabIndex = 2;

        this.btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btnUpdate.Location = new Point(66, 343);
        this.btnUpdate.Name = "btnUpdate";
        this.btnUpdate.Size = new Size(239, 23);
        this.btnUpdate.TabIndex = 3;
        this.btnUpdate.Text = "TranslateDownloadandInstallUpdates";
        this.btnUpdate.UseVisualStyleBackColor = true;
        this.btnUpdate.Click += this.btnUpdate_Click;

        this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new Point(482, 343);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(126, 23);
        this.btnCancel.TabIndex = 4;
        this.btnCancel.Text = "TranslateCancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += this.btnCancel_Click;

        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new Size(690, 375);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnUpdate);
        this.Controls.Add(this.cbAvailableUpdates);
        this.Controls.Add(this.lbAvailableLabel);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = FormBorderStyle.Fixed3D;
        this.Icon = (Icon) resources.GetObject("RadeonProIcon");
        this.Name = "UpdateForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = SizeGripStyle.Hide;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "RadeonPro Update";
        this.Load += WindowLoad;
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    #region Methods ...

    public void SetInstalledChecker(DriverPathForm checker)
    {
        installedChecker = checker;
    }

    public BaseForm GetParentForm()
    {
        return parentForm;
    }

    public void SetParentForm(BaseForm parentForm)
    {
        this.parentForm = parentForm;
    }

    public List<String> GetPendingNames()
    {
        return pendingNames;
    }

    [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "progressForm")]
    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        // Pairs with the PushContext in WindowLoad, which also runs when the update check closes
        // the form during Load.
        BaseForm.Translator.PopContext();
    }

    /// <summary>
    /// Walks the control tree and replaces each Text with its translation. A lookup that starts
    /// with the translator's not-found marker is treated as having no translation, and the designer text is kept.
    /// </summary>
    private void TranslateForm(Control.ControlCollection controls)
    {
        foreach (Control c in controls)
        {
            if (c != null)
            {
                // Panels and split containers only pass translation on to their children. A group
                // box also falls through, so its own caption is translated below.
                if (c is Panel || c is SplitContainer || c is SplitterPanel || c is GroupBox)
                {
                    TranslateForm(c.Controls);
                    if (!(c is GroupBox)) continue;
                }
                else if (c is TabControl)
                {
                    foreach (TabPage t in ((TabControl) c).TabPages)
                    {
                        var translated = BaseForm.Translator[t.Name];
                        if (!translated.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        {
                            t.Text = translated;
                        }
                        TranslateForm(t.Controls);
                    }
                }
                else if (c is ListView)
                {
                    foreach (ColumnHeader h in ((ListView) c).Columns)
                    {
                        // Columns without a Name are looked up by their Tag string instead.
                        var name = String.IsNullOrEmpty(h.Name) ? (String) h.Tag : h.Name;
                        var translated = BaseForm.Translator[name];
                        if (!translated.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        {
                            h.Text = translated;
                        }
                    }
                }
                else if (c is ToolStrip)
                {
                    foreach (ToolStripItem tsi in ((ToolStrip) c).Items)
                    {
                        var name = tsi.Name;
                        var translated = BaseForm.Translator[name];
                        if (!translated.StartsWith(BaseForm.Translator.InvalidLanguageString))
                        {
                            tsi.Text = translated;
                        }
                    }
                }

                var controlName = c.Name;
                var translation = BaseForm.Translator[controlName];
                if (!translation.StartsWith(BaseForm.Translator.InvalidLanguageString))
                {
                    c.Text = translation;
                }
            }
        }
        return;
    }

    private void WindowLoad(object sender, EventArgs e)
    {
        BaseForm.Translator.PushContext("UpdateForm");
        TranslateForm(Controls);
        checkForUpdates();
    }

    private void checkForUpdates()
    {
        var getUrl = string.Format("http://{0}/updatesv2.php", BaseForm.RadeonProSite);
        var wc = new HttpDownloader();
        wc.SetUrl(getUrl);

        var doc = new XmlDocument();
        var success = false;

        try
        {
            // Any failure here is caught below and reported as a failed check. This includes a
            // network error, malformed XML, a missing value or size attribute, or no installed
            // checker having been set.
            var updatePackage = wc.DownloadString("GET");
            doc.LoadXml(updatePackage);

            foreach (XmlNode node in doc.SelectNodes("//updates/update/downloadurl"))
            {
                var location = node.Attributes["value"].Value;
                int size = 0;
                // An unparsable size leaves 0. Entries of size 0 are skipped, and so are those
                // whose file name without extension the installed checker already knows; for
                // example, /files/drv123.zip is matched as drv123.
                int.TryParse(node.Attributes["size"].Value, out size);
                if (size > 0 && !installedChecker.HasConfigEntry(Path.GetFileNameWithoutExtension(location)))
                {
                    var descr = string.Format("{0}|http://{1}{2}", size.ToString(), BaseForm.RadeonProSite,
                        location);
                    var item = new DriverItem(location, descr);
                    cbAvailableUpdates.Items.Add(item);
                }
            }

            success = true;
        }
        catch (Exception)
        {
        }

        // An unreachable site or any parse failure closes the dialog during Load, after the message.
        if (!success)
        {
            MessageBox.Show(this, BaseForm.Translator["UnableToDownloadUpdates"], "RadeonPro",
                MessageBoxButtons.OK);

            Close();
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// DownloadProc reads Location as "size|url". The total here comes from the part before the
    /// pipe, and an unparsable size counts as 0. For example, "1200|http://site/a.zip" and
    /// "800|http://site/b.zip" give totalSteps 2000.
    /// </summary>
    private void btnUpdate_Click(object sender, EventArgs e)
    {
        // itemCount and totalSteps are set before the worker starts, so the progress form sees
        // them when it loads.
        progressForm = new ProgressForm();
        progressForm.itemCount = cbAvailableUpdates.CheckedItems.Count;

        var size = 0;
        foreach (DriverItem item in cbAvailableUpdates.CheckedItems)
        {
            var elem = item.Location.Split('|');
            int temp = 0;
            int.TryParse(elem[0], out temp);
            size += temp;
        }

        progressForm.totalSteps = size;
        completedBytes = 0;

        GetParentForm().SetProgressState("Normal");
        // The worker is queued before ShowDialog, but DownloadProc first waits for loadedEvent, so
        // no progress is reported to a form that is not yet shown. ShowDialog blocks until the
        // worker closes the progress form.
        ThreadPool.QueueUserWorkItem(DownloadProc);
        progressForm.ShowDialog(this);
        progressForm.Dispose();
    }

    private void DownloadProc(object state)
    {
        progressForm.loadedEvent.WaitOne();
        var canceled = false;
        DialogResult result;

        var output = string.Empty;

        foreach (DriverItem item in cbAvailableUpdates.CheckedItems)
        {
            var elem = item.Location.Split('|');
            var file = elem[1];

            var updateDir = Path.Combine(BaseForm.RadeonProLocalData, "Updates");

            var fileName = Path.GetFileName(file.Substring(file.LastIndexOf('/') + 1));
            var target = Path.Combine(updateDir, fileName);
            // Names that resolve outside the Updates folder, such as "..", stop the run before
            // anything is written.
            if (string.IsNullOrEmpty(fileName) || !IsInsideFolder(updateDir, target))
            {
                output = string.Empty;
                canceled = true;
                break;
            }

            output = target;

            downloader = new HttpDownloader();
            downloader.SetUrl(file);
            downloader.AddDownloadCallBack(DownloadCallBackProc);
            // DownloadFile returns the bytes written, or -1 on failure, which this loop treats
            // like a user cancel.
            var size = downloader.DownloadFile("GET", output);

            if (progressForm.cancelEvent.WaitOne(0) || size == -1)
            {
                canceled = true;
                break;
            }

            // For example, after a 1200-byte file, a callback for the next file at 300 bytes
            // reports 1500.
            completedBytes += size;
        }

        if (canceled)
        {
            // The progress form is closed on its own thread. A failed file, not cancelled by the
            // user, first acts as its Cancel button, so a second Close ends it before the failure
            // message.
            var failed = !progressForm.cancelEvent.WaitOne(0);
            progressForm.continueEvent.Set();
            progressForm.Invoke(new MethodInvoker(progressForm.Close));
            if (failed)
            {
                progressForm.Invoke(new MethodInvoker(progressForm.Close));
                Invoke(new MethodInvoker(delegate
                {
                    MessageBox.Show(this, BaseForm.Translator["UnableToDownloadUpdates"], "RadeonPro",
                        MessageBoxButtons.OK);
                }));
            }

            // Only the file being downloaded when the run stopped is removed, and files finished
            // earlier stay in the Updates folder. A run stopped by a bad name has an empty output,
            // so nothing is deleted.
            if (!(string.IsNullOrEmpty(output)) && File.Exists(output))
            {
                try
                {
                    File.Delete(output);
                }
                catch (Exception)
                {
                }
            }

            result = DialogResult.Cancel;
        }
        else
        {
            // A -1 step tells the progress form to move into the extraction phase. continueEvent
            // lets it proceed, and this thread waits until finishedEvent is set.
            progressForm.ReportProgress(BaseForm.Translator["ExtractingFiles"], -1, -1);
            progressForm.continueEvent.Set();

            while (true)
            {
                try
                {
                    if (progressForm.finishedEvent.WaitOne(10, false))
                    {
                        break;
                    }
                }
                catch (ObjectDisposedException)
                {
                    // The progress form closes its events as soon as it has set finishedEvent.
                    break;
                }
            }

            result = DialogResult.OK;
        }

        // This runs on a pool thread, so the dialog takes its result and closes on its own thread.
        Invoke(new MethodInvoker(delegate
        {
            DialogResult = result;
            Close();
        }));
    }

    /// <summary>
    /// The base gets exactly one trailing separator. With base C:\data\Updates the prefix is
    /// C:\data\Updates\, so C:\data\Updates\x.zip passes and C:\data\Updates2\x.zip does not. The
    /// comparison ignores case.
    /// </summary>
    private static bool IsInsideFolder(string baseDir, string path)
    {
        var basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            + Path.DirectorySeparatorChar;
        var fullPath = Path.GetFullPath(path);
        return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    private void DownloadCallBackProc(string downloadStat, int size)
    {
        // Calls from the download thread are re-sent through Invoke, which blocks that thread
        // until the progress step has run on the UI thread.
        if (InvokeRequired)
        {
            Invoke(new HttpDownloader.DownloadFileProc(DownloadCallBackProc), new object[] {downloadStat, size});
            return;
        }

        // After a cancel, no progress is reported and the downloader's Trigger is set instead.
        // DownloadProc sees the cancel once DownloadFile returns.
        if (progressForm.cancelEvent.WaitOne(0))
        {
            downloader.Trigger.Set();
            return;
        }

        // The progress form returns a percentage, which is mirrored to the parent form's taskbar
        // progress.
        var durationPercentage = progressForm.ReportProgress(downloadStat, progressBase,
            completedBytes + size);
        GetParentForm().SetProgressValue(durationPercentage);
    }

    #endregion
}
