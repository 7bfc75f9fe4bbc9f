/// <summary>
/// One "|"-separated row of an ItemCollection: a name followed by five whole numbers.
/// </summary>
public sealed class ItemEntry
{
    public string name;
    public int aun;
    public int auo;
    public int aup;
    public int auq;
    public int aur;
}
