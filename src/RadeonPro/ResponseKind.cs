namespace RadeonPro
{
    /// <summary>
    /// How a web interface answer is sent: Data as bytes, or Response as text or JSON.
    /// </summary>
    public enum ResponseKind
    {
        Text,
        Binary,
        Json
    }
}
