namespace RadeonPro
{
    /// <summary>
    /// One property/value pair describing a profile; both strings are stored as given.
    /// </summary>
    public class ProfileInfoEntry
    {
        public string Property;
        public string Value;

        public ProfileInfoEntry(string p, string v)
        {
            this.Property = p;
            this.Value = v;
        }
    }
}
