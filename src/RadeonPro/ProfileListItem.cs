/*
 * Describes a profile entry by key, name, triggers and arguments, where the key alone decides
 * equality and hashing.
 */
namespace RadeonPro
{
    public class ProfileListItem
    {
        public string Key;
        public string Name;
        public string Triggers;
        public string Arguments;

        public ProfileListItem()
        {
        }

        public ProfileListItem(string key, string name, string triggers, string args)
        {
            this.Key = key;
            this.Name = name;
            this.Triggers = triggers;
            this.Arguments = args;
        }

        public override bool Equals(object obj)
        {
            // An ordinal key compare; Name, Triggers and Arguments play no part.
            return ((obj is ProfileListItem) && (this.Key == ((ProfileListItem) obj).Key));
        }

        public override int GetHashCode()
        {
            // Requires a non-null Key, or this throws.
            return this.Key.GetHashCode();
        }

        public override string ToString()
        {
            // Either value being null gives empty text; otherwise both go into a StringTable
            // format pattern.
            if ((this.Name == null) || (this.Key == null))
            {
                return string.Empty;
            }
            return string.Format(StringTable.Get(-1860790406), this.Name, this.Key);
        }
    }
}
