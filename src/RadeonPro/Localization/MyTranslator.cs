/*
 * Records the design-time captions of a form's controls and uses them as a fallback when the XML
 * translation has no entry for a key. The base constructor loads the translation document and
 * selects a language first, then _TraverseControls walks the control tree once and fills
 * _captions. The indexer asks the base lookup first and only turns to _captions when the result
 * carries the missing-key prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace RadeonPro.Localization
{
    public class MyTranslator : Translator
    {
        public MyTranslator() { }

        /// <summary>
        /// Maps a control's Name (a ListView column's Tag) to its text; the first caption stored
        /// for a key wins, because later duplicates are skipped.
        /// </summary>
        Dictionary<String, String> _captions;
        Form _form;
        public MyTranslator(Form form, String defaultLanguageId, Stream stream, String languageID)
            : base(stream, languageID)
        {
            _form = form;
            _captions = new Dictionary<String, String>();
            // Captures the texts the controls hold at the moment this constructor runs.
            _TraverseControls(form.Controls);
        }

        public MyTranslator(Form form, String defaultLanguageId, Translator translator)
            : base(translator)
        {
            _form = form;
            _captions = new Dictionary<String, String>();
            _TraverseControls(form.Controls);
        }

        private void _TraverseControls(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                // Container types are searched recursively; Panel and SplitContainer contribute no
                // caption of their own, while GroupBox, tab pages and status strip items do.
                if (c is Panel || c is SplitContainer || c is GroupBox || c is TabControl || c is StatusStrip)
                {
                    if (c is GroupBox)
                    {
                        if (!_captions.ContainsKey(c.Name))
                        {
                            _captions.Add(c.Name, c.Text);
                        }
                    }
                    else if (c is TabControl)
                    {
                        foreach (TabPage tab in (c as TabControl).TabPages)
                        {
                            if (!_captions.ContainsKey(tab.Name))
                            {
                                _captions.Add(tab.Name, tab.Text);
                            }
                            // Pages may be reached again through the recursion below, but the
                            // ContainsKey checks keep repeated visits from changing the first
                            // stored caption.
                            _TraverseControls(tab.Controls);
                        }
                    }
                    else if (c is StatusStrip)
                    {
                        foreach (ToolStripItem item in (c as StatusStrip).Items)
                        {
                            if (!_captions.ContainsKey(item.Name))
                            {
                                _captions.Add(item.Name, item.Text);
                            }
                        }
                    }
                    _TraverseControls(c.Controls);
                }
                else if (c is ListView)
                {
                    // Columns are keyed by their Tag cast to String, not by their Name.
                    foreach (ColumnHeader header in (c as ListView).Columns)
                    {
                        if (!_captions.ContainsKey((String)header.Tag))
                        {
                            _captions.Add((String)header.Tag, header.Text);
                        }
                    }
                }
                else if (c is Label || c is Button || c is RadioButton || c is CheckBox)
                {
                    if (!_captions.ContainsKey(c.Name))
                    {
                        _captions.Add(c.Name, c.Text);
                    }
                }
            }
        }

        public override String this[String str]
        {
            get
            {
                // A null key returns an empty string before any XML query is made.
                if (str == null) return String.Empty;
                String s = base[str];
                // For example, key "btnOk" missing from both languages yields
                // "ERRORTRANSLATE_KEYNOTFOUND_btnOk", so a stored caption such as "OK" is returned
                // instead; empty captions keep the error string.
                if (s.StartsWith(InvalidLanguageString) && _captions.ContainsKey(str) &&
                    _captions[str]!=String.Empty)
                {
                    // Only a literal backslash-n is converted here, unlike the base lookup, which
                    // also converts \t.
                    return _captions[str].Replace("\\n", Environment.NewLine);
                }
                return s;
            }
        }
    }
}
