/*
 * Drives the local add-on list tab. It turns the scanner's directory records into four row lists:
 * all add-ons, those with an update, base-package ("smart ignore") add-ons, and base-package
 * add-ons with an update. It shows whichever list the radio buttons select in a grid, with a
 * separate scrollbar kept in step. Handlers treat grid row i as element i of the current list, so
 * they touch those lists only under LocalScanner.SHOWINFO_LOCK. Scan results arrive through
 * OnScanEnd, update checks through OnChecked, and downloads started from a row report back through
 * the download, unzip and completion callbacks, which rewrite the row's status text. The chosen
 * view and title tab are saved in XmlConfig and restored on construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TelsaLix.Model;
using TelsaLix.Local;
using System.Drawing;
using MetroFramework.Controls;
using TelsaLix.util;
using TelsaLix.CustomView;
using TelsaLix.Properties;

namespace TelsaLix.UI
{
    /// <summary>
    /// Implements the scanner, check, download, unzip and completion callbacks itself, and passes
    /// itself as the callback when it starts a download, a move or an unzip.
    /// </summary>
    class LocalListShower : IShower, IScannerNotifyListener, IAfterChecked, IDownloadStatusCallback, IUnZipStatusCallback, IAllComletedCallback, IImagePackageChangeListener
    {

        private const bool DEBUG_SCROLL = false;
        private const bool DEBUG_SCROLL_H = false;
        /// <summary>
        /// Owner form; every control this class works on is fetched from it.
        /// </summary>
        private MainForm mMainForm;
        private MetroGrid mGrid;
        /// <summary>
        /// Custom scrollbar shown beside the grid. Its Value runs from 0 to the current list's row
        /// count.
        /// </summary>
        private MetroScrollBar mScrollBar;

        /// <summary>
        /// Right-click menu. Its items act on mCurrentRightMouseInfo.
        /// </summary>
        private ContextMenuStrip mMenuStrip;

        /// <summary>
        /// True while the mouse button is held on the custom scrollbar. While it is set, the
        /// scrollbar drives the grid, and grid scroll events do not write back into the scrollbar.
        /// </summary>
        private bool mIsScrollbarClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Set to false in the constructor; no handler here reads it.
        /// </summary>
        private bool mIsGridClicked
        {
            get;
            set;
        }
        private Image mEmptyImage;

        /// <summary>
        /// Selects which of the four scanner lists is shown, using the STATUS_* values. It is
        /// persisted under "LocalRadioStatus". The radio button array is checked by position
        /// against it, so the array order must match these constants.
        /// </summary>
        private int mRadioStatus;
        /// <summary>
        /// Selected title tab, 0 or 1 (TITLE_NORMAL or TITLE_IGNORE), persisted under
        /// "LocalTitleSelectedIndex".
        /// </summary>
        private int mTitleIndex;
        private const int STATUS_ALL = 0;
        private const int STATUS_UPDATE = 1;
        private const int STATUS_SMARTIGNORE = 2;
        private const int STATUS_SMARTIGNORE_UPDATE = 3;

        private const int TITLE_IGNORE = 1;
        private const int TITLE_NORMAL = 0;
        /// <summary>
        /// Saved scrollbar value for each view, so switching views and back restores the position.
        /// </summary>
        private int mLastAllScrollVal;
        private int mLastUpdateScrollVal;
        private int mLastSmartIgnoreUpdteScrollVal;
        private int mLastSmartIgnoreScrollVal;

        /// <summary>
        /// Saved first visible grid row for each view. ResetGrid restores it together with the
        /// scrollbar value.
        /// </summary>
        private int mLastAllFirstGridVal;
        private int mLastUpdateFirstGridVal;
        private int mLastSmartIgnoreUpdteFirstGridVal;
        private int mLastSmartIgnoreFirstGridlVal;


        /// <summary>
        /// Row captured by the last right-click on a data row. The delete, revert and browse menu
        /// items act on it instead of on the current selection.
        /// </summary>
        private LocalShowInfo mCurrentRightMouseInfo;

        /// <summary>
        /// Status button texts. They are shown in the button column and also compared as state keys
        /// by IsCanClick, GetBrushByWordsState and the click handler, so changing one changes
        /// behaviour as well as display.
        /// </summary>
        public const string BTN_DOING = "检测中";
        public const string BTN_UNKNOWN_WEBNAME = "手动";
        public const string BTN_UPDATE = "更新";
        public const string BTN_LATEST = "最新";
        public const string BTN_ERROR = "异常";

        /// <summary>
        /// Maps mRadioStatus to the matching scanner list and returns the live list, not a copy, or
        /// null for an unknown status. The caller must already hold LocalScanner.SHOWINFO_LOCK;
        /// every caller in this class does.
        /// </summary>
        private List<LocalShowInfo> GetCurrentShowInfosUnLocked()
        {
            List<LocalShowInfo> showInfos = null;
            switch (mRadioStatus)
            {
                case STATUS_ALL:
                    showInfos = MainForm.sLocalScanner.pAllInfos;
                    break;
                case STATUS_UPDATE:
                    showInfos = MainForm.sLocalScanner.pUpdateInfos;
                    break;
                case STATUS_SMARTIGNORE:
                    showInfos = MainForm.sLocalScanner.pSmartIgnoreInfos;
                    break;
                case STATUS_SMARTIGNORE_UPDATE:
                    showInfos = MainForm.sLocalScanner.pSmartIgnoreUpdateInfos;
                    break;
                default:
                    break;
            }
            return showInfos;
        }
        /// <summary>
        /// Used by GridView_CellPaint to centre the status text both ways inside the drawn box.
        /// </summary>
        readonly StringFormat CenterStringFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };
        public LocalListShower(MainForm mainForm)
        {
            mMainForm = mainForm;

            // If either setting is missing or not a number, the exception is swallowed. Fields
            // already parsed keep their values, and the rest stay 0, which means the "all" view
            // and the normal tab.
            try
            {
                mRadioStatus = int.Parse(XmlConfig.XML().Read("LocalRadioStatus"));
                mTitleIndex = int.Parse(XmlConfig.XML().Read("LocalTitleSelectedIndex"));
            }
            catch (Exception)
            {
            }

            // Builds an 80x80 white bitmap.
            mEmptyImage = new Bitmap(80, 80);
            Graphics graphics = Graphics.FromImage(mEmptyImage);
            graphics.Clear(Color.White);
            graphics.Save();
            graphics.Dispose();

            // The four radio buttons share one click handler. It tells them apart by control name.
            RadioButton[] radios = mainForm.GetLocalRadioBtns();
            radios[0].Click += LocalRadioBtn_Click;
            radios[1].Click += LocalRadioBtn_Click;
            radios[2].Click += LocalRadioBtn_Click;
            radios[3].Click += LocalRadioBtn_Click;


            MetroTabControl titleTab = mainForm.GetLocalTitleTab();
            titleTab.SelectedIndexChanged += LocalTitleTabClicked;

            // Checks the radio button whose position equals the restored status, so index 2 checks
            // the third button.
            for (int i = 0; i < mMainForm.GetLocalRadioBtns().Length; i++)
            {
                mMainForm.GetLocalRadioBtns()[i].Checked = (mRadioStatus == i);
            }
            // mGrid is still null at this point, so any SelectedIndexChanged raised here returns
            // at once from LocalTitleTabClicked. This keeps it from overwriting the restored radio
            // status.
            titleTab.SelectedIndex = mTitleIndex;

            mGrid = mainForm.GetLocalListGrid();

            mGrid.Scroll += DataGridView_Scroll;
            mGrid.CellMouseClick += GridView_CellClick;
            mGrid.CellContentClick += GridView_CellContentClick;
            mGrid.CellDoubleClick += GridView_CellDobleClick;
            mGrid.CellPainting += GridView_CellPaint;

            mScrollBar = mainForm.GetLocalScrollbar();
            mScrollBar.Scroll += ScrollBar_Scroll;
            // Hidden until ResetGrid finds more rows than MAX_VISIBLAE_COUNT.
            mScrollBar.Visible = false;

            mScrollBar.MouseDown += ScrollBarClickDown;
            mScrollBar.MouseUp += ScrollBarClickUp;
            mIsScrollbarClicked = mIsGridClicked = false;

            mMenuStrip = mainForm.GetLocalRightMouseMenuStrip();
            // Find(...)[0] requires each named item to exist in the menu; otherwise it throws
            // during construction.
            mMenuStrip.Items.Find("LocalRightMouseDeleteItem", false)[0].Click += LocalRightMouseItem_Click;
            mMenuStrip.Items.Find("LocalRightMouseRevertItem", false)[0].Click += LocalRightMouseItem_Click;
            mMenuStrip.Items.Find("LocalRightMouseWebBrowserItem", false)[0].Click += LocalRightMouseItem_Click;

        }

        /// <summary>
        /// Dispatches the right-click menu by item name. Each branch acts on the row saved in
        /// mCurrentRightMouseInfo.
        /// </summary>
        private void LocalRightMouseItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            switch (item.Name)
            {
                case "LocalRightMouseDeleteItem"://删除
                    DeleteOrRevertAddon(-1, mCurrentRightMouseInfo);
                    mGrid.ClearSelection();
                    break;
                // Revert opens a second menu of backups. If LoadRevertSecondItems returns false,
                // nothing is shown. Otherwise each second-level item calls
                // LocalRightSecondItem_Click, which passes that item's text as the backup zip
                // name.
                case "LocalRightMouseRevertItem"://替换
                    if (!LocalBackupAddonHelper.LoadRevertSecondItems(mCurrentRightMouseInfo.Webname))
                    {
                        mGrid.ClearSelection();
                        return;
                    }
                    LocalBackupAddonHelper.SetMenuStripClick(new EventHandler(LocalRightSecondItem_Click));
                    LocalBackupAddonHelper.RevertMenuStripShow();
                    break;
                case "LocalRightMouseWebBrowserItem":
                    BrowserWebAddon(mCurrentRightMouseInfo);
                    mGrid.ClearSelection();
                    break;
            }
        }

        /// <summary>
        /// An add-on without a webname cannot be matched to a project page, so it gets an
        /// information box instead of a browser launch. Otherwise the webname is appended to a
        /// fixed project URL and opened with the system handler.
        /// </summary>
        private void BrowserWebAddon(LocalShowInfo info)
        {
            if (info.Webname == null || info.Webname.Length == 0)
            {
                MessageBox.Show("这款插件暂不支持，请点击“手动”按钮匹配浏览。", "提示"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Information);
            }
            else
                System.Diagnostics.Process.Start("https://wow.curseforge.com/projects/" + info.Webname);
        }

        /// <summary>
        /// A right-click on a data row opens the context menu, unless an update check is running,
        /// in which case a tooltip is shown instead. Any other button only clears the selection.
        /// Exceptions are logged and reported in a message box rather than rethrown.
        /// </summary>
        private void GridView_CellClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (e.RowIndex >= 0)
                    {
                        if (LocalCheckUpdateCache.IsChecking())
                        {
                            MyMouseTooltip.ShowTooltip(mMainForm.GetDownload1Btn(), mMainForm.GetToolTip(), "本地列表正在检查，请稍等！");
                            return;
                        }

                        // Reads the list under the lock because the scanner callbacks may rebuild
                        // it. The menu is shown after the lock is released.
                        lock (LocalScanner.SHOWINFO_LOCK)
                        {
                            List<LocalShowInfo> showInfos = GetCurrentShowInfosUnLocked();
                            mCurrentRightMouseInfo = showInfos[e.RowIndex];

                        }
                        mMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    }
                }
                else
                {
                    mGrid.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                ALog.E(ex.ToString());
                MessageBox.Show("程序开了点小差，请点击重载。仍然不行，请重启程序。"
                    , "确认"
                     , MessageBoxButtons.OK
                     , MessageBoxIcon.Question);
            }
        }

        /// <summary>
        /// Double-clicking a row asks to delete it. A header double-click gives RowIndex -1 and
        /// does nothing.
        /// </summary>
        private void GridView_CellDobleClick(object sender, DataGridViewCellEventArgs e)
        {
            DeleteOrRevertAddon(e.RowIndex);
        }

        private void LocalRightSecondItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            DeleteOrRevertAddon(-1, mCurrentRightMouseInfo, false, item.Text);
        }

        /// <summary>
        /// Deletes or reverts one add-on, picked either by grid row (rowindex &gt;= 0) or directly
        /// (inInfo). deleteOrRevert true deletes; false restores the backup named by revertZip. It
        /// then rescans and clears the selection. It returns silently if the user cancels.
        /// </summary>
        private void DeleteOrRevertAddon(int rowindex, LocalShowInfo inInfo = null, bool deleteOrRevert = true, string revertZip = null)
        {
            if (rowindex >= 0 || inInfo != null)
            {
                string webname = null;
                string ensureStr = null;
                List<string> waitingdelete = new List<string>();
                LocalShowInfo info = null;

                // Collects the target and its paths under the lock. The confirmation box and the
                // file work run after the lock is released, so the lock is not held while a modal
                // dialog waits.
                lock (LocalScanner.SHOWINFO_LOCK)
                {
                    if (inInfo == null)
                    {
                        List<LocalShowInfo> showInfos = GetCurrentShowInfosUnLocked();
                        info = showInfos[rowindex];
                    }
                    else
                        info = inInfo;

                    webname = info.Webname;
                    waitingdelete.Add(info.FullDir);

                    // The confirmation shows the folder name, or the webname when there is one.
                    ensureStr = Utils.GetDirName(info.FullDir);
                    if (webname != null && webname.Length > 0)
                    {
                        ensureStr = webname;
                        //find ignore addons dirs and delete
                        var ignoreList = MainForm.sLocalScanner.GetIngoreDirInfos();
                        foreach (DirInfo ignoreDir in ignoreList)
                        {
                            if (webname.Equals(ignoreDir.webname))
                            {
                                waitingdelete.Add(ignoreDir.fullPath);
                            }
                        }
                    }
                }

                if (MessageBox.Show(deleteOrRevert? "是否删除插件 " + ensureStr + " ?":
                    "是否替换 "+ensureStr+" 为备份版本? "+revertZip
                    , "确认"
                     , MessageBoxButtons.OKCancel
                     , MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (!deleteOrRevert)
                    {
                        LocalBackupAddonHelper.RevertAddon(webname, revertZip , true);
                    }
                    else
                    {
                        foreach (string dirPath in waitingdelete)
                        {
                            Utils.DelectDir(dirPath, true);
                        }
                    }

                    // Rescans the disk and notifies the listeners registered with the scanner,
                    // this shower included, so the grid reflects the change.
                    MainForm.sLocalScanner.ScanLocalDirs();
                    MainForm.sLocalScanner.NotifyScannerListeners(true);

                    mGrid.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Handles clicks on the status button column and the expand-image column. An update check
        /// in progress blocks both.
        /// </summary>
        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (LocalCheckUpdateCache.IsChecking())
                {
                    MyMouseTooltip.ShowTooltip(mMainForm.GetDownload1Btn(), mMainForm.GetToolTip(), "本地列表正在检查，请稍等！");
                    return;
                }
                DataGridViewColumn dCol = mGrid.Columns[e.ColumnIndex];
                ALog.D("colunman name " + dCol.Name);

                if (dCol.Name == "LocalBtnColumn" || dCol.Name == "LocalExpandsImageColumn")
                {
                    // The row's current button text decides the action. IsCanClick lets through
                    // only the update, manual and latest states, so rows showing progress,
                    // "checking" or the error text ignore clicks.
                    string words = mGrid.Rows[e.RowIndex].Cells["LocalBtnColumn"].Value.ToString();
                    if (!IsCanClick(words))
                    {
                        return;
                    }

                    // Random.Next(1, 10) returns 1 to 9, so the reminder appears for values 6 to
                    // 9: roughly 4 clicks in 9 while the update icon flag is set.
                    if (UIRemoteInfo.sShowUpdateIcon && new Random().Next(1, 10) > 5)
                    {
                        MessageBox.Show("有新版本请及时更新，以免产生错误。"
                            , "有更新"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Question);
                    }

                    // An add-on with no webname cannot be downloaded. After confirmation, its
                    // title is handed to the remote tab as a search query.
                    if (words.Equals(BTN_UNKNOWN_WEBNAME))
                    {
                        string addonName = mGrid.Rows[e.RowIndex].Cells["LocalAddonnameColumn"].Value.ToString();
                        if (MessageBox.Show("程序未能识别\"" + addonName
                            + "\"，即将跳转在线搜索进行选择。确定?", "搜索", MessageBoxButtons.OKCancel
                            , MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            mMainForm.GotoTabRemoteAndQeuery(addonName);
                        }
                        return;
                    }

                    DirInfo download = null;

                    LocalShowInfo info = null;
                    // Takes the row's entry under SHOWINFO_LOCK, then releases it before locking
                    // the scanner's directory list. The two locks are not held together here.
                    lock (LocalScanner.SHOWINFO_LOCK)
                    {
                        List<LocalShowInfo> showInfos = GetCurrentShowInfosUnLocked();
                        info = showInfos[e.RowIndex];
                    }

                    List<DirInfo> dirs = MainForm.sLocalScanner.GetDirInfos();
                    lock (dirs)
                    {
                        foreach (DirInfo di in dirs)
                        {
                            if (di.webname == info.Webname)
                            {
                                download = di;
                                break;
                            }
                        }
                    }

                    // A row whose webname matches no DirInfo (the folder went in a rescan) does
                    // nothing.
                    if (download != null && download.webname != null && download.webname.Length >= 2)
                    {
                        if (dCol.Name == "LocalBtnColumn")
                        {
                            // In the all and update views (status 0 or 1) the download starts at
                            // once. In the two base-package views the user must first confirm
                            // overwriting a base-package add-on.
                            if (mRadioStatus <= STATUS_UPDATE || MessageBox.Show("该插件属于插件基础包，您确定覆盖更新吗?", "提示"
                            , MessageBoxButtons.OKCancel
                            , MessageBoxIcon.Question) == DialogResult.OK
                            )
                            {
                                // Starts the download with this shower as the callback target.
                                // Progress and completion come back through OnDownloadProgress and
                                // OnDownloadCompleted.
                                MainForm.Downloader.DownloadZip(mGrid, download, this);
                            }
                        }
                        else
                        {
                            // The expand column opens a preview for the webname, passing the row's
                            // note text as its description.
                            string desc = mGrid.Rows[e.RowIndex].Cells["LocalNoteColumn"].Value.ToString();
                            RightFormControl.StaticShowPreview(mMainForm
                                , download.webname
                                , desc
                                );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Persists the tab index, then switches to the matching view: tab 0 selects the "all"
        /// radio button, and tab 1 selects the base-package radio button.
        /// </summary>
        private void LocalTitleTabClicked(object sender, EventArgs e)
        {
            if (mGrid == null) return;

            ALog.D("click click tab");
            mTitleIndex = mMainForm.GetLocalTitleTab().SelectedIndex;
            XmlConfig.XML().Write(mTitleIndex + "", "LocalTitleSelectedIndex");
            if (mTitleIndex == TITLE_NORMAL)
            {
                LocalRadioBtn_Click(mMainForm.GetLocalRadioBtns()[STATUS_ALL], null);
            }
            if (mTitleIndex == TITLE_IGNORE)
            {
                LocalRadioBtn_Click(mMainForm.GetLocalRadioBtns()[STATUS_SMARTIGNORE], null);
            }
        }
        /// <summary>
        /// Rebuilds the grid for the clicked view. All radio buttons are unchecked first, so only
        /// the clicked one stays checked. The rows are cleared, and the status is chosen from the
        /// button's name and persisted. A name outside the four cases keeps the previous status.
        /// </summary>
        private void LocalRadioBtn_Click(object sender, EventArgs e)
        {
            RadioButton clickRd = (RadioButton)sender;
            foreach (RadioButton rd in mMainForm.GetLocalRadioBtns())
            {
                rd.Checked = false;
            }
            clickRd.Checked = true;

            lock (LocalScanner.SHOWINFO_LOCK)
            {
                mGrid.Rows.Clear();
                switch (clickRd.Name)
                {
                    case "LocalAllRadioBtn":
                        mRadioStatus = STATUS_ALL;
                        break;
                    case "LocalHasUpdateRaidoBtn":
                        mRadioStatus = STATUS_UPDATE;
                        break;
                    case "LocalSmartIgnoreBtn":
                        mRadioStatus = STATUS_SMARTIGNORE;
                        break;
                    case "LocalSmartIgnoreUpdBtn":
                        mRadioStatus = STATUS_SMARTIGNORE_UPDATE;
                        break;
                }
                XmlConfig.XML().Write(mRadioStatus + "", "LocalRadioStatus");
            }
            // Refill happens after the lock is released. SetGridData and ResetGrid each take it
            // themselves.
            SetGridData();
            ResetGrid(false);
        }

        private void ScrollBarClickDown(object sender, MouseEventArgs e)
        {
            mIsScrollbarClicked = true;
        }

        private void ScrollBarClickUp(object sender, MouseEventArgs e)
        {
            mIsScrollbarClicked = false;
        }

        /// <summary>
        /// The listener is registered before NotifyScannerListeners, so this shower receives the
        /// result of this first scan.
        /// </summary>
        public void Init()
        {
            MainForm.sLocalScanner.ScanLocalDirs();
            MainForm.sLocalScanner.AddListener(this);
            MainForm.sLocalScanner.NotifyScannerListeners(true);

            MainForm.sLocalScanner.AddBasePackageImageChanged(this);
        }

        /// <summary>
        /// Colour of the status text: blue for manual, sea green for latest, orange-red for update,
        /// and dim gray for anything else, such as progress, error or checking.
        /// </summary>
        Brush GetBrushByWordsState(string words)
        {
            switch (words)
            {
                case BTN_UNKNOWN_WEBNAME:
                    return Brushes.Blue;
                case BTN_LATEST:
                    return Brushes.LightSeaGreen;
                case BTN_UPDATE:
                    return Brushes.OrangeRed;
                default:
                    return Brushes.DimGray;
            }
        }
        //自定义绘制色框
        private void GridView_CellPaint(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Custom paint for status cells in data rows only. Header cells (RowIndex -1) and
            // other columns keep default painting.
            if (mGrid.Columns["LocalBtnColumn"].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                // The box is inset by one pixel at the top and left and is 4 pixels narrower and 2
                // shorter than the cell. For a 100x24 cell at (0,0) it spans (1,1) with size
                // 96x22.
                Rectangle rec = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 2);

                using (Brush backBrush = new SolidBrush(e.CellStyle.BackColor),
                            borderBrush = new SolidBrush(MainForm.MAIN_COLOR))
                {

                    using (Pen borderPen = new Pen(borderBrush))
                    {
                        e.Graphics.FillRectangle(backBrush, e.CellBounds);
                        e.Graphics.DrawRectangle(borderPen, rec);
                        // e.Value must be non-null here. Every row added in this class supplies a
                        // status value.
                        e.Graphics.DrawString(e.Value.ToString(),
                            e.CellStyle.Font,
                            GetBrushByWordsState(e.Value.ToString()),
                            rec,
                            CenterStringFormat);
                        // Marks the cell as painted so the grid does not draw its default content
                        // over the box.
                        e.Handled = true;
                    }

                }

            }
        }

        /// <summary>
        /// Number of rows the grid shows at once. With more rows than this, the custom scrollbar
        /// becomes visible.
        /// </summary>
        const int MAX_VISIBLAE_COUNT = 11;

        /// <summary>
        /// Mirrors grid scrolling into the custom scrollbar unless the user is dragging the bar.
        /// For first rows up to 11 the bar takes the same value. Beyond that it is offset by 9, so
        /// first row 15 sets the bar to 24. Either way the position is then saved for the current
        /// view.
        /// </summary>
        private void DataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            if (!mIsScrollbarClicked)
            {
                if (mGrid.FirstDisplayedScrollingRowIndex <= MAX_VISIBLAE_COUNT)
                {
                    mScrollBar.Value = mGrid.FirstDisplayedScrollingRowIndex;
                }
                else mScrollBar.Value = mGrid.FirstDisplayedScrollingRowIndex + MAX_VISIBLAE_COUNT - 2;
            }
            // Saves the position for each view.
            lock (LocalScanner.SHOWINFO_LOCK)
            {
                switch (mRadioStatus)
                {
                    case STATUS_ALL:
                        mLastAllScrollVal = mScrollBar.Value;
                        mLastAllFirstGridVal = mGrid.FirstDisplayedScrollingRowIndex;
                        break;
                    case STATUS_UPDATE:
                        mLastUpdateScrollVal = mScrollBar.Value;
                        mLastUpdateFirstGridVal = mGrid.FirstDisplayedScrollingRowIndex;
                        break;
                    case STATUS_SMARTIGNORE:
                        mLastSmartIgnoreScrollVal = mScrollBar.Value;
                        mLastSmartIgnoreFirstGridlVal = mGrid.FirstDisplayedScrollingRowIndex;
                        break;
                    case STATUS_SMARTIGNORE_UPDATE:
                        mLastSmartIgnoreUpdteScrollVal = mScrollBar.Value;
                        mLastSmartIgnoreUpdteFirstGridVal = mGrid.FirstDisplayedScrollingRowIndex;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// While the bar is held, the grid's first row follows the bar value minus one, clamped at
        /// 0: values 0 and 1 both show row 0, and value 5 shows row 4. The position is saved for
        /// the current view in every case.
        /// </summary>
        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (mIsScrollbarClicked)
            {
                int index = (mScrollBar.Value - 1 >= 0 ? mScrollBar.Value - 1 : 0);
                mGrid.FirstDisplayedScrollingRowIndex = mGrid.Rows[index].Index;
            }
            lock (LocalScanner.SHOWINFO_LOCK)
            {
                switch (mRadioStatus)
                {
                    case STATUS_ALL:
                        mLastAllScrollVal = mScrollBar.Value;
                        mLastAllFirstGridVal = mGrid.FirstDisplayedScrollingRowIndex;
                        break;
                    case STATUS_UPDATE:
                        mLastUpdateScrollVal = mScrollBar.Value;
                        mLastUpdateFirstGridVal = mGrid.FirstDisplayedScrollingRowIndex;
                        break;
                    case STATUS_SMARTIGNORE:
                        mLastSmartIgnoreScrollVal = mScrollBar.Value;
                        mLastSmartIgnoreFirstGridlVal = mGrid.FirstDisplayedScrollingRowIndex;
                        break;
                    case STATUS_SMARTIGNORE_UPDATE:
                        mLastSmartIgnoreUpdteScrollVal = mScrollBar.Value;
                        mLastSmartIgnoreUpdteFirstGridVal = mGrid.FirstDisplayedScrollingRowIndex;
                        break;
                    default:
                        break;
                }
            }
        }

        public void OnAppClosed()
        {
        }

        public void OnAppStarted(int startTabIndex)
        {
        }

        /// <summary>
        /// Refreshes the base-package image each time the local tab is entered.
        /// </summary>
        public void OnTabSelected(int intoTab)
        {
            if (intoTab == MainForm.TAB_INDEX_LOCAL)
            {
                OnImageChanged();
            }
        }

        bool IsCanClick(String word)
        {
            if (word == BTN_UPDATE || word == BTN_UNKNOWN_WEBNAME || word == BTN_LATEST)
            {
                return true;
            }
            return false;
        }
        #region IScann
        /// <summary>
        /// Rebuilds the "all" and base-package lists from the scanner's directory records and
        /// clears the two update lists, which OnChecked refills as check results arrive. Locks are
        /// taken in the order directory list, then SHOWINFO_LOCK.
        /// </summary>
        void UpdateData()
        {
            // Clearing the grid first keeps row indexes aligned with the lists about to be
            // rebuilt.
            mGrid.Rows.Clear();

            List<DirInfo> dirs = MainForm.sLocalScanner.GetDirInfos();
            lock (dirs)
            {
                lock (LocalScanner.SHOWINFO_LOCK)
                {
                    MainForm.sLocalScanner.pAllInfos.Clear();
                    MainForm.sLocalScanner.pUpdateInfos.Clear();
                    MainForm.sLocalScanner.pSmartIgnoreInfos.Clear();
                    MainForm.sLocalScanner.pSmartIgnoreUpdateInfos.Clear();
                    foreach (DirInfo di in MainForm.sLocalScanner.GetDirInfos())
                    {
                        string realDirname = Utils.GetDirName(di.fullPath);
                        // Add-ons without a webname get "" rather than null, so later Webname
                        // comparisons and Equals calls have a string to work on.
                        string webname = "";
                        if (di.webname != null && di.webname.Length > 0)
                        {
                            webname = di.webname;
                            //custom addon
                            if (di.webname.Length - realDirname.Length > 2)
                            {
                                realDirname = di.webname;
                            }
                        }

                        LocalShowInfo info = new LocalShowInfo
                        {
                            Webname = webname,
                            Title = realDirname,
                            Updatetime = Utils.UpdateTimeFormat(di.localUpdatedTime),
                            Author = di.author,
                            Note = di.notesCN == "" ? di.notes : di.notesCN,
                            Status = di.status,
                            FullDir = di.fullPath
                        };

                        //因为插件包
                        bool bignore = false;
                        //计算状态
                        foreach (string dir in BasePackage.SmartIgnoreDirList)
                        {
                            if (di.dirname == dir)
                            {
                                bignore = true;
                                break;
                            }
                        }
                        if (bignore)
                        {
                            MainForm.sLocalScanner.pSmartIgnoreInfos.Add(info);
                        }
                        else
                            MainForm.sLocalScanner.pAllInfos.Add(info);


                    }
                }
            }

            SetGridData();
            ResetGrid(false);
        }
        /// <summary>
        /// Appends one row per entry of the current list, in list order, so grid row i always
        /// describes showInfos[i]. The caller must clear the grid first, or rows are duplicated.
        /// </summary>
        void SetGridData()
        {
            lock (LocalScanner.SHOWINFO_LOCK)
            {
                List<LocalShowInfo> showInfos = GetCurrentShowInfosUnLocked();
                foreach (LocalShowInfo info in showInfos)
                {
                    mGrid.Rows.Add(info.Title, info.Updatetime, info.Author
                        , info.Note, info.Status, Resources.expands);
                }
            }
        }
        /// <summary>
        /// Sets up the custom scrollbar for the current view and restores that view's saved
        /// positions. For example, with a list of 20 and a saved bar value of 25, the bar resets to
        /// 0 because 25 is not below 20. It is visible because 20 &gt; 11.
        /// </summary>
        void ResetGrid(bool isEachCome)
        {
            lock (LocalScanner.SHOWINFO_LOCK)
            {
                int listCount = 0;
                int lastScroll = 0;
                int lastFirstGrid = 0;

                switch (mRadioStatus)
                {
                    case STATUS_ALL:
                        listCount = MainForm.sLocalScanner.pAllInfos.Count;
                        lastScroll = mLastAllScrollVal;
                        lastFirstGrid = mLastAllFirstGridVal;
                        break;
                    case STATUS_UPDATE:
                        lastFirstGrid = mLastUpdateFirstGridVal;
                        lastScroll = mLastUpdateScrollVal;
                        listCount = MainForm.sLocalScanner.pUpdateInfos.Count;
                        break;
                    case STATUS_SMARTIGNORE:
                        lastFirstGrid = mLastSmartIgnoreFirstGridlVal;
                        lastScroll = mLastSmartIgnoreScrollVal;
                        listCount = MainForm.sLocalScanner.pSmartIgnoreInfos.Count;
                        break;
                    case STATUS_SMARTIGNORE_UPDATE:
                        lastFirstGrid = mLastSmartIgnoreUpdteFirstGridVal;
                        lastScroll = mLastSmartIgnoreUpdteScrollVal;
                        listCount = MainForm.sLocalScanner.pSmartIgnoreUpdateInfos.Count;
                        break;
                    default:
                        break;
                }
                mScrollBar.SmallChange = 1;
                mScrollBar.LargeChange = 10;
                mScrollBar.Minimum = 0;
                mScrollBar.Maximum = listCount;
                mScrollBar.Value = (lastScroll < listCount) ? lastScroll : 0;

                mScrollBar.Visible = (listCount > MAX_VISIBLAE_COUNT);
                // FirstDisplayedScrollingRowIndex is set only when there are rows. A saved index
                // outside 0..count-1 falls back to row 0.
                if (listCount > 0)
                    mGrid.FirstDisplayedScrollingRowIndex =
                        ((lastFirstGrid < listCount) && (lastFirstGrid >= 0)) ? lastFirstGrid : 0;
                mGrid.ClearSelection();
            }
        }
        public void OnScanEnd(bool refreshLocalList)
        {
            UpdateData();
        }
        #endregion
        #region IDownload
        /// <summary>
        /// Applies one update-check result. Results reported off the main thread, or for objects
        /// that are not DirInfo, are ignored. hasUpdate 1 means update, -1 means error, and
        /// anything else means latest.
        /// </summary>
        public void OnChecked(object o, int hasUpdate, bool mainThread)
        {
            if (!mainThread) return;
            if (!(o is DirInfo))
                return;
            DirInfo dir = (DirInfo)o;
            string words = (hasUpdate == 1 ? BTN_UPDATE : hasUpdate == -1 ? BTN_ERROR : BTN_LATEST);

            //mainwebname 定位更新数据

            lock (LocalScanner.SHOWINFO_LOCK)
            {
                //update allinfos
                for (int i = 0; i < MainForm.sLocalScanner.pAllInfos.Count; i++)
                {
                    if (MainForm.sLocalScanner.pAllInfos[i].Webname == dir.webname)
                    {
                        MainForm.sLocalScanner.pAllInfos[i].Status = words;
                        break;
                    }
                }

                LocalShowInfo info = null;
                // Builds a fresh entry for the update lists using the same title rule as
                // UpdateData.
                bool ignore = BasePackage.IsDirInfoInSmartIngoreUnLocked(dir);
                string realDirname = Utils.GetDirName(dir.fullPath);
                string webname = dir.webname;
                if (dir.webname.Length - realDirname.Length > 2)
                {
                    realDirname = dir.webname;
                }
                info = new LocalShowInfo
                {
                    Webname = webname,
                    Title = realDirname,
                    Updatetime = Utils.UpdateTimeFormat(dir.localUpdatedTime),
                    Author = dir.author,
                    Note = dir.notesCN == "" ? dir.notes : dir.notesCN,
                    Status = words,
                    FullDir = dir.fullPath
                };

                if (ignore)
                {
                    for (int i = 0; i < MainForm.sLocalScanner.pSmartIgnoreInfos.Count; i++)
                    {
                        if (MainForm.sLocalScanner.pSmartIgnoreInfos[i].Webname == dir.webname)
                        {
                            MainForm.sLocalScanner.pSmartIgnoreInfos[i].Status = words;
                            break;
                        }
                    }
                }


                // Only results with an update are appended. They go to the base-package update
                // list or the plain update list, depending on the smart-ignore check.
                if (hasUpdate == 1 && !ignore)
                {
                    MainForm.sLocalScanner.pUpdateInfos.Add(info);
                }
                if (hasUpdate == 1 && ignore)
                {
                    MainForm.sLocalScanner.pSmartIgnoreUpdateInfos.Add(info);
                }
                //update gridview
                switch (mRadioStatus)
                {
                    case STATUS_ALL:
                        for (int i = 0; i < MainForm.sLocalScanner.pAllInfos.Count; i++)
                        {
                            if (MainForm.sLocalScanner.pAllInfos[i].Webname == dir.webname)
                            {
                                mGrid.Rows[i].Cells["LocalBtnColumn"].Value = (hasUpdate == 1 ? BTN_UPDATE :
                                    hasUpdate == -1 ? BTN_ERROR : BTN_LATEST);
                            }
                        }
                        break;
                    case STATUS_UPDATE:
                        if (hasUpdate == 1 && !ignore)
                        {
                            mGrid.Rows.Add(info.Title, info.Updatetime, info.Author
                                , info.Note, info.Status, Properties.Resources.expands);
                        }
                        ResetGrid(true);
                        break;
                    case STATUS_SMARTIGNORE:
                        for (int i = 0; i < MainForm.sLocalScanner.pSmartIgnoreInfos.Count; i++)
                        {
                            if (MainForm.sLocalScanner.pSmartIgnoreInfos[i].Webname == dir.webname)
                            {
                                mGrid.Rows[i].Cells["LocalBtnColumn"].Value = (hasUpdate == 1 ? BTN_UPDATE :
                                    hasUpdate == -1 ? BTN_ERROR : BTN_LATEST);
                            }
                        }
                        break;
                    case STATUS_SMARTIGNORE_UPDATE:
                        if (hasUpdate == 1 && ignore)
                        {
                            mGrid.Rows.Add(info.Title
                                , info.Updatetime
                                , info.Author
                                , info.Note
                                , info.Status
                                , Properties.Resources.expands);
                        }
                        ResetGrid(true);
                        break;
                    default:
                        break;

                }

            }
        }
        /// <summary>
        /// Reads the webname from a DirInfo or AddonObject and returns true. For any other type it
        /// returns false and leaves webname unchanged, and each caller then stops.
        /// </summary>
        private bool GetWebnameFromObject(object obj, ref string webname)
        {
            if (obj is DirInfo)
            {
                DirInfo dir = (DirInfo)obj;
                webname = dir.webname;
            }
            else if (obj is AddonObject)
            {
                AddonObject d = (AddonObject)obj;
                webname = d.webname;
            }
            else return false;
            return true;
        }
        #endregion
        #region IUnZipStatus
        /// <summary>
        /// Marks the matching row as being organised, then hands off to the downloader. A
        /// successful download is unzipped with this shower as callback; a failed one goes straight
        /// to OnUnZipAndInsertInfoCompleted with null, which shows the error text.
        /// </summary>
        public void OnDownloadCompleted(object obj, string zipPath, bool success)
        {
            string webname = null;
            if (!GetWebnameFromObject(obj, ref webname)) return;

            lock (LocalScanner.SHOWINFO_LOCK)
            {
                if (mGrid.Rows.Count > 0)
                {
                    List<LocalShowInfo> showInfos = GetCurrentShowInfosUnLocked();
                    for (int i = 0; i < showInfos.Count; i++)
                    {
                        if (showInfos[i].Webname.Equals(webname))
                        {
                            mGrid.Rows[i].Cells["LocalBtnColumn"].Value = "整理...";
                            break;
                        }
                    }
                }
            }
            // Moves on to unzip whether or not the grid row was found; a failed download ends as
            // a failed unzip.
            MainForm.Downloader.AfterDownloadCompleted(obj, zipPath);//remove image form remotelist
            if (success) MainForm.Downloader.UnzipAndInsertInfoToWowTemp(mMainForm, obj, zipPath, this);
            else OnUnZipAndInsertInfoCompleted(obj, null);
        }
        /// <summary>
        /// Writes download progress into the matching row: -1 shows the waiting text, 0 shows the
        /// starting text, and any other value shows a percentage (42 becomes "42%"). It returns
        /// early when the grid is empty.
        /// </summary>
        public void OnDownloadProgress(object obj, int percent)
        {
            string webname = null;
            if (!GetWebnameFromObject(obj, ref webname)) return;

            lock (LocalScanner.SHOWINFO_LOCK)
            {
                if (mGrid.Rows.Count == 0) return;
                List<LocalShowInfo> showInfos = GetCurrentShowInfosUnLocked();
                for (int i = 0; i < showInfos.Count; i++)
                {
                    if (showInfos[i].Webname.Equals(webname))
                    {
                        if (percent == -1)
                        {
                            mGrid.Rows[i].Cells["LocalBtnColumn"].Value = "等待...";
                        }
                        else if (percent == 0)
                        {
                            mGrid.Rows[i].Cells["LocalBtnColumn"].Value = "开始...";
                        }
                        else mGrid.Rows[i].Cells["LocalBtnColumn"].Value = percent + "%";
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// A null fullDirs means unzipping failed, so the row shows BTN_ERROR and nothing is moved.
        /// Otherwise the unpacked folders are handed to MoveDirs2Wow with this shower as callback.
        /// </summary>
        public void OnUnZipAndInsertInfoCompleted(object obj, string[] fullDirs)
        {
            string webname = null;
            if (!GetWebnameFromObject(obj, ref webname)) return;

            if (fullDirs == null)
            {
                lock (LocalScanner.SHOWINFO_LOCK)
                {
                    List<LocalShowInfo> showInfos = GetCurrentShowInfosUnLocked();
                    for (int i = 0; i < showInfos.Count; i++)
                    {
                        if (showInfos[i].Webname.Equals(webname))
                        {
                            mGrid.Rows[i].Cells["LocalBtnColumn"].Value
                                = BTN_ERROR;
                            break;
                        }
                    }
                }
                return;
            }
            MainForm.Downloader.MoveDirs2Wow(obj, fullDirs, this);
        }
        /// <summary>
        /// Rescans the add-on folders on disk.
        /// </summary>
        public void OnPreCompleted(string[] copiedFullDirs)
        {
            MainForm.sLocalScanner.ScanLocalDirs();
        }
        /// <summary>
        /// Notifies scanner listeners with false, then marks the matching row as latest. It returns
        /// inside the lock when the grid has no rows.
        /// </summary>
        public void OnAllCompleted(object obj)
        {
            string webname = null;
            if (!GetWebnameFromObject(obj, ref webname)) return;
            MainForm.sLocalScanner.NotifyScannerListeners(false);
            lock (LocalScanner.SHOWINFO_LOCK)
            {
                if (mGrid.Rows.Count == 0) return;
                List<LocalShowInfo> showInfos = GetCurrentShowInfosUnLocked();
                for (int i = 0; i < showInfos.Count; i++)
                {
                    if (showInfos[i].Webname.Equals(webname))
                    {
                        mGrid.Rows[i].Cells["LocalBtnColumn"].Value
                           = BTN_LATEST;
                        break;
                    }
                }
            }
        }
        #endregion
        public void onMin()
        {
        }

        public void onMax()
        {
        }

        /// <summary>
        /// Always reports level 0.
        /// </summary>
        public int GetNotifyLevel()
        {
            return 0;
        }

        /// <summary>
        /// Lets OnImageChanged be marshalled onto the UI thread.
        /// </summary>
        private delegate void ImageBasePackageChanged();
        /// <summary>
        /// When called from another thread, re-invokes itself on the picture control's thread and
        /// blocks until that call finishes. On the UI thread it sets the base-package icons
        /// directly.
        /// </summary>
        public void OnImageChanged()
        {
            if (mMainForm.GetBasePackagePic().InvokeRequired)
            {
                mMainForm.GetBasePackagePic().Invoke(new ImageBasePackageChanged(OnImageChanged));
            }
            else mMainForm.GetBasePackagePic().Image = BasePackage.BasePackageIcons;
        }
    }
}
