using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

public sealed class DataCatalog
{
    public static CultureInfo DefaultCulture = CultureInfo.CreateSpecificCulture("en-US");

    protected static List<ResourceEntry> Entries = new List<ResourceEntry>();
    protected static Dictionary<string, string> GroupNames = new Dictionary<string, string>();

    public static List<ResourceEntry> GetEntries()
    {
        return Entries;
    }

    public static Dictionary<string, string> GetGroupNames()
    {
        return GroupNames;
    }

    public static void LoadXml(Stream xmlStream)
    {
        XmlDocument doc = new XmlDocument();
        // With a null resolver, external entities and DTDs in the stream are not fetched.
        doc.XmlResolver = null;
        doc.Load(xmlStream);

        foreach (XmlNode fileNode in doc.SelectNodes("/patches/file"))
        {
            string checksum = fileNode.Attributes["checksum"].Value;
            // The checksum is parsed as hex and reformatted as eight decimal digits, e.g. "1A"
            // becomes "00000026", matching Find's D8 form; group names are keyed the same way.
            String sClass = Convert.ToInt32(checksum, 16).ToString("D8");
            // The first file element for a checksum wins; a repeated checksum is skipped, patches
            // included.
            if (!GroupNames.ContainsKey(sClass))
            {
                GroupNames.Add(sClass, fileNode.Attributes["filename"].Value);

                foreach (XmlNode pNode in fileNode.SelectNodes("patch"))
                {
                    Entries.Add(new ResourceEntry(sClass, pNode.Attributes["checksum"].Value, ExtractDescription(pNode.Attributes["filename"].Value)));
                }
            }
        }
    }

    private static string ExtractDescription(string message)
    {
        // IndexOf returns -1 when " - " is absent, so the whole message is kept; otherwise the
        // result starts at the space before the dash.
        return message.Substring(message.IndexOf(" - ") + 1);
    }

    public static List<ResourceEntry> Find(int pciVendorId, string pciVersion)
    {
        return Query(pciVendorId, pciVersion);
    }

    public static List<ResourceEntry> Find(int pciVendorId, int pciDeviceId)
    {
        return Query(pciVendorId, pciDeviceId.ToString("D8"));
    }

    public static List<ResourceEntry> Query(int pciVendorId, String pciDeviceIdAsString)
    {
        if (Entries.Count == 0)
        {
            throw new InvalidOperationException("Database is empty!");
        }

        // Only a leading "0x" is stripped; the rest must match the eight-digit decimal group id
        // exactly. The vendor id is not compared.
        if (pciDeviceIdAsString.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
        {
            pciDeviceIdAsString = pciDeviceIdAsString.Substring(2);
        }
        return Entries.FindAll(
            delegate (ResourceEntry patch)
            {
                return (pciDeviceIdAsString == patch.GroupId);
            }
        );
    }
}

public sealed class ResourceEntry
{
    public string GroupId;
    public string Name;
    public string Value;

    public ResourceEntry(string aClassName, string aName, string aDescription)
    {
        GroupId = aClassName;
        Name = aName;
        Value = aDescription;
    }

    public override string ToString()
    {
        return string.Format("{0} ({1})", Value, Name);
    }
}
