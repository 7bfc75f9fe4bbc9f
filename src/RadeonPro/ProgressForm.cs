/*
 * A modal progress dialog that a worker thread drives through ReportProgress, with both sides
 * coordinating through four ManualResetEvents. The caller sets totalSteps and itemCount before
 * showing it, and Load translates the controls, sets the bar maximum and signals loadedEvent.
 * Progress calls are marshalled to the UI thread and summed across items into one bar. A call with
 * index and value both -1 turns the button from Cancel into Close. The button's Tag and the closed
 * flag decide whether a click or close request cancels the work, waits for continueEvent, or lets
 * the form close and release the events.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace RadeonPro
{
  public sealed class ProgressForm : Form
  {
    private IContainer components;
    private Label statusLabel;
    private ProgressBar progressBar1;
    private Button closeBtn;
    /// <summary>
    /// The caller sets these before the form loads: the bar's starting maximum and the item total
    /// shown in the status text.
    /// </summary>
    public int totalSteps;
    public int itemCount;

    /// <summary>
    /// Index of the item reported last. It starts at -1 so that the first report counts as a new
    /// item.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Sum of the last values of all earlier items, used as the offset for the current item.
    /// </summary>
    private int percentBase;
    private int prevValue;
    /// <summary>
    /// Set once the button has acted; only after that does OnClosing let the form close.
    /// </summary>
    private bool closed;

    /// <summary>
    /// Set at the end of Load, so a worker can wait on it before reporting.
    /// </summary>
    public ManualResetEvent loadedEvent;

    /// <summary>
    /// Cancelling sets cancelEvent and continueEvent. The Close path waits for continueEvent and
    /// then sets finishedEvent.
    /// </summary>
    public ManualResetEvent cancelEvent;
    public ManualResetEvent continueEvent;
    public ManualResetEvent finishedEvent;

    public ProgressForm()
    {
      InitializeComponent();

      this.loadedEvent = new ManualResetEvent(false);
      this.cancelEvent = new ManualResetEvent(false);
      this.continueEvent = new ManualResetEvent(false);
      this.finishedEvent = new ManualResetEvent(false);

      this.currentIndex = -1;
      this.percentBase = 0;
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
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
      this.statusLabel = new System.Windows.Forms.Label();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.closeBtn = new System.Windows.Forms.Button();
      this.SuspendLayout();
      this.statusLabel.Location = new System.Drawing.Point(13, 13);
      this.statusLabel.Name = Strings.Dummy;
      this.statusLabel.Size = new System.Drawing.Size(456, 23);
      this.statusLabel.TabIndex = 0;
      this.statusLabel.Text = Strings.SomeOperationInProgress;

      this.progressBar1.Location = new System.Drawing.Point(16, 53);
      this.progressBar1.Name = Strings.Dummy;
      this.progressBar1.Size = new System.Drawing.Size(453, 23);
      this.progressBar1.TabIndex = 1;

      this.closeBtn.Location = new System.Drawing.Point(177, 95);
      this.closeBtn.Name = Strings.Dummy;
      this.closeBtn.Size = new System.Drawing.Size(128, 23);
      this.closeBtn.TabIndex = 2;
      this.closeBtn.Text = Strings.Cancel;
      this.closeBtn.UseVisualStyleBackColor = true;
      this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(481, 127);
      this.Controls.Add(this.closeBtn);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.statusLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject(Strings.Dummy)));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = Strings.Dummy;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = Strings.RadeonProSettings;
      this.Load += new System.EventHandler(this.Progress_Load);
      this.ResumeLayout(false);
    }

    #region Form coordination

    /// <summary>
    /// Applies the current translation to the given controls.
    /// </summary>
    private void SetLanguage(Control.ControlCollection controls)
    {
      foreach (Control control in controls)
      {
        if (control != null)
        {
          // Containers pass the call down to their children and keep their own text, except a
          // GroupBox, whose caption is also translated below.
          if (control is Panel || control is SplitContainer || control is SplitterPanel || control is GroupBox)
          {
            SetLanguage(control.Controls);
            if (!(control is GroupBox))
            {
              continue;
            }
          }
          else if (control is TabControl)
          {
            TabControl tabs = (TabControl)control;

            foreach (TabPage page in tabs.TabPages)
            {
              string translated = RadeonPro.BaseForm.Translator[page.Name];
              if (!translated.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString))
              {
                page.Text = translated;
              }

              SetLanguage(page.Controls);
            }
          }
          else if (control is ListView)
          {
            ListView listView = (ListView)control;

            foreach (ColumnHeader column in listView.Columns)
            {
              // A column without a Name uses its Tag as the translation key.
              string columnName = string.IsNullOrEmpty(column.Name) ? (string)column.Tag : column.Name;
              string translated = RadeonPro.BaseForm.Translator[columnName];
              if (!translated.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString))
              {
                column.Text = translated;
              }
            }
          }
          else if (control is ToolStrip)
          {
            ToolStrip toolStrip = (ToolStrip)control;

            foreach (ToolStripItem item in toolStrip.Items)
            {
              string itemName = item.Name;
              string translated = RadeonPro.BaseForm.Translator[itemName];
              if (!translated.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString))
              {
                item.Text = translated;
              }
            }
          }

          string controlName = control.Name;
          string controlText = RadeonPro.BaseForm.Translator[controlName];
          // A result that starts with the invalid-language marker is ignored, so the control keeps
          // its designer text.
          if (!controlText.StartsWith(RadeonPro.BaseForm.Translator.InvalidLanguageString))
          {
            control.Text = controlText;
          }
        }
      }
    }

    /// <summary>
    /// Fires when form is loaded.
    /// </summary>
    private void Progress_Load(object sender, EventArgs eventArgs)
    {
      // The context pushed here is popped in OnClosed.
      RadeonPro.BaseForm.Translator.PushContext(Languages.SimplifiedChinese.ToString());
      this.SetLanguage(this.Controls);

      if (this.progressBar1.Style == ProgressBarStyle.Marquee)
      {
        this.progressBar1.Maximum = this.totalSteps;
        this.progressBar1.MarqueeAnimationSpeed = 20;
      }
      else
      {
        this.progressBar1.Maximum = this.totalSteps;
      }
      this.loadedEvent.Set();
    }

    protected override void OnClosing(CancelEventArgs eventArgs)
    {
      // Once closed is set, the events are released and the close goes ahead.
      if (this.closed)
      {
        this.loadedEvent.Close();
        this.cancelEvent.Close();
        this.continueEvent.Close();
        this.finishedEvent.Close();

        base.OnClosing(eventArgs);
      }
      else
      {
        // Any other close request, such as the title-bar button, acts like pressing Cancel unless
        // the button already reads Close. Either way the form stays open.
        if (this.closeBtn.Tag == null || (int)this.closeBtn.Tag != 1)
        {
          this.closeBtn_Click(this, EventArgs.Empty);
        }

        eventArgs.Cancel = true;
      }
    }

    protected override void OnClosed(EventArgs eventArgs)
    {
      base.OnClosed(eventArgs);
      RadeonPro.BaseForm.Translator.PopContext();
    }

    #endregion Form coordination
    #region Private methods
    public int ReportProgress(string status, int currentIndex, int newValue)
    {
      // A worker thread is marshalled onto the UI thread through a blocking Invoke, which also
      // passes back the percentage.
      if (this.InvokeRequired)
      {
        return (int)this.Invoke(new ProgressForm.ProgressCallback(this.UpdateProgressInternal), new object[]
        {
                status,
                currentIndex,
                newValue
        });
      }
      else
      {
        return this.UpdateProgressInternal(status, currentIndex, newValue);
      }
    }

    private int UpdateProgressInternal(string status, int currentIndex, int newValue)
    {
      // Both arguments set to -1 mark completion: the bar is filled and the button becomes Close,
      // tagged 1.
      if (currentIndex == -1 && newValue == -1)
      {
        this.statusLabel.Text = status;

        this.closeBtn.Text = RadeonPro.BaseForm.Translator[Strings.Close];
        this.closeBtn.Tag = 1;

        this.progressBar1.Value = this.progressBar1.Maximum;
        this.progressBar1.Style = ProgressBarStyle.Continuous;
      }
      else
      {
        this.statusLabel.Text = string.Format("{0} [{1}] ({2} / {3})", new object[]
        {
                    RadeonPro.BaseForm.Translator[Strings.SettingUp],
                    status,
                    currentIndex + 1,
                    this.itemCount
        });

        // Values are relative to each item, so the previous item's last value is added to the base
        // when the index changes. For item 0 reporting 50 then 100, and item 1 reporting 30, the
        // bar shows 50, 100, then 130.
        if (currentIndex != this.currentIndex)
        {
          this.percentBase += this.prevValue;
          this.currentIndex = currentIndex;
        }
        int barValue = this.percentBase + newValue;
        // The maximum is raised instead, because a Value above Maximum throws.
        if (barValue > this.progressBar1.Maximum)
        {
          this.progressBar1.Maximum = barValue;
        }
        this.progressBar1.Value = barValue;
        this.prevValue = newValue;
      }
      // DoEvents lets pending clicks, such as Cancel, be handled between reports.
      System.Windows.Forms.Application.DoEvents();

      // Returns the bar's fill in percent, rounded by Convert.ToInt32, so 130 of 200 gives 65. A
      // zero maximum returns 0 rather than dividing by zero.
      if (progressBar1.Maximum != 0)
      {
        return System.Convert.ToInt32(Convert.ToDecimal(this.progressBar1.Value) / Convert.ToDecimal(this.progressBar1.Maximum) * 100);
      }
      else
      {
        return 0;
      }
    }

    private void closeBtn_Click(object sender, EventArgs e)
    {
      // In the Close state the UI thread blocks until continueEvent is set, then signals
      // finishedEvent and closes the dialog.
      if (this.closeBtn.Tag != null && (int)this.closeBtn.Tag == 1)
      {
        this.closed = true;
        this.continueEvent.WaitOne();
        this.finishedEvent.Set();
        // Set last: the form may close, and release the events, as soon as it has a result.
        this.DialogResult = DialogResult.OK;
      }
      else
      {
        // Cancel also sets continueEvent, so a later wait on it does not block. It then disables
        // the button and signals the worker through cancelEvent.
        this.closed = true;
        this.continueEvent.Set();
        this.closeBtn.Enabled = false;
        this.cancelEvent.Set();
      }
    }

    /// <summary>
    /// Signature used to invoke UpdateProgressInternal on the UI thread.
    /// </summary>
    private delegate int ProgressCallback(string status, int currentIndex, int newValue);
    #endregion
  }
}
