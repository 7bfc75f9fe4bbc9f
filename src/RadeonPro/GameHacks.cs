namespace RadeonPro
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Xml;

  /// <summary>
  /// Game hacks read from an XML stream, keyed (case insensitive)
  /// by the original file name of the executable.
  /// </summary>
  public sealed class GameHacks : Dictionary<String, GameHack>
  {
    public GameHacks(Stream stream)
      : base(StringComparer.CurrentCultureIgnoreCase)
    {
      var hacks = new XmlDocument();
      // With no resolver, external entities and DTDs are not fetched while loading.
      hacks.XmlResolver = null;
      hacks.Load(stream);

      foreach (XmlNode node in hacks.SelectNodes("HackProfiles/Profile"))
      {
        // Each Profile needs AppName, OriginalFileName and ChangeRadeonProAi attributes, or
        // reading .Value throws.
        var name = node.Attributes["AppName"].Value;
        var fileName = node.Attributes["OriginalFileName"].Value;

        int changeCatalystAi;
        // A value that is not a number leaves changeCatalystAi at 0.
        int.TryParse(node.Attributes["ChangeRadeonProAi"].Value,out changeCatalystAi);

        // Add throws when two profiles share an OriginalFileName, ignoring case.
        Add(fileName, new GameHack(name, changeCatalystAi));
      }
    }

    /// <summary>
    /// For game hack particular searching. If not match is succesful return null
    /// </summary>
    /// <param name="executable"></param>
    /// <returns>The game hack if exists in the list</returns>
    public GameHack Find(String executable)
    {
      return (ContainsKey(executable)) ? this[executable] : null;
    }
  }
}
