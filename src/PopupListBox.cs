using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

sealed class PopupListBox : ListBox {
	
	[DllImport("user32")]
	public static extern int SetParent(IntPtr hWndChild, IntPtr hWnd);

	[DllImport("user32")]
	public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
	public PopupListBox() {
	}
	
	/// <summary>
	/// Same ex-styles as HintPopup: a tool window with no activation and no parent.
	/// </summary>
	protected override CreateParams CreateParams {
		get {
			CreateParams createParams = base.CreateParams;
			createParams.ExStyle |= 0x80 | 0x8000000;
			createParams.Parent = IntPtr.Zero;
			// WS_POPUP instead of WS_CHILD: a top-level window even where SetParent does nothing (Mono).
			createParams.Style = (createParams.Style & ~0x40000000) | unchecked((int)0x80000000);
			return createParams;
		}
	}
	
	/// <summary>
	/// Shows the list without activating it, so typing stays in the editor.
	/// </summary>
	public void ShowPopup() {
		if (Visible)
			return;
		
		if (Handle == IntPtr.Zero)
			CreateControl();
		
		SetParent(Handle, IntPtr.Zero);
		// SW_SHOWNOACTIVATE (4): shown without taking focus from the editor.
		ShowWindow(Handle, 4);
		// Under Mono the window call does not reach the control, so its own state is set too.
		Visible = true;
	}
}
