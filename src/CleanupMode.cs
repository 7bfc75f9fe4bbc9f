/// <summary>
/// Outcome of closing a tracked helper process; only Fail makes ProcessWindowCloser forget it.
/// </summary>
public enum CleanupMode
{
    Success,
    Fail
}
