/*
 * Child dialogs of the main window. DeviceInfoForm shows a read-only report and converts its line
 * endings so that the text box breaks lines. SettingsForm fills a two-column grid with every name
 * in RPConfig and its current value. On OK it writes back only the values that differ from the
 * store.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RadeonPro
{
    /// <summary>
    /// A dialog that the main window opens and closes.
    /// </summary>
    public class ChildDialog : Form
    {
    }

    /// <summary>
    /// Shows the card's information text.
    /// </summary>
    public class DeviceInfoForm : ChildDialog
    {
        private TextBox text_report;

        public DeviceInfoForm()
        {
            text_report = new TextBox();
            text_report.Dock = DockStyle.Fill;
            text_report.Multiline = true;
            text_report.ReadOnly = true;
            text_report.ScrollBars = ScrollBars.Both;
            text_report.Name = "text_report";
            ClientSize = new Size(480, 360);
            Controls.Add(text_report);
            StartPosition = FormStartPosition.CenterParent;
        }

        public string ReportText { get { return text_report.Text; } }

        public void SetReportText(string text)
        {
            // "\r\n" is turned into "\n" first so it is not doubled. For example "a\r\nb\nc"
            // becomes "a\nb\nc", then every "\n" becomes Environment.NewLine.
            text_report.Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }
    }

    /// <summary>
    /// Edits the values of the settings store.
    /// </summary>
    public class SettingsForm : ChildDialog
    {
        private DataGridView data_settings;
        private Button button_ok;
        private Button button_cancel;

        public SettingsForm()
        {
            data_settings = new DataGridView();
            data_settings.Name = "data_settings";
            data_settings.Dock = DockStyle.Top;
            data_settings.Height = 260;
            data_settings.ColumnCount = 2;
            // Names cannot be edited; only the value column is editable.
            data_settings.Columns[0].ReadOnly = true;
            data_settings.AllowUserToAddRows = false;
            data_settings.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // An empty string default makes GetConfigValue return the stored string unchanged,
            // even for values saved from ints.
            foreach (string name in RPConfig.Names)
                data_settings.Rows.Add(name, Convert.ToString(RPConfig.GetConfigValue(name, string.Empty)));
            button_ok = new Button();
            button_ok.Name = "button_ok";
            button_ok.Text = BaseForm.Translator[L._OK];
            button_ok.Location = new Point(300, 270);
            // Click runs before the form closes with OK, so the edits are saved by the time
            // ShowDialog returns.
            button_ok.DialogResult = DialogResult.OK;
            button_ok.Click += new EventHandler(button_ok_Click);
            button_cancel = new Button();
            button_cancel.Name = "button_cancel";
            button_cancel.Text = BaseForm.Translator[L._Cancel];
            button_cancel.Location = new Point(390, 270);
            button_cancel.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(480, 300);
            Controls.AddRange(new Control[] { data_settings, button_ok, button_cancel });
            AcceptButton = button_ok;
            CancelButton = button_cancel;
            StartPosition = FormStartPosition.CenterParent;
            Text = Strings.RadeonProSettings;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in data_settings.Rows)
            {
                string name = (string)row.Cells[0].Value;
                string value = Convert.ToString(row.Cells[1].Value);
                // Each SetConfigValue rewrites the whole file, so unchanged rows are skipped.
                if (value != Convert.ToString(RPConfig.GetConfigValue(name, string.Empty)))
                    RPConfig.SetConfigValue(name, value);
            }
        }
    }
}
