/*
 * Token-list helpers of the editor. Each token is added both as an entry with its kind and,
 * lowercased, to _cacheIndex. HasToken looks up only that lowercased index, so lookups ignore
 * case.
 */
namespace RadeonPro.Controls
{
    public partial class JsEdit
    {
        internal enum TokenKind
        {
            Keyword,
            Function
        }

        internal abstract partial class TokenListBase
        {
            /// <summary>
            /// Ignores case, because the completion list asks with the typed word lowered.
            /// </summary>
            public bool HasToken(string text)
            {
                return _cacheIndex.Contains(text.ToLowerInvariant());
            }

            public void AddKeyword(string text)
            {
                Add(TokenKind.Keyword, text);
            }

            public void AddFunction(string text)
            {
                Add(TokenKind.Function, text);
            }

            private void Add(TokenKind kind, string text)
            {
                Add(new TokenEntry(kind, text));
                // Every add goes through here, which keeps the lowercased index in step with the
                // entry list that HasToken relies on.
                _cacheIndex.Add(text.ToLowerInvariant());
            }
        }
    }
}
