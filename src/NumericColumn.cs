/*
 * Defines a DataGridView column whose cells are NumericCell instances and exposes their decimal
 * places, increment, range and thousands separator as get/set method pairs. Every accessor works
 * through the column's cell template and throws InvalidOperationException when no template is set.
 * Each setter first stores the value on the template, then pushes it into the existing cell of
 * every row together with the row index. The decimal places, range and separator setters then
 * repaint the column.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

public sealed class NumericColumn : DataGridViewColumn
{
    public NumericColumn()
        : base(new NumericCell())
    {
    }

    /// <summary>
    /// Hidden from the property grid and not serialized by the designer; the setter accepts null or
    /// a NumericCell and throws InvalidCastException for any other cell type.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public override DataGridViewCell CellTemplate
    {
        get
        {
            return base.CellTemplate;
        }
        set
        {
            NumericCell numericCell = value as NumericCell;
            if (value != null && numericCell == null)
            {
                throw new InvalidCastException("无法设定不是DataGridViewLimitedUpDownCell的CellTemplate");
            }
            base.CellTemplate = value;
        }
    }

    public int DecimalPlaces()
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        return this.getUpDownCellTemplate().getDecimalPlaces();
    }

    /// <summary>
    /// The template is updated first so that rows added later copy the value, then the existing
    /// rows are walked; with no owning DataGridView only the template changes.
    /// </summary>
    public void DecimalPlaces(int value)
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        this.getUpDownCellTemplate().setDecimalPlaces(value);
        if (this.DataGridView != null)
        {
            DataGridViewRowCollection dataGridViewRows = this.DataGridView.Rows;
            int num = dataGridViewRows.Count;
            for (int i = 0; i < num; i++)
            {
                // SharedRow returns the row without unsharing it, so one cell object may serve
                // several rows, and the cell setter receives the row index i along with the value.
                DataGridViewRow dataGridViewRow = dataGridViewRows.SharedRow(i);
                NumericCell dataGridViewCell = dataGridViewRow.Cells[this.Index] as NumericCell;
                // Cells of another type in this column are skipped rather than cast.
                if (dataGridViewCell != null)
                {
                    dataGridViewCell.setDecimalPlaces(i, value);
                }
            }
            // Repaints the column so the new setting shows at once.
            this.DataGridView.InvalidateColumn(this.Index);
        }
    }

    public decimal Increment()
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        return this.getUpDownCellTemplate().getIncrement();
    }

    /// <summary>
    /// Follows the same template-then-rows sequence as the DecimalPlaces setter, without the final
    /// repaint.
    /// </summary>
    public void Increment(decimal value)
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        this.getUpDownCellTemplate().setIncrement(value);
        if (this.DataGridView != null)
        {
            DataGridViewRowCollection dataGridViewRows = this.DataGridView.Rows;
            int num = dataGridViewRows.Count;
            for (int i = 0; i < num; i++)
            {
                DataGridViewRow dataGridViewRow = dataGridViewRows.SharedRow(i);
                NumericCell dataGridViewCell = dataGridViewRow.Cells[this.Index] as NumericCell;
                if (dataGridViewCell != null)
                {
                    dataGridViewCell.setIncrement(i, value);
                }
            }
        }
    }

    /// <summary>
    /// True whenever the increment differs from 1: 0.5 gives true, and 1.00 gives false because
    /// decimal equality ignores trailing zeros. Like the getter, it throws when no template is set.
    /// </summary>
    private bool shouldSerializeIncrement()
    {
        return !Increment().Equals(1m);
    }

    public decimal Maximum()
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        return this.getUpDownCellTemplate().getMaximum();
    }

    public void Maximum(decimal value)
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        this.getUpDownCellTemplate().setMaximum(value);
        if (this.DataGridView != null)
        {
            DataGridViewRowCollection dataGridViewRows = this.DataGridView.Rows;
            int num = dataGridViewRows.Count;
            for (int i = 0; i < num; i++)
            {
                DataGridViewRow dataGridViewRow = dataGridViewRows.SharedRow(i);
                NumericCell dataGridViewCell = dataGridViewRow.Cells[this.Index] as NumericCell;
                if (dataGridViewCell != null)
                {
                    dataGridViewCell.setMaximum(i, value);
                }
            }
            this.DataGridView.InvalidateColumn(this.Index);
        }
    }

    /// <summary>
    /// True for any maximum other than 100.
    /// </summary>
    private bool shouldSerializeMaximum()
    {
        return !Maximum().Equals(100m);
    }

    public decimal Minimum()
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        return this.getUpDownCellTemplate().getMinimum();
    }

    public void Minimum(decimal value)
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        this.getUpDownCellTemplate().setMinimum(value);
        if (this.DataGridView != null)
        {
            DataGridViewRowCollection dataGridViewRows = this.DataGridView.Rows;
            int num = dataGridViewRows.Count;
            for (int i = 0; i < num; i++)
            {
                DataGridViewRow dataGridViewRow = dataGridViewRows.SharedRow(i);
                NumericCell dataGridViewCell = dataGridViewRow.Cells[this.Index] as NumericCell;
                if (dataGridViewCell != null)
                {
                    dataGridViewCell.setMinimum(i, value);
                }
            }
            this.DataGridView.InvalidateColumn(this.Index);
        }
    }

    /// <summary>
    /// True for any minimum other than 0; the Minimum and Maximum setters each forward their own
    /// bound without comparing it to the other.
    /// </summary>
    private bool shouldSerializeMinimum()
    {
        return !Minimum().Equals(0m);
    }

    public bool ThousandsSeparator()
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        return this.getUpDownCellTemplate().getThousandsSeparator();
    }

    public void ThousandsSeparator(bool value)
    {
        if (this.getUpDownCellTemplate() == null)
        {
            throw new InvalidOperationException("未设定带有此列的DataGridView。");
        }
        this.getUpDownCellTemplate().setThousandsSeparator(value);
        if (this.DataGridView != null)
        {
            DataGridViewRowCollection dataGridViewRows = this.DataGridView.Rows;
            int num = dataGridViewRows.Count;
            for (int i = 0; i < num; i++)
            {
                DataGridViewRow dataGridViewRow = dataGridViewRows.SharedRow(i);
                NumericCell dataGridViewCell = dataGridViewRow.Cells[this.Index] as NumericCell;
                if (dataGridViewCell != null)
                {
                    dataGridViewCell.setThousandsSeparator(i, value);
                }
            }
            this.DataGridView.InvalidateColumn(this.Index);
        }
    }

    /// <summary>
    /// The cast cannot fail for a non-null template because the CellTemplate setter rejects other
    /// cell types; a null template casts to null, which every accessor checks for.
    /// </summary>
    private NumericCell getUpDownCellTemplate()
    {
        return (NumericCell)CellTemplate;
    }

    /// <summary>
    /// Produces the fixed prefix followed by the Name and Index, for example "Name=Qty, Index=2 }",
    /// with Index formatted for the current culture; Index is -1 while the column belongs to no
    /// grid.
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder(100);
        stringBuilder.Append("DataGridViewLimitedUpDownColumn { Name=");
        stringBuilder.Append(Name);
        stringBuilder.Append(", Index=");
        stringBuilder.Append(this.Index.ToString(CultureInfo.CurrentCulture));
        stringBuilder.Append(" }");
        return stringBuilder.ToString();
    }
}
