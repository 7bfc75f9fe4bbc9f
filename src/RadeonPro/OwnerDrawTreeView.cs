using System.Windows.Forms;

namespace RadeonPro
{
    /// <summary>
    /// The wizard's folder tree; its owner draws the nodes through DrawNode.
    /// </summary>
    public sealed class OwnerDrawTreeView : TreeView
    {
    }
}
