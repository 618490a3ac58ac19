using System.Drawing;
using System.Windows.Forms;
using TelsaLix.UI;

namespace TelsaLix.CustomView
{
    /// <summary>
    /// One row of the 探索 tab: title, installed state, latest release on the site and whether an
    /// update is there. The check starts as soon as the row is built.
    /// </summary>
    class ThirdSourceLineControll : UserControl
    {
        private readonly Label TitleLabel = new Label();
        private readonly Label LocalLabel = new Label();
        private readonly Label WebLabel = new Label();
        private readonly Label StatusLabel = new Label();

        public ThirdSourceLineControll(IThirdSourceContr func, string title)
        {
            this.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            TitleLabel.Font = new Font(this.Font, FontStyle.Bold);
            TitleLabel.Text = title;
            Label[] labels = new Label[] { TitleLabel, LocalLabel, WebLabel, StatusLabel };
            int[] widths = new int[] { 90, 140, 170, 100 };
            int x = 0;
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(x, 0);
                labels[i].Size = new Size(widths[i], 28);
                labels[i].TextAlign = ContentAlignment.MiddleLeft;
                this.Controls.Add(labels[i]);
                x += widths[i];
            }
            func.StartCheckAsync(this);
        }

        public void ShowChecking()
        {
            StatusLabel.ForeColor = ForeColor;
            StatusLabel.Text = "检查中...";
        }

        /// <summary>
        /// local is null when the source is not installed; hasUpdate as in the local list: 1 update,
        /// 0 latest, -1 error.
        /// </summary>
        public void ShowChecked(DirInfo local, AddonSelf web, int hasUpdate)
        {
            bool webOk = web != null && web.updated != null && !web.updated.Equals("null");
            LocalLabel.Text = local == null ? "未安装" : "已安装 " + local.version;
            WebLabel.Text = webOk ? "最新发布 " + Utils.UpdateTimeFormat(web.updated, 0) : "最新发布 未知";
            if (local == null)
            {
                StatusLabel.Text = webOk ? "可安装" : "检查异常";
            }
            else
            {
                StatusLabel.Text = hasUpdate == 1 ? "有更新" : (hasUpdate == 0 ? "已是最新" : "检查异常");
            }
            StatusLabel.ForeColor = hasUpdate == 1 ? MainForm.MAIN_COLOR_FOR_TXT_WARNNING : MainForm.MAIN_COLOR;
        }
    }
}
