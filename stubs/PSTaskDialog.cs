// Stand-in for PSTaskDialog (a Vista task dialog wrapper): a plain modal WinForms dialog with the
// texts and the command buttons it is given; CommandButtonResult is the index of the chosen one.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PSTaskDialog
{
    public enum eTaskDialogButtons
    {
        None
    }

    public enum eSysIcons
    {
        Question
    }

    public static class cTaskDialog
    {
        /// <summary>
        /// Index of the command button chosen in the last dialog, -1 when it was closed without one.
        /// </summary>
        public static int CommandButtonResult { get; private set; }

        /// <summary>
        /// Command buttons are given as one string, separated by '|'.
        /// </summary>
        public static DialogResult ShowTaskDialogBox(IWin32Window owner, string title, string mainInstruction, string content,
            string expandedInfo, string footer, string verificationText, string radioButtons, string commandButtons,
            eTaskDialogButtons buttons, eSysIcons mainIcon, eSysIcons footerIcon)
        {
            CommandButtonResult = -1;
            using (var form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                var panel = new FlowLayoutPanel();
                panel.FlowDirection = FlowDirection.TopDown;
                panel.AutoSize = true;
                panel.Padding = new Padding(10);
                form.Controls.Add(panel);

                var icon = new PictureBox();
                icon.Image = SystemIcons.Question.ToBitmap();
                icon.SizeMode = PictureBoxSizeMode.AutoSize;
                panel.Controls.Add(icon);

                AddText(panel, mainInstruction, new Font(form.Font, FontStyle.Bold));
                AddText(panel, content, null);
                AddText(panel, expandedInfo, null);

                if (!string.IsNullOrEmpty(commandButtons))
                {
                    string[] names = commandButtons.Split('|');
                    for (int i = 0; i < names.Length; i++)
                    {
                        var button = new Button();
                        button.Text = names[i];
                        button.Tag = i;
                        button.AutoSize = true;
                        button.MinimumSize = new Size(200, 0);
                        button.Click += delegate(object sender, EventArgs e)
                        {
                            CommandButtonResult = (int)((Button)sender).Tag;
                            form.DialogResult = DialogResult.OK;
                        };
                        panel.Controls.Add(button);
                    }
                }

                // This stub shows only the texts and the command buttons. It ignores
                // verificationText, radioButtons, buttons and footerIcon, unlike PSTaskDialog,
                // which shows a verification checkbox, radio buttons, the chosen standard buttons
                // and the footer icon.
                AddText(panel, footer, null);
                return form.ShowDialog(owner);
            }
        }

        private static void AddText(Control panel, string text, Font font)
        {
            if (string.IsNullOrEmpty(text))
                return;
            var label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.MaximumSize = new Size(400, 0);
            if (font != null)
                label.Font = font;
            panel.Controls.Add(label);
        }
    }
}
