namespace RadeonPro
{
    /// <summary>
    /// What the settings editor shows: the global settings (None), or a profile that is enabled
    /// or disabled.
    /// </summary>
    public enum ProfileState
    {
        None,
        Enabled,
        Disabled
    }
}
