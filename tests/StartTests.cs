using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SolidDocuments.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithBothTabsAndClosesWithNoPages()
        {
            Ui.Run(ui =>
            {
                var ribbon = ui.Get<TabControl>("ribbonControlAdv1");
                Assert.Equal(new[] { "Word", "PDF" }, ribbon.TabPages.Cast<TabPage>().Select(t => t.Text));
                ui.Click("toolStripButtonCancel");
                Assert.False(ui.Form.Visible);
            });
        }
    }
}
