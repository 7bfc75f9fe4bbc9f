using System.Collections.Generic;

/// <summary>
/// Keyed by setting name; duplicate keys are rejected by the base Add.
/// </summary>
internal sealed   class   RuleTable : Dictionary<string, Rule>
{
    internal RuleTable()
    {
    }
}
