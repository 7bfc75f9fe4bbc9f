using System.Windows.Forms;

namespace RadeonPro.Controls
{
    /// <summary>
    /// The wizard's executable list.
    /// </summary>
    public sealed class MyListView : ListView
    {
    }
}
