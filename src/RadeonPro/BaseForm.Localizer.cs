using System.IO;
using System.Xml;

namespace RadeonPro
{
    public partial class BaseForm
    {
        /// <summary>
        /// The window's translatable captions as AddControlsToLangFile collects them, under a root
        /// element named by its root path.
        /// </summary>
        internal XmlDocument GetLangFileEntries()
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateElement(StringTable.Get(-1860798843)));
            AddControlsToLangFile(xml, Controls);
            return xml;
        }

        /// <summary>
        /// Takes the translation document that the translation tool saved, when there is one.
        /// </summary>
        private void LoadLocalization()
        {
            string file = Path.Combine(RadeonProLocalData, "Localization.xml");
            if (!File.Exists(file)) return;
            using (Stream s = File.OpenRead(file))
                my_lang.LoadDocument(s);
        }
    }
}
