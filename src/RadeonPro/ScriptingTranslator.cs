using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace RadeonPro
{
    /// <summary>
    /// The functions a script may call, read from an XML list of function elements with name,
    /// signature, parameters and description attributes. Enumerates the names in file order.
    /// </summary>
    public sealed class ScriptingTranslator : IEnumerable<string>
    {
        private List<string> _names;
        private Dictionary<string, XmlNode> _functions;

        public ScriptingTranslator(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(stream);

            _names = new List<string>();
            _functions = new Dictionary<string, XmlNode>(StringComparer.OrdinalIgnoreCase);
            foreach (XmlNode node in doc.SelectNodes("/functions/function"))
            {
                string name = node.Attributes["name"].Value;
                if (!_functions.ContainsKey(name))
                {
                    _names.Add(name);
                    _functions.Add(name, node);
                }
            }
        }

        /// <summary>
        /// The call signature, such as "parseInt(string, radix)".
        /// </summary>
        public string Function(string name)
        {
            return Lookup(name, "signature");
        }

        /// <summary>
        /// One "argument#comment" entry per argument, separated by '|'.
        /// </summary>
        public string Parameters(string name)
        {
            return Lookup(name, "parameters");
        }

        public string Description(string name)
        {
            return Lookup(name, "description");
        }

        /// <summary>
        /// An unknown name gives text starting with "Not Found", which the editor treats as a miss.
        /// </summary>
        private string Lookup(string name, string attribute)
        {
            XmlNode node;
            if (name == null || !_functions.TryGetValue(name, out node))
            {
                return "Not Found: " + name;
            }
            XmlAttribute value = node.Attributes[attribute];
            return value == null ? string.Empty : value.Value;
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _names.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
