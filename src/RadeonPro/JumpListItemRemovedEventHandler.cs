/*
 * Declares the handler signature for events that pass a JumpListItemRemovedEventArgs with their
 * sender.
 */
namespace RadeonPro
{
  public delegate void JumpListItemRemovedEventHandler(object sender, JumpListItemRemovedEventArgs e);
}
