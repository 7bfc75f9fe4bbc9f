// Stand-in for the program's hidden string table. It decodes nothing: each of the three names
// answers the same stable token for an id, "s" followed by the id's digits without the sign.
public static class StringTable
{
    public static string Get(int id)
    {
        return "s" + ((long)id).ToString(System.Globalization.CultureInfo.InvariantCulture).TrimStart('-');
    }

    public static string azg(int id)
    {
        return Get(id);
    }

    public static string GetString(int id)
    {
        return Get(id);
    }
}
