namespace RadeonPro
{
  using System;
  using System.IO;
  using System.Xml;
  using System.Security;
  using System.Collections.Generic;

  /// <summary>
  /// Little class to save executable names for
  /// preventing profiling to them.
  /// The entries are kept in memory and saved to an XML file.
  /// </summary>
  public class IgnoreListInfo
  {
    private String _path;
    private XmlDocument xml;

    /// <summary>
    /// Loading can create and save the file at once, so the path must be writable.
    /// </summary>
    public IgnoreListInfo(String path)
    {
      _path = path;
      Load();
    }

    internal String EscapeXml(String s)
    {
      return SecurityElement.Escape(s);
    }

    /// <summary>
    /// Adds a new executable to the ignore list
    /// </summary>
    public void Add(String executable)
    {
      if (!Contains(executable))
      {
        XmlNode elem = xml.CreateElement("Executable");
        elem.Attributes.
          Append(xml.CreateAttribute("Path")).
          Value = executable;
        xml.DocumentElement.AppendChild(elem);
        // Every new entry rewrites the whole file.
        xml.Save(_path);
      }
    }

    /// <summary>
    /// Checks if a string is contained in the xml file
    /// </summary>
    public Boolean Contains(String executable)
    {
      return xml.SelectSingleNode(String.Format(
        @"IgnoreList/Executable[@Path=""{0}""]",
        executable)) != null;
    }

    /// <summary>
    /// Gets the list of the ignored executable paths
    /// </summary>
    public List<String> GetFiles
    {
      get
      {
        List<String> paths = new List<String>();
        // Returns a new list, so changing it does not change the file.
        foreach (XmlNode node in xml.SelectNodes("IgnoreList/Executable"))
        {
          // Every Executable node must have a Path attribute.
          paths.Add(node.Attributes["Path"].Value);
        }
        return paths;
      }
    }

    /// <summary>
    /// Loads the list from the XML file, creating a new one
    /// if it doesn't exist or cannot be read
    /// </summary>
    private void Load()
    {
      xml = new XmlDocument();
      xml.XmlResolver = null;
      if (File.Exists(_path))
      {
        try
        {
          xml.Load(_path);
          // A file that fails to load falls through and is replaced by an empty list, so its
          // entries are lost.
          return;
        }
        catch (Exception) { }
      } // --- if (File.Exists(_path))

      // The new document holds a declaration and an IgnoreList root with Encoding "1.0", and it is
      // saved straight away.
      xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", String.Empty));
      XmlNode root = xml.AppendChild(xml.CreateElement("IgnoreList"));
      XmlAttribute encoding = xml.CreateAttribute("Encoding");
      encoding.Value = "1.0";
      root.Attributes.Append(encoding);
      xml.Save(_path);
    }
  }
}
