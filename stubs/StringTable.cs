// Stand-in for the program's hidden string table. It decodes nothing: Get answers a stable token
// for an id, "s" followed by the id's digits without the sign.
public static class StringTable
{
    public static string Get(int id)
    {
        return "s" + ((long)id).ToString(System.Globalization.CultureInfo.InvariantCulture).TrimStart('-');
    }
}
