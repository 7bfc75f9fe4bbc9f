using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace RadeonPro
{
    /// <summary>
    /// Translation tool: lists every caption of the main window with its translation in one
    /// language from BaseForm.Translator, and saves the edited translations into the translator's
    /// document and to Localization.xml in the local data folder.
    /// </summary>
    public sealed class FormLocalizer : Form
    {
        private BaseForm _owner;
        private string _language;
        private DataGridView grid;
        private DataGridViewTextBoxColumn columnId;
        private DataGridViewTextBoxColumn columnOriginal;
        private DataGridViewTextBoxColumn columnTranslation;
        private Button buttonSave;
        private Button buttonClose;

        public FormLocalizer(BaseForm owner)
        {
            _owner = owner;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            grid = new DataGridView();
            columnId = new DataGridViewTextBoxColumn();
            columnOriginal = new DataGridViewTextBoxColumn();
            columnTranslation = new DataGridViewTextBoxColumn();
            buttonSave = new Button();
            buttonClose = new Button();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            SuspendLayout();

            columnId.Name = "columnId";
            columnId.HeaderText = "Id";
            columnId.ReadOnly = true;
            columnOriginal.Name = "columnOriginal";
            columnOriginal.HeaderText = "Original";
            columnOriginal.ReadOnly = true;
            columnTranslation.Name = "columnTranslation";
            columnTranslation.HeaderText = "Translation";
            columnTranslation.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.Columns.AddRange(new DataGridViewColumn[] { columnId, columnOriginal, columnTranslation });
            grid.Location = new System.Drawing.Point(12, 12);
            grid.Name = "grid";
            grid.RowHeadersVisible = false;
            grid.Size = new System.Drawing.Size(560, 380);
            grid.TabIndex = 0;

            buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSave.Location = new System.Drawing.Point(416, 402);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new System.Drawing.Size(75, 23);
            buttonSave.TabIndex = 1;
            buttonSave.Text = "Save";
            buttonSave.Click += new EventHandler(buttonSave_Click);

            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.Location = new System.Drawing.Point(497, 402);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(75, 23);
            buttonClose.TabIndex = 2;
            buttonClose.Text = "Close";
            buttonClose.Click += new EventHandler(buttonClose_Click);

            ClientSize = new System.Drawing.Size(584, 437);
            Controls.Add(grid);
            Controls.Add(buttonSave);
            Controls.Add(buttonClose);
            Name = "FormLocalizer";
            StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// One row per caption id of the main window; the translation cell holds the stored text
        /// for the language, or is empty when there is none.
        /// </summary>
        public void PopulateTranslations(string language)
        {
            _language = language;
            Text = "Translation - " + language;
            grid.Rows.Clear();

            XmlDocument entries = _owner.GetLangFileEntries();
            XmlNode translation = GetTranslationNode(false);
            List<string> seen = new List<string>();
            foreach (XmlNode entry in entries.DocumentElement.ChildNodes)
            {
                string id = entry.Attributes[StringTable.Get(-1860771140)].Value;
                if (seen.Contains(id)) continue;
                seen.Add(id);

                string text = string.Empty;
                XmlNode key = translation == null ? null : translation.SelectSingleNode(string.Format("key[@id='{0}']", id));
                if (key != null && key.Attributes["val"] != null)
                    text = key.Attributes["val"].Value;

                grid.Rows.Add(id, entry.Attributes[StringTable.Get(-1860779075)].Value, text);
            }
        }

        /// <summary>
        /// Writes each row into the language's key elements; an emptied cell removes its key.
        /// </summary>
        private void SaveTranslations()
        {
            grid.EndEdit();
            XmlNode translation = GetTranslationNode(true);
            foreach (DataGridViewRow row in grid.Rows)
            {
                string id = (string)row.Cells[0].Value;
                string text = (string)row.Cells[2].Value ?? string.Empty;
                XmlNode key = translation.SelectSingleNode(string.Format("key[@id='{0}']", id));
                if (text.Length == 0)
                {
                    if (key != null) translation.RemoveChild(key);
                    continue;
                }
                if (key == null)
                {
                    key = translation.AppendChild(translation.OwnerDocument.CreateElement("key"));
                    key.Attributes.Append(translation.OwnerDocument.CreateAttribute("id")).Value = id;
                }
                if (key.Attributes["val"] == null)
                    key.Attributes.Append(translation.OwnerDocument.CreateAttribute("val"));
                key.Attributes["val"].Value = text;
            }
            translation.OwnerDocument.Save(Path.Combine(BaseForm.RadeonProLocalData, "Localization.xml"));
        }

        private XmlNode GetTranslationNode(bool create)
        {
            XmlDocument doc = BaseForm.Translator.GetDocument();
            XmlNode translation = doc.SelectSingleNode(string.Format("//Translation[@name='{0}']", _language));
            if (translation == null && create)
            {
                translation = doc.CreateElement("Translation");
                translation.Attributes.Append(doc.CreateAttribute("name")).Value = _language;
                if (doc.DocumentElement == null)
                    doc.AppendChild(translation);
                else
                    doc.DocumentElement.AppendChild(translation);
            }
            return translation;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveTranslations();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
