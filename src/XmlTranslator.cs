/*
 * Translates keys through the base translator and an XML document of e elements, where w holds the
 * key, l the language and txt the text. Keys first get the prefix on top of the context stack.
 * With no current culture, the base translator is tried with the prefixed key, then with the bare
 * key, and then the XML. Otherwise the XML is searched for the current language first, and the
 * base chain is the fallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using RadeonPro;

public sealed class XmlTranslator: RadeonPro.Localization.MyTranslator {
	protected BaseForm ownerForm;
	protected Stack<string> contextStack;
	
	public XmlTranslator(Form form, string appname, Stream stream, string name): base(form, appname, stream, name) {
		if (form is BaseForm)
			ownerForm = (BaseForm)form;
		
		contextStack = new Stack<string>();
	} // ctor

	public XmlTranslator(Form form, string appname, RadeonPro.Localization.Translator t): base(form, appname, t) {
		if (form is BaseForm)
			ownerForm = (BaseForm)form;
		
		contextStack = new Stack<string>();
	}
	
	public XmlDocument GetDocument() {
		return xml;
	}
	
	public void LoadDocument(Stream stream) {
		xml = null;
		xml = new XmlDocument();
		xml.Load(stream);
	}
	
	/// <summary>
	/// A stack: Peek and Pop act on the newest pushed context.
	/// </summary>
	public void PushContext(string groupname) {
		contextStack.Push(groupname);
	}
	
	/// <summary>
	/// Stack&lt;T&gt;.Pop throws InvalidOperationException when no context has been pushed.
	/// </summary>
	public void PopContext() {
		contextStack.Pop();
	}
	
	/// <summary>
	/// Plain concatenation with no separator. Example: context "main." and key "ok" give "main.ok";
	/// a null or empty top leaves the key unchanged.
	/// </summary>
	string AddGroupPrefix(string source) {
		if (contextStack.Count == 0)
			return source;
		
		string peek = contextStack.Peek();
		if (!string.IsNullOrEmpty(peek))
			return peek + source;
		else
			return source;
	}
	
	public string LookupXmlValue(string elname) {
		XmlNode n = xml.SelectSingleNode(string.Format("//e[@w='{0}']", elname));
		if (n != null)
		{
			if (n.Attributes["txt"] != null)
				return n.Attributes["txt"].Value;
		}
		// Missing keys return the translator's "not found" marker instead of null; the indexer tests
		// for this prefix.
		return InvalidLanguageString + elname;
	}
	
	public override string this[string key] {
		get {
			string k = AddGroupPrefix(key);
			
			if (string.IsNullOrEmpty(AppConfig.GetCurrentCulture())) {
				string val_english = base[k];
				if (val_english.StartsWith(InvalidLanguageString)) {
					val_english = base[key];
					if (val_english.StartsWith(InvalidLanguageString))
						val_english = LookupXmlValue(k);
				}
				return val_english;
			}
			
			// The prefixed key is tried first, then the bare key, both for the current language
			// only.
			XmlNode o = xml.SelectSingleNode(string.Format("//e[@w='{0}'][@l='{1}']", k, RadeonPro.BaseForm.CurrentLang));
			if (o == null)
				o = xml.SelectSingleNode(string.Format("//e[@w='{0}'][@l='{1}']", key, RadeonPro.BaseForm.CurrentLang));
			
			if (o != null)
			{
				XmlAttribute a2 = o.Attributes["txt"];
				// A txt value that is blank or only whitespace counts as missing; otherwise "<l>"
				// becomes a newline and "&lt;" becomes "<".
				if (a2 != null && a2.Value.Trim().Length > 0)
					return a2.Value.Replace("<l>", "\n").Replace("&lt;", "<");
			}

			// The same fallback chain as the no-culture branch, so a missing key ends in
			// LookupXmlValue's marker string instead of null.
			string val = base[k];
			if (val.StartsWith(InvalidLanguageString)) {
				val = base[key];
				if (val.StartsWith(InvalidLanguageString))
					val = LookupXmlValue(k);
			}
			return val;
		}
	}
} // class
