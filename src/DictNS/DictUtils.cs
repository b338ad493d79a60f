using System;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Linq;

namespace DictNS
{
    public static class DictUtils
    {
        /// <summary>
        /// Opened once for the whole process. Setting changes stay in memory until SaveSettings
        /// writes them.
        /// </summary>
        private static Configuration conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
		
        public static void _dump(Exception e)
        {
            try
            {
                // The log sits next to the executable as "<ProductName>_err.log" and is appended
                // to, never truncated.
                string logFile = string.Format("{0}\\{1}_err.log", Application.StartupPath, Application.ProductName);
                // Only the stack trace and the inner exception's message are written, with no
                // separator between entries.
                File.AppendAllText(logFile, e.StackTrace);
                if (e.InnerException != null)
                    File.AppendAllText(logFile, e.InnerException.Message);
            }
            catch (Exception ex)
            {
                // If the log itself cannot be written, the write error is shown to the user
                // instead.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public static string GetAppSetting(string key, string defaultValue = "")
        {
            // A missing key is added with its default in memory, so the next SaveSettings also
            // persists the default.
            if (conf.AppSettings.Settings[key] != null)
            {
                return conf.AppSettings.Settings[key].Value;
            }
            else
            {
                SetAppSetting(key, defaultValue);
                return defaultValue;
            }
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
                // Reopens the configuration so later reads reflect the file just saved.
                conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            catch (ConfigurationErrorsException e)
            {
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public static string GetDefaultSearchEngine()
        {
            string defaultSE = GetAppSetting("defaultSE", "");
            if (string.IsNullOrEmpty(defaultSE))
            {
                return string.Empty;
            }
            // Throws FormatException if "defaultSE" is not a number.
            int defaultSeI = Convert.ToInt32(defaultSE);
            // "se" holds '@'-separated entries. For example, se = "a@b@c" with defaultSE = "1"
            // gives "b", and "3" gives an empty string.
            string[] seArr = GetAppSetting("se", "").Split(new char[] { '@' });
            if (defaultSeI <= seArr.Count() - 1)
            {
                return seArr[defaultSeI];
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
