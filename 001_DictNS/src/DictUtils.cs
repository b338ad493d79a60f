/*
 * Keeps one static handle to the executable's configuration file and offers reads and writes of
 * its appSettings, a crash logger, and a lookup of the default search engine. Reads and writes
 * change only the in-memory configuration; nothing reaches disk until SaveSettings writes it and
 * reopens the handle. GetDefaultSearchEngine combines two settings: an index and an '@'-separated
 * list.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
namespace DictNS
{
    public static class DictUtils
    {
        /// <summary>
        /// Opened once when the class is first used and replaced after each save.
        /// </summary>
        private static Configuration conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        public static void _dump(Exception e)
        {
            try
            {
                // The log path is "<startup folder>\<product name>_err.log", and each call
                // appends, so the file grows across runs.
                var errLog = String.Format(@"{0}\{1}_err.log", System.Windows.Forms.Application.StartupPath, System.Windows.Forms.Application.ProductName);
                File.AppendAllText(errLog, e.StackTrace);
                if (e.InnerException != null)
                {
                    File.AppendAllText(errLog, e.InnerException.Message);
                }

            }
            catch (Exception inner)
            {
                // If writing the log itself fails, that failure is shown in a message box instead.
                System.Windows.Forms.MessageBox.Show(inner.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        public static string GetAppSetting(string key, string defaultValue = "")
        {
            if (conf.AppSettings.Settings[key] != null)
            {
                return conf.AppSettings.Settings[key].Value;
            }
            else
            {
                // A missing key is added with the default so that the next SaveSettings writes it
                // out; it is not saved here.
                DictUtils.SetAppSetting(key, defaultValue);
            }
            return defaultValue;
        }
        public static void SetAppSetting(string key, string val)
        {
            if (conf.AppSettings.Settings[key] == null)
            {
                conf.AppSettings.Settings.Add(key, val);
            }
            else
            {
                conf.AppSettings.Settings[key].Value = val;
            }
        }

        public static void RemoveSetting(string key)
        {
            conf.AppSettings.Settings.Remove(key);
        }

        public static void SaveSettings()
        {
            try
            {
                conf.Save(ConfigurationSaveMode.Full);
                // Reopened so that later reads come from the file as just saved.
                conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            catch (ConfigurationErrorsException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        public static string GetDefaultSearchEngine()
        {
            String se = DictUtils.GetAppSetting("defaultSE");
            if (String.IsNullOrEmpty(se))
            {
                return String.Empty;
            }

            // Example: se = "a@b@c" and defaultSE = "1" give "b"; defaultSE = "3" exceeds the last
            // index 2 and gives an empty string.
            Int32 defaultSearchEngineIndex = Convert.ToInt32(se);
            String[] SEsCollection = DictUtils.GetAppSetting("se").Split('@');

            if (defaultSearchEngineIndex > SEsCollection.Count() - 1)
            {
                return String.Empty;
            }

            return SEsCollection[defaultSearchEngineIndex];
        }
    }
}
