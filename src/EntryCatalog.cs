using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// The known games, read from games\catalog.xml under the base path: Game elements with
/// GameBaseId, GameName, GameHash (display name) and InstallFolder attributes. A missing file
/// gives an empty catalog.
/// </summary>
public sealed class EntryCatalog
{
    private Dictionary<int, ApplicationEntry> _entries;

    public EntryCatalog(string basepath)
    {
        _entries = new Dictionary<int, ApplicationEntry>();

        string path = Path.Combine(basepath, "games\\catalog.xml");
        if (!File.Exists(path))
            return;

        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(path);
        foreach (XmlNode node in doc.SelectNodes("/Games/Game"))
        {
            ApplicationEntry entry = new ApplicationEntry();
            entry.Id = Convert.ToInt32(node.Attributes["GameBaseId"].Value);
            entry.Name = node.Attributes["GameName"].Value;
            entry.DisplayName = node.Attributes["GameHash"].Value;
            entry.InstallFolder = node.Attributes["InstallFolder"].Value;
            _entries[entry.Id] = entry;
        }
    }

    public IDictionary<int, ApplicationEntry> GetEntries()
    {
        return _entries;
    }
}
