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
            String groupId = Convert.ToInt32(checksum, 16).ToString("D8");
            // The first file element for a checksum wins; a repeated checksum is skipped, patches
            // included.
            if (!GroupNames.ContainsKey(groupId))
            {
                GroupNames.Add(groupId, fileNode.Attributes["filename"].Value);

                foreach (XmlNode patchNode in fileNode.SelectNodes("patch"))
                {
                    Entries.Add(new ResourceEntry(groupId, patchNode.Attributes["checksum"].Value, ExtractDescription(patchNode.Attributes["filename"].Value)));
                }
            }
        }
    }

    private static string ExtractDescription(string message)
    {
        // The whole message is kept when " - " is absent; otherwise the text after it.
        int separator = message.IndexOf(" - ");
        return separator == -1 ? message : message.Substring(separator + 3);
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

        // A "0x" id is hex and is read into the eight-digit decimal form of the group ids; any
        // other must match a group id exactly. The vendor id is not compared.
        if (pciDeviceIdAsString.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
        {
            pciDeviceIdAsString = Convert.ToInt32(pciDeviceIdAsString.Substring(2), 16).ToString("D8");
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

    public ResourceEntry(string groupId, string name, string description)
    {
        GroupId = groupId;
        Name = name;
        Value = description;
    }

    public override string ToString()
    {
        return string.Format("{0} ({1})", Value, Name);
    }
}
