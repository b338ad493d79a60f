/*
 * Holds one code fragment of a mixed document. On first read, Code is cut from FragmentText
 * between the document's start and end tokens, then trimmed and cached until it is assigned; a
 * leading "=" becomes Doc.TokenResponseWrite.
 */
using System;
using System.Runtime.InteropServices;

namespace HtmlAgilityPack
{
    [ComVisible(true)]
    public class MixedCodeDocumentCodeFragment : MixedCodeDocumentFragment
    {
        internal MixedCodeDocumentCodeFragment(MixedCodeDocument doc) : base(doc, MixedCodeDocumentFragmentType.Code)
        { }

        private string _code;

        public string Code
        {
            get
            {
                if (_code == null)
                {
                    // With two-character tokens, a 7-character fragment yields Substring(2, 2)
                    // before trimming.
                    _code = FragmentText.Substring(Doc.TokenCodeStart.Length, FragmentText.Length - Doc.TokenCodeEnd.Length - Doc.TokenCodeStart.Length - 1).Trim();
                    if (_code.StartsWith("="))
                    {
                        _code = Doc.TokenResponseWrite + _code.Substring(1, _code.Length - 1);
                    }
                }

                return _code;
            }

            set
            {
                _code = value;
            }
        }
    }
}
