namespace RadeonPro
{
  using System;

  /// <summary>
  /// The hack of one game: its application name and the RadeonPro AI change it asks for.
  /// </summary>
  public sealed class GameHack
  {
    public String Name;
    public int ChangeCatalystAi;

    public GameHack(String name, int changeCatalystAi)
    {
      Name = name;
      ChangeCatalystAi = changeCatalystAi;
    }
  }
}
