/*
 * Extracts pronunciation audio, part of speech and, optionally, a related-entry choice from a
 * dictionary web page. doParseHtml records the sought word and its lookup URL, then picks a
 * site-specific parser by the host of the URL template. Every parser fills and returns the same
 * Word instance held by this object, so successive calls on one Parsers object keep changing one
 * result. When isNewWord is true, the Macmillan and Cambridge parsers open an EntryList dialog and
 * store the chosen related entry's link in NewUrl; the Oxford parser asks which sense to use
 * whenever more than one exists. Parse failures are caught and reported in Error rather than
 * thrown.
 */
using HtmlAgilityPack;
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DictNS
{
    public class Parsers
    {
        /// <summary>
        /// Controls whether related entries are offered after parsing; the parameterless
        /// constructor sets it to true.
        /// </summary>
        public bool isNewWord { get; set; }
        /// <summary>
        /// Result object shared by every parse on this instance.
        /// </summary>
        private Word _actualWord = new Word();

        public Parsers()
        {
            isNewWord = true;
        }

        public Parsers(bool isNew)
        {
            isNewWord = isNew;
        }

        public Word doParseHtml(string html, string word, string selectedText)
        {
          // Logs the current method's name, taken from the first stack frame.
          new dict().logIt(String.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);

          String host = String.Empty;
          
          _actualWord.SoughtWord = word;
          _actualWord.SoughtUrl = selectedText.Replace("%s", word.Replace(' ', '-'));

            try {
                // The host is read from the template, not from the built URL; a template that is
                // not a valid absolute URI leaves the host empty.
                Uri uri = new Uri(selectedText.ToLower());
                host = uri.Host.ToLower();
            } catch ( Exception ) {
              host = String.Empty;
            }

          switch (host) {
            case "www.macmillandictionary.com":
              return ParseMacmillan(ref html);
            case "dictionary.cambridge.org":
              return ParseCambridge(ref html);
            case "www.oxforddictionaries.com":
              return ParseOxford(ref html);
            // Unknown or empty hosts return the word with only SoughtWord and SoughtUrl set.
            default:
              new dict().logIt(String.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);
              return this._actualWord;
          }
        }
        private Word ParseMacmillan(ref String html) {
          new dict().logIt(String.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);
            try
            {
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);

            // The search for audio and part of speech is limited to the header block, found by
            // class, then by id, and finally falling back to the whole body.
            var headbar = doc.DocumentNode.SelectSingleNode("//div[@class='headbar']");
            if (headbar == null) {
              headbar = doc.DocumentNode.SelectSingleNode("//div[@id='headbar']");
            }
            if (headbar == null) {
              headbar = doc.DocumentNode.SelectSingleNode("//body");
            }

            foreach (var img_node in headbar.SelectNodes(".//img"))
            {
                if (!img_node.HasAttributes) continue;
                if (img_node.Attributes["data-src-mp3"] == null) continue;
                // Hyphens and underscores in the lowercased word are normalised to '_' before
                // matching; e.g. "Look-up" must appear as "look_up" in the data-src-mp3 value. The
                // first matching image wins.
                if (img_node.Attributes["data-src-mp3"].Value.Contains(Regex.Replace(_actualWord.SoughtWord.ToString().ToLower(), @"[\-_]", "_")))
                {
                    _actualWord.Mp3Url = img_node.Attributes["data-src-mp3"].Value;
                    break;
                }
            }
                var pswNode = headbar.SelectSingleNode(".//span[@class='PART-OF-SPEECH']");
                if (pswNode != null)
                {
                    _actualWord.PartOfSpeech = pswNode.InnerText;
                }


                if (isNewWord) _actualWord.NewUrl = ShowMacmillanRelatedEntries(ref doc);

            }
            catch (Exception inner)
            {
                // The error text is the exception message plus the inner message when present, as
                // "msg - inner"; fields set before the failure stay filled.
                _actualWord.Error = String.Format("{0} - {1}", inner.Message, inner.InnerException != null ? inner.InnerException.Message : String.Empty);
                return _actualWord;
            }
            return _actualWord;
        }
        private String ShowMacmillanRelatedEntries(ref HtmlDocument doc)
        {
          new dict().logIt(String.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);
            var lst = doc.DocumentNode.SelectNodes("//*[@id='relatedentries']//a");
            String newUrl = String.Empty;

            if (lst == null)
            {
                return newUrl;
            }

            using (EntryList el = new EntryList())
            {
                // The sought word goes in first, keyed by its own URL and labelled with its part
                // of speech, so the user can keep the current entry.
                el.WordList.Add(_actualWord.SoughtUrl, String.Format("{0} {1}", _actualWord.SoughtWord, _actualWord.PartOfSpeech));
                foreach (var ps in lst)
                {
                    // Links without href or title are skipped, and a repeated href keeps the first
                    // title.
                    if (ps.Attributes["href"] == null || ps.Attributes["title"] == null) continue;
                    if (el.WordList.ContainsKey(ps.Attributes["href"].Value)) continue;

                    el.WordList.Add(ps.Attributes["href"].Value, ps.Attributes["title"].Value);
                }
                if (el.ShowDialog() == DialogResult.OK)
                {
                    var kvelem = el.ChosenWord;
                    if (!String.IsNullOrEmpty(kvelem.Key) && !String.IsNullOrEmpty(kvelem.Value))
                    {
                        // Choosing the sought word's own entry returns an empty string, meaning no
                        // new URL.
                        if (kvelem.Value.Equals(el.WordList.Values.First()))
                        {
                            return newUrl;
                        }
                        newUrl = kvelem.Key;
                    }
                }
            }
            return newUrl;
        }
        private Word ParseCambridge(ref String html)
        {
          new dict().logIt(String.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);
            try
            {
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);

                var node = doc.DocumentNode.SelectSingleNode("//span[@class='posgram']");
                if (node != null)
                {
                  _actualWord.PartOfSpeech = node.InnerText;
                }

                // The pronunciation span is the one whose title contains the lowercased word.
                node = doc.DocumentNode.SelectSingleNode(String.Format("//span[contains(@title, '{0}')]", _actualWord.SoughtWord.ToString().ToLower()));
                if (node != null)
                {
                    _actualWord.Mp3Url = node.Attributes["data-src-mp3"].Value;
                }

                if (isNewWord) _actualWord.NewUrl = ShowCambridgeRelatdEntries(ref doc);

            }
            catch (Exception inner)
            {
                _actualWord.Error = String.Format("{0} - {1}", inner.Message, inner.InnerException != null ? inner.InnerException.Message : String.Empty);
                return _actualWord;
            }
            return _actualWord;
        }
        private String ShowCambridgeRelatdEntries(ref HtmlDocument doc)
        {
          new dict().logIt(String.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);
            var lst = doc.DocumentNode.SelectNodes("//div[@id='more-results']//ul[@class='result-list']//a");
            String newUrl = String.Empty;

            if (lst == null)
            {
                return newUrl;
            }

            using (EntryList el = new EntryList())
            {
                el.WordList.Add(_actualWord.SoughtUrl, String.Format("{0} {1}", _actualWord.SoughtWord, _actualWord.PartOfSpeech));
                foreach (var ps in lst)
                {
                    if (ps.Attributes["href"] == null) continue;
                    if (el.WordList.ContainsKey(ps.Attributes["href"].Value)) continue;

                    // Cambridge labels come from the link text rather than from a title attribute.
                    el.WordList.Add(ps.Attributes["href"].Value, ps.InnerText);
                }
                if (el.ShowDialog() == DialogResult.OK)
                {
                    var kvelem = el.ChosenWord;
                    if (!String.IsNullOrEmpty(kvelem.Key) && !String.IsNullOrEmpty(kvelem.Value))
                    {
                        if (kvelem.Value.Equals(el.WordList.Values.First()))
                        {
                            return newUrl;
                        }
                        newUrl = kvelem.Key;
                    }
                }
            }
            return newUrl;
        }
        private Int32 ShowOxfordRelatedEntries(ref HtmlDocument doc)
        {
          new dict().logIt(String.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);
            Int32 retPos = -1;

            var lst = doc.DocumentNode.SelectNodes("//*[contains(@class, 'senseGroup')]/*[contains(@class, 'partOfSpeech')]");
            if (lst == null)
            {
                // No sense groups yields index 0, the first entry.
                return 0;
            }

            using (EntryList el = new EntryList())
            {
                foreach (var ps in lst)
                {
                    if (String.IsNullOrEmpty(ps.InnerText.Trim())) continue;
                    // Keys are the running count as text ("0", "1", ...), so each key is the
                    // entry's position in the list.
                    if (el.WordList.ContainsKey(el.WordList.Count.ToString())) continue;

                    el.WordList.Add(el.WordList.Count.ToString(), String.Format("{0} {1}", _actualWord.SoughtWord, ps.InnerText.Trim()));
                }
                try {
                    // Example: entries "0" = "word noun" and "1" = "word verb"; choosing the
                    // second returns 1. Cancel, or a key that does not parse, returns -1.
                    retPos = el.ShowDialog() == DialogResult.OK ? Convert.ToInt32(el.ChosenWord.Key.Trim()) : -1;
                } catch(Exception) {
                    retPos = -1;
                }
            }
            return retPos;
        }
        private Word ParseOxford(ref String html) {
          new dict().logIt(String.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);
            try
            {
                Int32 i = 0;
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);

                var pn = doc.DocumentNode.SelectNodes("//*[contains(@class, 'senseGroup')]/*[contains(@class, 'partOfSpeech')]");
                // Both part-of-speech and sound nodes are required; without either the word is
                // returned unchanged.
                if (pn == null || pn.Count == 0 )
                {
                    return _actualWord;
                }

                var mp3 = doc.DocumentNode.SelectNodes("//*[contains(@class, 'sound')]");
                if (mp3 == null || mp3.Count == 0)
                {
                    return _actualWord;
                }

                // The part of speech always comes from the first sense group; only the audio index
                // follows the user's choice.
                _actualWord.PartOfSpeech = pn[i].InnerText.Trim();
                if (pn.Count > 1)
                {
                    // The dialog is shown whenever more than one sense group exists, regardless of
                    // isNewWord.
                    i = ShowOxfordRelatedEntries(ref doc);
                }
                // A negative index means the dialog was cancelled or its key did not parse, so no
                // audio URL is set.
                if (i < 0)
                {
                    return _actualWord;
                }

                // The chosen index is applied directly to the list of sound nodes.
                _actualWord.Mp3Url = mp3[i].Attributes["data-src-mp3"].Value.Trim();
            }
            catch (Exception inner)
            {
                _actualWord.Error = String.Format("{0} - {1}", inner.Message, inner.InnerException != null ? inner.InnerException.Message : String.Empty);
                return _actualWord;
            }
            return _actualWord;
        }
    }
}
