using System;

/// <summary>
/// Progress of an ApplicationScanner refresh; one instance is reused for every report.
/// </summary>
public sealed class ProgressEventArgs : EventArgs
{
    public int GameMaxProgress;
    public int GameCurrentProgress;
    public string GameStatus;
    public string GameName;
}
