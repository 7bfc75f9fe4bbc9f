/*
 * Loads an XML document of Translation elements from a folder or a stream, picks an active
 * language and answers key lookups by XPath. Each constructor that loads ends in _Init, which
 * reads the document and calls _SelectLanguage. _SelectLanguage fixes languageID and rebuilds the
 * list of language names. Lookups try the active language, then "ênUS", then return the
 * missing-key prefix plus the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Security.Permissions;

namespace RadeonPro.Localization
{
    public class Translator
    {
        protected XmlDocument xml;
        protected String languageID;
        protected List<String> languageList;
        protected String _path;
        private Stream _stream;

        public Translator() { }

        public Translator(Translator lang)
        {
            // Shares the same XmlDocument reference as the source translator instead of loading it
            // again.
            this.xml = lang.xml;
            this._SelectLanguage(lang.LanguageID);
        }

        public Translator(Stream stream, String _languageID)
        {
            _stream = stream;
            _Init(_languageID);
        }

        public Translator(String path, String _languageID)
        {
            _path = path;
            _Init(_languageID);
        }

        private static Boolean message_sent = true;

        public String LanguageID
        {
            get { return languageID; }
            set
            { 
                // _SelectLanguage may overwrite this value with "ênUS" when the document has no
                // such language.
                this.languageID = value;
                this._SelectLanguage(value);
            }
        }

        private void _Init(String _languageID)
        {
            xml = new XmlDocument();
            if (_path != null)
            {
                // For example, path "C:/data/" gives "C:/data//Localization.xml", which the
                // Replace turns into "C:/data/Localization.xml".
                xml.Load(String.Format("{0}/Localization.xml", _path).Replace("//", "/"));
            }
            else
            {
                xml.Load(_stream);
            }
            this._SelectLanguage(_languageID);
        }

        private void _SelectLanguage(String _languageID)
        {
            // An unknown id falls back to "ênUS" without checking that this name exists in the
            // document.
            this.languageID = xml.SelectSingleNode(String.Format("Translation[@name='{0}']", _languageID)) == null ? "ênUS" : _languageID;
            languageList = new List<String>();
            // Rebuilt on every selection as the distinct names in document order; every
            // Translation element is expected to carry a name attribute.
            foreach (XmlNode xmlLang in xml.SelectNodes("Translation"))
            {
                String lang = xmlLang.Attributes["name"].Value;
                if (!languageList.Contains(lang))
                {
                    languageList.Add(lang);
                }
            }
        }

        public virtual String this[String str]
        {
            get
            {
                // A key with no val attribute counts as missing and moves on to the "ênUS" entry.
                XmlNode node = xml.SelectSingleNode(String.Format("Translation[@name='{0}']/key[@id='{1}']", languageID, str));
                if (node == null || node.Attributes["val"] == null)
                {
                    node = xml.SelectSingleNode(String.Format("Translation[@name='{0}']/key[@id='{1}']", "ênUS", str));
                    if (node == null || node.Attributes["val"] == null)
                    {
                        return InvalidLanguageString + str;
                    }
                }
                // Literal backslash-n and backslash-t sequences become a newline and a tab.
                return node.Attributes["val"].Value.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
            }
        }

        /// <summary>
        /// The prefix of what a lookup returns for a key that no language holds.
        /// </summary>
        public String InvalidLanguageString
        {
            get { return "ERRORTRANSLATE_KEYNOTFOUND_"; }
        }

        /// <summary>
        /// Returns the internal list itself, which the next language selection replaces.
        /// </summary>
        public List<String> InstalledLanguages
        {
            get { return languageList; }
        }
    }
}
