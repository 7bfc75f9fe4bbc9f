/*
 * Keeps a string-keyed dictionary of ProfileListInfoItem values in step with an XML file whose
 * root element name is given to the constructor. The constructor creates that file with only a
 * declaration and an empty root when it is absent. Load replaces the dictionary contents from the
 * attributes of the selected nodes, and Save rewrites the whole file from the current entries.
 * GetListSortedByAccessTime orders the items by a _ProfileListInfoItemKey comparer and returns
 * them reversed.
 */
namespace RadeonPro
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    public abstract class ProfileListInfo : Dictionary<string, ProfileListInfoItem>
    {
        private string _file;
        private string _elementName;

        public ProfileListInfo(string filename, string elementName)
        {
            this._file = filename;
            this._elementName = elementName;
            // Only a missing file is created; an existing one is left as it is, even when empty or
            // malformed.
            if (!File.Exists(this._file))
            {
                XmlDocument document = new XmlDocument();
                document.AppendChild(document.CreateXmlDeclaration(StringTable.Get(-1860779009), StringTable.Get(-1860779127), null));
                document.AppendChild(document.CreateElement(this._elementName));
                document.Save(this._file);
            }
        }

        public void Load()
        {
            // Every failure is swallowed, so a bad file leaves Load as a silent no-op or a partial
            // load.
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(this._file);
                // Clear runs only after the file has parsed, so a parse error keeps the previous
                // entries.
                base.Clear();
                foreach (XmlNode node in document.SelectNodes(string.Format(StringTable.Get(-1860770853), this._elementName)))
                {
                    // Stays at the current time when the time attribute is absent or
                    // Convert.ToInt64 cannot read it as a base-16 value.
                    DateTime lastPlayed = DateTime.Now;
                    try
                    {
                        lastPlayed = DateTime.FromBinary(Convert.ToInt64(node.Attributes[StringTable.Get(-1860770836)].Value, 0x10));
                    }
                    catch
                    {
                    }
                    // Add throws on a duplicate key or a missing attribute; the outer catch then
                    // stops the loop, keeping earlier nodes and skipping later ones.
                    base.Add(node.Attributes[StringTable.Get(-1860770818)].Value, new ProfileListInfoItem(node.Attributes[StringTable.Get(-1860779086)].Value, node.Attributes[StringTable.Get(-1860770936)].Value, lastPlayed));
                }
            }
            catch
            {
            }
        }

        public void Save()
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration(StringTable.Get(-1860779009), StringTable.Get(-1860779127), null));
            XmlNode root = document.AppendChild(document.CreateElement(this._elementName));
            foreach (string str in base.Keys)
            {
                XmlNode entry = root.AppendChild(document.CreateElement(StringTable.Get(-1860770919)));
                entry.Attributes.Append(document.CreateAttribute(StringTable.Get(-1860770818))).Value = str;
                entry.Attributes.Append(document.CreateAttribute(StringTable.Get(-1860779086))).Value = base[str].Name;
                entry.Attributes.Append(document.CreateAttribute(StringTable.Get(-1860770936))).Value = base[str].Executable;
                // ToBinary is the counterpart of the DateTime.FromBinary call in Load.
                entry.Attributes.Append(document.CreateAttribute(StringTable.Get(-1860770836))).Value = base[str].LastPlayedTime.ToBinary().ToString(StringTable.Get(-1860770908));
            }
            document.Save(this._file);
        }

        public List<ProfileListInfoItem> GetListSortedByAccessTime()
        {
            List<ProfileListInfoItem> list = new List<ProfileListInfoItem>();
            // SortedList.Add throws when the comparer reports two keys equal, and nothing here
            // catches that.
            SortedList<_ProfileListInfoItemKey, ProfileListInfoItem> sorted = new SortedList<_ProfileListInfoItemKey, ProfileListInfoItem>(new _ProfileListInfoItemKey());
            foreach (string str in base.Keys)
            {
                ProfileListInfoItem item = base[str];
                _ProfileListInfoItemKey key = new _ProfileListInfoItemKey(item.LastPlayedTime, item.Name);
                sorted.Add(key, item);
            }
            foreach (_ProfileListInfoItemKey key in sorted.Keys)
            {
                // Inserting each item at index 0 reverses the comparer's order, so the key that
                // sorts last comes first.
                list.Insert(0, sorted[key]);
            }
            return list;
        }
    }
}
