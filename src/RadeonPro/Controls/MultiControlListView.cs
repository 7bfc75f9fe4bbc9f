using System;
using System.Windows.Forms;

namespace RadeonPro.Controls
{
    /// <summary>
    /// A list view whose rows carry editor controls; an editor reports a changed value through
    /// RaiseItemValueChanged.
    /// </summary>
    public class MultiControlListView : ListView
    {
        public sealed class MultiListViewItemValueChangedEventArgs : EventArgs
        {
            private ListViewItem _item;

            public MultiListViewItemValueChangedEventArgs(ListViewItem item)
            {
                _item = item;
            }

            public ListViewItem Item { get { return _item; } }
        }

        public event EventHandler<MultiListViewItemValueChangedEventArgs> ItemValueChanged;

        public void RaiseItemValueChanged(object sender, MultiListViewItemValueChangedEventArgs e)
        {
            if (ItemValueChanged != null)
            {
                ItemValueChanged(sender, e);
            }
        }
    }
}
