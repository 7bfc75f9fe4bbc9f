/*
 * Exercises the JsEdit script editor used for the pre and post scripts: colouring, the completion
 * list with its help tip, the signature hint, and the way Enter, Space, Tab and Escape accept or
 * close a completion. It also covers the script test button, templates, saving on leave and the
 * scripting guide link. Keys are fed as raw window messages through the rich text box's WndProc,
 * so the editor's own key handling runs. Its private child controls are read by reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RadeonPro;
using RadeonPro.Controls;
using Xunit;

namespace RadeonPro.Tests
{
    public class ScriptsTests : ProgramTest
    {
        [Fact]
        public void EditorHighlightsAndOffersCompletionAndSignatureHint()
        {
            JsEdit editor = Field<JsEdit>(StartWithProfile(), "text_pre_script");

            // "pars" matches three functions, with parseInt preselected and its description shown
            // in the help tip; the leading string and comment are used for the colour checks
            // below.
            Type(editor, "'a'; // wait\npars");

            ListBox list = Field<ListBox>(editor, "intelli");
            Assert.True(list.Visible);
            Assert.Equal(new[] { "JSON.parse", "parseFloat", "parseInt" }, list.Items.Cast<string>());
            Assert.Equal("parseInt", list.SelectedItem);
            JsEdit help = Field<JsEdit>(editor, "helpi");
            Assert.True(help.Visible);
            Assert.Equal("Reads a whole number from the start of a text.", help.Text);

            // Finishing the word and typing "(" closes the list and opens the signature hint.
            Type(editor, "eInt(");

            UserControl hint = Field<UserControl>(editor, "boxi");
            Assert.False(list.Visible);
            Assert.True(hint.Visible);
            Assert.Equal("parseInt(text, radix)", hint.Text);
            Assert.Equal("'a'; // wait\nparseInt(", editor.Text);
            // Index 1 is the "a" inside the quotes, which is brown; index 8 is the "w" of "wait"
            // inside the line comment, which is green.
            editor.Select(1, 1);
            Assert.Equal(Color.Brown.ToArgb(), editor.SelectionColor.ToArgb());
            editor.Select(8, 1);
            Assert.Equal(Color.Green.ToArgb(), editor.SelectionColor.ToArgb());
        }

        [Fact]
        public void EnterTakesTheSelectedCompletionAndEscapeClosesIt()
        {
            JsEdit editor = Field<JsEdit>(StartWithProfile(), "text_pre_script");

            // Enter replaces "Math.ro" with "Math.round" and adds no newline.
            Type(editor, "var a = Math.ro\n");

            Assert.Equal("var a = Math.round", editor.Text);
            Type(editor, ";\npars");
            // Escape closes the list but leaves the typed "pars" in place.
            Invoke(editor, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Assert.False(Field<ListBox>(editor, "intelli").Visible);
            Assert.Equal("var a = Math.round;\npars", editor.Text);
        }

        [Fact]
        public void SpaceAndTabTakeTheCompletionWithoutTheirCharacter()
        {
            JsEdit editor = Field<JsEdit>(StartWithProfile(), "text_pre_script");

            // The space accepts parseInt and the tab accepts Math.floor; neither character is
            // inserted.
            Type(editor, "pars ");
            Type(editor, ";\nMath.fl\t");

            Assert.Equal("parseInt;\nMath.floor", editor.Text);
        }

        [Fact]
        public void SignatureHintFollowsTheCaretInsideTheText()
        {
            JsEdit editor = Field<JsEdit>(StartWithProfile(), "text_pre_script");
            // The leading newline lets text be typed at position 0 without touching the second
            // line.
            editor.Text = "\nvar b = Math.max(1, 2);";
            UserControl hint = Field<UserControl>(editor, "boxi");

            Type(editor, "parseInt(", 0);

            Assert.True(hint.Visible);
            Assert.Equal("parseInt(text, radix)", hint.Text);
            // "parseInt(" is 9 characters long, so position 9 is just after the "("; after "a,"
            // the hint points at the second argument, index 1.
            Type(editor, "a,", 9);
            Assert.Equal(1, Field<int>(hint, "currentArgIndex"));
            // Position 11 follows "parseInt(a,"; the closing ")" hides the hint.
            Type(editor, " 10)", 11);
            Assert.False(hint.Visible);
            Assert.Equal("parseInt(a, 10)\nvar b = Math.max(1, 2);", editor.Text);
        }

        [Fact]
        public void CompletionKeepsTheFunctionsWhenKeywordHighlightingChanges()
        {
            JsEdit editor = Field<JsEdit>(StartWithProfile(), "text_pre_script");

            // Turning off keyword colouring must not empty the function list that completion draws
            // on.
            editor.DontHighlightKeywords = true;
            Type(editor, "pars");

            Assert.Equal(new[] { "JSON.parse", "parseFloat", "parseInt" }, Field<ListBox>(editor, "intelli").Items.Cast<string>());
        }

        [Fact]
        public void ClickingAfterAWordInTheHelpTipOpensNothing()
        {
            JsEdit editor = Field<JsEdit>(StartWithProfile(), "text_pre_script");
            Type(editor, "pars");
            JsEdit help = Field<JsEdit>(editor, "helpi");

            // The help tip is itself a JsEdit; putting its caret just after "whole" and then after
            // "from" must not open its own completion list.
            help.Select(help.Text.IndexOf(" whole") + 6, 0);
            help.Select(help.Text.IndexOf(" from") + 5, 0);

            Assert.False(Field<ListBox>(help, "intelli").Visible);
        }

        [Fact]
        public void ColouringKeepsEveryCharacterOfTheText()
        {
            JsEdit editor = Field<JsEdit>(StartWithProfile(), "text_pre_script");

            // Accented and CJK characters, a backslash before a brace, and a tab must all survive
            // recolouring.
            editor.Text = "var s = 'café' + 1; // naïve 中文\nvar t = '\\{x}'\ty;";

            Assert.Equal("var s = 'café' + 1; // naïve 中文\nvar t = '\\{x}'\ty;", editor.Text);
        }

        [Fact]
        public void ColoursEndWithTheirToken()
        {
            JsEdit editor = Field<JsEdit>(StartWithProfile(), "text_pre_script");

            editor.Text = "if (x) Math.round(y)";

            // In "if (x) Math.round(y)", index 0 is in "if", 2 is the space after it, 12 is the
            // "r" of "round" and 17 is the "(" after it, so colour stops where each token ends.
            int[] colours = new[] { 0, 2, 12, 17 }.Select(i => { editor.Select(i, 1); return editor.SelectionColor.ToArgb(); }).ToArray();
            Assert.Equal(new[] { Color.Blue.ToArgb(), editor.ForeColor.ToArgb(), Color.DarkOrange.ToArgb(), editor.ForeColor.ToArgb() }, colours);
        }

        [Fact]
        public void TestButtonRunsTheScriptAndReportsAnInvalidOne()
        {
            BaseForm window = Start();
            // ExecuteScript returns true for a script that runs; the broken script below must
            // instead bring up the invalid-script message.
            Assert.True(window.ExecuteScript("var ratio = Math.round(16 / 9 * 100) / 100;"));
            Field<JsEdit>(window, "text_pre_script").Text = "var = ;";
            string message = null;
            OnMessageBox(DialogResult.OK, m => message = m);

            Invoke(window, "button_test_script_pre_Click", null, EventArgs.Empty);

            Assert.Equal("The script is not valid.", message);
        }

        [Fact]
        public void TemplateFillsTheEditorAndAsksBeforeReplacing()
        {
            BaseForm window = Start();
            ComboBox templates = Field<ComboBox>(window, "combo_template_pos");
            JsEdit editor = Field<JsEdit>(window, "text_pos_script");
            // Choosing template 0 fills the empty editor and resets the combo box to -1, so
            // choosing again raises a change.
            templates.SelectedIndex = 0;
            string first = editor.Text;
            Assert.Contains("while (new Date().getTime() < until) {\n}", first);
            Assert.Equal(-1, templates.SelectedIndex);

            // With text already present a template asks first: No keeps the text, Yes replaces it.
            OnMessageBox(DialogResult.No);
            templates.SelectedIndex = 1;
            Assert.Equal(first, editor.Text);

            OnMessageBox(DialogResult.Yes);
            templates.SelectedIndex = 1;
            Assert.StartsWith("var width = 1920", editor.Text);
        }

        [Fact]
        public void LeavingTheEditorSavesTheScriptInTheProfile()
        {
            BaseForm window = StartWithProfile();
            JsEdit editor = Field<JsEdit>(window, "text_pos_script");
            Type(editor, "var done = 1;");

            // The Leave handler is invoked directly; the save is polled for because it may land
            // later.
            Invoke(window, "text_pos_script_Leave", editor, EventArgs.Empty);

            string file = Path.Combine(DataFolder, "profiles", "game.xml");
            WaitFor(() => File.ReadAllText(file).Contains("var done = 1;"));
            Assert.Contains("var done = 1;", File.ReadAllText(file));
        }

        [Fact]
        public void ScriptingGuideLinkOpensTheGuidePage()
        {
            // The fake browser writes out the address it was given, which must end in
            // "/scripting".
            string seen = FakeBrowser();
            BaseForm window = Start();

            Invoke(window, "link_scripting_guide_pre_LinkClicked", null, null);
            WaitFor(() => File.Exists(seen));

            Assert.EndsWith("/scripting", File.ReadAllText(seen).Trim());
        }

        /// <summary>
        /// Starts with one profile selected, so the script editors take input.
        /// </summary>
        private BaseForm StartWithProfile()
        {
            Directory.CreateDirectory(Path.Combine(DataFolder, "profiles"));
            File.WriteAllText(Path.Combine(DataFolder, "profiles", "game.xml"), "<profile name=\"Game\" executable=\"C:\\game.exe\" />");
            BaseForm window = Start();
            // Selecting the only profile and switching to the scripts tab makes the editors accept
            // input.
            Field<ListView>(window, "list_profiles").Items[0].Selected = true;
            Field<TabControl>(window, "tabs").SelectedTab = Field<TabPage>(window, "tab_scripts");
            Application.DoEvents();
            return window;
        }

        /// <summary>
        /// Clicks at the given place, or at the end of the text, then sends each key as the keyboard
        /// does: down, then its character. Only the key codes of Enter, Space and Tab matter to the
        /// editor.
        /// </summary>
        private static void Type(JsEdit editor, string text, int at = -1)
        {
            // A negative position means the end of the text.
            editor.SelectionStart = at < 0 ? editor.TextLength : at;
            // Invoking the virtual WndProc by reflection dispatches to the editor's own override,
            // if it has one.
            MethodInfo wndProc = typeof(RichTextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char c in text)
            {
                // Only Enter, Space and Tab get real key codes; every other character goes with
                // Keys.None.
                wndProc.Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0100, (IntPtr)(c == '\n' ? Keys.Return : c == ' ' ? Keys.Space : c == '\t' ? Keys.Tab : Keys.None), IntPtr.Zero) });
                // A newline is sent as "\r", the character that Enter produces.
                wndProc.Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)(c == '\n' ? '\r' : c), IntPtr.Zero) });
                // Pumping messages after each key lets the list, the help tip and the hint update
                // before the next key.
                Application.DoEvents();
            }
        }

    }
}
