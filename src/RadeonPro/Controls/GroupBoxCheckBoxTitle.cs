/*
 * A group box with a check box drawn as its title. The box forwards the check box's changes as
 * TitleCheckedChanged unless Updating is set. It hides Enabled so that disabling the group greys
 * out every child except the title. It paints its own etched frame, placed behind the middle of
 * the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RadeonPro.Controls
{
    /// <summary>
    /// A group box whose title is a check box. Enabled switches the group's other controls only,
    /// so the title stays clickable; while Updating is set, TitleCheckedChanged is not raised.
    /// </summary>
    public class GroupBoxCheckBoxTitle : GroupBox
    {
        private readonly CheckBox _title = new CheckBox();
        private bool _updating;
        /// <summary>
        /// Held here because the hiding Enabled property never changes the base control's Enabled,
        /// which keeps the title usable.
        /// </summary>
        private bool _enabled = true;

        public event EventHandler TitleCheckedChanged;

        public GroupBoxCheckBoxTitle()
        {
            _title.AutoSize = true;
            _title.Location = new Point(6, 0);
            _title.CheckedChanged += new EventHandler(OnTitleCheckedChanged);
            Controls.Add(_title);
        }

        public bool Checked { get { return _title.Checked; } set { _title.Checked = value; } }
        public bool Updating { get { return _updating; } set { _updating = value; } }

        public override string Text { get { return _title.Text; } set { _title.Text = value; } }

        /// <summary>
        /// Declared with 'new', so code that reaches this control through a Control or GroupBox
        /// reference gets the base Enabled instead.
        /// </summary>
        public new bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                foreach (Control c in Controls)
                    if (c != _title)
                        c.Enabled = value;
            }
        }

        void OnTitleCheckedChanged(object sender, EventArgs e)
        {
            // Code can set Updating, change Checked, then clear Updating, and the handlers will
            // not react to that change.
            if (!_updating && TitleCheckedChanged != null)
                TitleCheckedChanged(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The frame starts at half the title's height, so the title sits across the top edge;
            // the base painting is not called.
            int top = _title.Height / 2;
            ControlPaint.DrawBorder3D(e.Graphics, 0, top, Width, Height - top, Border3DStyle.Etched);
        }
    }
}
