/*
 * A rich text editor for a script language that rebuilds its whole text as coloured RTF on each
 * change and opens completion and hint popups while the user types. Text changes pass through
 * OnTextChanged into FormatScript, which splits the text at operators, quotes and whitespace and
 * writes colour codes for keywords, functions, strings and comments. Selection changes drive
 * VerifyCommandTokens, which filters the combined word list into the intelli list, and
 * VerifyParams, which shows a signature hint in boxi right after "(". A second JsEdit built with
 * help set to false serves as the helpi description tip, shown as a non-activating top-level
 * window. The static Updating flag is shared by every instance and keeps Rtf assignments from
 * re-entering the formatting and popup code, and ParentForm must be set before a popup is
 * positioned, because positions are computed from that form.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;

namespace RadeonPro.Controls
{
    public partial class JsEdit : RichTextBox
    {
        #region Inner Classes

        /// <summary>
        /// Pairs a word with its kind; equality and hashing use only the text, so two entries with
        /// the same text but different kinds count as equal.
        /// </summary>
        internal sealed class TokenEntry
        {
            public TokenKind kind;
            public string text;

            public TokenEntry(TokenKind category, string name)
            {
                kind = category;
                text = name;
            }

            public override string ToString()
            {
                return text;
            }

            public override int GetHashCode()
            {
                return text.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (obj is TokenEntry)
                {
                    return text == ((TokenEntry)obj).text;
                }
                // Any object that is not a TokenEntry, null included, gets reference equality from
                // object and so compares unequal.
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Both lists share the same base type; keeping keywords and functions apart lets
        /// FormatScript give them different colours.
        /// </summary>
        internal sealed class KeywordList : TokenListBase { }
        internal sealed class FunctionList : TokenListBase { }

        internal abstract partial class TokenListBase : List<TokenEntry>
        {
            private List<string> _cacheIndex;

            public TokenListBase()
            {
                _cacheIndex = new List<string>();
            }
        }

        #endregion

        #region Win32

        /// <summary>
        /// Extended styles that CreateParams adds for the help tip: a tool window gets no taskbar
        /// button, and a no-activate window does not take focus when clicked.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x00000080;
        private const int WS_EX_NOACTIVATE = 0x08000000;
        /// <summary>
        /// ShowWindow commands used by Show: the help tip appears without activation, a normal
        /// editor shows normally.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWNOACTIVATE = 4;

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        #endregion

        #region Private Members

        private System.ComponentModel.IContainer components;
        private KeywordList keywords;
        private FunctionList functions;
        private SortedList<string, string> all;
        /// <summary>
        /// Static, so a reformat in any one JsEdit, the help tip included, also suppresses
        /// formatting and popup updates in all the others until it is cleared.
        /// </summary>
        private static bool _updating;
        private bool _dontHighlightKeywords;
        /// <summary>
        /// The description tip, created only when _help is true and null otherwise;
        /// VerifyCommandTokens uses it without a null check because it runs only on editors with
        /// _help set.
        /// </summary>
        private JsEdit helpi;
        private PopupListBox intelli;
        private HintPopup boxi;
        /// <summary>
        /// Text index where the word being completed starts; the accepted word replaces the text
        /// from here up to the caret, and HideAll sets it to -1.
        /// </summary>
        private int intelliPos;
        /// <summary>
        /// Text position of the hint's "(" as found by VerifyParams; -1 means no hint, and moving
        /// the caret before it closes the hint.
        /// </summary>
        private int boxiPos;
        private bool _help;
        /// <summary>
        /// Offset from the form's outer corner to its client area; adding the form location, the
        /// editor's offset and a character position gives screen coordinates for the popups.
        /// </summary>
        private Point _parentPosition;

        /// <summary>
        /// Since the word read in VerifyCommandTokens holds only letters, digits and dots, the dot
        /// is the one character from this set that can end it there, so typing "Math." closes the
        /// list.
        /// </summary>
        private string _matchEnd = ".[](){}^+-*/;,\' \t\r\n";
        /// <summary>
        /// FormatScript writes these into the RTF colour table after ForeColor, in this order:
        /// command is cf2, keyword cf3, quoting cf4, comment cf5 and method cf6.
        /// </summary>
        private Color _commandColor = Color.DarkOrange;
        private Color _keywordColor = Color.Blue;
        private Color _quotingColor = Color.Brown;
        private Color _commentColor = Color.Green;
        private Color _methodColor = Color.FromArgb(0, 115, 155, 190);

        #endregion

        #region Constructors

        /// <summary>
        /// Builds a full editor with completion, hints and its own description tip; DetectUrls off
        /// keeps RichTextBox from turning URLs into links.
        /// </summary>
        public JsEdit() : this(true)
        {
            DetectUrls = false;
        }

        /// <summary>
        /// With help false the instance is itself a tip: it creates no helpi of its own, so the
        /// nesting stops one level down.
        /// </summary>
        public JsEdit(bool help)
        {
            _help = help;

            // Initialize
            string fam;

            if (BaseForm.IsVistaOrGreater)
            {
                fam = "Segoe UI";
            }
            else
            {
                fam = "Tahoma";
            }

            Font = new Font(fam, 9.0f);
            AcceptsTab = true;
            // Every change rewrites the whole text as RTF, so double buffering keeps the repaint
            // from flickering.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Init
            LoadHelp();

            // Prepare intelli help box
            if (help)
            {
                // The tip is not added to any control collection; its CreateParams make it a
                // top-level popup.
                helpi = new JsEdit(false);
                helpi.Visible = false;
                helpi.BorderStyle = BorderStyle.None;
                helpi.Padding = new System.Windows.Forms.Padding(5);
                helpi.Size = new System.Drawing.Size(100, 100);
                helpi.BackColor = System.Drawing.SystemColors.Info;
                helpi.ForeColor = System.Drawing.SystemColors.InfoText;
                helpi.ReadOnly = true;
                helpi.Font = Control.DefaultFont;
            }


            // Prepare intelli
            intelli = new PopupListBox();
            intelli.Visible = false;
            intelli.Size = new System.Drawing.Size(200, 60);
            intelli.BorderStyle = BorderStyle.FixedSingle;
            intelli.BackColor = System.Drawing.Color.Gainsboro;
            intelli.Font = Control.DefaultFont;
            // Accepts the selected word the same way Enter does in OnKeyDown: for text "x = Mat"
            // with the caret at 7 and intelliPos 4, choosing "Math" gives "x = Math" with the
            // caret at 8; the Text setter reformats it.
            intelli.DoubleClick += (sender, e) =>
            {
                int currentPos = this.SelectionStart;
                string word = intelli.SelectedItem.ToString();
                this.Text = this.Text.Substring(0, intelliPos) + word + this.Text.Substring(currentPos);
                this.SelectionStart = intelliPos + word.Length;
                intelli.Hide();
            };

            // Prepare boxi
            boxi = new HintPopup();
            // Clearing boxiPos when the hint is dismissed lets VerifyParams open a new one at the
            // next "(".
            boxi.AddDismissedHandler((sender, e) => { boxiPos = -1; });
            boxi.Visible = false;
            boxi.Padding = new Padding(1);
            boxi.BackColor = SystemColors.Info;
            boxi.ForeColor = SystemColors.InfoText;
            boxi.SetEditor(this);
            boxi.SizeChanged += (sender, e) =>
            {
                // Keeps the resized hint on screen, placed from the anchor point that ShowParams
                // stored.
                boxi.Location = new ScreenClampedPoint(boxi.GetAnchorPoint(), boxi.Size).GetPosition();
            };
        }

        #endregion

        #region Form and Control

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The popups are top-level windows, not child controls, so they go with the editor here.
            if (disposing)
            {
                if (helpi != null)
                    helpi.Dispose();
                intelli.Dispose();
                boxi.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // JsEdit
            // 
            this.Name = "JsEdit";
            this.Size = new System.Drawing.Size(414, 513);
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Setting this from outside suppresses reformatting and popup updates in every editor at
        /// once.
        /// </summary>
        public static bool Updating { get { return _updating; } set { _updating = value; } }

        private static ScriptingTranslator _lang;
        /// <summary>
        /// Static source of the function names, signatures, parameter lists and descriptions; a
        /// "Not Found" prefix in its answers means the name is unknown.
        /// </summary>
        public static ScriptingTranslator Translator { get { return _lang; } set { _lang = value; } }

        public bool DontHighlightKeywords
        {
            get { return _dontHighlightKeywords; }
            set {
                _dontHighlightKeywords = value;
                // Rebuilds the keyword list, which stays empty while highlighting is off, and the
                // completion source with the function names.
                LoadHelp();
                // The flag stops the Rtf assignment from triggering a second format in
                // OnTextChanged.
                _updating = true;
                this.Rtf = FormatScript();
                _updating = false;
            }
        }

        private System.Windows.Forms.Form _form;
        public System.Windows.Forms.Form ParentForm
        {
            // Write-only; each assignment adds the handlers again, so setting the same form twice
            // runs OnLeaveForm twice per event.
            set {
                _form = value;
                // The popups are separate top-level windows that do not follow the form, so they
                // are hidden when it loses activation, moves or resizes.
                _form.Deactivate += new EventHandler(OnLeaveForm);
                _form.SizeChanged += new EventHandler(OnLeaveForm);
                _form.LocationChanged += new EventHandler(OnLeaveForm);

                FormLayout.LayoutMetrics metrics = FormLayout.GetMetrics();

                // With a border size of 4 and a caption height of 23, for example, the offset is
                // (4, 31): one border to the left, and border, caption and lower caption border
                // above.
                _parentPosition = new Point(metrics.BorderSize, metrics.BorderSize + metrics.CaptionHeight + metrics.BorderSize);
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The popups do not belong to the editor's window, so hiding the editor does not hide
        /// them; they are hidden explicitly here.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!this.Visible)
            {
                if (boxi != null && boxi.Visible)
                {
                    boxi.Hide();
                }
                if (intelli != null && intelli.Visible)
                {
                    intelli.Hide();
                }
                if (helpi != null && helpi.Visible)
                {
                    helpi.Hide();
                }
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            HideAll();
        }

        /// <summary>
        /// Form events go through OnLeave so they share its HideAll call.
        /// </summary>
        private void OnLeaveForm(object sender, EventArgs e)
        {
            this.OnLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A click inside the editor closes the hint together with any other popup.
            if (boxi.Visible)
                HideAll();

            base.OnMouseUp(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);

            // The help tip only shows text, so it offers no completion or hint of its own.
            if (!_updating && _help)
            {
                // Holding the flag keeps the selection and text changes caused while the popups
                // are updated from running this handler or the formatter again.
                _updating = true;
                int currentPos = this.SelectionStart;
                try
                {
                    // Without a hint, completion is checked first and then whether "(" was just
                    // typed; while a hint shows, only its tracking runs.
                    if (!boxi.Visible)
                    {
                        VerifyCommandTokens();
                        VerifyParams();
                    }
                    else
                    {
                        // A caret moved before the hint's "(" means the call was left, so the hint
                        // closes.
                        if (currentPos < boxiPos)
                        {
                            boxi.Hide();
                            boxiPos = -1;
                        }
                        else
                        {
                            boxi.UpdateCaretPosition(currentPos);

                            Point pointRelative = GetLocationRelativeToForm(this);
                            Point current = new Point();
                            Point pointImm = GetPositionFromCharIndex(currentPos);

                            // Screen Y of the caret line's top: character offset within the
                            // editor, editor offset in the form, client-area offset and form
                            // location.
                            current.Y = pointImm.Y + pointRelative.Y + _parentPosition.Y + _form.Location.Y;

                            // If the hint's top is not below the caret line it moves under it:
                            // with the line at Y 200 and a font height of 15, a hint at 215 or
                            // above goes to Y 218.
                            if (boxi.Location.Y <= current.Y + this.Font.Height)
                            {
                                current = new Point(
                                    boxi.GetAnchorPoint().X,
                                    current.Y + this.Font.Height + 3);

                                boxi.Location = new ScreenClampedPoint(current, boxi.Size).GetPosition();
                            }
                        }
                    }
                }
                finally
                {
                    _updating = false;
                }
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            // base.Text already fires OnTextChanged, which formats unless Updating is set; the
            // explicit Rtf assignment formats once more after it.
            set
            {
                base.Text = value;
                this.Rtf = FormatScript();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            if (!_updating)
            {
                _updating = true;

                // Replacing Rtf rebuilds the content, so the selection is saved first and restored
                // in finally, even if formatting throws.
                int savePos = this.SelectionStart;
                int saveLength = this.SelectionLength;

                try
                {
                    this.Rtf = FormatScript();
                }
                finally
                {
                    this.SelectionStart = savePos;
                    this.SelectionLength = saveLength;
                    _updating = false;
                    // Tag is left true after every change that was reformatted here.
                    this.Tag = true;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys are intercepted only while the list is open, holds items and has a selection;
            // otherwise the box handles them as usual.
            if (intelli == null || !intelli.Visible || intelli.Items.Count == 0 || intelli.SelectedItem == null)
            {
                base.OnKeyDown(e);
                return;
            }

            // Enter, Space and Tab accept the selected word, replacing the text from intelliPos to
            // the caret.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space || e.KeyCode == Keys.Tab)
            {
                int currentPos = this.SelectionStart;
                string word = intelli.SelectedItem.ToString();
                this.Text = this.Text.Substring(0, intelliPos) + word + this.Text.Substring(currentPos);
                this.SelectionStart = intelliPos + word.Length;
                HideAll();
                // The key's character is dropped too, so no line break, space or tab follows the
                // word.
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Up on the first item closes the list and leaves the key unhandled so the caret
                // moves a line; otherwise the selection moves and the description tip is
                // refreshed.
                if (intelli.SelectedIndex == 0)
                {
                    HideAll();
                    e.Handled = false;
                }
                else if (intelli.SelectedIndex > 0)
                {
                    intelli.SelectedIndex--;
                    this.ShowHelpi();
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                // Down on the last item closes the list likewise and lets the caret move.
                if (intelli.SelectedIndex == (intelli.Items.Count - 1))
                {
                    HideAll();
                    e.Handled = false;
                }
                else if (intelli.SelectedIndex < (intelli.Items.Count - 1))
                {
                    intelli.SelectedIndex++;
                    this.ShowHelpi();
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideAll();
                e.Handled = true;
            }

            // The base handler still runs for keys handled above.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Resets both stored positions to -1 along with hiding, so later selection changes do not
        /// track stale positions.
        /// </summary>
        private void HideAll()
        {
            if (intelli != null)
            {
                intelliPos = -1;
                intelli.Visible = false;
            }

            if (helpi != null)
            {
                helpi.Visible = false;
            }

            if (boxi != null)
            {
                boxiPos = -1;
                boxi.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the keyword and function lists and the sorted union that completion searches;
        /// words for which HasToken is already true are skipped, and a word in both lists appears
        /// once in the union.
        /// </summary>
        private void LoadHelp()
        {
            // keywords
            keywords = new KeywordList();
            functions = new FunctionList();

            if (!_dontHighlightKeywords)
            {
                // A fixed set of words forms the keyword list; it is left empty when keyword
                // highlighting is off.
                string[] words = new string[] {
                    "la", "if", "an", "mo", "bt", "br", "th", "pr", "no", "UsIf", "rC", "lent",
                    "n_or", "erPa", "amet", "ight", "ndC", "mand", "amma", "Gam", "Back", "rs:H", "tware" };

                foreach (string word in words)
                {
                    if (!keywords.HasToken(word))
                    {
                        keywords.AddKeyword(word);
                    }
                }
            }

            if (_lang != null)
            {
                // functions
                foreach (string item in _lang)
                {
                    if (!functions.HasToken(item))
                    {
                        functions.AddFunction(item);
                    }
                }
            }

            // Assign at the combined list
            this.all = new SortedList<string, string>();
            foreach (TokenEntry item in keywords)
            {
                if (!this.all.ContainsKey(item.text))
                {
                    this.all.Add(item.text, item.text);
                }
            }

            // Get for intelli
            foreach (TokenEntry item in functions)
            {
                if (!this.all.ContainsKey(item.text))
                {
                    this.all.Add(item.text, item.text);
                }
            }
        }

        /// <summary>
        /// Adds the Left and Top of each control up the parent chain, stopping at the control with
        /// no parent, the form, whose own location is added elsewhere: an editor at (10, 20) inside
        /// a panel at (5, 5) gives (15, 25).
        /// </summary>
        private Point GetLocationRelativeToForm(Control c)
        {
            Point result = new Point();
            for (Control ctr = c; ctr.Parent != null; ctr = ctr.Parent)
                result.Offset(ctr.Left, ctr.Top);

            return result;
        }

        /// <summary>
        /// Rebuilds the whole text as one RTF document, walking the split tokens once with a small
        /// state machine for open strings and comments.
        /// </summary>
        private string FormatScript()
        {
            StringBuilder result = new StringBuilder();

            result.Append(@"{\rtf1");
            result.Append(@"{\colortbl ;");
            // The table starts with an empty entry, so cf0 is the default colour and ForeColor is
            // cf1, which every coloured run returns to.
            result.AppendFormat(@"\red{0}\green{1}\blue{2};", this.ForeColor.R, this.ForeColor.G, this.ForeColor.B);
            result.AppendFormat(@"\red{0}\green{1}\blue{2};", _commandColor.R, _commandColor.G, _commandColor.B);
            result.AppendFormat(@"\red{0}\green{1}\blue{2};", _keywordColor.R, _keywordColor.G, _keywordColor.B);
            result.AppendFormat(@"\red{0}\green{1}\blue{2};", _quotingColor.R, _quotingColor.G, _quotingColor.B);
            result.AppendFormat(@"\red{0}\green{1}\blue{2};", _commentColor.R, _commentColor.G, _commentColor.B);
            result.AppendFormat(@"\red{0}\green{1}\blue{2};", _methodColor.R, _methodColor.G, _methodColor.B);
            result.Append(@"}");

            string fColor = @"cf1";
            string fKeyword = @"cf3";
            string fQuoting = @"cf4";
            string fComment = @"cf5";

            try
            {
                // The capture group keeps the separators in the split output, and "//" is tried
                // before "/", so "a//b" splits into "a", "//" and "b"; dots are not separators, so
                // "Math.abs" stays one token.
                Regex reg = new Regex(@"(\/\/|""|'|\[|\]|\(|\)|\{|\}|\^|\+|\-|\*|\/|\;|\,|\s|\t|\r|\n)");
                // commentStart marks an open comment and quoteStart an open string literal, both -1
                // when closed. endTypeQuoting records which character or line end closes the open
                // one.
                int commentStart = -1;
                int endTypeQuoting = 0;
                int quoteStart = -1;
                int currentPos = 0;
                string[] split = reg.Split(this.Text);
                foreach (string str in split)
                {
                    // RTF's own special characters are escaped so that they stay in the text, and
                    // characters beyond ASCII are written as Unicode codes.
                    string item = Regex.Replace(str.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}"), @"[^\x00-\x7F]", m => @"\u" + (short)m.Value[0] + "?");
                    if (item == "\t" || item == " ")
                    {
                        // The empty group keeps a space or tab from being taken as the end of a
                        // colour code before it.
                        item = @"{}" + item;
                    }

                    if (item == "'" || item == "\"")
                    {
                        // A quote opens a string only outside strings and comments; a double quote
                        // sets endTypeQuoting to 0 and a single quote to 1.
                        if (quoteStart == -1 && commentStart == -1)
                        {
                            quoteStart = currentPos;
                            endTypeQuoting = (item == "\"") ? 0 : 1;
                            result.Append(@"\" + fQuoting);
                            result.Append(item);
                        }
                        else
                        {
                            if (commentStart == -1)
                            {
                                // Only the same kind of quote closes the string; the other kind
                                // inside it is plain text.
                                if ((endTypeQuoting == 0 && item == "\"") || (endTypeQuoting == 1 && item == "'"))
                                {
                                    quoteStart = -1;
                                    result.Append(item + @"\cf1");
                                }
                                else
                                    result.Append(item);
                            }
                            else
                            {
                                result.Append(item);
                            }
                        }
                    }
                    else
                    {
                        if (quoteStart == -1)
                        {
                            if (commentStart == -1)
                            {
                                // "#" opens a comment only when it stands alone between
                                // separators, such as in "# note".
                                if (item == @"//")
                                {
                                    commentStart = currentPos;
                                    endTypeQuoting = 0;
                                    result.Append(@"\" + fComment);
                                    result.Append(item);
                                }
                                else if (item == @"#")
                                {
                                    commentStart = currentPos;
                                    endTypeQuoting = 1;
                                    result.Append(@"\" + fComment);
                                    result.Append(item);
                                }
                                else if (keywords.HasToken(item))
                                {
                                    // Colour 1 resumes after the token; the space only ends the
                                    // control word.
                                    result.Append(@"\" + fKeyword);
                                    result.AppendFormat(@"{0}\cf1 ", item);
                                }
                                else if (functions.HasToken(item))
                                {
                                    // Functions stay in cf1, and GetMethodColor switches to cf2
                                    // from the first dot onward.
                                    result.Append(@"\" + fColor);
                                    result.AppendFormat(@"{0}\cf1 ", GetMethodColor(item));
                                }
                                else if (item == "\r" || item == "\n")
                                {
                                    // Each \r and each \n is written as its own \par.
                                    result.AppendFormat(@"\par ");
                                }
                                else
                                {
                                    result.Append(item);
                                }
                            }
                            else
                            {
                                if (item == "\r" || item == "\n")
                                {
                                    // Only a comment opened by // ends at the line break; one
                                    // opened by # stays coloured on the following lines.
                                    if (endTypeQuoting == 0)
                                    {
                                        commentStart = -1;
                                        result.Append(@"\cf1");
                                    }

                                    result.Append(@"\par ");
                                }
                                else if (item == @"'" && endTypeQuoting == 1)
                                {
                                    commentStart = -1;
                                    result.Append(item + @"\cf1");
                                }
                                else
                                {
                                    result.Append(item);
                                }
                            }
                        }
                        else
                        {
                            result.Append(item);
                        }
                    }

                    // The count grows by the escaped length, so it does not match text indexes;
                    // the start fields are compared only with -1.
                    currentPos += item.Length;
                }
            }
            finally
            {
                // Closes the group opened by {\rtf1.
                result.Append("}");
            }

            return result.ToString();
        }

        /// <summary>
        /// Colours from the first dot on: "Math.abs" becomes "Math\cf2.abs", and a name without a
        /// dot is returned as it is.
        /// </summary>
        private string GetMethodColor(string token)
        {
            int i = token.IndexOf(@".");
            if (i == -1)
            {
                return token;
            }

            string intelliColor = @"cf2";
            return String.Format(@"{0}\{1}{2}", token.Substring(0, i), intelliColor, token.Substring(i));
        }

        private void ShowParams(string token, int pos)
        {
            // A "Not Found" prefix from the translator closes any hint and clears boxiPos.
            string signature = _lang.Function(token);
            if (signature.StartsWith("Not Found"))
            {
                if (this.boxi.Visible)
                    boxi.Hide();

                boxiPos = -1;
                return;
            }

            // The parameter lists come as one string separated by '|'.
            List<string> parameters = new List<string>(_lang.Parameters(token).Split('|'));

            Point pointRelative = GetLocationRelativeToForm(this);

            Point pointImm = GetPositionFromCharIndex(pos);
            // Screen point one font height below the "(": client-area offset, form location,
            // editor offset, margin and the character's offset.
            Point point = new Point(
                _parentPosition.X + _form.Location.X + pointRelative.X + pointImm.X + this.Margin.Left,
                _parentPosition.Y + _form.Location.Y + this.Margin.Top + pointRelative.Y + pointImm.Y + this.Font.Height);

            // The anchor is stored before the first placement so the SizeChanged handler can
            // re-clamp the hint around the same point.
            boxi.Text = signature;
            boxi.SetAnchorPoint(point);
            boxi.Location = new ScreenClampedPoint(point, boxi.Size).GetPosition();
            boxi.SetSignatures(parameters);
            boxi.SetArgumentStart(pos);
            boxi.ShowHint();
            boxi.BringToFront();
        }

        private void VerifyParams()
        {
            if (this.SelectionStart > this.Text.Length)
                return;

            // Verify Command
            if (this.SelectionStart > 0 && this.Text.Substring(this.SelectionStart - 1, 1) == @"(")//Get command char
            {
                // Split keeps the separators in text order; RightToLeft changes only the direction
                // of the search.
                Regex regs = new Regex(@"(\[|\]|\(|\)|\{|\}|\^|\+|\-|\*|\/|\;|\,|\s|\t|\r|\n)", RegexOptions.RightToLeft);

                string[] split = regs.Split(this.Text.Substring(0, this.SelectionStart));
                int position = this.SelectionStart;
                // Walks back from the bracket, skipping empty items, brackets, quotes, slashes and
                // line breaks, with position moved back past each. The first other item
                // decides.
                for (
                    int i = split.Length - 1;
                    i >= 0;
                    i--)
                {
                    string splitedItem = split[i];
                    if (String.IsNullOrEmpty(splitedItem) || splitedItem == "(" || splitedItem == "\"" || splitedItem == "/" || splitedItem == Environment.NewLine)
                    {
                        position -= splitedItem.Length;
                    }
                    else
                    {
                        if (keywords.HasToken(splitedItem) || functions.HasToken(splitedItem))
                        {
                            if (!this.boxi.Visible)
                            {
                                // For "abs(" with the caret at 4 and "abs" a function, the empty
                                // last item and the "(" take position to 3, so the hint anchors at
                                // the bracket; in "abs (" the space decides first and no hint
                                // opens.
                                boxiPos = position;
                                ShowParams(splitedItem, position);
                            }
                        }

                        if (boxiPos == -1 || !this.boxi.Visible)
                            break;

                        if (this.SelectionStart - boxiPos < 0)
                        {
                            boxi.Hide();
                            boxiPos = -1;
                            return;
                        }

                        boxi.UpdateCaretPosition(position);
                        return;
                    }
                }
            }

        }

        private void VerifyCommandTokens()
        {
            if (this.SelectionStart > this.Text.Length)
                return;

            // Letters, digits and dots count as word characters, so a word such as "Math.ro" is
            // matched and replaced as the whole dotted name. RightToLeft makes Match return the
            // separator nearest before the caret.
            Regex reg = new Regex("[^A-Za-z0-9.]", RegexOptions.RightToLeft);
            string text = this.Text;

            Match m = reg.Match(text, this.SelectionStart);
            // Without a separator before the caret, the word is taken from the very start of the
            // text.
            int pos = m.Success ? m.Index : -1;

            // The word runs from just after the separator to the caret, so this asks for at least
            // two characters: in "x = ab" with the caret at 6 the separator sits at 3 and the word
            // "ab" opens the list.
            if ((this.SelectionStart - pos) + 1 > 3)
            {
                bool cancel = false;
                // The word is lowercased and each candidate is lowercased below, so the match
                // ignores case.
                string word = text.Substring(pos + 1, this.SelectionStart - pos - 1).ToLower();

                string lastChar = word.Substring(word.Length - 1);
                if (_matchEnd.IndexOf(lastChar) != -1 || keywords.HasToken(word) || functions.HasToken(word))
                {
                    intelli.Hide();
                    if (helpi.Visible) helpi.Hide();
                    cancel = true;
                }

                if (!cancel)
                {
                    // prepare intelli
                    List<string> matches = new List<string>();
                    // A candidate matches when it contains the word anywhere, not only at its
                    // start.
                    foreach (string item in all.Keys)
                    {
                        if (item.ToLower().Contains(word))
                        {
                            matches.Add(item);
                        }
                    }

                    if (matches.Count > 0)
                    {
                        int currentIndex;
                        bool foundTheSame = false;

                        currentIndex = 0;
                        intelli.Items.Clear();
                        // The first case-insensitive exact match fixes the selection; before that
                        // each item resets it, to its own index on a prefix match or to -1
                        // otherwise, so for "ab" the items "abc" then "xabd" end at -1.
                        foreach (string item in matches)
                        {
                            intelli.Items.Add(item);
                            if (!foundTheSame)
                            {
                                if (String.Compare(item, word, true) == 0)
                                {
                                    foundTheSame = true;
                                    intelli.SelectedIndex = currentIndex;
                                }
                                else if (item.ToLower().StartsWith(word))
                                {
                                    intelli.SelectedIndex = currentIndex;
                                }
                                else
                                {
                                    intelli.SelectedIndex = -1;
                                }
                            }
                            currentIndex++;
                        }
                    }
                    else
                    {
                        intelli.Items.Clear();
                    }

                    if (intelli.Items.Count == 0)
                    {
                        if (intelli.Visible)
                            intelli.Hide();

                        if (helpi.Visible)
                            helpi.Hide();
                    }
                    else
                    {
                        // The list is placed only when it first opens; while it stays open, typing
                        // just refreshes its items. The hint is closed so the two do not overlap.
                        if (!intelli.Visible)
                        {
                            boxi.Hide();
                            boxiPos = -1;

                            Point pointRelative = GetLocationRelativeToForm(this);
                            // The list is anchored at the first character of the word being typed.
                            intelliPos = pos + 1;
                            Point pointImm = GetPositionFromCharIndex(intelliPos);
                            intelli.Location = new ScreenClampedPoint(new Point(
                                _parentPosition.X + _form.Location.X + pointRelative.X + pointImm.X + this.Margin.Left,
                                _parentPosition.Y + _form.Location.Y + this.Margin.Top + pointRelative.Y + pointImm.Y + this.Font.Height), intelli.Size).GetPosition();
                            intelli.ShowPopup();
                            intelli.BringToFront();
                        }
                    }

                    if (intelli.Visible && helpi != null && _lang != null)
                    {
                        this.ShowHelpi();
                    }
                }
            }
            else
            {
                // A word under two characters closes the list and its tip.
                if (intelli.Visible)
                {
                    intelli.Hide();
                    if (helpi.Visible) helpi.Hide();
                }
            }
        }

        private void ShowHelpi()
        {
            if (helpi == null)
                return;

            // Nothing happens without a selected item, so an already open tip stays as it is.
            string helpData = string.Empty;

            if (intelli.SelectedIndex != -1)
            {
                helpData = _lang.Description(intelli.SelectedItem.ToString());

                if (!helpData.StartsWith("Not Found"))
                {
                    helpi.Text = helpData;

                    // The capture group puts each line break in the split output too, and every
                    // item adds one font height.
                    Regex reg = new Regex(@"(\n|\r)");
                    string[] split = reg.Split(helpData);

                    // Starts from twice the default padding; a wider line replaces the width
                    // outright.
                    int maxWidth = helpi.DefaultPadding.Horizontal * 2;
                    int maxHeight = helpi.DefaultPadding.Vertical * 2;

                    using (Bitmap img = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(img))
                    {
                        foreach (string item in split)
                        {
                            SizeF size = g.MeasureString(item, this.Font);
                            if (size.Width > maxWidth)
                                maxWidth = (int)size.Width;

                            maxHeight += this.Font.Height;

                            if (size.Height != 0)
                                maxHeight += 1;
                        }
                    }

                    if (maxWidth > 0 && maxHeight > 0)
                        helpi.Size = new Size(maxWidth, maxHeight);

                    // The tip sits directly under the completion list, clamped to the screen.
                    helpi.Location = new ScreenClampedPoint(new Point(intelli.Location.X, intelli.Location.Y + intelli.Size.Height), helpi.Size).GetPosition();

                    if (!helpi.Visible)
                    {
                        helpi.Show();
                        helpi.BringToFront();
                    }
                }
                else if (helpi.Visible)
                {
                    helpi.Hide();
                }
            }
        }

        #endregion

        #region Standard Override

        /// <summary>
        /// Hides rather than overrides Control.Show, so only calls made through a JsEdit-typed
        /// reference reach it.
        /// </summary>
        public new void Show()
        {
            if (!_help)
            {
                if (this.Visible)
                    return;

                if (this.Handle == IntPtr.Zero)
                    CreateControl();

                // Detaching from the parent makes the tip a top-level window, so it can show
                // outside the editor's bounds; it shows without taking focus from the editor.
                JsEdit.SetParent(Handle, IntPtr.Zero);
                JsEdit.ShowWindow(Handle, SW_SHOWNOACTIVATE);
                // Under Mono the window call does not reach the control, so its own state is set
                // too.
                this.Visible = true;
                return;
            }

            // A normal editor shows as usual, with activation.
            JsEdit.ShowWindow(Handle, SW_SHOWNORMAL);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Read when the handle is created, so for the tip these styles hold from its first
                // showing.
                CreateParams p = base.CreateParams;

                if (_help == false)
                {
                    p.ExStyle = p.ExStyle | WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW;
                    p.Parent = System.IntPtr.Zero;
                    // WS_POPUP instead of WS_CHILD: a top-level window even where SetParent does
                    // nothing (Mono).
                    p.Style = (p.Style & ~0x40000000) | unchecked((int)0x80000000);
                }
                return p;
            }
        }

        #endregion
    }
}
