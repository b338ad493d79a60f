/*
 * Turns a downloaded dictionary page into a Word. doParseHtml builds the entry URL from a template
 * and picks a parser by the template's host, and each parser uses HtmlAgilityPack XPath queries to
 * pull the part of speech and an MP3 link out of the HTML. Results go into the single wordParsed
 * field, so a Parsers instance reused for several calls keeps any value that a later call does not
 * overwrite. When isNewWord is true, the Macmillan and Cambridge parsers open a modal EntryList of
 * related entries and store the chosen link in NewUrl. The Oxford parser shows its own
 * part-of-speech picker whenever a page has several. Exceptions inside the parsers are caught and
 * turned into the Word's Error text instead of being thrown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using HtmlAgilityPack;
using System.Configuration;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Linq;
using System.Timers;

namespace DictNS
{
    public class Parsers
    {
        /// <summary>
        /// When false, the Macmillan and Cambridge parsers skip the related-entries dialog and
        /// never assign NewUrl.
        /// </summary>
        public bool isNewWord { get; set; }

        /// <summary>
        /// Shared result object: every parse path writes into it and returns this same instance, so
        /// all calls on one Parsers hand back one Word.
        /// </summary>
        private Word wordParsed = new Word();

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
            string dictHost = string.Empty;
            wordParsed.SoughtWord = word;
            // The template's %s is replaced by the word with spaces turned into hyphens, e.g.
            // ".../english/%s" with "look up" gives ".../english/look-up".
            wordParsed.SoughtUrl = selectedText.Replace("%s", word.Replace(' ', '-'));
            Uri turi;
            try 
            {
                // The host is read from the lowercased template, not from the substituted URL. A
                // template that the Uri constructor rejects leaves dictHost empty, which then
                // matches no case below.
                turi = new Uri(selectedText.ToLower());
                dictHost = turi.Host.ToLower();
            }
            catch (Exception)
            {
                dictHost = string.Empty;
            }

            // The host must match exactly, so a template with a differently spelled host reaches
            // no parser.
            switch (dictHost)
            {
                case "www.macmillandictionary.com":
                    return ParseMacmillan(ref html);

                case "dictionary.cambridge.org":
                    return ParseCambridge(ref html);

                case "www.oxforddictionaries.com":
                    return ParseOxford(ref html);
            }
            // Only unmatched hosts get here. The name of the current method (stack frame 0) is
            // logged through the first open dict form, and wordParsed returns with only SoughtWord
            // and SoughtUrl set by this call.
            Application.OpenForms.OfType<dict>().First().logIt(string.Format("method [{0}] fired", new StackTrace(true).GetFrame(0).GetMethod().Name), dict.LogTextType.Info);
            return wordParsed;
        }

        private Word ParseMacmillan(ref string html)
        {
            try 
            { 
                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);
                // The search scope is the header bar when present, found first by class and then
                // by id, else the whole body. If body is also missing, the image query
                // dereferences null and the catch records the error.
                var nodeCommon = doc.DocumentNode.SelectSingleNode("//div[@class='headbar']");
                if (nodeCommon == null)
                {
                    nodeCommon = doc.DocumentNode.SelectSingleNode("//div[@id='headbar']");
                }
                if (nodeCommon == null)
                { 
                    nodeCommon = doc.DocumentNode.SelectSingleNode("//body");
                }
                foreach (HtmlNode htmlimg in nodeCommon.SelectNodes(".//img") ?? Enumerable.Empty<HtmlNode>())
                {
                    // An image matches when its data-src-mp3 path contains the lowercased word
                    // with hyphens and underscores mapped to underscores, e.g. "Look-up" becomes
                    // "look_up". The first hit wins, and a scope with no images skips the loop.
                    if (htmlimg.HasAttributes && htmlimg.Attributes["data-src-mp3"] != null &&
                        htmlimg.Attributes["data-src-mp3"].Value.Contains(Regex.Replace(wordParsed.SoughtWord.ToLower(), @"[\-_]", "_")))
                    {
                        wordParsed.Mp3Url = htmlimg.Attributes["data-src-mp3"].Value;
                        break;
                    }
                }

                HtmlNode htmltext = nodeCommon.SelectSingleNode(".//span[@class='PART-OF-SPEECH']");
                if (htmltext != null)
                {
                    wordParsed.PartOfSpeech = htmltext.InnerText;
                }

                //Related definitions list
                if(isNewWord)
                    wordParsed.NewUrl = ShowMacmillanRelatedEntries(ref doc);
            }
            catch (Exception e)
            {
                // Error reads "message - inner message", or "message - " when there is no inner
                // exception. Fields set before the failure are kept.
                wordParsed.Error = string.Format("{0} - {1}", e.Message, e.InnerException != null ? e.InnerException.Message : string.Empty);
                return wordParsed;
            }
            return wordParsed;
        }

        private string ShowMacmillanRelatedEntries(ref HtmlAgilityPack.HtmlDocument doc)
        {
            // With no related anchors there is no dialog, and NewUrl becomes the empty string.
            var relatedLinks = doc.DocumentNode.SelectNodes("//*[@id='relatedentries']//a");
            string newURL = string.Empty;
            if (relatedLinks == null)
                return newURL;
            EntryList el = new EntryList();
            // The sought word's own URL and label are added first, so the picker lists it beside
            // the related entries and a pick of it can be recognised below.
            el.WordList.Add(wordParsed.SoughtUrl, string.Format("{0} {1}", wordParsed.SoughtWord, wordParsed.PartOfSpeech));
            //add new URLs to list
            foreach (HtmlNode htmlL in relatedLinks)
            {
                //if title doesn't exist, link points to different resource (e.g. Thesaurus), skip it
                if (htmlL.Attributes["href"] != null && !el.WordList.ContainsKey(htmlL.Attributes["href"].Value) && htmlL.Attributes["title"] != null) //exclude <h4>Board Games</h4> - has children anchors but holds entry name, e.g. rule
                    el.WordList.Add(htmlL.Attributes["href"].Value, htmlL.Attributes["title"].Value);
            }

            //Show box. PartOfSpeech parsing fails sometimes. So, this method allow user to choose most suitable enty from list
            if (el.ShowDialog() == DialogResult.OK)
            {
                // A choice counts only after OK, and only with a non-empty key and label whose
                // label differs from WordList's first value. Otherwise the empty string is
                // returned.
                KeyValuePair<string, string> selWord = el.ChosenWord;
                if (!string.IsNullOrEmpty(selWord.Key) && !string.IsNullOrEmpty(selWord.Value) &&
                    !selWord.Value.Equals(el.WordList.Values.First())) //prevent repeating of a searched word
                {
                    newURL = selWord.Key;
                }
            }
            // Disposed explicitly, because a form shown with ShowDialog is not disposed when it
            // closes.
            el.Dispose();
            return newURL;
        }

        private Word ParseCambridge(ref string html)
        {
            try 
            {
                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);
                // Takes the first posgram span anywhere on the page.
                HtmlNode htmltext = doc.DocumentNode.SelectSingleNode("//span[@class='posgram']");
                if(htmltext!=null)
                    wordParsed.PartOfSpeech = htmltext.InnerText;

                // The word is embedded in an XPath string literal. Double quotes are used when the
                // word holds an apostrophe, e.g. "don't" gives //span[contains(@title, "don't")],
                // so the apostrophe does not end the literal early.
                HtmlNode htmlimg = doc.DocumentNode.SelectSingleNode(string.Format(wordParsed.SoughtWord.Contains("'") ? "//span[contains(@title, \"{0}\")]" : "//span[contains(@title, '{0}')]",wordParsed.SoughtWord.ToLower()));
                if (htmlimg != null && htmlimg.Attributes["data-src-mp3"] != null)
                {
                    wordParsed.Mp3Url = htmlimg.Attributes["data-src-mp3"].Value;
                }
                
                //Related definitions list
                if(isNewWord)
                    wordParsed.NewUrl = ShowCambridgeRelatdEntries(ref doc);
            }
            catch (Exception e)
            {
                wordParsed.Error = string.Format("{0} - {1}", e.Message, e.InnerException != null ? e.InnerException.Message : string.Empty);
                return wordParsed;
            }
            return wordParsed;
        }

        private string ShowCambridgeRelatdEntries(ref HtmlAgilityPack.HtmlDocument doc)
        {
            // Cambridge related links come from the more-results list and, unlike Macmillan's,
            // need no title attribute: the anchor text becomes the label.
            var relatedLinks = doc.DocumentNode.SelectNodes("//div[@id='more-results']//ul[@class='result-list']//a");
            string newURL = string.Empty;
            if (relatedLinks == null)
                return newURL;
            EntryList el = new EntryList();
            el.WordList.Add(wordParsed.SoughtUrl, string.Format("{0} {1}", wordParsed.SoughtWord, wordParsed.PartOfSpeech));
            //add new URLs to list
            foreach (HtmlNode htmlL in relatedLinks)
            {
                if (htmlL.Attributes["href"] != null && !el.WordList.ContainsKey(htmlL.Attributes["href"].Value))
                    el.WordList.Add(htmlL.Attributes["href"].Value, htmlL.InnerText);
            }

            //Show box. PartOfSpeech parsing fails sometimes. So, this method allow user to choose most suitable enty from list
            if (el.ShowDialog() == DialogResult.OK)
            {
                KeyValuePair<string, string> selWord = el.ChosenWord;
                if (!string.IsNullOrEmpty(selWord.Key) && !string.IsNullOrEmpty(selWord.Value) &&
                    !selWord.Value.Equals(el.WordList.Values.First())) //prevent repeating of a searched word
                {
                    newURL = selWord.Key;
                }
            }
            el.Dispose();
            return newURL;
        }
        //return selected index of part of speech
        private int ShowOxfordRelatedEntries(ref HtmlAgilityPack.HtmlDocument doc)
        {
            // Returns 0, the first part of speech, when no nodes match. Returns -1 on cancel or
            // when the chosen key cannot be converted.
            int ret = -1;
            var relatedLinks = doc.DocumentNode.SelectNodes("//*[contains(@class, 'senseGroup')]/*[contains(@class, 'partOfSpeech')]");
            if (relatedLinks == null)
                return 0;

            EntryList el = new EntryList();
            //add new URLs to list
            foreach (HtmlNode htmlL in relatedLinks)
            {
                if (!string.IsNullOrEmpty(htmlL.InnerText.Trim()))
                {
                    // Keys are the count of entries added so far ("0", "1", ...), so blank nodes
                    // get no number. The chosen key is converted back to that number, e.g. picking
                    // the second listed label returns 1.
                    if(!el.WordList.ContainsKey(el.WordList.Count.ToString()))
                        el.WordList.Add(el.WordList.Count.ToString(), string.Format("{0} {1}", wordParsed.SoughtWord, htmlL.InnerText.Trim()));
                }
            }

            //Show box. PartOfSpeech parsing fails sometimes. So, this method allow user to choose most suitable enty from list
            try
            {
                ret = el.ShowDialog() == DialogResult.OK ? Convert.ToInt32(el.ChosenWord.Key.Trim()) : -1;
            }
            catch (Exception)
            {
                ret = -1;
            }
            el.Dispose();
            return ret;
        }

        //Oxford dictionary
        private Word ParseOxford(ref string html)
        {
            try 
            {
                int selectedPosI = 0;
                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);

                //check if term exists
                var pos = doc.DocumentNode.SelectNodes("//*[contains(@class, 'senseGroup')]/*[contains(@class, 'partOfSpeech')]");
                // Without part-of-speech nodes, wordParsed returns with nothing set by this
                // method.
                if(pos == null || pos.Count==0)
                {
                    return wordParsed;
                }

                //chcek if host has audio
                var mp3 = doc.DocumentNode.SelectNodes("//*[contains(@class, 'sound')]");
                // Pages without sound nodes also return early, before PartOfSpeech is set.
                if (mp3 == null || mp3.Count == 0)
                {
                    return wordParsed;
                }

                // The first part of speech is stored before the picker runs, so a cancelled picker
                // still leaves a value.
                wordParsed.PartOfSpeech = pos[selectedPosI].InnerText.Trim();

                // The picker opens whenever several parts of speech exist, whatever isNewWord
                // holds.
                if(pos.Count>1)//if more parts of speech exist, show them
                    selectedPosI = ShowOxfordRelatedEntries(ref doc);
                if (selectedPosI < 0)
                {
                    //skip if nothing selected. return assigned values and stop
                    return wordParsed;
                }

                //parse audio file only if user selected specific PosI
                wordParsed.PartOfSpeech = pos[selectedPosI].InnerText.Trim();
                // Sound nodes are indexed in step with the part-of-speech nodes. A missing sound
                // node at that index, or a missing data-src-mp3 attribute, throws and ends in the
                // catch.
                wordParsed.Mp3Url = mp3[selectedPosI].Attributes["data-src-mp3"].Value.Trim();
            }
            catch (Exception e)
            {
                wordParsed.Error = string.Format("{0} - {1}", e.Message, e.InnerException != null ? e.InnerException.Message : string.Empty);
                return wordParsed;
            }
            return wordParsed;
        }
    }
}
