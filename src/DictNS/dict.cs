using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Configuration;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Linq;
using DictNS.Properties;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace DictNS
{
    public class dict : Form
    {
        public struct userProxy {
            public string pUrl;
            public int pPort; 
            public string pUser;
            public string pPass;
            public string pType;
            public bool pIsUserDefined;
		}
        public enum LogTextType { Info = 0, Sucess = 1, Error = 2 }
        #region Vars
        private WebClient cli;
        private List<string> userWords;
        private userProxy _userDefinedProxy = new userProxy();
        private List<string> wordsFirstRequested = new List<string>();
        private int rtbLinesCounter;
        private List<HtmlElement> logBuffer= new List<HtmlElement>();
        private bool isBrowserReady;
        #endregion

        #region Controls
        private IContainer components;
        private ToolTip toolTip1;
        private Button btnClearLog;
        private CheckBox chkBxProxy;
        private Label label3;
        private ComboBox cbSE;
        private ComboBox cbWordsList;
        private ComboBox cbPath;
        private Label label1;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button btnFolder;
        private Label label2;
        private Button btnGo;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button btnStop;
        private WebBrowser ctrLog;
        private Button btnSettings;
        private ToolStripProgressBar toolStripProgressBar1;
        private CheckBox chkBxSound;
        #endregion

        #region Constructor
        public dict()
        {
            InitializeComponent();
            GetUserProxy();
            InitializeWebClient();
            InitializeGUI();
        }
        #endregion

        #region functions
        private void InitializeGUI()
        {
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            Text = String.Format("{0} {1}.{2}.{3}", Text, v.Major, v.Minor, v.Build);
            toolStripProgressBar1.Visible = false;
            chkBxProxy.Checked = DictUtils.GetAppSetting("useSysProxy", "").Equals("true", StringComparison.InvariantCultureIgnoreCase);
            chkBxSound.Checked = DictUtils.GetAppSetting("playSound","").Equals("true", StringComparison.InvariantCultureIgnoreCase);
            InitializePath();
            InitializeWords();
            InitializeSE();
        }
        /// <summary>
        /// Search engines are stored as one '@'-separated string, and defaultSE holds the index to
        /// select. If defaultSE is missing or not a number, the index is 0.
        /// </summary>
        private void InitializeSE()
        {
            int iDefaultSE=0;
            string sSe = DictUtils.GetAppSetting("se", "");
            if(string.IsNullOrEmpty(sSe)){
                return;
            }
            List<string> DS = sSe.Split(new char[] { '@' }).ToList();
            string _defSE = DictUtils.GetAppSetting("defaultSE", "");
            if (!string.IsNullOrEmpty(_defSE)) { 
                int.TryParse(_defSE, out iDefaultSE);	
            }
            cbSE.DataSource =DS;
            cbSE.SelectedIndex = iDefaultSE;
        }
        /// <summary>
        /// Lists the top-level *.mp3 files in the folder as words, with underscores shown as
        /// spaces. For example, "ice_cream.mp3" is listed as "ice cream". The typed text is saved
        /// first and restored, because rebinding the DataSource replaces it.
        /// </summary>
        private async void InitializeWords()
        {
            if (Directory.Exists(cbPath.Text)) {
                cbWordsList.DataSource = null;
                List<string> fileWords = new List<string>();
                DirectoryInfo dir = new DirectoryInfo(cbPath.Text);

                // The directory scan runs off the UI thread. The rest of the method runs after the
                // await.
                var fileInfos = await Task.Run(()=> {
                    return dir.GetFiles("*.mp3", SearchOption.TopDirectoryOnly);
                });	
                
                foreach (FileInfo fileInfo in fileInfos)
                {
                    fileWords.Add(fileInfo.Name.Replace(".mp3", "").Replace("_", " "));
                }

                string curWord = cbWordsList.Text??string.Empty;
                
                cbWordsList.DataSource = fileWords;
                cbWordsList.AutoCompleteSource       = AutoCompleteSource.ListItems;
                cbWordsList.AutoCompleteMode         = AutoCompleteMode.Suggest;
                cbWordsList.SelectedIndex            = -1;
              
                if (!string.IsNullOrEmpty(curWord)) {
                    cbWordsList.Text= curWord;
                    cbWordsList.SelectAll();
                }
                cbWordsList.Focus();
            }
        }

        /// <summary>
        /// Restores the ';'-separated folder history unless cbPathHistoryAllowed is "false". Empty
        /// entries, such as the one before the saved leading ';', are skipped, so the saved index
        /// selects the same folder. A negative saved index is treated as 0.
        /// </summary>
        private void InitializePath()
        {
            if (DictUtils.GetAppSetting("cbPathHistoryAllowed", "true").ToLower().Equals("false")){
                return;
            }
            
            string paths = DictUtils.GetAppSetting("userPath", "");
            if (string.IsNullOrEmpty(paths)){
                return;
            }

            List<string> pathsList = paths.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            
            int iDefPath= 0;
            int.TryParse(DictUtils.GetAppSetting("activeUserPath", "0"), out  iDefPath);
            
            cbPath.DataSource                = pathsList;
            cbPath.AutoCompleteSource        = AutoCompleteSource.ListItems;
            cbPath.AutoCompleteMode          = AutoCompleteMode.Suggest;
            cbPath.SelectedIndex             = iDefPath < 0 ? 0: iDefPath ;
        }

        private void InitializeWebClient()
        {
            cli = new WebClient();
            if (cli == null)
            {
                throw new ApplicationException(string.Format("{0}: Failed to create WebClient!", new StackTrace(true).GetFrame(0).GetMethod().Name));
            }
            cli.DownloadDataCompleted += WebClient_DownloadDataCompleted;
            cli.DownloadFileCompleted += WebClient_DownloadFileCompleted;
            cli.DownloadProgressChanged += webClient_ProgressChanged;
        }

        private void InitializeConnection()
        {
            InitializeProxy();
            cli.Headers.Set("User-Agent", DictUtils.GetAppSetting("userAgent", ""));
            if (!_userDefinedProxy.pIsUserDefined) { 
                return;
            }  
            // Sets Basic proxy credentials, which are the base64 of "user:pass", only for a
            // user-defined proxy.
            cli.Headers.Set("Proxy-Authorization", string.Format("Basic {0}",Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(String.Format("{0}:{1}",_userDefinedProxy.pUser,_userDefinedProxy.pPass)))));
        }

        /// <summary>
        /// When the system proxy is used, it gets the default credentials. Otherwise the custom
        /// proxy, or an empty WebProxy if no URL is set, carries the proxy credentials, and the
        /// site itself is given none.
        /// </summary>
        private void InitializeProxy()
        {
            if (DictUtils.GetAppSetting("useSysProxy", "false").Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                cli.Proxy = WebRequest.GetSystemWebProxy();
                cli.Proxy.Credentials = CredentialCache.DefaultCredentials;
            }
            else
            {
                cli.Proxy = ProxySetUp();
                cli.UseDefaultCredentials = false;
                cli.Credentials = null;
            }
        }

        /// <summary>
        /// If the WebProxy constructor throws, an error is shown and an empty WebProxy is returned,
        /// so the connection setup still continues.
        /// </summary>
        private IWebProxy ProxySetUp()
        {
            if (string.IsNullOrEmpty(_userDefinedProxy.pUrl))
            {
                return new WebProxy();
            }
            WebProxy userProxy = null;
            try
            {
                userProxy = new WebProxy(_userDefinedProxy.pUrl, _userDefinedProxy.pPort);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new WebProxy();
            }

            userProxy.UseDefaultCredentials = false;
            userProxy.Credentials = new NetworkCredential(_userDefinedProxy.pUser, _userDefinedProxy.pPass);
            return userProxy;
        }

        /// <summary>
        /// Opens the clicked link with the shell, then returns focus to the word box.
        /// </summary>
        void RtbLog_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.LinkText);
            cbWordsList.Focus();
            cbWordsList.SelectAll();
        }

        private void webClient_ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            toolStripProgressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Handles a finished page download. The user state is "word@url", and only the parts
        /// before and after the first '@' are used. A result can lead to one of four things: a
        /// follow-up page (NewUrl), a parser error, no sound found, or an mp3 download.
        /// </summary>
        private void WebClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            string userState = e.UserState as string;
            string userWord  = userState.Contains("@") ? userState.Split(new char[] { '@' })[0] : userState;
            string userUrl   = userState.Contains("@") ? userState.Split(new char[] { '@' })[1] : string.Empty;
            string userPath  = GetPath();

            if (e.Error != null)
            {
                logIt(string.Format("Error: {0}", e.Error.Message), LogTextType.Error);
                UpdateStatus(e.Error.Message);
                ResetButtons();
            } else if (e.Cancelled) {
                logIt(string.Format("{0}: Operation canceled.", new StackTrace(true).GetFrame(0).GetMethod().Name), LogTextType.Error);
                UpdateStatus(string.Format("Requiest for [{0}] canceled.", userWord));
                ResetButtons();
            } else {
                Parsers P;
                Word _word;
                bool wordIsValid = true;
                try{
                    Regex.Replace(userWord, @"[\s\-]{1,}", "_");
                }catch (Exception te){  
                    MessageBox.Show(te.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    logIt(string.Format("{0}: {1} - {2}", new StackTrace(true).GetFrame(0).GetMethod().Name, te.Message, te.InnerException != null ? te.InnerException.Message : string.Empty), LogTextType.Info);
                    wordIsValid = false;
                }

                if (wordIsValid)
                {
                    // The parser is told whether this is the first request for the word. This
                    // check must come before the word is added to wordsFirstRequested below, or it
                    // would always see the word as already requested.
                    P = new Parsers((wordsFirstRequested.IndexOf(userWord) < 0));
                    _word = P.doParseHtml(Encoding.ASCII.GetString(e.Result), userWord, cbSE.SelectedValue.ToString());
                    if (wordsFirstRequested.IndexOf(userWord) < 0) {
                        wordsFirstRequested.Add(userWord); 
                    }
                    if (!String.IsNullOrEmpty(_word.NewUrl))
                    {
                        // A follow-up page is requested with the same word. The word is now in
                        // wordsFirstRequested, so the second pass is parsed as a repeat request.
                        cli.DownloadDataAsync(new Uri(_word.NewUrl), string.Format("{0}@{1}", userWord, _word.NewUrl));
                        logIt(string.Format("[{0} {1}] has been chosen.", userWord, _word.PartOfSpeech), LogTextType.Info);
                        UpdateStatus(string.Format("[{0} {1}] has been chosen.", userWord, _word.PartOfSpeech));
                        // The handler runs again for that page and continues the queue.
                        return;
                    }
                    else if (!String.IsNullOrEmpty(_word.Error))
                    {
                        logIt(string.Format("Error: {0}.", _word.Error), LogTextType.Info);
                        UpdateStatus(string.Format("Error: {0}.", _word.Error));
                    }else if (string.IsNullOrEmpty(_word.Mp3Url))
                    {
                        logIt(string.Format("[{0}] not found at {1}.", userWord, userUrl), dict.LogTextType.Error);
                        UpdateStatus(string.Format("[{0}] not found.", userWord));
                    }
                    else
                    {
                        // Characters that are invalid in file names are removed from the part of
                        // speech before it becomes part of the name.
                        string partOfSpeech = string.Concat(_word.PartOfSpeech.Trim().Split(Path.GetInvalidFileNameChars()));
                        // Example: user "ice cream" with part of speech "noun" gives
                        // "<path>ice_cream_noun.mp3". If the part of speech is empty,
                        // MakeFileNameValid turns "ice_cream_.mp3" into "ice_cream.mp3".
                        string iFile = MakeFileNameValid(string.Format("{0}{1}_{2}.mp3", userPath, Regex.Replace(userWord, @"\s{1,}", "_"), partOfSpeech));
                        try
                        {
                            toolStripProgressBar1.Value = 0;
                            toolStripProgressBar1.Visible = true;

                            if (!hasWriteAccess(cbPath.Text)) {
                                throw new IOException(string.Format("No write access to {0}.", cbPath.Text));
                            }
                            if (File.Exists(iFile))
                            {
                                SuccessWordDownload(iFile);
                            }
                            else
                            {
                                UpdateStatus(string.Format("Sound for [{0}] found. Trying to download . . .", userWord));
                                // The return skips the ResetButtons/GetWord call at the end.
                                // WebClient_DownloadFileCompleted continues the queue once the
                                // file arrives.
                                cli.DownloadFileAsync(new Uri(_word.Mp3Url), iFile, iFile);
                                return;
                            }
                        }
                        catch (Exception ex) {
                            toolStripProgressBar1.Visible = false;
                            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            // This is reached on errors, cancellation, not-found results, and existing files. The
            // next queued word is started in every one of these cases; after Stop none is left.
            ResetButtons();
            GetWord(); 
        }

        /// <summary>
        /// On success, the user state is the full local file path, which was passed as the token to
        /// DownloadFileAsync. That path is removed from wordsFirstRequested and reported. On error,
        /// the queue is not advanced.
        /// </summary>
        private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                logIt(e.Error.Message, LogTextType.Error);
            }
            else
            {
                string result = e.UserState as string;
                if (wordsFirstRequested.IndexOf(result) > -1) {
                    wordsFirstRequested.RemoveAt(wordsFirstRequested.IndexOf(result)); 
                }
                
                SuccessWordDownload(result);
                GetWord();
            }
        }

        /// <summary>
        /// Logs the saved path. The plain line gets Copy/Open/Play icons. While "Play sound" is
        /// ticked, a "!"-prefixed line follows, which logIt turns into a bgsound source that plays
        /// the file.
        /// </summary>
        private void SuccessWordDownload(String resWord)
        {
            logIt(string.Format("Result saved at {0}", resWord), LogTextType.Sucess);
            if (chkBxSound.Checked) logIt(string.Format("!{0}", resWord), LogTextType.Info);
            UpdateStatus(string.Format("Result saved at {0}", resWord));
            try{
                // The saved path is copied to the clipboard, and the word list is reloaded so the
                // new file appears in it.
                Clipboard.SetText(resWord);
                InitializeWords();
            } catch (Exception ex) {
                logIt(String.Format("{0} - {1}", ex.Message, ex.InnerException!=null?ex.InnerException.Message:string.Empty), LogTextType.Info);
                UpdateStatus(String.Format("{0} - {1}", ex.Message, ex.InnerException!=null?ex.InnerException.Message:string.Empty));
            }
        }

        /// <summary>
        /// Settings are saved, and the log is cleared, when the form closes.
        /// </summary>
        private void dict_FormClosing(object sender, FormClosingEventArgs e)
        {
            DictUtils.SaveSettings();
            btnClearLog.PerformClick();
        }

        /// <summary>
        /// Enter in the path box opens the folder picker when there is no path, then moves to the
        /// word box. Enter in the word box starts the search.
        /// </summary>
        private void Cb_KeyDown(object sender, KeyEventArgs e)
        {
            ComboBox _cb = sender as ComboBox;
            switch (_cb.Name){
                case "cbPath":
                    if (e.KeyCode == Keys.Return)
                    {
                        if (cbPath.Items.Count == 0 || string.IsNullOrEmpty(cbPath.Text))
                        {
                            btnFolder.PerformClick();
                        }
                        cbWordsList.Focus();
                    }
                    break;
                case "cbWordsList":
                     if(e.KeyCode==Keys.Return){
                        btnGo.PerformClick();
                     }
                     break;
                default: break;
            }
        }

        private void cbEntered(object sender, EventArgs e)
        {
         (sender as ComboBox).SelectAll();
        }

        /// <summary>
        /// When a folder is left that cannot be written to, focus is kept in the path box.
        /// Otherwise the folder is added to the history (if history is enabled) and the word list
        /// is reloaded.
        /// </summary>
        private void userPathLeave(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (string.IsNullOrEmpty(cb.Text)){
                return;
            }
            if (!hasWriteAccess(cb.Text)){
                    logIt(string.Format("No write access to {0}.", cb.Text), LogTextType.Error);
                    MessageBox.Show(string.Format("[{0}] is not accessible!", cb.Text),Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
            	    cb.Focus();
                    cb.SelectAll();
                return;
            }
            if (DictUtils.GetAppSetting("cbPathHistoryAllowed", "true").ToLower().Equals("false")){
                return;
            }
            AddToPathHistory();
            InitializeWords();
        }

		/// <summary>
		/// The selected index is saved as defaultSE so that InitializeSE restores the selection
		/// next time.
		/// </summary>
		void CbSESelectedIndexChanged(object sender, EventArgs e)
		{
           ComboBox	 cb=sender as ComboBox;
           DictUtils.SetAppSetting("defaultSE", cb.SelectedIndex.ToString());
           cbWordsList.Focus();
		}

        /// <summary>
        /// The picker opens at the current path. After a folder is chosen, the word list is
        /// reloaded first and the folder is then recorded in the history.
        /// </summary>
        private void btnFolder_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(cbPath.Text))
            {
                folderBrowserDialog1.SelectedPath = cbPath.Text;
            }
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            if (string.IsNullOrEmpty(folderBrowserDialog1.SelectedPath))
            {
                return;
            }
            cbPath.Text = folderBrowserDialog1.SelectedPath;
            if (cbPath.Items.Count == 0 || cbPath.Text.Length > 0){
                cbWordsList.Focus();
            }else{
                cbPath.Focus();    
            }
            InitializeWords();
            AddToPathHistory();
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            // Words are trimmed and lower-cased before lookup. The file names come from this form.
            cbWordsList.Text= cbWordsList.Text.Trim().ToLower();
            rtbLinesCounter = 0;
            if (string.IsNullOrEmpty(cbWordsList.Text)) {
                MessageBox.Show("Please enter a word to search.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try{
                // Commas with any surrounding spaces separate words. For example, "cat , big dog"
                // gives ["cat", "big dog"].
                userWords = Regex.Replace(cbWordsList.Text, @"\s{0,},\s{0,}", ",").Split(new char[] { ',' }).ToList();
            }catch (Exception ex){
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            InitializeConnection();
            cbWordsList.Focus();
            cbWordsList.SelectAll();
            GetWord();
        }

        /// <summary>
        /// The buttons are reset and the queued words dropped before cancelling. A cancelled
        /// download still reaches the completion handler, which then ends the run.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            ResetButtons();
            userWords.Clear();
            cli.CancelAsync();
        }
        #endregion

        #region Eventhandlers

            #region Settings button events
            private void Buttons_MouseHover(object sender, EventArgs e){
                Button b = sender as Button;
                b.Image = Resource.settings12_active;
            }
            
             private void Buttons_MouseLeave(object sender, EventArgs e){
                Button b = sender as Button;
                b.Image = Resource.settings12_inactive;
            }

            /// <summary>
            /// A Tag of "se", set by GetWord, opens Settings on its search-engine page. The Tag is
            /// cleared so that the next normal click opens the default page. The search engines are
            /// reloaded after the dialog closes.
            /// </summary>
            private void btnSettings_Click(object sender, EventArgs e)
            {
                string Tag = Convert.ToString((sender as Button).Tag);
                frmSettings s = null;

                if (string.IsNullOrEmpty(Tag)){
                    s = new frmSettings();
                }else{
                    s = new frmSettings("se");
                    (sender as Button).Tag = null;
                }
                if (s == null){
                    MessageBox.Show("Failed to open Settings dialog", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                s.StartPosition = FormStartPosition.CenterParent;
                try  {
                    s.ShowDialog(this);
                    InitializeSE();
                    if (!s.IsDisposed)
                    {
                        s.Dispose();
                    }
                    
                }
                catch (Exception ex){
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            #endregion

            #region Log  buttons events

                private void BtnClearLogClick(object sender, EventArgs e)
                {
                    ctrLog.Document.Body.InnerHtml = string.Empty;
                    (sender as Button).Enabled = false;
                }	
            #endregion	
            
            #region CheckBoxproxy
            private void ChkBxProxyCheckedChanged(object sender, EventArgs e)
            {
            DictUtils.SetAppSetting("useSysProxy", (sender as CheckBox).Checked ? "true" : "false");
            cbWordsList.Focus();
            }
            #endregion

		private void chkBxSoundCheckedChanged(object sender, EventArgs e)
		{
				DictUtils.SetAppSetting("playSound", (sender as CheckBox).Checked ? "true" : "false");
			    cbWordsList.Focus();
		}

        #endregion


      

        #region  Functions
        
        private void GetWord()
        {
            // GetPath always ends in a backslash, so the file names below can be appended to it
            // directly.
            string userPath= GetPath();
            // If no search engine is configured, the Settings dialog opens on its search-engine
            // page. The lookup stops if there is still none after the dialog closes.
            string sActiveSE = DictUtils.GetDefaultSearchEngine();
            if(string.IsNullOrEmpty(sActiveSE)){
                btnSettings.Tag = "se";
                btnSettings.PerformClick();
                sActiveSE = DictUtils.GetDefaultSearchEngine();
                if(string.IsNullOrEmpty(sActiveSE)){
                    return;
                }
            }  
            
            // Go stays disabled while words are still queued. It is enabled again once the queue
            // is empty.
            btnGo.Enabled = userWords.Count==0;

            if (userWords.Count==0) {
                logIt("-", LogTextType.Info);
                ResetButtons();
                return;
            } 

            // Removing the word from wordsFirstRequested here means the parser treats it as a
            // first request again.
            string userWord = userWords[0];
            userWords.RemoveAt(0);
            if (wordsFirstRequested.IndexOf(userWord) > -1) {
                wordsFirstRequested.RemoveAt(wordsFirstRequested.IndexOf(userWord)); 
            }
            // Spaces in the word become underscores in the file name, for example "ice cream"
            // becomes "ice_cream.mp3".
            string mp3File = string.Format("{0}{1}.mp3", userPath, Regex.Replace(userWord, @"\s{1,}", "_"));
            if (File.Exists(mp3File)) {
                if (MessageBox.Show(string.Format("{0} exists. Overwrite it?.", mp3File), AppDomain.CurrentDomain.FriendlyName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No){
                    Clipboard.SetText(mp3File);
                    logIt(string.Format("{0} exists. Overrite canceled.",mp3File), LogTextType.Info);
                    UpdateStatus(string.Format("{0} exists. Overrite canceled.", mp3File));
                    ResetButtons();
                    return;
                }
                // ResetButtons in finally runs whether or not the delete succeeds. When it
                // succeeds, the search still goes on below.
                try{
                    File.Delete(mp3File);
                }catch (Exception ex){
                    toolStripProgressBar1.Visible = false;
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
                finally {
                    ResetButtons();
                }
            }

            UpdateStatus(string.Format("Searching for [{0}] . . .", userWord));
            try{
                toolStripProgressBar1.Value      = 0;
                toolStripProgressBar1.Visible    = true;
                
                // A search engine whose template ends in "mp3" points straight at an audio file,
                // so the file is downloaded with no HTML parsing. The word is put in place of
                // "%s", with underscores for spaces.
                if(sActiveSE.EndsWith("mp3")){
                    string wordUrl        = Regex.Replace(userWord, @"\s{1,}", "_");
                    string userUrl        = sActiveSE.Replace("%s",wordUrl);
                    Uri uUrl              = new Uri(userUrl);
                    string localFileName  = string.Format("{0}{1}.mp3",userPath,wordUrl);
                    cli.DownloadFileAsync(uUrl, localFileName, localFileName);    
                }
                else{
                    // For page-based engines, spaces become hyphens. The user state carries
                    // "word@url" so the completion handler gets both values back.
                    string userUrl = sActiveSE.Replace("%s", Regex.Replace(userWord, @"\s{1,}", "-"));
                    cli.DownloadDataAsync(new Uri(userUrl), string.Format("{0}@{1}", userWord, userUrl));
                }
                btnStop.Enabled      = true;
            }catch (Exception ex){
                toolStripProgressBar1.Visible = false;
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Uses the current directory when no path is entered. Example: "C:\Sounds" becomes
        /// "C:\Sounds\".
        /// </summary>
        private string GetPath()
        {
            string resPath = string.IsNullOrEmpty(cbPath.Text) ? Directory.GetCurrentDirectory() : cbPath.Text;
            resPath += !resPath.EndsWith("\\") ? "\\" : string.Empty;
            return resPath;
        }
        
        /// <summary>
        /// Appends "1" to Windows reserved device names so the file can be created. For example,
        /// "C:\a\con.mp3" becomes "C:\a\con1.mp3". Afterwards a trailing "_.mp3" is reduced to
        /// ".mp3".
        /// </summary>
        private string MakeFileNameValid(string fileName)
        {
            //Conflict issue
            string[] w = { "con", "prn", "aux", "clock$", "nul", "com0", "com1", "com2", "com3", "com4", "com5", "com6", "com7", "com8", "com9", "lpt0", "lpt1", "lpt2", "lpt3", "lpt4", "lpt5", "lpt6", "lpt7", "lpt8", "lpt9" };
            string shortFileName = Path.GetFileNameWithoutExtension(fileName);
            if (Array.IndexOf(w, shortFileName)>-1) {
                fileName = Regex.Replace(fileName, shortFileName, shortFileName + "1");
            }
            return fileName.Replace("_.mp3", ".mp3");
        }
        
        /// <summary>
        /// Creates the folder if it does not exist, and returns false if creating it fails. After
        /// that, the result comes from comparing a write FileIOPermission for the path with the
        /// current AppDomain's permission set.
        /// </summary>
        private bool hasWriteAccess(string _path)
        {
            // Check if Dir exists
        	if(!Directory.Exists(_path)){
        		try{
        			Directory.CreateDirectory(_path);
        		}
        		catch(Exception ex){
        		    DictUtils._dump(ex);
        		    logIt(string.Format(string.Format("[{0}] {1}", _path, ex.Message)), LogTextType.Error);
                    UpdateStatus(string.Format("[{0}] {1}", _path, ex.Message));
        			
        			return false;
        		}
            }
        	
            // Check if user has write access
            PermissionSet permSet; 
            try{
                // Setting up permissions
                permSet = new PermissionSet(PermissionState.None);
                permSet.AddPermission(new FileIOPermission(FileIOPermissionAccess.Write, _path));
            
            }catch(Exception ex){
                DictUtils._dump(ex);
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateStatus(string.Format("[{0}] {1}", _path, ex.Message));
                return false;  
            }
            
        	return permSet.IsSubsetOf(AppDomain.CurrentDomain.PermissionSet);
        }
		private HtmlElement makeElement(string tag="div"){
			return ctrLog.Document.CreateElement(tag); 
		}
		/// <summary>
		/// Before the log browser has loaded its document, elements are kept in logBuffer. On the
		/// first append after it is ready, the buffered elements are flushed in order ahead of the
		/// new one.
		/// </summary>
		private void AppendElement(ref HtmlElement el){
			if(!isBrowserReady){ 
				logBuffer.Add(el);		
				return; 
			}
			
			if(logBuffer.Count>0){
				foreach(HtmlElement bel in logBuffer){
					ctrLog.Document.Body.AppendChild(bel);
				}
				logBuffer= new List<HtmlElement>(); 
			}
			
			ctrLog.Document.Body.AppendChild(el);
		}

        /// <summary>
        /// Scrolls the log to the bottom. Clear is enabled only while the log has text.
        /// </summary>
        private	void showLog(){
			if(!isBrowserReady){
					return;
			} 
			ctrLog.Document.Window.ScrollTo(0,ctrLog.Document.Body.ScrollRectangle.Height);
	 		btnClearLog.Enabled = !string.IsNullOrEmpty(ctrLog.Document.Body.InnerText);
		}

        /// <summary>
        /// The icon id is "btn" plus the name, for example "btnCopy". HtmlDocument_Click dispatches
        /// on these ids, so the names must stay in step with it.
        /// </summary>
        private HtmlElement makeIcon(string icon,string src)
		{ 
			HtmlElement spanElem= makeElement("span");
			spanElem.InnerHtml	= " &nbsp ";
			HtmlElement icoElem = makeElement("img");
			icoElem.Id          = string.Format("btn{0}", icon);
			icoElem.SetAttribute("data-location", src);
			icoElem.SetAttribute("alt", string.Format("{0} location", icon));
			icoElem.SetAttribute("src",string.Format("data:image/png;base64,{0}",getBase64Image(icon.ToLower())));
			icoElem.Style = string.Format("width: {0}px; height: {1}px", 12, 12);	
			spanElem.AppendChild(icoElem);
			return spanElem;
		}

		/// <summary>
		/// The regex matches a path like "C:\dir\word.mp3". Each icon stores that path in
		/// data-location, which HtmlDocument_Click reads.
		/// </summary>
		private void AppendHtmlIcons(ref HtmlElement el, ref string msg)
		{
			GroupCollection _Groups = Regex.Match(msg, @"([a-zA-Z]:\\.+mp3)").Groups;
			if (_Groups[1] == null ) { return; }
			el.AppendChild(makeIcon("Copy", _Groups[1].Value));
			el.AppendChild(makeIcon("Open", _Groups[1].Value)); 
			el.AppendChild(makeIcon("Play", _Groups[1].Value));
			
		}

		/// <summary>
		/// Chooses the element type from the message. "-" gives a separator line.
		/// "!&lt;path&gt;.mp3" sets the source of the single bgsound element. Text containing
		/// "http" gives a link. Anything else gives a numbered line such as "001. text".
		/// </summary>
		public void logIt(string msg, LogTextType _type = LogTextType.Info)
		{
            // The array is indexed by the LogTextType values 0 to 2, so it must stay in the same
            // order as that enum.
            string[] TypeColors = new string[3] { "dimgray", "green", "red" };
			string fColor       = TypeColors[(int)_type];
			string soundPrefix  = "!";
			HtmlElement logText;
			if (msg.Equals("-")) { 
				logText = makeElement("hr");
			}else if(msg.ToLower().StartsWith(soundPrefix,StringComparison.CurrentCulture) && msg.ToLower().EndsWith("mp3",StringComparison.CurrentCulture)){
				// Only one bgsound element is created. Later "!" messages reuse it and change its
				// source to play another file.
				if (ctrLog.Document.Body.GetElementsByTagName("bgsound").Count == 0) {
					logText = makeElement("bgsound");
					logText.SetAttribute("autostart", "autostart");
				} else {
					logText = ctrLog.Document.Body.GetElementsByTagName("bgsound")[0];
				}
				logText.SetAttribute("src", String.Format("file:///{0}",msg.Replace(soundPrefix,"")));
			}else if (msg.ToLower().Contains("http")){
				logText = makeElement("a");
				logText.Style += string.Format("color:{0}; font-size:.8em;", fColor);
				logText.SetAttribute("href",msg.Trim());
				logText.SetAttribute("target","_blank");
				logText.InnerText=msg.Trim();
			}else{
				logText = makeElement();
				logText.Style += string.Format("color:{0}; font-size:.8em;", fColor);
				logText.InnerText =string.Format("{0:000}. {1}", ++rtbLinesCounter, msg.Trim());
				// Only "Result saved at" lines get icons. AppendHtmlIcons pulls the drive-letter
				// mp3 path out of the text.
				if (msg.Trim().ToLower().StartsWith("result saved at", StringComparison.CurrentCulture)){
					AppendHtmlIcons(ref logText, ref msg);
				}
			}
			AppendElement(ref logText);
		    showLog();
		}

        private void UpdateStatus(string s)
        {
            toolStripStatusLabel1.Text = s;
            statusStrip1.Refresh();
        }

        private void ResetButtons()
        {
            btnStop.Enabled = false;
            btnGo.Enabled = true;
            toolStripProgressBar1.Visible = false;
            cbWordsList.Focus();
            cbWordsList.SelectAll();
        }
        
        /// <summary>
        /// userProxy is stored as "url|port|user|pass". Missing fields are read as empty, and an
        /// empty port, or one that is not a number, leaves pPort at 0. It is read only when
        /// useSysProxy is "false".
        /// </summary>
        private void GetUserProxy()
        {
            _userDefinedProxy.pIsUserDefined = DictUtils.GetAppSetting("useSysProxy", "").Equals("false", StringComparison.InvariantCultureIgnoreCase);
            if (!_userDefinedProxy.pIsUserDefined) { 
                return;
            }
            string[] _proxy = (DictUtils.GetAppSetting("userProxy", "") + "|||").Split(new char[] { '|' });
            _userDefinedProxy.pUrl = _proxy[0];
            if (!String.IsNullOrEmpty(_proxy[1]))
            { int.TryParse(_proxy[1], out _userDefinedProxy.pPort); }
            _userDefinedProxy.pUser = _proxy[2];
            _userDefinedProxy.pPass = _proxy[3];
        }

        /// <summary>
        /// Keeps at most nudNumPaths folders (default 9), newest first, and drops the oldest when
        /// the list is full. Clearing the DataSource before editing lets the bound list be changed
        /// and then rebound.
        /// </summary>
        private void AddToPathHistory()
        {
            if (string.IsNullOrEmpty(cbPath.Text)){ 
                return;
            }
            string userPath     = cbPath.Text;
            int iNumPaths       = -1;
            int.TryParse(DictUtils.GetAppSetting("nudNumPaths", "9"), out  iNumPaths);
            bool updatePathes   = false;
            List<string> pathHistory = cbPath.DataSource as List<string>;
            if (pathHistory == null) {
                pathHistory = new List<string>(iNumPaths);

            }
            if (cbPath.Items.IndexOf(userPath)==-1) {
                cbPath.DataSource = null;
                if (pathHistory!=null && pathHistory.Count == iNumPaths){
                    pathHistory.RemoveAt(pathHistory.Count - 1); 
                }
                pathHistory.Insert(0, userPath);
                cbPath.DataSource = pathHistory;
                cbPath.SelectedIndex = 0;
                updatePathes = true;
            }

            if (cbPath.SelectedIndex < 0) { 
            cbPath.SelectedIndex = cbPath.Items.IndexOf(userPath);
            }
            // The selected index is saved so that InitializePath selects the same folder at
            // startup.
            DictUtils.SetAppSetting("activeUserPath", cbPath.SelectedIndex.ToString());
            if (updatePathes) {
            // The history is saved with a leading ";" and runs of ";" collapsed to one. For
            // example, "a;;b" is saved as ";a;b".
            DictUtils.SetAppSetting("userPath", ";" + Regex.Replace(string.Join(";", pathHistory.ToArray()), ";{2,}", ";"));
            }
        }

		private void beautifyBrowserHtml(){
			if(ctrLog.Document.Body==null){
				return;
			}
			ctrLog.Document.Body.Style="font-size:.7em;font-family: Verdana, Arial, Helvetica, sans-serif;";
		}

		/// <summary>
		/// Returns the icon resource as base64 PNG data for a data: URI, or an empty string for
		/// unknown names.
		/// </summary>
		private string getBase64Image(string imgName){
			byte[] bytes;
			switch(imgName.ToLower()){ 
				case "copy":
						bytes = (byte[])(new ImageConverter()).ConvertTo(Resource.copy, typeof(byte[]));
						return Convert.ToBase64String(bytes); 
				case "open":
						bytes = (byte[])(new ImageConverter()).ConvertTo(Resource.open, typeof(byte[]));
						return Convert.ToBase64String(bytes); 
				case "play":
						bytes = (byte[])(new ImageConverter()).ConvertTo(Resource.player_play, typeof(byte[]));
						return Convert.ToBase64String(bytes); 
			}
			return string.Empty;	
			
		}
		
		/// <summary>
		/// The click handler is attached only after the document has loaded, and from then on
		/// appends go directly into the body instead of the buffer.
		/// </summary>
		void CtrLogDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{ 
				isBrowserReady   = true;
				ctrLog.Document.Click +=new HtmlElementEventHandler(HtmlDocument_Click);
				beautifyBrowserHtml();
		}

		/// <summary>
		/// A Ctrl+click anywhere copies the whole log HTML. Other clicks act only on the icon ids.
		/// </summary>
		void HtmlDocument_Click(object sender, HtmlElementEventArgs e)
		{
			if(e.CtrlKeyPressed){
				Clipboard.SetText(ctrLog.Document.Body.OuterHtml);
				UpdateStatus("Html document copied into clipboard.");
				return;
			}
			
			HtmlElement clickedElem = ctrLog.Document.GetElementFromPoint(e.ClientMousePosition);
			if(clickedElem==null){
				return;
			}
			switch (clickedElem.Id){
					case "btnCopy":
					       Clipboard.SetText(clickedElem.GetAttribute("data-location"));
					       UpdateStatus("Full path copied into clipboard.");
							break;
						
					case "btnOpen":
					       UpdateStatus("Opening location . . .");
					       OpenFileLocation(clickedElem.GetAttribute("data-location"));
							break;
						
					case "btnPlay":
							if(ctrLog.Document.Body.GetElementsByTagName("bgsound").Count!=0){
								HtmlElement sndElem = ctrLog.Document.Body.GetElementsByTagName("bgsound")[0]; 
								sndElem.SetAttribute("src", String.Format("file:///{0}",clickedElem.GetAttribute("data-location")));
							}
						break;						
				} 
			cbWordsList.Focus();
			cbWordsList.SelectAll();
		}

		/// <summary>
		/// Opens Explorer with the file selected. The status returns to "Ready." in every case.
		/// </summary>
		private void OpenFileLocation(string path)
		{
			Process p = null;
			try{
			    p = System.Diagnostics.Process.Start(new ProcessStartInfo("Explorer.exe", String.Format("/Select, \"{0}\"",path)));
			}catch(Exception ex){
			    MessageBox.Show(string.Format("Error occurs: {0}{1}{2}{3}{0}", Environment.NewLine,ex.Message,Environment.NewLine,ex.InnerException!=null? ex.InnerException.Message: string.Empty), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);	        	
			}finally{
			  if(p!=null){
			      	p.Dispose();
			  }
			  UpdateStatus("Ready.");
			}	
		}
    #endregion  

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dict));
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnFolder = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGo = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.cbPath = new System.Windows.Forms.ComboBox();
            this.cbWordsList = new System.Windows.Forms.ComboBox();
            this.cbSE = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkBxProxy = new System.Windows.Forms.CheckBox();
            this.ctrLog = new System.Windows.Forms.WebBrowser();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkBxSound = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // btnFolder
            // 
            this.btnFolder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            resources.ApplyResources(this.btnFolder, "btnFolder");
            this.btnFolder.Name = "btnFolder";
            this.toolTip1.SetToolTip(this.btnFolder, resources.GetString("btnFolder.ToolTip"));
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnGo
            // 
            this.btnGo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            resources.ApplyResources(this.btnGo, "btnGo");
            this.btnGo.Name = "btnGo";
            this.toolTip1.SetToolTip(this.btnGo, resources.GetString("btnGo.ToolTip"));
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnStop.Name = "btnStop";
            this.toolTip1.SetToolTip(this.btnStop, resources.GetString("btnStop.ToolTip"));
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            resources.ApplyResources(this.btnSettings, "btnSettings");
            this.btnSettings.Image = DictNS.Properties.Resource.settings12_inactive;
            this.btnSettings.Name = "btnSettings";
            this.toolTip1.SetToolTip(this.btnSettings, resources.GetString("btnSettings.ToolTip"));
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            this.btnSettings.MouseLeave += new System.EventHandler(this.Buttons_MouseLeave);
            this.btnSettings.MouseHover += new System.EventHandler(this.Buttons_MouseHover);
            // 
            // cbPath
            // 
            resources.ApplyResources(this.cbPath, "cbPath");
            this.cbPath.Name = "cbPath";
            this.toolTip1.SetToolTip(this.cbPath, resources.GetString("cbPath.ToolTip"));
            this.cbPath.Enter += new System.EventHandler(this.cbEntered);
            this.cbPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Cb_KeyDown);
            this.cbPath.Leave += new System.EventHandler(this.userPathLeave);
            // 
            // cbWordsList
            // 
            resources.ApplyResources(this.cbWordsList, "cbWordsList");
            this.cbWordsList.FormattingEnabled = true;
            this.cbWordsList.Name = "cbWordsList";
            this.toolTip1.SetToolTip(this.cbWordsList, resources.GetString("cbWordsList.ToolTip"));
            this.cbWordsList.Enter += new System.EventHandler(this.cbEntered);
            this.cbWordsList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Cb_KeyDown);
            // 
            // cbSE
            // 
            resources.ApplyResources(this.cbSE, "cbSE");
            this.cbSE.FormattingEnabled = true;
            this.cbSE.Name = "cbSE";
            this.toolTip1.SetToolTip(this.cbSE, resources.GetString("cbSE.ToolTip"));
            this.cbSE.SelectedIndexChanged += new System.EventHandler(this.CbSESelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkBxProxy
            // 
            resources.ApplyResources(this.chkBxProxy, "chkBxProxy");
            this.chkBxProxy.Name = "chkBxProxy";
            this.chkBxProxy.UseVisualStyleBackColor = true;
            this.chkBxProxy.CheckedChanged += new System.EventHandler(this.ChkBxProxyCheckedChanged);
            // 
            // ctrLog
            // 
            resources.ApplyResources(this.ctrLog, "ctrLog");
            this.ctrLog.Name = "ctrLog";
            this.ctrLog.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this.ctrLog.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.CtrLogDocumentCompleted);
            // 
            // btnClearLog
            // 
            resources.ApplyResources(this.btnClearLog, "btnClearLog");
            this.btnClearLog.Image = DictNS.Properties.Resource.delete;
            this.btnClearLog.Name = "btnClearLog";
            this.toolTip1.SetToolTip(this.btnClearLog, resources.GetString("btnClearLog.ToolTip"));
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.BtnClearLogClick);
            // 
            // chkBxSound
            // 
            resources.ApplyResources(this.chkBxSound, "chkBxSound");
            this.chkBxSound.Name = "chkBxSound";
            this.chkBxSound.UseVisualStyleBackColor = true;
            this.chkBxSound.CheckedChanged += new System.EventHandler(this.chkBxSoundCheckedChanged);
            // 
            // dict
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkBxSound);
            this.Controls.Add(this.btnClearLog);
            this.Controls.Add(this.ctrLog);
            this.Controls.Add(this.cbSE);
            this.Controls.Add(this.cbWordsList);
            this.Controls.Add(this.cbPath);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkBxProxy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "dict";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dict_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

	}
}
