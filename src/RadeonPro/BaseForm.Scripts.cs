using System.IO;
using System.Xml;

namespace RadeonPro
{
    public partial class BaseForm
    {
        /// <summary>
        /// Fills both script template combos from the embedded templates: the name is shown, the
        /// script is what picking it puts into the editor.
        /// </summary>
        public void LoadScriptTemplates()
        {
            XmlDocument xml = new XmlDocument();
            using (Stream s = GetEmbeddedFile("RadeonPro.script-templates.xml"))
                xml.Load(s);
            foreach (XmlNode node in xml.SelectNodes("/templates/template"))
            {
                NamedEntry entry = new NamedEntry(node.Attributes["name"].Value, node.InnerText.Trim());
                combo_template_pre.Items.Add(entry);
                combo_template_pos.Items.Add(entry);
            }
        }
    }
}
