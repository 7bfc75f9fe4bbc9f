using System.IO;
using System.Xml;

namespace RadeonPro
{
    /// <summary>
    /// The change-log entries the site has offered, kept in updates.xml in the given folder. An
    /// entry is unseen from the check that adds it until the history is opened.
    /// </summary>
    public class UpdateHistory
    {
        private readonly string _path;
        private readonly XmlDocument _doc = new XmlDocument();

        public UpdateHistory(string folder)
        {
            _path = Path.Combine(folder, "updates.xml");
            _doc.XmlResolver = null;

            if (File.Exists(_path))
            {
                _doc.Load(_path);
            }
            else
            {
                _doc.AppendChild(_doc.CreateElement("updates"));
            }
        }

        public XmlNodeList GetUpdates()
        {
            return _doc.SelectNodes("/updates/update");
        }

        /// <summary>
        /// Copies the /changelog/update entries whose id is not recorded yet and returns how many
        /// entries are unseen.
        /// </summary>
        public int AddUpdates(XmlDocument changelog)
        {
            foreach (XmlElement entry in changelog.SelectNodes("/changelog/update"))
            {
                if (!Contains(entry.GetAttribute("id")))
                {
                    XmlElement copy = (XmlElement)_doc.ImportNode(entry, true);
                    copy.SetAttribute("unseen", "1");
                    _doc.DocumentElement.AppendChild(copy);
                }
            }

            _doc.Save(_path);
            return _doc.SelectNodes("/updates/update[@unseen]").Count;
        }

        public void ResetSeenUpdates()
        {
            foreach (XmlElement entry in _doc.SelectNodes("/updates/update[@unseen]"))
            {
                entry.RemoveAttribute("unseen");
            }

            _doc.Save(_path);
        }

        private bool Contains(string id)
        {
            foreach (XmlElement entry in GetUpdates())
            {
                if (entry.GetAttribute("id") == id)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
