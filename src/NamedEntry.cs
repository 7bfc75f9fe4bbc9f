/// <summary>
/// Holds a name and a description whose identity is the name alone, compared ignoring case in the
/// current culture, so entries that differ only in letter case are equal and hash alike.
/// </summary>
public sealed class NamedEntry
{
    public string Name;
    public string Description;

    public NamedEntry(string name, string description)
    {
        this.Name = name;
        this.Description = description;
    }

    public override bool Equals(object obj)
    {
        if (obj is NamedEntry && obj != null)
        {
            NamedEntry other = (NamedEntry)obj;
            return string.Compare(other.Name, this.Name, true) == 0;
        }
        // A null or non-NamedEntry argument reaches reference equality, which returns false.
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        // The hash ignores case as Equals does; a null Name throws here.
        return System.StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Name);
    }

    public override string ToString()
    {
        if (string.IsNullOrEmpty(this.Name))
            return string.Empty;
        return this.Name;
    }
}
