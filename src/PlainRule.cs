/// <summary>
/// Rule with no restriction on the value.
/// </summary>
internal  sealed   class   PlainRule : Rule
{
    public PlainRule()
    {
    }
}
