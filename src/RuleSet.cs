/// <summary>
/// Binds each profile setting key to one validation rule, fixed at construction.
/// </summary>
public sealed   class   RuleSet
{
    private RuleTable rules;

    public RuleSet()
    {
        // Dictionary.Add throws ArgumentException on a repeated key, so every key below must be
        // distinct or construction fails.
        this.rules = new RuleTable();
        // Range bounds are passed as (min, max); this one spans three whole values, 0 through 2.
        this.rules.Add(StringTable.Get(-1860777671), new RangeRule(0, 2));
        // Each list rule gets its own array, so editing one key's allowed values never changes
        // another key's.
        this.rules.Add(StringTable.Get(-1860778001), new ListRule(new string[]
        {
            StringTable.Get(-1860777541),
            StringTable.Get(-1860779391),
            StringTable.Get(-1860779367),
            StringTable.Get(-1860779383),
            StringTable.Get(-1860779272)
        }));
        this.rules.Add(StringTable.Get(-1860777783), new RangeRule(0, 2));
        // Same five allowed values as the earlier list, kept as a separate copy; change both if
        // they must stay in step.
        this.rules.Add(StringTable.Get(-1860778106), new ListRule(new string[]
        {
            StringTable.Get(-1860777541),
            StringTable.Get(-1860779391),
            StringTable.Get(-1860779367),
            StringTable.Get(-1860779383),
            StringTable.Get(-1860779272)
        }));
        // PlainRule places no restriction; the key is still registered so it counts as known.
        this.rules.Add(StringTable.Get(-1860777828), new PlainRule());
        this.rules.Add(StringTable.Get(-1860779873), new RangeRule(0, 3));
        // A signed range: -30 through 30 gives 61 allowed values, zero included.
        this.rules.Add(StringTable.Get(-1860778386), new RangeRule(-30, 30));
        this.rules.Add(StringTable.Get(-1860777742), new RangeRule(0, 1));
        // Spans -1, 0 and 1.
        this.rules.Add(StringTable.Get(-1860777731), new RangeRule(-1, 1));
        this.rules.Add(StringTable.Get(-1860777849), new RangeRule(0, 1));
        // A one-entry list leaves exactly one accepted value for this key.
        this.rules.Add(StringTable.Get(-1860777839), new ListRule(new string[]
        {
            StringTable.Get(-1860779063)
        }));
        this.rules.Add(StringTable.Get(-1860779315), new RangeRule(0, 3));
        this.rules.Add(StringTable.Get(-1860777767), new PlainRule());
        this.rules.Add(StringTable.Get(-1860779856), new RangeRule(0, 3));
        this.rules.Add(StringTable.Get(-1860777751), new PlainRule());
        this.rules.Add(StringTable.Get(-1860777811), new PlainRule());
        this.rules.Add(StringTable.Get(-1860777793), new PlainRule());
        this.rules.Add(StringTable.Get(-1860778980), new RangeRule(0, 2));
        this.rules.Add(StringTable.Get(-1860778237), new PlainRule());
        this.rules.Add(StringTable.Get(-1860777895), new PlainRule());
        this.rules.Add(StringTable.Get(-1860778307), new PlainRule());
        this.rules.Add(StringTable.Get(-1860778410), new PlainRule());
        this.rules.Add(StringTable.Get(-1860778252), new ListRule(new string[]
        {
            StringTable.Get(-1860777541),
            StringTable.Get(-1860779391),
            StringTable.Get(-1860779375)
        }));
        // 0 through 60 gives 61 allowed values.
        this.rules.Add(StringTable.Get(-1860778353), new RangeRule(0, 60));
        this.rules.Add(StringTable.Get(-1860778088), new PlainRule());
        this.rules.Add(StringTable.Get(-1860777869), new PlainRule());
        this.rules.Add(StringTable.Get(-1860779054), new RangeRule(0, 6));
        this.rules.Add(StringTable.Get(-1860777617), new RangeRule(0, 1));
        this.rules.Add(StringTable.Get(-1860777637), new RangeRule(0, 1));
        this.rules.Add(StringTable.Get(-1860777627), new RangeRule(0, 2));
        this.rules.Add(StringTable.Get(-1860776637), new RangeRule(0, 1));
        this.rules.Add(StringTable.Get(-1860779913), new RangeRule(0, 2));
        // The largest list here, nine values, and it shares some entries with the earlier lists.
        this.rules.Add(StringTable.Get(-1860780015), new ListRule(new string[]
        {
            StringTable.Get(-1860777541),
            StringTable.Get(-1860777661),
            StringTable.Get(-1860779391),
            StringTable.Get(-1860779375),
            StringTable.Get(-1860779367),
            StringTable.Get(-1860779996),
            StringTable.Get(-1860779988),
            StringTable.Get(-1860779980),
            StringTable.Get(-1860779972)
        }));
        this.rules.Add(StringTable.Get(-1860779283), new PlainRule());
        this.rules.Add(StringTable.Get(-1860778210), new RangeRule(0, 3));
        this.rules.Add(StringTable.Get(-1860778195), new PlainRule());
        this.rules.Add(StringTable.Get(-1860778322), new PlainRule());
        this.rules.Add(StringTable.Get(-1860778963), new RangeRule(0, 3));
        this.rules.Add(StringTable.Get(-1860778373), new PlainRule());
        // 0 through 65535 gives 65536 values, the full unsigned 16-bit span.
        this.rules.Add(StringTable.Get(-1860778457), new RangeRule(0, 65535));
        this.rules.Add(StringTable.Get(-1860778482), new PlainRule());
        this.rules.Add(StringTable.Get(-1860779965), new PlainRule());
    }
}
