/*
 * Keeps the program's settings as name/value strings in memory and stores them in an XML file in
 * the local data folder. RPConfig loads the file the first time a value is read, and loads it
 * again whenever the data folder path changes. Reads of a missing name add that name with its
 * default to memory only. Every SetConfigValue call then writes the whole store back to disk,
 * including those defaults. AppConfig reads the language setting through the store and appends
 * timestamped lines to a log file in the same folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

namespace RadeonPro
{
    /// <summary>
    /// The program's settings store: name/value pairs kept in config.xml under the local data folder.
    /// </summary>
    public static class RPConfig
    {
        /// <summary>
        /// Cache of the settings file's contents; _loadedFrom records the path it was read from, so
        /// a change of folder can be detected.
        /// </summary>
        private static Dictionary<string, string> _values;
        private static string _loadedFrom;

        private static string FilePath { get { return Path.Combine(BaseForm.RadeonProLocalData, "config.xml"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                // A changed data folder discards the cache, including defaults that GetConfigValue
                // added but no SetConfigValue has written yet.
                if (_values == null || _loadedFrom != FilePath)
                {
                    _values = new Dictionary<string, string>();
                    _loadedFrom = FilePath;
                    // A missing file leaves the store empty, and reads then fall back to their
                    // defaults.
                    if (File.Exists(FilePath))
                    {
                        XmlDocument xml = new XmlDocument();
                        xml.Load(FilePath);
                        // If a name appears twice in the file, the later value overwrites the
                        // earlier one.
                        foreach (XmlNode node in xml.SelectNodes("config/value"))
                            _values[node.Attributes["name"].Value] = node.InnerText;
                    }
                }
                return _values;
            }
        }

        /// <summary>
        /// A stored value comes back as an int when the default is an int, else as a string. A missing
        /// name keeps its default in the store, so that the settings dialog offers it.
        /// </summary>
        public static object GetConfigValue(string name, object defaultValue)
        {
            string value;
            if (!Values.TryGetValue(name, out value))
            {
                // The default is stored as a string and reaches the file only with the next
                // SetConfigValue, of any name.
                Values[name] = Convert.ToString(defaultValue);
                return defaultValue;
            }
            if (defaultValue is int)
            {
                int number;
                // With default 5, a stored "12" gives 12, while a stored "abc" gives the default
                // 5.
                return int.TryParse(value, out number) ? number : defaultValue;
            }
            return value;
        }

        public static void SetConfigValue(string name, object value)
        {
            Values[name] = Convert.ToString(value);
            // The document is rebuilt from the whole in-memory store, so each call rewrites every
            // value, not only the one just set.
            XmlDocument xml = new XmlDocument();
            XmlNode root = xml.AppendChild(xml.CreateElement("config"));
            foreach (KeyValuePair<string, string> pair in Values)
            {
                XmlElement node = xml.CreateElement("value");
                node.SetAttribute("name", pair.Key);
                node.InnerText = pair.Value;
                root.AppendChild(node);
            }
            // The folder is created first so that Save does not fail on a first run.
            Directory.CreateDirectory(BaseForm.RadeonProLocalData);
            xml.Save(FilePath);
        }

        /// <summary>
        /// Returns a copy of the keys, so a caller can add or set values while it walks the list.
        /// </summary>
        public static IEnumerable<string> Names { get { return new List<string>(Values.Keys); } }

        public static void SavePosition(Point location, Size size)
        {
            // Each SetConfigValue saves the file, so this method writes it four times.
            SetConfigValue("Left", location.X);
            SetConfigValue("Top", location.Y);
            SetConfigValue("Width", size.Width);
            SetConfigValue("Height", size.Height);
        }

        public static void SavePosition(Point location, Size size, int column0, int column1, int column2)
        {
            SavePosition(location, size);
            SetConfigValue("Column0", column0);
            SetConfigValue("Column1", column1);
            SetConfigValue("Column2", column2);
        }
    }

    public static class AppConfig
    {
        /// <summary>
        /// The language chosen in the settings; empty when none is.
        /// </summary>
        public static string CurrentCulture { get { return (string)RPConfig.GetConfigValue("Language", string.Empty); } }

        public static string GetCurrentCulture()
        {
            return CurrentCulture;
        }

        public static string GetLanguage()
        {
            // The first read stores "Language" with an empty value, which makes this fall back to
            // BaseForm.DefaultCulture.
            return string.IsNullOrEmpty(CurrentCulture) ? BaseForm.DefaultCulture : CurrentCulture;
        }

        public static void Log(string message)
        {
            try
            {
                // The local time is written in the sortable "u" pattern. Only an IOException is
                // swallowed, so other failures, such as access denied, still reach the caller.
                File.AppendAllText(Path.Combine(BaseForm.RadeonProLocalData, "RadeonPro.log"), string.Format("{0:u} {1}{2}", DateTime.Now, message, Environment.NewLine));
            }
            catch (IOException)
            {
            }
        }
    }
}
