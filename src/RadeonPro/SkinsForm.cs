/*
 * Fills a list of skins when the form loads and reports the chosen zip path after it closes, so
 * InstallPath, RadeonProLocalData and CurrentSkin must be set before the form is shown. The list
 * is built in a fixed order: the Default entry with an empty path, then the install folder's
 * skins, then the local data folder's skins. The caller reads DialogResult to tell OK from Retry
 * or Cancel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace RadeonPro
{
    /// <summary>
    /// Picks the skin: the default look, the skins shipped in the install folder's skins folder
    /// and the ones CheckSkins downloaded into the local data folder, named as skins.xml names
    /// them. OK switches skin, Retry asks for a program update.
    /// </summary>
    public class SkinsForm : Form
    {
        public string InstallPath;
        public string RadeonProLocalData;
        public string CurrentSkin;

        private ListBox list_skins;
        private Button button_ok;
        private Button button_cancel;
        private Button button_update;

        public SkinsForm(BaseForm owner)
        {
            InitializeComponent();
            // The owner is dereferenced, so a null owner throws.
            this.Icon = owner.Icon;
        }

        /// <summary>
        /// The selected skin's zip file, or an empty string for the default look.
        /// </summary>
        public string GetSkinPath()
        {
            // With no selection the cast gives null and the result is the same empty string as for
            // Default.
            NamedEntry entry = list_skins.SelectedItem as NamedEntry;
            return entry != null ? entry.Description : string.Empty;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            XmlDocument names = new XmlDocument();
            names.XmlResolver = null;

            // A null local data folder makes this the relative path "skins.xml", which resolves
            // against the current directory.
            string listPath = Path.Combine(RadeonProLocalData ?? string.Empty, "skins.xml");
            if (File.Exists(listPath))
            {
                // If the list file is missing, names stays an empty document, so every skin keeps
                // its file name.
                names.Load(listPath);
            }

            list_skins.Items.Add(new NamedEntry("Default", string.Empty));
            AddSkins(names, Path.Combine(InstallPath ?? string.Empty, "skins"));
            AddSkins(names, RadeonProLocalData);

            list_skins.SelectedIndex = 0;
            foreach (NamedEntry entry in list_skins.Items)
            {
                // The comparison ignores case and the loop does not stop at a match, so the last
                // matching entry wins. A null CurrentSkin matches Default, and with no match
                // Default stays selected.
                if (string.Compare(entry.Description, CurrentSkin ?? string.Empty, true) == 0)
                {
                    list_skins.SelectedItem = entry;
                }
            }
        }

        private void AddSkins(XmlDocument names, string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(folder, "*.zip"))
            {
                string id = Path.GetFileNameWithoutExtension(file);
                string name = id;

                foreach (XmlElement skin in names.SelectNodes("/esp/skins/skin"))
                {
                    // The last matching skin element with a non-empty name wins. For example,
                    // dark.zip with id "dark" and name "Dark Blue" is listed as "Dark Blue".
                    if (skin.GetAttribute("id") == id && skin.GetAttribute("name").Length > 0)
                    {
                        name = skin.GetAttribute("name");
                    }
                }

                list_skins.Items.Add(new NamedEntry(name, file));
            }
        }

        private void InitializeComponent()
        {
            this.list_skins = new ListBox();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.button_update = new Button();
            this.SuspendLayout();

            this.list_skins.Location = new Point(12, 12);
            this.list_skins.Name = "list_skins";
            this.list_skins.Size = new Size(300, 186);
            this.list_skins.TabIndex = 0;

            this.button_update.DialogResult = DialogResult.Retry;
            this.button_update.Location = new Point(12, 210);
            this.button_update.Name = "button_update";
            this.button_update.Size = new Size(110, 23);
            this.button_update.TabIndex = 1;
            this.button_update.Text = "Update RadeonPro";
            this.button_update.UseVisualStyleBackColor = true;

            this.button_ok.DialogResult = DialogResult.OK;
            this.button_ok.Location = new Point(156, 210);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;

            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(237, 210);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(324, 245);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_update);
            this.Controls.Add(this.list_skins);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkinsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "RadeonPro Skins";
            this.ResumeLayout(false);
        }
    }
}
