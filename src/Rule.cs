/// <summary>
/// Base of the value rules a RuleSet binds to each profile setting key.
/// </summary>
internal abstract class Rule
{
}
