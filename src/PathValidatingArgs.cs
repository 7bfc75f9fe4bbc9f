using System;
using System.ComponentModel;

public delegate void PathValidatingHandler(object sender, PathValidatingArgs e);

public delegate void SelectionChangedHandler(object sender, EventArgs e);

/// <summary>
/// Asks the wizard's subscribers whether an executable and profile name may be used; setting
/// Cancel vetoes them.
/// </summary>
public sealed class PathValidatingArgs : CancelEventArgs
{
	public PathValidatingArgs(string exe, string name) {
		this.Executable = exe;
		this.Name = name;
	}

	public string Executable;
	public string Name;
}
