namespace RadeonPro
{
  using System;

  /// <summary>
  /// Collection of the game profiles.
  /// </summary>
  public sealed class GameProfiles : MyDictionary<String, ProfileInfo>
  {
    #region Constructor

    /// <summary>
    /// Creates an instance of the collection of Game Profiles
    /// </summary>
    public GameProfiles()
      : base()
    {
    }

    #endregion

    /// <summary>
    /// For game profile searching. Returns null if there is
    /// not match
    /// </summary>
    /// <param name="executable">Executable path</param>
    /// <returns>The profile for the executable desired</returns>
    public ProfileInfo Find(String executable)
    {
      // Matches on Launcher, not on the key, by a linear scan. The first match in enumeration
      // order wins, compared ignoring case under the current culture.
      foreach (String key in this.Keys)
      {
        ProfileInfo info = this[key];
        if (String.Compare(info.Launcher, executable,
            StringComparison.CurrentCultureIgnoreCase) == 0)
          return info;
      }

      return null;
    }
  }
}
