using System.Linq;
using TelsaLix.UI;
using Xunit;

namespace AddonUpdater.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainWindowIsBuiltWithItsFiveTabs()
        {
            MainForm.sWowPath = "";
            using (MainForm form = new MainForm())
            {
                string[] tabs = form.GetTableControl().TabPages.Cast<System.Windows.Forms.TabPage>().Select(p => p.Text).ToArray();
                Assert.Equal(new[] { "主页", "本地", "浏览", "探索", "赞赏" }, tabs);
                Assert.Equal("AU插件更新器", form.Text);
            }
        }
    }
}
