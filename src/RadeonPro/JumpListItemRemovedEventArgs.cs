/*
 * Event data holding a path and an arguments string, both set once in the constructor and exposed
 * read-only.
 */
namespace RadeonPro
{
  using System;

  public class JumpListItemRemovedEventArgs : EventArgs
  {
    private String _path;
    private String _arguments;

    public JumpListItemRemovedEventArgs(String path, String arguments)
    {
      _path = path;
      _arguments = arguments;
    }

    public String Path { get { return _path; } }
    public String Arguments { get { return _arguments; } }
  }
}
