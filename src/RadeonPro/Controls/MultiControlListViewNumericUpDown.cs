/*
 * A numeric spinner with one decimal place that can be attached to a list view row through its
 * Tag. On every value change it writes the value into that row's second column and tells the
 * owning list view.
 */
using System.Windows.Forms;

namespace RadeonPro.Controls
{
    public sealed class MultiControlListViewNumericUpDown : NumericUpDown
    {
        public MultiControlListViewNumericUpDown()
        {
            this.DecimalPlaces = 1;
            this.ValueChanged += new System.EventHandler(OnValueChanged);
        }

        void OnValueChanged(object sender, System.EventArgs e)
        {
            SyncListViewItemValue(sender, e);
        }
        public void SyncListViewItemValue(object sender, System.EventArgs e)
        {
            // With no row attached, a value change updates nothing and raises no event.
            if (this.Tag != null)
            {
                var item = (ListViewItem)this.Tag;
                item.SubItems[1].Text = this.Value.ToString();
                var listView = (MultiControlListView)item.ListView;
                listView.RaiseItemValueChanged(this, new MultiControlListView.MultiListViewItemValueChangedEventArgs(item));
            }
        }
    }
}
