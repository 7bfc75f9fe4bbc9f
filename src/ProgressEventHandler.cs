/// <summary>
/// Handler signature for progress reports that pass a ProgressEventArgs with game progress fields.
/// </summary>
public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
