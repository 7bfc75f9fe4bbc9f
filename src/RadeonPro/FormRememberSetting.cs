namespace RadeonPro
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Confirmation dialog. When a registry key is given, ticking "Remember" and giving an accepted
  /// answer stores 1 under that key, and callers can check that key to skip the dialog.
  /// </summary>
  public class FormRememberSetting : Form
  {
    /// <summary>
    /// Creates an instance of the form and sets the default button and icon
    /// </summary>
    public FormRememberSetting()
    {
      InitializeComponent();
      // Focus goes to No unless a caller sets DefaultButton to Yes before the form loads, because
      // Load reads it only once.
      DefaultButton = DialogResult.No;
      FormIcon = FormRememberSettingIcon.Question;
    }

    /// <summary>
    /// Disposes any remaining resources associated with this object
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer stuff

    private IContainer components;
    private PictureBox picture_icon;
    private Label label_text;
    private CheckBox check_remember;
    private Button button_yes;
    private Button button_no;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRememberSetting));
      this.picture_icon = new System.Windows.Forms.PictureBox();
      this.label_text = new System.Windows.Forms.Label();
      this.check_remember = new System.Windows.Forms.CheckBox();
      this.button_yes = new System.Windows.Forms.Button();
      this.button_no = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.picture_icon)).BeginInit();
      this.SuspendLayout();
      // 
      // picture_icon
      // 
      this.picture_icon.Location = new System.Drawing.Point(9, 9);
      this.picture_icon.Name = "picture_icon";
      this.picture_icon.Size = new System.Drawing.Size(32, 32);
      this.picture_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.picture_icon.TabIndex = 0;
      this.picture_icon.TabStop = false;
      //
      // label_text
      // 
      this.label_text.Location = new System.Drawing.Point(51, 12);
      this.label_text.Name = "label_text";
      this.label_text.Size = new System.Drawing.Size(455, 106);
      this.label_text.TabIndex = 1;
      // 
      // check_remember
      // 
      this.check_remember.AutoSize = true;
      this.check_remember.Location = new System.Drawing.Point(54, 141);
      this.check_remember.Name = "check_remember";
      this.check_remember.Size = new System.Drawing.Size(72, 17);
      this.check_remember.TabIndex = 2;
      this.check_remember.Text = "Remember";
      this.check_remember.UseVisualStyleBackColor = true;
      // 
      // button_yes
      // 
      this.button_yes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.button_yes.Location = new System.Drawing.Point(74, 195);
      this.button_yes.Name = "button_yes";
      this.button_yes.Size = new System.Drawing.Size(125, 23);
      this.button_yes.TabIndex = 3;
      this.button_yes.Text = "Yes";
      this.button_yes.UseVisualStyleBackColor = true;
      this.button_yes.Click += new System.EventHandler(button_yes_Click);
      // 
      // button_no
      // 
      this.button_no.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.button_no.DialogResult = DialogResult.Cancel;
      this.button_no.Location = new System.Drawing.Point(309, 195);
      this.button_no.Name = "button_no";
      this.button_no.Size = new System.Drawing.Size(125, 23);
      this.button_no.TabIndex = 4;
      this.button_no.Text = "No";
      this.button_no.UseVisualStyleBackColor = true;
      this.button_no.Click += new System.EventHandler(button_no_Click);
      // 
      // FormRememberSetting
      // 
      this.AcceptButton = this.button_yes;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.button_no;
      this.ClientSize = new System.Drawing.Size(518, 229);
      this.Controls.Add(this.button_no);
      this.Controls.Add(this.button_yes);
      this.Controls.Add(this.check_remember);
      this.Controls.Add(this.label_text);
      this.Controls.Add(this.picture_icon);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormRememberSetting";
      this.ShowIcon = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "FormRememberSetting";
      this.TopMost = true;
      Load += new System.EventHandler(FormRememberSetting_Load);
      ((System.ComponentModel.ISupportInitialize)(this.picture_icon)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// Button that gets the focus when the form is loaded
    /// </summary>
    public DialogResult DefaultButton;

    /// <summary>
    /// Gets or sets the text of the form
    /// </summary>
    public string FormText
    {
      get { return label_text.Text; }
      set { label_text.Text = value; }
    }

    /// <summary>
    /// Gets or sets the title of the form
    /// </summary>
    public string FormTitle
    {
      get { return Text; }
      set { Text = value; }
    }

    /// <summary>
    /// Gets or sets the text of the check box (Remember my decision)
    /// </summary>
    public string RememberText
    {
      get { return check_remember.Text; }
      set { check_remember.Text = value; }
    }

    /// <summary>
    /// Gets whether the check box is checked or not
    /// </summary>
    public bool RememberChecked
    {
      get { return check_remember.Checked; }
    }

    protected string RegistryKey_;

    /// <summary>
    /// Sets the registry entrance where "remember this setting"
    /// will be stored (if checked)
    /// </summary>
    public string RememberRegistryKey
    {
      get { return RegistryKey_; }
      set { RegistryKey_ = value; }
    }

    protected MessageBoxButtons Buttons_;
    /// <summary>
    /// Gets or sets the buttons that will appear
    /// </summary>
    public MessageBoxButtons Buttons
    {
      get { return Buttons_; }
      set
      {
        // Any value other than OK, OKCancel or YesNo is stored as YesNo, so the switch below only
        // ever sees these three.
        Buttons_ = value;

        // Some values are unvalid, cannot mix
        if (Buttons_ != MessageBoxButtons.OK &&
            Buttons_ != MessageBoxButtons.OKCancel &&
            Buttons_ != MessageBoxButtons.YesNo)
          Buttons_ = MessageBoxButtons.YesNo;

        switch (Buttons_)
        {
          case MessageBoxButtons.YesNo:
            // Captions are set only here. If Buttons is never assigned, the designer's Yes/No
            // captions stay.
            button_yes.Text = BaseForm.Translator[L._Yes];
            button_no.Text = BaseForm.Translator[L._No];
            break;
          case MessageBoxButtons.OK:
            button_yes.Text = BaseForm.Translator[L._OK];
            // With OK alone, button_yes acts as the only button.
            button_no.Visible = false;
            break;
          case MessageBoxButtons.OKCancel:
            button_yes.Text = BaseForm.Translator[L._OK];
            button_no.Text = BaseForm.Translator[L._Cancel];
            break;
        }
      }
    }

    private System.IO.Stream _iconStream;

    /// <summary>
    /// Gets or sets the icon that will appear in the left side
    /// of the form
    /// </summary>
    public FormRememberSettingIcon FormIcon;

    /// <summary>
    /// Loads the default settings
    /// </summary>
    private void FormRememberSetting_Load(Object sender, EventArgs e)
    {
      // Configure the checkbox visibility
      if (!String.IsNullOrEmpty(RegistryKey_))
      {
        // The stored value must unbox as int. A stored 1 ticks the box, and the default 0 leaves
        // it clear.
        Object settingObject = RegistrySettings.GetRegistryValue(RegistryKey_, 0);
        bool remember = (int)settingObject == 1;
        if (remember)
          check_remember.Checked = true;
      }
      else
        check_remember.Visible = false;

      // Configure default button
      if (DefaultButton == DialogResult.Yes)
        button_yes.Focus();
      else
        button_no.Focus();

      // Configure the icon
      String iconName = String.Empty;
      // Question, the default icon, matches no case, so iconName stays empty.
      switch (FormIcon)
      {
        case FormRememberSettingIcon.Asterisk:
        case FormRememberSettingIcon.Warning:
          iconName = "shield-warning";
          break;
        case FormRememberSettingIcon.Elevation:
          iconName = "shield-warning";
          break;
        case FormRememberSettingIcon.Error:
        case FormRememberSettingIcon.Stop:
          iconName = "shield-error";
          break;
        case FormRememberSettingIcon.Information:
          iconName = "shield-information";
          break;
      }

      // The stream is kept in a field and closed only in OnClosing, because an image made with
      // Image.FromStream needs its stream open while it is used.
      _iconStream = BaseForm.GetEmbeddedFile(@"Resources\Icons\32x32\" + iconName + @".png");
      if (_iconStream != null)
      {
        picture_icon.Image = Image.FromStream(_iconStream);
        picture_icon.Size = new Size(32, 32);
      }
    }

    /// <summary>
    /// Confirms the result based on the selected buttons and the
    /// pressed button.
    /// </summary>
    /// <returns>
    /// Returns true if the result of the form is acceptable.
    /// </returns>
    private bool ConfirmResult()
    {
      // Under OK every close counts as accepted, including the close box. Under YesNo only Yes
      // counts, and under OKCancel only OK.
      if (Buttons_ == MessageBoxButtons.OK ||
         (Buttons_ == MessageBoxButtons.YesNo && DialogResult == DialogResult.Yes) ||
         (Buttons_ == MessageBoxButtons.OKCancel && DialogResult == DialogResult.OK))
        return true;
      return false;
    }

    /// <summary>
    /// Close method. Saves the value of the setting if needed.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
      // Only save changes if user checked the Check Box,
      // if the registry key was given and if the user pressed
      // an acceptable button.
      if (!String.IsNullOrEmpty(RegistryKey_) &&
          check_remember.Checked &&
          ConfirmResult())
        RegistrySettings.SetRegistryValue(RegistryKey_, 1);

      if(_iconStream != null)
        _iconStream.Close();

      base.OnClosing(e);
    }

    private void button_yes_Click(Object sender, EventArgs e)
    {
      // OK and OKCancel both return OK, and YesNo returns Yes, so ConfirmResult accepts this
      // button.
      if(Buttons_ == MessageBoxButtons.OK)
        DialogResult = DialogResult.OK;
      else if (Buttons_ == MessageBoxButtons.OKCancel)
        DialogResult = DialogResult.OK;
      else if (Buttons_ == MessageBoxButtons.YesNo)
        DialogResult = DialogResult.Yes;
      Close();
    }

    /// <summary>
    /// Returns whether the decision was remembered in the registry.
    /// </summary>
    /// <returns>True if the remembered setting is set</returns>
    public bool CheckRememberedSetting()
    {
      // Whether Control key is pressed or not
      if((NativeMethods.GetAsyncKeyState(17) & 0x8000) != 0)
        return false;
      
      // Reached only while Control is not held. Holding it ignores the stored decision so the user
      // can answer again.
      return CheckRememberedSetting(RegistryKey_);
    }

    /// <summary>
    /// Returns whether the decision was remembered in the registry.
    /// </summary>
    /// <param name="key">Registry key name where the setting is stored</param>
    /// <returns>True if the remembered setting is set</returns>
    public bool CheckRememberedSetting(String key)
    {
      // A missing value reads as 0, and only exactly 1 counts as remembered.
      Object settingObject = RegistrySettings.GetRegistryValue(key, 0);
      return (int)settingObject == 1;
    }

    private void button_no_Click(Object sender, EventArgs e)
    {
      if(Buttons_ == MessageBoxButtons.OKCancel)
        DialogResult = DialogResult.Cancel;
      Close();
    }
  }
}
