/*
 * Shows the change log: setUpdates fills one list row per element from UpdateHistory.GetUpdates,
 * with date, id and trimmed text. It can be called again, since it clears the list first.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace RadeonPro
{
    /// <summary>
    /// Lists the update history: date, version and text of each change-log entry.
    /// </summary>
    public class FormUpdates : Form
    {
        private ListView list_updates;
        private ColumnHeader column_date;
        private ColumnHeader column_version;
        private ColumnHeader column_text;
        private Button button_close;

        public FormUpdates()
        {
            InitializeComponent();
        }

        public void setUpdates(UpdateHistory history)
        {
            list_updates.Items.Clear();

            foreach (XmlElement entry in history.GetUpdates())
            {
                ListViewItem item = new ListViewItem(entry.GetAttribute("date"));
                item.SubItems.Add(entry.GetAttribute("id"));
                item.SubItems.Add(entry.InnerText.Trim());
                list_updates.Items.Add(item);
            }
        }

        /// <summary>
        /// The close button has DialogResult Cancel and is the CancelButton, so a click or Escape
        /// closes the form when it is shown as a dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.list_updates = new ListView();
            this.column_date = new ColumnHeader();
            this.column_version = new ColumnHeader();
            this.column_text = new ColumnHeader();
            this.button_close = new Button();
            this.SuspendLayout();

            this.column_date.Text = "Date";
            this.column_date.Width = 90;
            this.column_version.Text = "Version";
            this.column_version.Width = 80;
            this.column_text.Text = "Changes";
            this.column_text.Width = 380;

            this.list_updates.Columns.AddRange(new ColumnHeader[] { this.column_date, this.column_version, this.column_text });
            this.list_updates.FullRowSelect = true;
            this.list_updates.Location = new Point(12, 12);
            this.list_updates.Name = "list_updates";
            this.list_updates.Size = new Size(560, 300);
            this.list_updates.TabIndex = 0;
            this.list_updates.View = View.Details;

            this.button_close.DialogResult = DialogResult.Cancel;
            this.button_close.Location = new Point(472, 324);
            this.button_close.Name = "button_close";
            this.button_close.Size = new Size(100, 23);
            this.button_close.TabIndex = 1;
            this.button_close.Text = "Close";
            this.button_close.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_close;
            this.ClientSize = new Size(584, 359);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.list_updates);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdates";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "RadeonPro Updates";
            this.ResumeLayout(false);
        }
    }
}
