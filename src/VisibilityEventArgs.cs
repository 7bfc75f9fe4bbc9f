/*
 * Event data carrying one open/closed flag, set at construction.
 */
using System;

public sealed class VisibilityEventArgs : EventArgs
{
	public VisibilityEventArgs(bool isOpen) {
		this.isOpen = isOpen;
	}
	
	public bool isOpen;
}
