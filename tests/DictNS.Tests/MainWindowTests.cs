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
    }
}
