/// <summary>
/// Whole-number rule; the order of min and max is not checked.
/// </summary>
internal  sealed   class   RangeRule : Rule
{
    private int minimum;

    private int maximum;

    internal RangeRule(int min, int max)
    {
        this.minimum = min;
        this.maximum = max;
    }
}
