/*
 * Translation editor for one language. PopulateTranslations takes the caption ids and texts from
 * the owner window's entries and matches them against the e elements in the translator's document.
 * SaveTranslations writes the edited cells back into that document and saves it, holding all its
 * languages, to Localization.xml. _language set by PopulateTranslations picks which entries
 * FindEntry matches, so PopulateTranslations must run before Save.
 */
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
    /// document and to Localization.xml in the local data folder, which the next start loads.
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

            // The id and caption attributes are read by StringTable keys; only the id is used for
            // matching.
            XmlDocument entries = _owner.GetLangFileEntries();
            XmlDocument doc = BaseForm.Translator.GetDocument();
            List<string> seen = new List<string>();
            foreach (XmlNode entry in entries.DocumentElement.ChildNodes)
            {
                string id = entry.Attributes[StringTable.Get(-1860771140)].Value;
                // An id that appears more than once gets a single row, filled from its first
                // occurrence.
                if (seen.Contains(id)) continue;
                seen.Add(id);

                string text = string.Empty;
                XmlNode key = FindEntry(doc, id);
                if (key != null && key.Attributes["txt"] != null)
                    text = key.Attributes["txt"].Value.Replace("<l>", "\n").Replace("&lt;", "<");

                grid.Rows.Add(id, entry.Attributes[StringTable.Get(-1860779075)].Value, text);
            }
        }

        /// <summary>
        /// Writes each row as the language's entry that XmlTranslator reads (e with w, l and txt,
        /// line breaks as &lt;l&gt;); an emptied cell removes its entry.
        /// </summary>
        private void SaveTranslations()
        {
            // Commits the cell still being edited, so the text last typed is included.
            grid.EndEdit();
            XmlDocument doc = BaseForm.Translator.GetDocument();
            foreach (DataGridViewRow row in grid.Rows)
            {
                string id = (string)row.Cells[0].Value;
                // A null cell counts as empty and removes the entry.
                string text = row.Cells[2].Value as string ?? string.Empty;
                XmlNode key = FindEntry(doc, id);
                if (text.Length == 0)
                {
                    if (key != null) key.ParentNode.RemoveChild(key);
                    continue;
                }
                if (key == null)
                {
                    key = doc.DocumentElement.AppendChild(doc.CreateElement("e"));
                    key.Attributes.Append(doc.CreateAttribute("w")).Value = id;
                    key.Attributes.Append(doc.CreateAttribute("l")).Value = _language;
                }
                if (key.Attributes["txt"] == null)
                    key.Attributes.Append(doc.CreateAttribute("txt"));
                // "<" is escaped before line breaks become "<l>", so the inserted tags stay
                // literal. For example "a<b\r\nc" becomes "a&lt;b<l>c".
                key.Attributes["txt"].Value = text.Replace("\r\n", "\n").Replace("<", "&lt;").Replace("\n", "<l>");
            }
            // The whole translator document is saved, including other languages' entries, which
            // FindEntry leaves untouched.
            doc.Save(Path.Combine(BaseForm.RadeonProLocalData, "Localization.xml"));
        }

        private XmlNode FindEntry(XmlDocument doc, string id)
        {
            // Matches both w (the id) and l (the language), so each language has its own entry per
            // id.
            return doc.SelectSingleNode(string.Format("//e[@w='{0}'][@l='{1}']", id, _language));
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
