/*
 * Holds one application profile as an XML file whose root "profile" element carries the main
 * fields as attributes and each setting as a child "item" element with property and value
 * attributes. Passing a path to the constructor loads that file if it exists. Save writes the same
 * shape back, and Apply wraps Save between RPClient's UnlockConfig and LockConfig calls.
 * GetTriggers and GetSettings only build display text from the loaded fields and items.
 */
namespace RadeonPro
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// One application profile: the executable, how it is launched and its settings, kept in
    /// profiles\&lt;key&gt;.xml under the local data folder.
    /// </summary>
    public class ProfileInfo
    {
        /// <summary>
        /// Static and writable, so changing either key affects every later Apply in the process.
        /// </summary>
        public static string MainDeviceKey = "0000";
        public static string SecondaryDeviceKey = "0001";

        public string Name;
        public string Executable;
        public string Arguments;
        public string Launcher;
        public string Method;
        public bool IsDisabled;
        public bool IsFavorite;
        /// <summary>
        /// MinValue means never played: Save leaves out the "played" attribute, and loading keeps
        /// MinValue when the attribute is absent.
        /// </summary>
        public DateTime LastPlayed = DateTime.MinValue;
        public List<ProfileInfoEntry> Items = new List<ProfileInfoEntry>();

        private string _file;

        public ProfileInfo()
        {
        }

        /// <summary>
        /// Reads the profile from the file when it exists; Save writes back to the same file.
        /// </summary>
        public ProfileInfo(string file)
        {
            // Stored before the existence check, so a profile made for a file that does not exist
            // yet still saves to that path.
            _file = file;
            if (!File.Exists(file))
                return;

            XmlDocument document = new XmlDocument();
            // A malformed file throws here and nothing catches it. Absent attributes come back
            // from GetAttribute as empty strings, so the text fields become "" rather than null.
            document.Load(file);
            XmlElement root = document.DocumentElement;
            Name = root.GetAttribute("name");
            Executable = root.GetAttribute("executable");
            Arguments = root.GetAttribute("arguments");
            Launcher = root.GetAttribute("launcher");
            Method = root.GetAttribute("method");
            // Only the exact text "1" counts as true; anything else, including an absent
            // attribute, is false.
            IsDisabled = root.GetAttribute("disabled") == "1";
            IsFavorite = root.GetAttribute("favorite") == "1";
            if (root.HasAttribute("played"))
                LastPlayed = DateTime.FromBinary(long.Parse(root.GetAttribute("played"), NumberStyles.HexNumber));
            foreach (XmlElement item in root.SelectNodes("item"))
                Items.Add(new ProfileInfoEntry(item.GetAttribute("property"), item.GetAttribute("value")));
        }

        public string Key
        {
            get { return BaseForm.GetProfileKey(Executable); }
        }

        public string FileName
        {
            // Without a file from the constructor, the key's backslashes become dashes. For
            // example, key "a\b" gives profiles\a-b.xml.
            get { return _file ?? Path.Combine(Path.Combine(BaseForm.RadeonProLocalData, "profiles"), Key.Replace('\\', '-') + ".xml"); }
        }

        public string GetProperty(string property)
        {
            // First match wins, so with duplicate items in the file, later duplicates are never
            // returned. Returns null when no item matches.
            foreach (ProfileInfoEntry item in Items)
                if (item.Property == property)
                    return item.Value;
            return null;
        }

        public void SetProperty(string property, int value)
        {
            SetProperty(property, value.ToString());
        }

        /// <summary>
        /// A null value removes the property.
        /// </summary>
        public void SetProperty(string property, string value)
        {
            // Like GetProperty, only the first matching item is changed or removed.
            int index = Items.FindIndex(item => item.Property == property);
            if (value == null)
            {
                if (index >= 0)
                    Items.RemoveAt(index);
            }
            else if (index >= 0)
                Items[index].Value = value;
            else
                Items.Add(new ProfileInfoEntry(property, value));
        }

        /// <summary>
        /// The executable's file name followed by the extra executables that start the profile
        /// too, for example "game.exe, editor.exe".
        /// </summary>
        public string GetTriggers()
        {
            List<string> triggers = new List<string>();
            // Turning backslashes into '/' lets GetFileName split on the last separator of either
            // kind.
            triggers.Add(Path.GetFileName(Executable.Replace('\\', '/')));
            string extra = GetProperty(StringTable.Get(-1860777692));
            if (!string.IsNullOrEmpty(extra))
                foreach (string key in extra.Split(new string[] { StringTable.Get(-1860776369) }, StringSplitOptions.RemoveEmptyEntries))
                    triggers.Add(key.Substring(key.LastIndexOf('\\') + 1));
            return string.Join(", ", triggers.ToArray());
        }

        /// <summary>
        /// One line per setting, "name: value", with each part replaced by its friendly text
        /// where one is known; values are looked up as "property=value".
        /// </summary>
        public string GetSettings(IDictionary<string, string> friendlyNames, IDictionary<string, string> friendlyValues)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ProfileInfoEntry item in Items)
            {
                string name, value;
                // A null dictionary or a missing key falls back to the raw property name.
                if (friendlyNames == null || !friendlyNames.TryGetValue(item.Property, out name))
                    name = item.Property;
                // Property "x" with value "1" is looked up as "x=1"; without a match the raw value
                // is shown.
                if (friendlyValues == null || !friendlyValues.TryGetValue(item.Property + "=" + item.Value, out value))
                    value = item.Value;
                sb.AppendFormat("{0}: {1}", name, value).AppendLine();
            }
            return sb.ToString();
        }

        public void Save()
        {
            string file = FileName;
            // Makes the profiles folder on first save; does nothing when it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            // Attributes mirror what the constructor reads, so a saved file loads back into the
            // same fields.
            XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("profile"));
            root.SetAttribute("name", Name ?? string.Empty);
            root.SetAttribute("executable", Executable ?? string.Empty);
            root.SetAttribute("arguments", Arguments ?? string.Empty);
            root.SetAttribute("launcher", Launcher ?? string.Empty);
            root.SetAttribute("method", Method ?? string.Empty);
            root.SetAttribute("disabled", IsDisabled ? "1" : "0");
            root.SetAttribute("favorite", IsFavorite ? "1" : "0");
            if (LastPlayed != DateTime.MinValue)
                root.SetAttribute("played", LastPlayed.ToBinary().ToString("x"));
            foreach (ProfileInfoEntry item in Items)
            {
                XmlElement node = (XmlElement)root.AppendChild(document.CreateElement("item"));
                node.SetAttribute("property", item.Property);
                node.SetAttribute("value", item.Value);
            }
            // Overwrites any existing file at that path.
            document.Save(file);
        }

        /// <summary>
        /// The service reads the profiles while its configuration is locked, so the profile is
        /// written between unlocking and locking it again.
        /// </summary>
        public void Apply()
        {
            RPClient client = new RPClient(MainDeviceKey, SecondaryDeviceKey);
            // Connect runs outside the try, so if it throws, Disconnect is not called.
            client.Connect();
            try
            {
                client.UnlockConfig();
                Save();
                // If Save throws, LockConfig is skipped, but the finally block still disconnects.
                client.LockConfig();
            }
            finally
            {
                client.Disconnect();
            }
        }
    }
}
