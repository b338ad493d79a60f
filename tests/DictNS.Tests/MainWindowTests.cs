using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DictNS.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowStartsWithItsControlsFromTheResources()
        {
            Ui.Run(() =>
            {
                using (dict main = Ui.StartMain())
                {
                    Assert.StartsWith("DictNS ", main.Text);
                    Assert.Equal("Go", Ui.Find<Button>(main, "btnGo").Text);
                    Assert.False(Ui.Find<Button>(main, "btnStop").Enabled);
                    Assert.Equal("Ready.", Ui.Find<StatusStrip>(main, "statusStrip1").Items[0].Text);
                    Assert.NotNull(Ui.Find<Button>(main, "btnSettings").Image);
                    Assert.Contains("font-family", Ui.Find<WebBrowser>(main, "ctrLog").Document.Body.Style);
                    main.logIt("started");
                    Assert.Contains("001. started", Ui.Log(main));
                }
            });
        }

        [Theory]
        [InlineData("")]
        [InlineData("host|8080")]
        public void MainWindowStartsWithAUserProxyThatLacksFields(string userProxy)
        {
            DictUtils.SetAppSetting("useSysProxy", "false");
            DictUtils.SetAppSetting("userProxy", userProxy);
            bool shown = false;
            Ui.Run(() =>
            {
                using (dict main = Ui.StartMain()) shown = main.Visible;
            });
            Assert.True(shown);
        }

        [Fact]
        public void FolderLeftInTheFolderBoxIsSelectedAtTheNextStart()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dictns-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string restored = null;
            Ui.Run(() =>
            {
                dict main = Ui.StartMain();
                ComboBox cbPath = Ui.Find<ComboBox>(main, "cbPath");
                cbPath.Text = folder;
                Ui.Raise(cbPath, "OnLeave", EventArgs.Empty);
                main.Close();
                using (dict next = Ui.StartMain()) restored = Ui.Find<ComboBox>(next, "cbPath").Text;
            });
            Directory.Delete(folder);
            Assert.Equal(folder, restored);
        }
    }
}
