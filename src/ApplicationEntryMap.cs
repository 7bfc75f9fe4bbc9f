/*
 * A dictionary of entries keyed by Id. It adds a case-insensitive lookup by Name, which walks
 * every entry, and a copy ordered by Name.
 */
using System.Collections.Generic;

public sealed class ApplicationEntryMap : Dictionary<int, ApplicationEntry>
{
    public ApplicationEntryMap()
    {
    }

    /// <summary>
    /// Returns the first match in enumeration order, or false with a null entry when no name
    /// matches.
    /// </summary>
    public bool TryFindByName(string name, out ApplicationEntry entry)
    {
        foreach (int key in Keys)
        {
            ApplicationEntry current = this[key];
            if (string.Compare(current.Name, name, true) == 0)
            {
                entry = current;
                return true;
            }
        }

        entry = null;
        return false;
    }

    public SortedList<string, ApplicationEntry> GetSortedByName()
    {
        SortedList<string, ApplicationEntry> sorted = new SortedList<string, ApplicationEntry>();

        foreach (int key in Keys)
        {
            ApplicationEntry current = this[key];
            // Drops entries without a name. When two entries share a name, only the one the
            // enumeration reaches first is kept, since SortedList rejects duplicate keys.
            if (!string.IsNullOrEmpty(current.Name) && !sorted.ContainsKey(current.Name))
            {
                sorted.Add(current.Name, current);
            }
        }

        return sorted;
    }
}
