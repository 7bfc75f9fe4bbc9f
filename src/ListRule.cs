using System.Collections.Generic;

/// <summary>
/// Accepts only the values given at construction.
/// </summary>
internal  sealed   class   ListRule : Rule
{
    private List<string> values;

    internal ListRule(params string[] allowedValues)
    {
        // A new list holding the values, separate from the caller's array.
        this.values = new List<string>();
        this.values.AddRange(allowedValues);
    }
}
