/*
 * Keeps a decimal cell's range, step, digits and grouping in fields and lends them to one nested
 * up-down editor. The grid builds that editor from EditType, and InitializeEditingControl copies
 * the settings onto it and loads the starting value. Text from the editor goes through parse and
 * then constrain, and stored values are shown through format. The setters that take a row index
 * store the value and then update the editor if it is open on that row.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// A decimal cell edited with an up-down box. Values are kept between Minimum and Maximum and
/// shown with DecimalPlaces digits, grouped when ThousandsSeparator is set.
/// </summary>
public sealed class NumericCell : DataGridViewTextBoxCell
{
    /// <summary>
    /// With these defaults the cell allows 0 to 100 in steps of 1, with no decimals and no
    /// grouping.
    /// </summary>
    private int decimalPlaces;
    private decimal increment = 1m;
    private decimal maximum = 100m;
    private decimal minimum;
    private bool thousandsSeparator;

    public NumericCell()
    {
    }

    public override Type EditType
    {
        get { return typeof(NumericEditingControl); }
    }

    public override Type ValueType
    {
        get { return typeof(decimal); }
    }

    /// <summary>
    /// A new row starts at the minimum, not at zero. With a minimum of 5, a new row shows 5.
    /// </summary>
    public override object DefaultNewRowValue
    {
        get { return this.minimum; }
    }

    public int getDecimalPlaces()
    {
        return this.decimalPlaces;
    }

    /// <summary>
    /// This overload only stores the value, so an editor that is already open keeps its old
    /// settings until the next InitializeEditingControl call.
    /// </summary>
    public void setDecimalPlaces(int value)
    {
        this.decimalPlaces = value;
    }

    public void setDecimalPlaces(int rowIndex, int value)
    {
        setDecimalPlaces(value);
        updateEditingControl(rowIndex);
    }

    public decimal getIncrement()
    {
        return this.increment;
    }

    public void setIncrement(decimal value)
    {
        this.increment = value;
    }

    public void setIncrement(int rowIndex, decimal value)
    {
        setIncrement(value);
        updateEditingControl(rowIndex);
    }

    public decimal getMaximum()
    {
        return this.maximum;
    }

    /// <summary>
    /// As with NumericUpDown, a maximum below the minimum lowers the minimum too.
    /// </summary>
    public void setMaximum(decimal value)
    {
        this.maximum = value;
        // The check runs after the assignment. Setting a maximum of 3 while the minimum is 5
        // leaves both at 3, so minimum ≤ maximum always holds.
        if (this.minimum > value)
        {
            this.minimum = value;
        }
    }

    public void setMaximum(int rowIndex, decimal value)
    {
        setMaximum(value);
        updateEditingControl(rowIndex);
    }

    public decimal getMinimum()
    {
        return this.minimum;
    }

    public void setMinimum(decimal value)
    {
        // This mirrors setMaximum. A minimum of 150 with a maximum of 100 raises the maximum to
        // 150.
        this.minimum = value;
        if (this.maximum < value)
        {
            this.maximum = value;
        }
    }

    public void setMinimum(int rowIndex, decimal value)
    {
        setMinimum(value);
        updateEditingControl(rowIndex);
    }

    public bool getThousandsSeparator()
    {
        return this.thousandsSeparator;
    }

    public void setThousandsSeparator(bool value)
    {
        this.thousandsSeparator = value;
    }

    public void setThousandsSeparator(int rowIndex, bool value)
    {
        setThousandsSeparator(value);
        updateEditingControl(rowIndex);
    }

    public override object Clone()
    {
        // The private settings are copied by hand so that a cloned cell keeps the same range and
        // format as this one.
        NumericCell cell = (NumericCell)base.Clone();
        cell.decimalPlaces = this.decimalPlaces;
        cell.increment = this.increment;
        cell.maximum = this.maximum;
        cell.minimum = this.minimum;
        cell.thousandsSeparator = this.thousandsSeparator;
        return cell;
    }

    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
        NumericEditingControl editor = this.DataGridView.EditingControl as NumericEditingControl;
        // The text box cell's own set-up would put a text box editor in place of this one.
        if (editor == null)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            return;
        }
        // The bounds are set before Value so that the constrained value falls inside the editor's
        // range.
        applyTo(editor);
        string text = initialFormattedValue as string;
        // Empty or missing text starts the editor at the minimum. Other text is parsed and
        // clamped, so "250" with a maximum of 100 opens as 100.
        editor.Value = constrain(string.IsNullOrEmpty(text) ? this.minimum : parse(text));
    }

    /// <summary>
    /// Typed text is read as a number, then brought inside the range and rounded to the shown
    /// digits; text that is not a number throws, which the grid reports as a data error.
    /// </summary>
    public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
    {
        return constrain(parse((string)formattedValue));
    }

    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
    {
        if (value == null || value == DBNull.Value)
        {
            return string.Empty;
        }
        // Convert.ToDecimal accepts any convertible stored type, so an int or a double is shown in
        // the same way as a decimal.
        return format(Convert.ToDecimal(value, CultureInfo.CurrentCulture));
    }

    private decimal parse(string text)
    {
        // NumberStyles.Number allows a sign, group separators, a decimal point and surrounding
        // spaces, read in the current culture. It does not allow currency symbols or exponents.
        return decimal.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture);
    }

    private string format(decimal value)
    {
        // With 2 decimal places, "N2" shows 1234.5 as "1,234.50" in en-US, and "F2" shows it as
        // "1234.50".
        return value.ToString((this.thousandsSeparator ? "N" : "F") + this.decimalPlaces, CultureInfo.CurrentCulture);
    }

    private decimal constrain(decimal value)
    {
        // The value is rounded before it is clamped, and Math.Round uses banker's rounding, so 2.5
        // with 0 places becomes 2. With a range of 0 to 10 and 1 place, 12.34 becomes 12.3 and
        // then 10.
        value = Math.Round(value, this.decimalPlaces);
        return Math.Max(this.minimum, Math.Min(this.maximum, value));
    }

    private void applyTo(NumericEditingControl editor)
    {
        editor.Minimum = this.minimum;
        editor.Maximum = this.maximum;
        editor.DecimalPlaces = this.decimalPlaces;
        editor.Increment = this.increment;
        editor.ThousandsSeparator = this.thousandsSeparator;
    }

    /// <summary>
    /// A shared cell has no row of its own, so the row index tells whether the open editor
    /// belongs to it.
    /// </summary>
    private void updateEditingControl(int rowIndex)
    {
        if (this.DataGridView == null)
        {
            return;
        }
        NumericEditingControl editor = this.DataGridView.EditingControl as NumericEditingControl;
        // The grid has one editing control at a time. Checking the column as well keeps a numeric
        // cell in another column of the same row from taking this cell's settings.
        if (editor != null && editor.EditingControlRowIndex == rowIndex
            && this.DataGridView.CurrentCell != null && this.DataGridView.CurrentCell.ColumnIndex == this.ColumnIndex)
        {
            applyTo(editor);
        }
    }

    private sealed class NumericEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged;

        public DataGridView EditingControlDataGridView
        {
            get { return this.dataGridView; }
            set { this.dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            // The grid passes the cell's formatted string here, so the value must be a string.
            set { this.Text = (string)value; }
        }

        public int EditingControlRowIndex
        {
            get { return this.rowIndex; }
            set { this.rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return this.valueChanged; }
            set { this.valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        /// <summary>
        /// The arrow, Home and End keys step or move inside the box instead of moving the grid's
        /// current cell.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            // The grid's choice decides every other key: the box takes a key only when the grid
            // does not want it.
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The raw box text is returned without validation. ParseFormattedValue parses and
            // clamps it when the edit is committed.
            return this.Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                // The whole text is selected so that typing replaces the current number.
                Select(0, this.Text.Length);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // The flag and the dirty notice tell the grid that the cell has a pending value to
            // commit. Before the editor is attached to a grid, only the flag is set.
            this.valueChanged = true;
            if (this.dataGridView != null)
            {
                this.dataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
