/*
 * Fills the driver picker with driver folders listed in setting.xml under the local data folder,
 * and drops entries that no longer point at a usable driver. If setting.xml is missing or fails to
 * load, it is written anew with an empty MyDrivers list. The file is saved again only when entries
 * were dropped. Entries from a separate "drivers" file are appended after that, and then the first
 * item is selected.
 */
using System;
using System.IO;
using System.Xml;
using System.Resources;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Management;

using Microsoft.Win32;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.BZip2;

namespace RadeonPro
{
    public partial class BaseForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox combo_driver;
        /// <summary>
        /// Both setting.xml and the drivers file are resolved under this folder, so it must be set
        /// before LoadMyDrivers runs.
        /// </summary>
        public static string RadeonProLocalData;

        protected Radeon _radeon;

        public bool SupportEQAA()
        {
            // EQAA counts as supported when the card reports it, or when the SupportEQAA config
            // value is 1. With the default of 0, the card's answer alone decides.
            return _radeon.SupportEQAA || (int)RPConfig.GetConfigValue("SupportEQAA", 0) == 1;
        }

        public void LoadMyDrivers()
        {
            bool blnLoad = false;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            string xmlFilePath = Path.Combine(BaseForm.RadeonProLocalData, "setting.xml");
            if (File.Exists(xmlFilePath))
            {
                try
                {
                    document.Load(xmlFilePath);
                    blnLoad = true;
                }
                catch (Exception)
                {
                }
            }
            // This runs both when the file is absent and when Load threw, so the skeleton replaces
            // unreadable content on disk.
            if (!blnLoad)
            {
                document.AppendChild(document.CreateXmlDeclaration("1.0", "UTF-8", null));
                document.AppendChild(document.CreateElement("RadeonPro"));
                document.DocumentElement.AppendChild(document.CreateElement("MyDrivers"));
                document.Save(xmlFilePath);
            }
            // Bad nodes are collected here and removed after the loop, so the node list is not
            // changed while it is being enumerated.
            List<XmlNode> RemoveNodes = new List<XmlNode>();
            foreach (XmlNode node in document.SelectNodes("RadeonPro/MyDrivers/Driver"))
            {
                string name = (node.Attributes["name"] != null) ? node.Attributes["name"].Value : string.Empty;
                if (string.IsNullOrEmpty(name))
                {
                    RemoveNodes.Add(node);
                }
                else
                {
                    string path = (node.Attributes["path"] != null) ? node.Attributes["path"].Value : string.Empty;
                    if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                    {
                        RemoveNodes.Add(node);
                    }
                    else
                    {
                        string setup3dZipPath = Path.Combine(path, "RadeonSettings\\Setup3D.zip");
                        string mmAppZipPath = Path.Combine(path, "AMDCCCApp\\AMDMMApp.zip");
                        string settingsExePath = Path.Combine(path, "RadeonSettings.exe");
                        // Any one of the three marker files is enough to keep a folder; for
                        // example, a folder holding only RadeonSettings.exe is listed.
                        if (File.Exists(setup3dZipPath) || File.Exists(mmAppZipPath) || File.Exists(settingsExePath))
                        {
                            DriverItem item = new DriverItem(name, path);
                            this.combo_driver.Items.Add(item);
                        }
                        else
                        {
                            RemoveNodes.Add(node);
                        }
                    }
                }
            }
            foreach (XmlNode node in RemoveNodes)
            {
                if (node.ParentNode != null)
                {
                    node.ParentNode.RemoveChild(node);
                }
            }
            // Saving only after removals leaves a valid file untouched on each load.
            if (RemoveNodes.Count > 0)
            {
                document.Save(xmlFilePath);
            }
            // The driver folders that DriverPathForm keeps in the "drivers" file are offered too.
            string installsPath = Path.Combine(BaseForm.RadeonProLocalData, "drivers");
            if (File.Exists(installsPath))
            {
                // The same XmlDocument is reused. This is fine, since setting.xml is already
                // saved. These entries use capitalized Name and Path attributes, and their folders
                // are not checked.
                document.Load(installsPath);
                foreach (XmlNode node in document.SelectNodes("/Setting/Install"))
                {
                    this.combo_driver.Items.Add(new DriverItem(node.Attributes["Name"].Value, node.Attributes["Path"].Value));
                }
            }
            // Whenever setting.xml yielded a valid driver, that driver comes first and is the one
            // selected.
            this.combo_driver.SelectedIndex = 0;
        }
    }
}
