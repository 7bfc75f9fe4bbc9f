/*
 * Shows a floating hint for a script editor: a call signature with the argument under the caret in
 * bold and, when a per-argument comment list is set, an extra row describing that argument.
 * Setting Text measures the rows and records where each comma-separated argument lies inside the
 * first pair of parentheses. UpdateCurrent then resizes the window to fit the bold layout that
 * OnPaint draws. The owner calls SetEditor and SetArgumentStart, then ShowHint, then passes each
 * caret move to UpdateCaretPosition. That method moves the highlight on a comma and dismisses the
 * hint when the call's parentheses balance or the caret leaves the call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using RadeonPro.Controls;

sealed class HintPopup : UserControl {
	public HintPopup() {
		// Owner painting with double buffering; ResizeRedraw repaints whenever UpdateCurrent or
		// the Text setter changes Size.
		SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		
		// -1 means no argument is highlighted, and OnPaint then draws Text in a single font.
		currentArgIndex = -1;
		argumentSpans = new Dictionary<int,Point>();
	}
	/// <summary>
	/// Last value passed to UpdateCaretPosition, stored even while the hint is hidden.
	/// </summary>
	int caretPosition;
	[DllImport("user32")]
	public static extern int SetParent(IntPtr hWndChild, IntPtr hWnd);

	[DllImport("user32")]
	public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
	/// <summary>
	/// location is only stored and returned; nothing in this class positions the window with it.
	/// </summary>
	public Point GetAnchorPoint() {
		return location;
	}
	
	public void SetAnchorPoint(Point location) {
		this.location = location;
	}

	EventHandler<EventArgs> beforeHide;
	/// <summary>
	/// Listeners are combined into one multicast delegate and run only when the hint dismisses
	/// itself in UpdateCaretPosition, not when Hide is called from outside.
	/// </summary>
	public void AddDismissedHandler(EventHandler<EventArgs> beforeHide) {
		this.beforeHide = (EventHandler<EventArgs>)Delegate.Combine(this.beforeHide, beforeHide);
	}

	public void RemoveDismissedHandler(EventHandler<EventArgs> beforeHide) {
		this.beforeHide = (EventHandler<EventArgs>)Delegate.Remove(this.beforeHide, beforeHide);
	}
	
	JsEdit editor;
	public void SetEditor(JsEdit editor) {
		this.editor = editor;
	}

	public int GetArgumentStart() {
		return argumentStart;
	}

	/// <summary>
	/// Index in the editor text of the call's opening parenthesis; UpdateCaretPosition measures
	/// everything from here.
	/// </summary>
	public void SetArgumentStart(int value) {
		argumentStart = value;
	}

	public int GetCaretPosition() {
		return caretPosition;
	}

	/// <summary>
	/// Only a visible hint reacts. The character just left of the caret decides the action: ")" may
	/// close the hint, "," moves the highlight, and any other character changes nothing.
	/// </summary>
	public void UpdateCaretPosition(int value) {
		caretPosition = value;
		
		if (!this.Visible)
			return;
		
		// An argument start at or past the end of the text, or the caret at 0, sends control to
		// the else branch, which ends the hint.
		if (argumentStart < editor.Text.Length && value > 0)
		{
			string typedChar = editor.Text.Substring(value - 1, 1);
			bool typedCloseParen = (typedChar == ")");
			
			bool insideNestedCall = false;
			// Collapses the text from the argument start to the caret: a "(" followed by a later "("
			// is cut out with everything between, marking the cut with "+". If a lone "(" remains,
			// the caret is inside a nested call. The argument start is the call's own "(", so the
			// first search begins after it; that "(" is kept even with the caret just before it.
			string rest = editor.Text.Substring(argumentStart, Math.Max(value - argumentStart, 1));
			int openPos = rest.IndexOf("(", 1);
			while (openPos != -1)
			{
				int nextOpenPos = rest.IndexOf("(", openPos + 1);
				if (nextOpenPos != -1)
				{
					if (openPos == 0)
						rest = rest.Substring(nextOpenPos + 1);
					else
						rest = rest.Substring(0, openPos) + "+" + rest.Substring(nextOpenPos + 1);
					// Later searches restart at index 0, so the call's own "(" is found there, and
					// if another "(" follows, the whole head up to it is dropped without a "+"
					// mark.
					openPos = rest.IndexOf("(");
				}
				else
				{
					insideNestedCall = true;
					break;
				}
			} // while
			
			// rest still includes the typed ")". Example: "f(a)" with the caret after ")" gives
			// rest "(a)", one of each, so the listeners run and the hint hides.
			if (typedCloseParen)
			{
				Regex openParen = new Regex("[(]");
				Regex closeParen = new Regex("[)]");
				
				int openCount = openParen.Matches(rest).Count;
				int closeCount = closeParen.Matches(rest).Count;
				
				if (openCount == closeCount)
				{
					if (beforeHide != null)
						beforeHide(this, EventArgs.Empty);
					
					Hide();
					return;
				}
			}
			else if (typedChar == "," && !insideNestedCall)
			{
				Regex comma = new Regex(",");
				MatchCollection commas = comma.Matches(rest);
				// The commas left in the collapsed text give the zero-based argument. Example:
				// "f(x, y," with the caret after the second comma gives rest "(x, y,", the loop
				// finds no inner "(", and the count 2 highlights the third argument.
				currentArgIndex = commas.Count;
				UpdateCurrent();
				Invalidate();
				return;
			}
		}
		else
		{
			// Here the hint is hidden before the listeners run, the reverse of the order in the
			// close-paren path.
			Visible = false;
			if (beforeHide != null)
				beforeHide(this, EventArgs.Empty);
		}
	}
	
	/// <summary>
	/// Resizes the hint to the layout OnPaint draws: the first row split into a part before, the
	/// bold argument and a part after, then the remaining rows, then an optional comment row. Spans
	/// index rows[0], so the parentheses must lie on the first row, or Substring throws.
	/// </summary>
	void UpdateCurrent() {
		
		if (currentArgIndex == -1 || !argumentSpans.ContainsKey(currentArgIndex))
			return;
		
		Point currentData = argumentSpans[currentArgIndex];
		// The 1x1 bitmap exists only to provide a Graphics to measure with.
		using (Bitmap bitmap = new Bitmap(1, 1))
		{
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// Bold, as OnPaint draws the argument and the comment's first part.
				using (Font boldFont = new Font(Font, FontStyle.Bold))
				{
					
					List<string> rows = new List<string>(Text.Split(new char[]{'\n'}));
					string row_1_a = rows[0].Substring(0, currentData.X);
					string row_1_b = rows[0].Substring(currentData.X, currentData.Y);
					string row_1_c = rows[0].Substring(currentData.X + currentData.Y);
					
					rows.RemoveAt(0);
					
					SizeF row_1_a_size = graphics.MeasureString(row_1_a, Font);
					SizeF row_1_b_size = graphics.MeasureString(row_1_b, boldFont);
					SizeF row_1_c_size = graphics.MeasureString(row_1_c, Font);
					
					// Decimal.Round without a mode rounds halves to even, so 10.5 becomes 10; the
					// 6 adds padding.
					int width = (int)Decimal.Round((decimal)row_1_a_size.Width + (decimal)row_1_b_size.Width + (decimal)row_1_c_size.Width, 0) + 6;
					// width covers the first row alone; width2 grows to the widest of the first
					// row, the remaining rows and the comment row.
					int width2 = width;
					
					int height = (int)Decimal.Round((decimal)row_1_a_size.Height, 0);
					
					string txt = string.Join("\n", rows.ToArray());
					SizeF txtSize = graphics.MeasureString(txt, Font);
					
					if (width2 < txtSize.Width)
						width2 = (int)Decimal.Round((decimal)txtSize.Width, 0);
					
					height += (int)Decimal.Round((decimal)txtSize.Height, 0);
					
					if (arg_comments != null && currentArgIndex < arg_comments.Count)
					{
						// Each entry needs a '#', since index 1 is read unconditionally. Example:
						// "count#int" gives a bold "count)  " followed by "(int".
						string[] comment = arg_comments[currentArgIndex].Split(new char[]{'#'});
						comment[0] = comment[0] + ")  ";
						comment[1] = "(" + comment[1];
						SizeF commentSize1 = graphics.MeasureString(comment[0], boldFont);
						SizeF commentSize2 = graphics.MeasureString(comment[1], Font);
						int width3 = (int)Decimal.Round((decimal)commentSize1.Width + (decimal)commentSize2.Width, 0) + 6;
						if (width < width3)
						{
							width = width3;
						}
						else
						{
							width3 = width;
						}
						if (width2 < width3)
						{
							width2 = width3;
						}
						height += (int)Decimal.Round((decimal)commentSize1.Height, 0);
					} // if
					// Replaces the size that the Text setter computed from plain rows.
					Size = new Size(width2 + 6, height + 6);
				} // using -- font
			} // using -- graphics
		} // using -- bitmap
	} // UpdateCurrent
	
	List<string> arg_comments;
	/// <summary>
	/// Per-argument comments, indexed like argumentSpans; when the index is past the end of the
	/// list, no comment row is shown.
	/// </summary>
	public List<string> GetSignatures() {
		return arg_comments;
	}
	
	public void SetSignatures(List<string> arg_comments) {
		this.arg_comments = arg_comments;
	}
	
	public override string Text {
		get {
			return base.Text;
		}
		set {
			// Sizes the window from the widest row and one Font.Height per row, then rebuilds the
			// argument spans and resets the highlight.
			base.Text = value;
			
			Regex r = new Regex("[\n]");
			string[] rows = r.Split(value);
			
			int maxWidth = 0;
			int height = 0;
			
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics tempGraph = Graphics.FromImage(bmp))
			{
				foreach (string row in rows)
				{
					SizeF s = tempGraph.MeasureString(row, Font);
					if (s.Width > maxWidth)
						maxWidth = (int)s.Width;
					height += Font.Height;
					if (s.Height != 0) height++;
				}
			}
			
			Size = new Size(maxWidth + 6, height + 6);
			
			argumentSpans.Clear();
			currentArgIndex = -1;
			
			int l = value.IndexOf("(");
			if (l != -1)
			{
				// Only the first "(" and the first ")" after it are used to find the argument
				// list.
				int r2 = value.IndexOf(")", l + 1);
				if (r2 != -1)
				{
					string str = value.Substring(l + 1, r2 - l - 1);
					Regex regex = new Regex("[^,]+");
					int idx = 0;
					foreach (Match m in regex.Matches(str))
					{
						// Spans are (offset in value, length). Example: "f(a, b)" gives 0 → (2, 1)
						// and 1 → (4, 2), the second keeping its leading space; empty arguments
						// between adjacent commas get no span, which shifts the later indices.
						argumentSpans.Add(idx++, new Point(m.Index + l + 1, m.Value.Length));
					}
					if (argumentSpans.Count > 0)
						currentArgIndex = 0;
					// When there are no parentheses, this is skipped, leaving the row-based size
					// and index -1.
					UpdateCurrent();
				} // if -- r2
			} // if -- l
		} // set
	} // Text
	/// <summary>
	/// Draws a one-pixel frame, then the same first row, remaining rows and comment row that
	/// UpdateCurrent measured, all inset by 3 pixels; a change to one layout has to be made in the
	/// other as well.
	/// </summary>
	protected override void OnPaint(PaintEventArgs e) {
		
		e.Graphics.DrawRectangle(SystemPens.WindowText, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
		
		// Draw text.
		if (currentArgIndex == -1 || !argumentSpans.ContainsKey(currentArgIndex))
		{
			e.Graphics.DrawString(Text, Font, SystemBrushes.InfoText, 3, 3);
		}
		else
		{
			Point currentData = argumentSpans[currentArgIndex];
			// A new bold font is created on every paint and disposed in finally.
			Font boldFont = new Font(Font, FontStyle.Bold);
			
			try
			{
				
				List<string> rows = new List<string>(Text.Split(new char[]{'\n'}));
				string row_1_a = rows[0].Substring(0, currentData.X);
				string row_1_b = rows[0].Substring(currentData.X, currentData.Y);
				string row_1_c = rows[0].Substring(currentData.X + currentData.Y);
				
				rows.RemoveAt(0);
				
				SizeF row_1_a_size = e.Graphics.MeasureString(row_1_a, Font);
				SizeF row_1_b_size = e.Graphics.MeasureString(row_1_b, boldFont);
				SizeF row_1_c_size = e.Graphics.MeasureString(row_1_c, Font);
				
				e.Graphics.DrawString(row_1_a, Font, SystemBrushes.InfoText, 3, 3);
				e.Graphics.DrawString(row_1_b, boldFont, SystemBrushes.InfoText, 3 + row_1_a_size.Width, 3);
				e.Graphics.DrawString(row_1_c, Font, SystemBrushes.InfoText, 3 + row_1_a_size.Width + row_1_b_size.Width, 3);
				
				string txt = string.Join("\n", rows.ToArray());
				SizeF txtSize = e.Graphics.MeasureString(txt, Font);
				
				// The remaining rows start one pixel below the measured height of the first row.
				e.Graphics.DrawString(txt, Font, SystemBrushes.InfoText, 3, 3 + row_1_a_size.Height + 1);
				
				if (arg_comments != null && currentArgIndex < arg_comments.Count)
				{
					string[] comment = arg_comments[currentArgIndex].Split(new char[]{'#'});
					comment[0] = comment[0] + ")  ";
					comment[1] = "(" + comment[1];
					e.Graphics.DrawString(comment[0], boldFont, SystemBrushes.InfoText, 3, 3 + row_1_a_size.Height + 1 + txtSize.Height);
					e.Graphics.DrawString(comment[1], Font, SystemBrushes.InfoText, 3 + e.Graphics.MeasureString(comment[0], boldFont).Width, 3 + row_1_a_size.Height + 1 + txtSize.Height);
				}
			}
			finally
			{
				if (boldFont != null)
					boldFont.Dispose();
			}
		}
		
		base.OnPaint(e);
	}
	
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
	/// Returns at once if already visible. Otherwise it resets the highlight to the first argument
	/// and resizes before showing, so a reused hint starts at index 0.
	/// </summary>
	public void ShowHint() {
		if (this.Visible)
			return;
		
		if (this.Handle == IntPtr.Zero)
			this.CreateControl();
		
		// Detaches the window so it floats as a top-level window; SW_SHOWNOACTIVATE (4) shows it
		// without taking focus from the editor.
		// Under Mono the window call does not reach the control, so its own state is set too.
		SetParent(this.Handle, IntPtr.Zero);
		currentArgIndex = 0;
		UpdateCurrent();
		ShowWindow(this.Handle, 4);
		this.Visible = true;
	}
	int argumentStart;
	int currentArgIndex;
	/// <summary>
	/// Argument index → (start offset in the first row, length); rebuilt on each Text assignment.
	/// </summary>
	Dictionary<int, Point> argumentSpans;
	Point location;
}
