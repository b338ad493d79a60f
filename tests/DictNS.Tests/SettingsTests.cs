using System;
using System.Configuration;
using System.Windows.Forms;
using Xunit;

namespace DictNS.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsStoreAddsMissingKeysAndSavesToTheConfigFile()
        {
            DictUtils.RemoveSetting("testKey");
            Assert.Equal("first", DictUtils.GetAppSetting("testKey", "first"));
            // The default was added, so a later default is not used.
            Assert.Equal("first", DictUtils.GetAppSetting("testKey", "second"));

            DictUtils.SetAppSetting("testKey", "saved");
            DictUtils.SaveSettings();
            Configuration reread = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            Assert.Equal("saved", reread.AppSettings.Settings["testKey"].Value);

            DictUtils.RemoveSetting("testKey");
            Assert.Equal("gone", DictUtils.GetAppSetting("testKey", "gone"));
            DictUtils.RemoveSetting("testKey");
            DictUtils.SaveSettings();
        }

        [Fact]
        public void DefaultSearchEngineIsTheEntryAtTheSavedIndex()
        {
            DictUtils.SetAppSetting("se", "a@b@c");
            DictUtils.SetAppSetting("defaultSE", "1");
            Assert.Equal("b", DictUtils.GetDefaultSearchEngine());
            DictUtils.SetAppSetting("defaultSE", "3");
            Assert.Equal(string.Empty, DictUtils.GetDefaultSearchEngine());
            DictUtils.SetAppSetting("defaultSE", "");
            Assert.Equal(string.Empty, DictUtils.GetDefaultSearchEngine());
        }

        /// <summary>
        /// Opens Settings from the main window's button and acts in it while it is open.
        /// </summary>
        static void InSettings(Action<frmSettings> act)
        {
            Ui.Run(() =>
            {
                using (dict main = Ui.StartMain())
                {
                    Ui.OnDialog(act);
                    Ui.Find<Button>(main, "btnSettings").PerformClick();
                }
            });
        }

        static void ShowSearchEngines(frmSettings settings)
        {
            TabControl tabs = Ui.Find<TabControl>(settings, "tabSettings");
            tabs.SelectedTab = Ui.Find<TabPage>(settings, "tabSE");
        }

        [Fact]
        public void AddedEnginesAndTheDoubleClickedDefaultAreSaved()
        {
            DictUtils.SetAppSetting("se", "");
            DictUtils.RemoveSetting("defaultSE");
            InSettings(settings =>
            {
                ShowSearchEngines(settings);
                TextBox tbSE = Ui.Find<TextBox>(settings, "tbSE");
                Button add = Ui.Find<Button>(settings, "btnAddSE");
                tbSE.Text = "http://a/%s";
                add.PerformClick();
                tbSE.Text = "http://b/%s";
                add.PerformClick();
                ListView lvSE = Ui.Find<ListView>(settings, "lvSE");
                lvSE.Items[1].Selected = true;
                Ui.Raise(lvSE, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 30, 0));
                Ui.Find<Button>(settings, "btnOK").PerformClick();
            });
            Assert.Equal("http://a/%s@http://b/%s", DictUtils.GetAppSetting("se"));
            Assert.Equal("1", DictUtils.GetAppSetting("defaultSE"));
            Assert.Equal("http://b/%s", DictUtils.GetDefaultSearchEngine());
        }

        [Fact]
        public void ProxyFieldsAreSavedAndReadBack()
        {
            DictUtils.SetAppSetting("useSysProxy", "true");
            InSettings(settings =>
            {
                Ui.Raise(Ui.Find<CheckBox>(settings, "cbSystemProxy"), "OnClick", EventArgs.Empty);
                Ui.Find<TextBox>(settings, "tbProxyAddress").Text = "host";
                Ui.Find<TextBox>(settings, "tbProxyPort").Text = "8080";
                Ui.Find<TextBox>(settings, "tbUserName").Text = "user";
                Ui.Find<TextBox>(settings, "tbPass").Text = "pass";
                Ui.Find<ComboBox>(settings, "cbProxyType").SelectedItem = "HTTP";
                Ui.Find<Button>(settings, "btnOK").PerformClick();
            });
            Assert.Equal("false", DictUtils.GetAppSetting("useSysProxy"));
            Assert.Equal("host|8080|user|pass|HTTP", DictUtils.GetAppSetting("userProxy"));

            string readBack = null;
            InSettings(settings =>
            {
                readBack = string.Join("|", Ui.Find<TextBox>(settings, "tbProxyAddress").Text, Ui.Find<TextBox>(settings, "tbProxyPort").Text,
                    Ui.Find<TextBox>(settings, "tbUserName").Text, Ui.Find<TextBox>(settings, "tbPass").Text,
                    Ui.Find<ComboBox>(settings, "cbProxyType").SelectedItem);
                Ui.Find<Button>(settings, "btnCancel").PerformClick();
            });
            Assert.Equal("host|8080|user|pass|HTTP", readBack);
        }

        [Fact]
        public void PortBoxRefusesAKeyThatWouldPass65535()
        {
            KeyPressEventArgs five = new KeyPressEventArgs('5');
            KeyPressEventArgs six = new KeyPressEventArgs('6');
            InSettings(settings =>
            {
                TextBox port = Ui.Find<TextBox>(settings, "tbProxyPort");
                port.Text = "6553";
                Ui.Raise(port, "OnKeyPress", five);
                Ui.Raise(port, "OnKeyPress", six);
                Ui.Find<Button>(settings, "btnCancel").PerformClick();
            });
            Assert.False(five.Handled);
            Assert.True(six.Handled);
        }

        [Fact]
        public void DeletingTheLastEngineBringsBackThePlaceholderAndSavesNoEngine()
        {
            DictUtils.SetAppSetting("se", "http://a/%s");
            DictUtils.SetAppSetting("defaultSE", "0");
            string left = null;
            InSettings(settings =>
            {
                ShowSearchEngines(settings);
                ListView lvSE = Ui.Find<ListView>(settings, "lvSE");
                lvSE.Items[0].Selected = true;
                Ui.Raise(lvSE, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                left = lvSE.Items[0].Text;
                Ui.Find<Button>(settings, "btnOK").PerformClick();
            });
            Assert.Equal("No items in the list", left);
            Assert.Equal(string.Empty, DictUtils.GetAppSetting("se"));
        }

        [Fact]
        public void ShowPasswordShowsAndHidesThePassword()
        {
            bool hiddenWhenTicked = true, hiddenWhenUnticked = false;
            InSettings(settings =>
            {
                CheckBox show = Ui.Find<CheckBox>(settings, "cbShowPass");
                TextBox pass = Ui.Find<TextBox>(settings, "tbPass");
                show.Checked = true;
                hiddenWhenTicked = pass.UseSystemPasswordChar;
                show.Checked = false;
                hiddenWhenUnticked = pass.UseSystemPasswordChar;
                Ui.Find<Button>(settings, "btnCancel").PerformClick();
            });
            Assert.False(hiddenWhenTicked);
            Assert.True(hiddenWhenUnticked);
        }
    }
}
