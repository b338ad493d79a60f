using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DictNS.Tests
{
    /// <summary>
    /// Each lookup runs from the main window's Go button against FakeSites.
    /// </summary>
    public class LookupTests : IDisposable
    {
        const string Macmillan = "http://www.macmillandictionary.com/dictionary/british/%s";
        const string Cambridge = "http://dictionary.cambridge.org/dictionary/english/%s";
        const string Oxford = "http://www.oxforddictionaries.com/definition/english/%s";
        const string Mp3Engine = "http://www.macmillandictionary.com/media/british/uk_pron/%s.mp3";

        readonly FakeSites sites = new FakeSites();
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own empty folder, which
        /// Dispose deletes.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "dictns-" + Guid.NewGuid().ToString("N"));

        public LookupTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            sites.Dispose();
            Directory.Delete(folder, true);
        }

        static string Url(string engine, string word)
        {
            return engine.Replace("%s", word);
        }

        static string MacmillanPage(string word, string partOfSpeech, string related = "")
        {
            return "<html><body><div class=\"headbar\"><h1>" + word + "</h1><span class=\"PART-OF-SPEECH\">" + partOfSpeech +
                "</span><img src=\"/images/sound.png\" data-src-mp3=\"http://www.macmillandictionary.com/media/british/uk_pron/" +
                word + "_" + partOfSpeech + ".mp3\"></div>" + related + "</body></html>";
        }

        /// <summary>
        /// Opens the main window with the engine and the folder set, types the words and presses
        /// Go; then check runs while the window is still open.
        /// </summary>
        void Lookup(string engine, string words, Action<dict> check, Action beforeGo = null)
        {
            DictUtils.SetAppSetting("se", engine);
            DictUtils.SetAppSetting("defaultSE", "0");
            Ui.Run(() =>
            {
                using (dict main = Ui.StartMain())
                {
                    Ui.Find<ComboBox>(main, "cbPath").Text = folder;
                    Ui.Find<ComboBox>(main, "cbWordsList").Text = words;
                    if (beforeGo != null) beforeGo();
                    Ui.Find<Button>(main, "btnGo").PerformClick();
                    check(main);
                }
            });
        }

        void WaitForFile(dict main, string name)
        {
            // The log keeps earlier results, so the wait needs both the saved message and this
            // file's name.
            Ui.WaitFor(() => Ui.Log(main).Contains("Result saved at") && Ui.Log(main).Contains(name), name);
        }

        string Saved(string name)
        {
            return File.ReadAllText(Path.Combine(folder, name));
        }

        [Fact]
        public void DirectMp3EngineSavesTheSoundUnderTheWord()
        {
            // The space becomes an underscore both in the requested URL and in the file name.
            Lookup(Mp3Engine, "big dog", main => WaitForFile(main, "big_dog.mp3"));
            Assert.Equal(FakeSites.Sound(Url(Mp3Engine, "big_dog")), Saved("big_dog.mp3"));
        }

        [Theory]
        [InlineData(Macmillan, "<html><body><div class=\"headbar\"><span class=\"PART-OF-SPEECH\">noun</span><img data-src-mp3=\"http://www.macmillandictionary.com/media/dog.mp3\"></div></body></html>", "http://www.macmillandictionary.com/media/dog.mp3")]
        [InlineData(Cambridge, "<html><body><span class=\"posgram\">noun</span><span title=\"dog: listen to British English pronunciation\" data-src-mp3=\"http://dictionary.cambridge.org/media/dog.mp3\"></span></body></html>", "http://dictionary.cambridge.org/media/dog.mp3")]
        [InlineData(Oxford, "<html><body><section class=\"senseGroup\"><span class=\"partOfSpeech\">noun</span></section><div class=\"sound\" data-src-mp3=\"http://www.oxforddictionaries.com/media/dog.mp3\"></div></body></html>", "http://www.oxforddictionaries.com/media/dog.mp3")]
        public void PageEngineSavesTheSoundUnderWordAndPartOfSpeech(string engine, string page, string sound)
        {
            sites.Pages[Url(engine, "dog")] = page;
            Lookup(engine, "dog", main => WaitForFile(main, "dog_noun.mp3"));
            Assert.Equal(FakeSites.Sound(sound), Saved("dog_noun.mp3"));
        }

        [Fact]
        public void CommaSeparatedWordsAreSavedOneAfterTheOther()
        {
            sites.Pages[Url(Macmillan, "cat")] = MacmillanPage("cat", "noun");
            sites.Pages[Url(Macmillan, "dog")] = MacmillanPage("dog", "noun");
            // The words are trimmed and lower-cased: "Cat " is requested as "cat" and saved as
            // cat_noun.mp3.
            Lookup(Macmillan, "Cat , dog", main =>
            {
                WaitForFile(main, "dog_noun.mp3");
                // Waiting for Go makes sure the whole run has ended before the window closes and
                // the request order is checked.
                Ui.WaitFor(() => Ui.Find<Button>(main, "btnGo").Enabled, "Go enabled");
            });
            // Each saved sound carries its own URL, which ends in the file name, so this shows
            // which URL each file came from.
            Assert.Contains("cat_noun.mp3", Saved("cat_noun.mp3"));
            Assert.Contains("dog_noun.mp3", Saved("dog_noun.mp3"));
            // Each page is followed by its sound before the next word's page is requested.
            Assert.Equal(new[] { Url(Macmillan, "cat"), "http://www.macmillandictionary.com/media/british/uk_pron/cat_noun.mp3",
                Url(Macmillan, "dog"), "http://www.macmillandictionary.com/media/british/uk_pron/dog_noun.mp3" }, sites.Requested());
        }

        static void Choose(int index)
        {
            // The handler is registered before Go, so the dialog is answered as soon as the lookup
            // opens it.
            Ui.OnDialog<EntryList>(list =>
            {
                Ui.Find<ListBox>(list, "lbDefinitions").SelectedIndex = index;
                Ui.Find<Button>(list, "btnOK").PerformClick();
            });
        }

        [Fact]
        public void ChosenRelatedEntryIsFetchedAndItsSoundSavedBeforeTheNextWord()
        {
            string other = "http://www.macmillandictionary.com/dictionary/british/dog_2";
            sites.Pages[Url(Macmillan, "dog")] = MacmillanPage("dog", "noun",
                "<div id=\"relatedentries\"><ul><li><a href=\"" + other + "\" title=\"dog verb\">dog</a></li></ul></div>");
            sites.Pages[other] = MacmillanPage("dog", "verb");
            sites.Pages[Url(Macmillan, "cat")] = MacmillanPage("cat", "noun");
            // Index 1 here picks the related "dog verb" entry; only that entry's sound is saved,
            // and the first page's sound is not.
            Lookup(Macmillan, "dog, cat", main => WaitForFile(main, "cat_noun.mp3"), () => Choose(1));
            Assert.Contains("dog_verb.mp3", Saved("dog_verb.mp3"));
            Assert.False(File.Exists(Path.Combine(folder, "dog_noun.mp3")));
            Assert.Contains("cat_noun.mp3", Saved("cat_noun.mp3"));
        }

        [Fact]
        public void ChosenOxfordPartOfSpeechSavesItsOwnSound()
        {
            sites.Pages[Url(Oxford, "dog")] = "<html><body>" +
                "<section class=\"senseGroup\"><span class=\"partOfSpeech\">noun</span></section>" +
                "<section class=\"senseGroup\"><span class=\"partOfSpeech\">verb</span></section>" +
                "<div class=\"sound\" data-src-mp3=\"http://www.oxforddictionaries.com/media/dog_1.mp3\"></div>" +
                "<div class=\"sound\" data-src-mp3=\"http://www.oxforddictionaries.com/media/dog_2.mp3\"></div></body></html>";
            // Index 1 picks the second part of speech, which has to be paired with the second
            // sound on the page.
            Lookup(Oxford, "dog", main => WaitForFile(main, "dog_verb.mp3"), () => Choose(1));
            Assert.Equal(FakeSites.Sound("http://www.oxforddictionaries.com/media/dog_2.mp3"), Saved("dog_verb.mp3"));
        }

        [Fact]
        public void PageWithoutTheWordsSoundLogsNotFound()
        {
            // The dog page holds only the cat's sound, and the cow page has no sound at all.
            sites.Pages[Url(Macmillan, "dog")] = MacmillanPage("cat", "noun");
            sites.Pages[Url(Macmillan, "cow")] = "<html><body><div class=\"headbar\"><span class=\"PART-OF-SPEECH\">noun</span></div></body></html>";
            Lookup(Macmillan, "dog, cow", main => Ui.WaitFor(() => Ui.Log(main).Contains("[dog] not found") && Ui.Log(main).Contains("[cow] not found"), "not found"));
            Assert.Empty(Directory.GetFiles(folder));
        }

        [Fact]
        public void EngineOnAnotherHostLogsNotFoundAndEnablesGo()
        {
            // This host is not one of the known dictionary sites, so no page parser applies.
            const string other = "http://www.other-dictionary.org/%s";
            sites.Pages[Url(other, "cat")] = "<html><body>cat</body></html>";
            bool goEnabled = false;
            Lookup(other, "cat", main =>
            {
                Ui.WaitFor(() => Ui.Log(main).Contains("[cat] not found at " + Url(other, "cat")), "not found");
                goEnabled = Ui.Find<Button>(main, "btnGo").Enabled;
            });
            Assert.True(goEnabled);
        }

        [Fact]
        public void EveryLookupSendsOneProxyAuthorizationAndTheUserAgent()
        {
            // The user and password go into the two empty fields of the proxy setting.
            DictUtils.SetAppSetting("userProxy", DictUtils.GetAppSetting("userProxy", "").Replace("|||", "|bob|secret|"));
            DictUtils.SetAppSetting("userAgent", "DictNS test");
            Lookup(Mp3Engine, "cat", main =>
            {
                WaitForFile(main, "cat.mp3");
                Ui.Find<ComboBox>(main, "cbWordsList").Text = "dog";
                Ui.Find<Button>(main, "btnGo").PerformClick();
                WaitForFile(main, "dog.mp3");
            });
            // Both are the Basic form of the user and password set above, sent exactly once per
            // request, on the second lookup as on the first.
            Assert.Equal(new[] { "Basic Ym9iOnNlY3JldA==", "Basic Ym9iOnNlY3JldA==" }, sites.Header("Proxy-Authorization"));
            Assert.Equal(new[] { "DictNS test", "DictNS test" }, sites.Header("User-Agent"));
        }

        [Fact]
        public void ProxyCredentialsAreNotSentToTheSite()
        {
            DictUtils.SetAppSetting("userProxy", DictUtils.GetAppSetting("userProxy", "").Replace("|||", "|bob|secret|"));
            sites.Locked = Url(Macmillan, "cat");
            Lookup(Macmillan, "cat", main => Ui.WaitFor(() => Ui.Log(main).Contains("Error:"), "the refusal"));
            // A single request shows that the program does not retry the site with the proxy
            // credentials after the 401.
            Assert.Equal(new[] { sites.Locked }, sites.Requested());
            Assert.Empty(sites.Header("Authorization"));
        }

        [Fact]
        public void SavedWordIsPlayedOnlyWhilePlaySoundIsTicked()
        {
            DictUtils.SetAppSetting("playSound", "false");
            int sounds = -1;
            string src = null;
            Lookup(Mp3Engine, "cat", main =>
            {
                WaitForFile(main, "cat.mp3");
                sounds = Ui.Find<WebBrowser>(main, "ctrLog").Document.Body.GetElementsByTagName("bgsound").Count;
                Ui.Find<CheckBox>(main, "chkBxSound").Checked = true;
                Ui.Find<ComboBox>(main, "cbWordsList").Text = "dog";
                Ui.Find<Button>(main, "btnGo").PerformClick();
                WaitForFile(main, "dog.mp3");
                src = Ui.Find<WebBrowser>(main, "ctrLog").Document.Body.GetElementsByTagName("bgsound")[0].GetAttribute("src");
            });
            // With playSound off, no bgsound element is added to the log.
            Assert.Equal(0, sounds);
            // The expected path is built with a backslash before the file name.
            Assert.Equal("file:///" + folder + "\\dog.mp3", src);
        }

        [Fact]
        public void EmptyWordBoxAsksForAWordAndRequestsNothing()
        {
            string said = null;
            // A word box holding only spaces counts as empty.
            Lookup(Macmillan, "  ", main => { }, () => Ui.OnMessageBox(DialogResult.OK, text => said = text));
            Assert.Equal("Please enter a word to search.", said);
            Assert.Empty(sites.Requested());
        }

        [Fact]
        public void StopCancelsASlowDownloadAndTheQueuedWordsAndEnablesGo()
        {
            sites.Slow = Url(Macmillan, "dog");
            bool goEnabled = false;
            Lookup(Macmillan, "dog, cat", main =>
            {
                // PerformClick does nothing on a disabled button, so Stop has to be enabled before
                // it is clicked.
                Ui.WaitFor(() => sites.Requested().Contains(sites.Slow) && Ui.Find<Button>(main, "btnStop").Enabled, "the slow request");
                Ui.Find<Button>(main, "btnStop").PerformClick();
                Ui.WaitFor(() => Ui.Log(main).Contains("canceled"), "the cancellation");
                // The run's end is marked by an hr element in the log.
                Ui.WaitFor(() => Ui.Find<WebBrowser>(main, "ctrLog").Document.Body.GetElementsByTagName("hr").Count > 0, "the end of the run");
                goEnabled = Ui.Find<Button>(main, "btnGo").Enabled;
            });
            Assert.True(goEnabled);
            Assert.DoesNotContain(Url(Macmillan, "cat"), sites.Requested());
        }

        [Fact]
        public void NoToOverwriteKeepsTheExistingFile()
        {
            File.WriteAllText(Path.Combine(folder, "dog.mp3"), "kept");
            string asked = null, log = null;
            Lookup(Mp3Engine, "dog", main => log = Ui.Log(main), () => Ui.OnMessageBox(DialogResult.No, text => asked = text));
            Assert.Contains("exists. Overwrite it?", asked);
            Assert.Contains("Overrite canceled", log);
            Assert.Equal("kept", Saved("dog.mp3"));
            // The existing file is found before anything is downloaded, so the No answer sends no
            // request.
            Assert.Empty(sites.Requested());
        }

        [Fact]
        public void ClearLogEmptiesTheLogPanel()
        {
            string before = null, after = null;
            Ui.Run(() =>
            {
                using (dict main = Ui.StartMain())
                {
                    main.logIt("to be cleared");
                    before = Ui.Log(main);
                    Ui.Find<Button>(main, "btnClearLog").PerformClick();
                    after = Ui.Find<WebBrowser>(main, "ctrLog").Document.Body.InnerHtml;
                }
            });
            Assert.Contains("to be cleared", before);
            // Clearing the log leaves the body with no children, so its markup is an empty string.
            Assert.Equal(string.Empty, after);
        }
    }
}
