/*
 * Pairs one property name with its value, both kept as public, freely writable strings.
 */
namespace RadeonPro
{
    public class ProfileInfoEntry
    {
        public string Property;
        public string Value;

        public ProfileInfoEntry(string property, string value)
        {
            this.Property = property;
            this.Value = value;
        }
    }
}
