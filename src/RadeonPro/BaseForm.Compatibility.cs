using System.IO;
using System.Xml;

namespace RadeonPro
{
    public partial class BaseForm
    {
        /// <summary>
        /// Fills the two compatibility combos at start from the file that ExeProfileForm keeps.
        /// </summary>
        public void LoadCompatibilityProfiles()
        {
            string path = Path.Combine(RadeonProLocalData, "user-profiles");
            if (!File.Exists(path))
                return;
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            try
            {
                xml.Load(path);
            }
            catch (System.Exception)
            {
                // An unreadable file lists nothing; the manager starts it afresh on its next add.
                return;
            }
            SyncCompatibilityProfiles(xml);
        }
    }
}
