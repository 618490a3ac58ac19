/*
 * Shows one page of online addon search or category results in the main form's grid, with a pager,
 * and starts each addon's install or update from its action button. A search, page click, category
 * change or local rescan goes through LoadAddonsFromWeb, which starts a background loader over the
 * shared mLoadedAddonList. The loader's callback reaches UpdateData, which adds grid rows in list
 * order; the click, download and check callbacks then look rows up by list index. Row icons come
 * from a picture cache or from a queue that downloads one image at a time. The static
 * MainForm.SIsWebLoading flag is set while a load runs and cleared when its rows are shown, and
 * searches, page clicks and scroll syncing are turned away meanwhile.
 */
using CSkin;
using MetroFramework;
using MetroFramework.Controls;
using ResourcePackager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using TelsaLix.CustomView;
using TelsaLix.Local;
using TelsaLix.Model;
using TelsaLix.Properties;
using TelsaLix.util;

namespace TelsaLix.UI
{
    /// <summary>
    /// Many of the public methods are callbacks from the interfaces listed here: the category
    /// shower and the local scanner get this object in the constructor, and the downloader gets it
    /// with each download.
    /// </summary>
    class OnLineAddonListShower : AddonListShowerBase, IShower, CategoryChangedCallback, IDownloadStatusCallback, IUnZipStatusCallback, IAllComletedCallback, IScannerNotifyListener, IAfterChecked, IAfterCheckedWebname
    {
        /// <summary>
        /// Tab index that OnTabSelected compares against before the first load.
        /// </summary>
        private const int ONLINE_PAGE_INDEX = 2;
        private MainForm mMainForm;
        /// <summary>
        /// Set by UpdateData from a "TotalNum" message and used to build the pager.
        /// </summary>
        private int mTotalPageNum { get; set; }
        /// <summary>
        /// Page the next load asks for; reset to 1 on a search, first tab visit, app start and
        /// category change.
        /// </summary>
        private int mCurrentPageNum { get; set; }
        /// <summary>
        /// Set when a load starts and cleared by the load callback.
        /// </summary>
        private bool mIsStarting { get; set; }
        /// <summary>
        /// True while the mouse button is down on the custom scrollbar; it decides which of the two
        /// scroll handlers may move the other control, so they do not drive each other.
        /// </summary>
        private bool mIsScrollbarClicked { get; set; }
        private bool mIsGridClicked { get; set; }
        /// <summary>
        /// Created on first use by GetEmptyControl.
        /// </summary>
        private RemoteQueryEmptyControl mEmptyControl;

        /// <summary>
        /// Creates the control and adds it to the tab page only on the first call, then brings it
        /// to the front on every call; callers in this class only use it to hide it.
        /// </summary>
        private RemoteQueryEmptyControl GetEmptyControl()
        {
            if (mEmptyControl == null)
            {
                mEmptyControl = new RemoteQueryEmptyControl
                {
                    Size = new Size(120, 90)
                };
                mEmptyControl.SetQueryClick(SuperQueryClick);
                mEmptyControl.Location = new Point(300, 80);
                this.mMainForm.GetAddonTabPage().Controls.Add(mEmptyControl);
            }
            mEmptyControl.BringToFront();
            return mEmptyControl;
        }

        private void SuperQueryClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the update time and download count into the loaded entry with the same webname
        /// and builds its href from the webname, e.g. "abc" gives "/wow/addons/abc/download". The
        /// grid is rebuilt only on a call with num 0; other calls change the data without touching
        /// the rows.
        /// </summary>
        public void OnChecked(AddonSelf obj, int num)
        {
            lock (mLoadedAddonList)
            {
                foreach (var item in mLoadedAddonList)
                {
                    // Stops at the first match; an addon that is not on the current page is
                    // ignored.
                    if (item.webname == obj.webname)
                    {
                        item.updated = obj.updated;
                        item.downloaded = obj.downloaded;
                        item.href = "/wow/addons/xxx/download".Replace("xxx", item.webname);
                        break;
                    }
                }
            }
            ALog.D("Oncheckckckck " + num + obj.ToString());
            if (num == 0)
            {
                UpdateData("Loaded");
            }
        }

        /// <summary>
        /// Addons of the current page, in grid row order. Also the lock for the list and the grid
        /// rows; the loader threads receive this same instance, so it must not be replaced.
        /// </summary>
        private List<AddonObject> mLoadedAddonList = new List<AddonObject>();
        /// <summary>
        /// Keyed by the object the downloader reports, with the status text last shown for it;
        /// UpdateData reapplies these so a reloaded page keeps in-progress statuses.
        /// </summary>
        private Dictionary<object, string> mDownloadingAddonList = new Dictionary<object, string>();
        /// <summary>
        /// Up to this many pages, every page gets its own button; above it getPageMode picks a
        /// layout with "..." labels.
        /// </summary>
        private const int ADDON_MAX = 6;

        private const int ADDON_PAGE_WIDTH = 33;
        private const int ADDON_PAGE_WIDTH_BIG = 38;
        private const int ADDON_INGONE_WIDTH = 25;

        /// <summary>
        /// None lists every page, RIGHT shows pages 1 to 5 then "..." and the last, LEFT shows the
        /// first, "..." and the last five, TWO shows the first, "...", five pages around the
        /// current one, "..." and the last.
        /// </summary>
        enum PageMode
        {
            ERR,
            None,
            LEFT,
            RIGHT,
            TWO
        };

        private MetroGrid mGrid;
        private MetroPanel mGroupBox;
        private MetroScrollBar mScrollBar;
        private MetroTextBox mSearchTextBox;
        private MyLoadingView mLoadingView;
        private CategoryListShowerBase mCategoryShower;
        private ImageList mImageList;
        private LoadAddonsCallback mCallback;
        private Image mEmptyImage;
        /// <summary>
        /// Words of the list on screen, null when browsing a category; page clicks and rescans
        /// reuse them.
        /// </summary>
        private string mLastSearchWords;
        /// <summary>
        /// Webname of the row last right-clicked, read by the remote menu.
        /// </summary>
        private string mCurrentSelectedWebSite;

        /// <summary>
        /// Used by GridView_CellPaint to centre the status text both ways in its cell.
        /// </summary>
        private readonly StringFormat CenterStringFormat = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center,
        };
        /// <summary>
        /// Only the first of OnTabSelected and OnAppStarted loads; OnCategoryChanged reloads only
        /// once this is set.
        /// </summary>
        private bool mFirstLoad;
        /// <summary>
        /// Checked by the image download handler so no icon is set once the app has closed.
        /// </summary>
        private bool mIsAppClosed;
        private ContextMenuStrip mMenuStrip;

        /// <summary>
        /// Takes the grid, pager panel, scrollbar, search box and menu from the main form and
        /// attaches handlers to them. The loading view is built here but sits on the tab page only
        /// while a load runs.
        /// </summary>
        public OnLineAddonListShower(MainForm mainForm, LocalListShower localShower)
        {
            mMainForm = mainForm;
            mSearchTextBox = mainForm.GetSearchBox();
            mSearchTextBox.KeyDown += SearchBoxKeyDown;
            mSearchTextBox.CustomButton.Click += SearchBoxMouseClick;

            mLoadingView = new MyLoadingView
            {
                Location = new System.Drawing.Point(300, 130),
                Name = "loadingView",
                Size = new System.Drawing.Size(30, 30),
                TabIndex = 18,
                Text = "loading...",
            };
            this.mLoadingView.BringToFront();

            // A blank white 80 by 80 picture that every row shows as its icon until
            // GridView_RowsAdded sets the real one.
            mEmptyImage = new Bitmap(80, 80);
            Graphics g = Graphics.FromImage(mEmptyImage);
            g.Clear(Color.White);
            g.Save();
            g.Dispose();

            mGroupBox = mainForm.GetAddonPagePanel();
            mCategoryShower = mainForm.GetCategoryShower();
            mCategoryShower.SetOnCategoryChanged(this);
            mIsStarting = false;
            mGrid = mainForm.GetAddonGrid();
            this.mGrid.CellMouseClick += GridView_CellClick;
            this.mGrid.Scroll += DataGridView_Scroll;
            this.mGrid.RowsAdded += GridView_RowsAdded;
            this.mGrid.CellContentClick += GridView_CellContentClick;
            this.mGrid.CellPainting += GridView_CellPaint;

            mScrollBar = mainForm.GetOnLineScrollbar();
            mScrollBar.Scroll += ScrollBar_Scroll;
            // Stays hidden until UpdateData has a row count to decide on.
            mScrollBar.Visible = false;
            mScrollBar.MouseDown += ScrollBarClickDown;
            mScrollBar.MouseUp += ScrollBarClickUp;

            // One callback object serves every load and forwards each result to UpdateData.
            mCallback = new LoadAddonsCallback(this);

            mIsScrollbarClicked = mIsGridClicked = false;

            mMenuStrip = mMainForm.GetRemoteMenuStrip();
            // Only the first item of the remote menu is hooked up; RemoteMenuStripClick checks for
            // that name as well.
            mMenuStrip.Items.Find("RemoteFirstMenuStripItem", false)[0].Click += RemoteMenuStripClick;

            MainForm.sLocalScanner.AddListener(this);
        }

        /// <summary>
        /// A right click on a data row remembers its webname and opens the remote menu at the
        /// cursor; the header row (index -1) is ignored, and any other button just clears the
        /// selection. While the local update check runs, a right click only shows a tooltip.
        /// </summary>
        private void GridView_CellClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (LocalCheckUpdateCache.IsChecking())
                {
                    MyMouseTooltip.ShowTooltip(mMainForm.GetDownload1Btn(), mMainForm.GetToolTip(), "本地列表正在检查，请稍等！", 0, -50, 2000);
                    return;
                }
                if (e.RowIndex >= 0)
                {
                    lock (mLoadedAddonList)
                    {
                        this.mCurrentSelectedWebSite = mLoadedAddonList[e.RowIndex].webname;
                    }
                    this.mMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
            else
            {
                this.mGrid.ClearSelection();
            }
        }

        /// <summary>
        /// Opens the addon's project page in the default browser, with the remembered webname
        /// appended to the URL; with no name remembered nothing opens, but the selection is still
        /// cleared.
        /// </summary>
        private void RemoteMenuStripClick(object sender, EventArgs e)
        {
            string name = ((ToolStripItem)sender).Name;
            if (name == "RemoteFirstMenuStripItem")
            {
                if (mCurrentSelectedWebSite != null && mCurrentSelectedWebSite.Length > 0)
                {
                    System.Diagnostics.Process.Start("https://wow.curseforge.com/projects/" + mCurrentSelectedWebSite);
                }
                this.mGrid.ClearSelection();
            }
        }

        private void ScrollBarClickDown(object sender, MouseEventArgs e)
        {
            this.mIsScrollbarClicked = true;
        }

        private void ScrollBarClickUp(object sender, MouseEventArgs e)
        {
            this.mIsScrollbarClicked = false;
        }

        private void SearchBoxMouseClick(object sender, EventArgs e)
        {
            SearchWords(mSearchTextBox.Text);
        }

        private void SearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                SearchWords(mSearchTextBox.Text);
            }
        }

        /// <summary>
        /// While any web load runs it only shows the search error label. Input that is empty after
        /// trimming becomes null, which LoadAddonsFromWeb treats as browsing the current category;
        /// every new search starts at page 1.
        /// </summary>
        public override void SearchWords(string words)
        {
            if (MainForm.SIsWebLoading)
            {
                this.mMainForm.GetSearchErrLabel().Visible = true;
                return;
            }

            words = words.Trim();
            if (words.Length == 0)
            {
                words = null;
            }
            this.mCurrentPageNum = 1;
            LoadAddonsFromWeb(words);
        }

        /// <summary>
        /// Starts one load for mCurrentPageNum, which the caller sets beforehand: a category
        /// listing when searchWords is null or empty, otherwise a search. Results come back through
        /// mCallback to UpdateData, which ends the loading state set here.
        /// </summary>
        private void LoadAddonsFromWeb(string searchWords = null)
        {
            ALog.D("loadAddonFromWeb " + searchWords);
            if (searchWords == "")
            {
                searchWords = null;
            }
            // The same lock guards the SIsWebLoading reset in UpdateData.
            lock (this)
            {
                mLastSearchWords = searchWords;
                // The words are stored before this check, so later reloads reuse them even if this
                // call returns here; with no category selected, no loading state is set and
                // nothing loads.
                if (mCategoryShower.GetCurrentCategory() == null)
                {
                    return;
                }
                mImageList = new ImageList()
                {
                    ImageSize = new Size(50, 50),
                };

                // From here until UpdateData gets "Loaded", the global flag turns away searches,
                // page clicks and scroll syncing.
                mIsStarting = true;
                MainForm.SIsWebLoading = true;
                GetEmptyControl().Visible = false;
                foreach (WebLoadingChangedCallback mLoadingCb in mLoadingCbs)
                {
                    mLoadingCb.OnLoadingChanged(true);
                }
                // Child index 0 puts the loading view in front of the tab page's other controls.
                this.mMainForm.GetAddonTabPage().Controls.Add(mLoadingView);
                this.mMainForm.GetAddonTabPage().Controls.SetChildIndex(mLoadingView, 0);
                // The download callbacks treat a grid with no rows as a page being reloaded.
                mGrid.Rows.Clear();
                if (searchWords == null)
                {
                    // The loader gets the shared list itself; the target page and category are
                    // read now and passed in the info object.
                    LoadCurseCategoryThread categoryThread = new LoadCurseCategoryThread(mLoadedAddonList,
                        new LoadCurseCateInfo
                        {
                            TagetPageNum = mCurrentPageNum,
                            Category = mCategoryShower.GetCurrentCategory(),
                        }
                    );
                    categoryThread.Start(mCallback);
                }
                else
                {
                    LoadCurseSearchThread searchThread = new LoadCurseSearchThread(mLoadedAddonList,
                        new LoadCurseSearchInfo
                        {
                            TagetPageNum = mCurrentPageNum,
                            SearchWords = searchWords,
                        }
                    );
                    searchThread.Start(mCallback);
                }
            }
        }

        /// <summary>
        /// Ignored during a load. The page number is parsed from the button's name, e.g. "pageNum7"
        /// gives 7, and the button turns grey until the pager is rebuilt.
        /// </summary>
        private void PageNumClick(object sender, EventArgs e)
        {
            if (MainForm.SIsWebLoading)
            {
                return;
            }
            Button pageButton = (Button)sender;
            pageButton.ForeColor = Color.Gray;
            mCurrentPageNum = int.Parse(pageButton.Name.Replace("pageNum", ""));
            // A page of the shown list: its words, not text typed in the box since.
            this.LoadAddonsFromWeb(mLastSearchWords);
        }

        /// <summary>
        /// Worked cases: total 6 gives None; with total 20, current 3 gives RIGHT, 10 gives TWO, 16
        /// gives TWO since 16 &lt;= 16, and 17 gives LEFT since 17 &gt; 16. With 7 or 8 pages TWO
        /// cannot match, so current 5 already gives LEFT.
        /// </summary>
        PageMode getPageMode(int total, int current)
        {
            if (total <= ADDON_MAX)
            {
                return PageMode.None;
            }
            if (total >= 9)
            {
                if (current >= 5 && current <= (total - 4))
                {
                    return PageMode.TWO;
                }
            }
            if (current <= 4)
            {
                return PageMode.RIGHT;
            }
            if (current > total - 4)
            {
                return PageMode.LEFT;
            }
            return PageMode.ERR;
        }

        /// <summary>
        /// A bold "..." label docked right, standing for the pages the pager leaves out.
        /// </summary>
        private MetroLabel GenIngoreLabel(int x)
        {
            return new MetroLabel
            {
                Name = "ingroe",
                Text = "...",
                Location = new Point(x, 0),
                Margin = new Padding(10, 0, 10, 0),
                Size = new Size(OnLineAddonListShower.ADDON_INGONE_WIDTH, 20),
                FontWeight = MetroLabelWeight.Bold,
                Parent = mGroupBox,
                Dock = DockStyle.Right
            };
        }

        /// <summary>
        /// The name "pageNum" plus the number is what PageNumClick parses and what
        /// UpdateDataFillPageGroup searches for to mark the current page.
        /// </summary>
        public MetroButton GenPageNumButton(int x, int num)
        {
            return new MetroButton
            {
                Name = "pageNum" + num,
                Text = "" + num,
                Location = new Point(x, 0),
                Margin = new Padding(10, 0, 10, 0),
                Size = new Size(ADDON_PAGE_WIDTH, 20),
                Parent = mGroupBox,
                Dock = DockStyle.Right
            };
        }

        /// <summary>
        /// Rebuilds the pager and marks the current page with brackets, e.g. page 3 shows "[3]". A
        /// total of 1 or less leaves the panel empty.
        /// </summary>
        private void UpdateDataFillPageGroup(int total, int current)
        {
            mGroupBox.Controls.Clear();
            if (total <= 1)
            {
                return;
            }
            int x = 0;
            PageMode pageMode = getPageMode(total, current);
            switch (pageMode)
            {
                // e.g. total 20, current 10: 1 … 8 9 10 11 12 … 20.
                case PageMode.TWO:
                    {
                        MetroButton pageButtonOne = GenPageNumButton(x, 1);
                        x = 46;
                        pageButtonOne.Click += PageNumClick;
                        mGroupBox.Controls.Add(pageButtonOne);
                        MetroLabel ingroeLabelLeft = GenIngoreLabel(x);
                        x = x + OnLineAddonListShower.ADDON_INGONE_WIDTH + 10;
                        mGroupBox.Controls.Add(ingroeLabelLeft);
                        for (int i = current - 2; i <= current + 2; i++)
                        {
                            MetroButton pageButtonIter = GenPageNumButton(x, i);
                            x += i * ADDON_PAGE_WIDTH + 10;
                            pageButtonIter.Click += PageNumClick;
                            mGroupBox.Controls.Add(pageButtonIter);
                        }

                        MetroLabel ingroeLabelRight = GenIngoreLabel(x);
                        x = x + OnLineAddonListShower.ADDON_INGONE_WIDTH + 10;
                        mGroupBox.Controls.Add(ingroeLabelRight);
                        MetroButton pageButtonEnd = GenPageNumButton(x, total);
                        x += 35;
                        pageButtonEnd.Click += PageNumClick;
                        mGroupBox.Controls.Add(pageButtonEnd);
                        break;
                    }
                // e.g. total 20, current 18: 1 … 16 17 18 19 20.
                case PageMode.LEFT:
                    {
                        MetroButton pageButtonOne = GenPageNumButton(x, 1);
                        x = 46;
                        pageButtonOne.Click += PageNumClick;
                        mGroupBox.Controls.Add(pageButtonOne);

                        MetroLabel ingroeLabel = GenIngoreLabel(x);
                        x = x + OnLineAddonListShower.ADDON_INGONE_WIDTH + 10;
                        mGroupBox.Controls.Add(ingroeLabel);
                        for (int i = total - 4; i <= total; i++)
                        {
                            MetroButton pageButton = GenPageNumButton(x, i);
                            x += i * ADDON_PAGE_WIDTH + 10;
                            pageButton.Click += PageNumClick;
                            mGroupBox.Controls.Add(pageButton);
                        }
                        break;
                    }
                // e.g. total 4: 1 2 3 4.
                case PageMode.None:
                    {
                        int tmpXShift = 0;
                        for (int i = 1; i <= total; i++)
                        {
                            MetroButton pageButton = GenPageNumButton(tmpXShift, i);
                            pageButton.Click += PageNumClick;
                            mGroupBox.Controls.Add(pageButton);
                        }
                        break;
                    }
                // e.g. total 20, current 3: 1 2 3 4 5 … 20.
                case PageMode.RIGHT:
                    {
                        int tmpXShift = 0;
                        for (int i = 1; i <= 5; i++)
                        {
                            MetroButton pageButton = GenPageNumButton(tmpXShift, i);
                            tmpXShift += i * ADDON_PAGE_WIDTH + 10;
                            pageButton.Click += PageNumClick;
                            mGroupBox.Controls.Add(pageButton);
                        }

                        MetroLabel ingroeLabel = GenIngoreLabel(tmpXShift);
                        tmpXShift = tmpXShift + OnLineAddonListShower.ADDON_INGONE_WIDTH + 10;
                        mGroupBox.Controls.Add(ingroeLabel);

                        // one last
                        MetroButton pageButtonLast = GenPageNumButton(tmpXShift, total);
                        tmpXShift += 35;
                        pageButtonLast.Click += PageNumClick;
                        mGroupBox.Controls.Add(pageButtonLast);
                        break;
                    }
                case PageMode.ERR:
                    throw new Exception("错误Mode！");
            }
            // Each layout holds a button for its current page: RIGHT covers 1 to 5 for current up
            // to 4, LEFT covers the last five for current above total - 4, and TWO covers current
            // ± 2.
            MetroButton currentButton = (MetroButton)mGroupBox.Controls.Find("pageNum" + current, false)[0];
            currentButton.Text = "[" + currentButton.Text + "]";
        }

        /// <summary>
        /// Handles the load callback's messages. "TotalNum" followed by a number sets the page
        /// count, e.g. "TotalNum12" gives 12, and an unparsable number keeps the old count.
        /// "Loaded" rebuilds the rows, pager and scrollbar and ends the loading state; any other
        /// message is ignored.
        /// </summary>
        private void UpdateData(Object info)
        {
            if (info != null && info.ToString().Contains("TotalNum"))
            {
                try
                {
                    this.mTotalPageNum = int.Parse(info.ToString().Replace("TotalNum", ""));
                }
                catch (Exception) { }
            }
            else if ("Loaded".Equals(info))
            {
                // Rows are added in list order, so grid row i shows mLoadedAddonList[i]; the click
                // and download callbacks rely on that.
                mGrid.Rows.Clear();
                int rowCount = 0;
                lock (mLoadedAddonList)
                {
                    foreach (AddonObject addonObject in mLoadedAddonList)
                    {
                        rowCount = rowCount + 1;
                        var local = MainForm.sLocalScanner.GetInfosByWebname(addonObject.webname);
                        // Action status precedence: the value worked out from the local match,
                        // replaced by the scanner entry with the same webname, else by its
                        // smart-ignore entry, and last by a running download's status.
                        var btnStat = Curse.Info.GetBtnStatUnsafe(addonObject, local);

                        // The scanner's lists are read only under its lock.
                        lock (LocalScanner.SHOWINFO_LOCK)
                        {
                            bool findBase = false;
                            foreach (var item in MainForm.sLocalScanner.pAllInfos)
                            {
                                if (addonObject.webname.Equals(item.Webname))
                                {
                                    findBase = true;
                                    btnStat = item.Status;
                                    break;
                                }
                            }
                            if (!findBase)
                            {
                                foreach (var item in MainForm.sLocalScanner.pSmartIgnoreInfos)
                                {
                                    if (addonObject.webname.Equals(item.Webname))
                                    {
                                        btnStat = item.Status;
                                        break;
                                    }
                                }
                            }
                        }

                        foreach (var item in mDownloadingAddonList)
                        {
                            AddonObject obj = (AddonObject)item.Key;
                            if (obj != null && obj.webname.Equals(addonObject.webname))
                            {
                                // A download whose addon now reads "最新" has finished, so its entry
                                // is dropped; otherwise its recorded text replaces the status.
                                if (btnStat.Equals("最新"))
                                {
                                    RemoveDownloadingAddonListLocked(obj);
                                }
                                else
                                {
                                    btnStat = item.Value;
                                }
                                break;
                            }
                        }

                        // Column order: icon placeholder, name, formatted update time,
                        // description, status, formatted download count, expand icon. Each Add
                        // raises GridView_RowsAdded, which sets the real icon.
                        mGrid.Rows.Add(new object[]
                        {
                            mEmptyImage,
                            addonObject.addonname,
                            Utils.UpdateTimeFormat(addonObject.updated, 0),
                            addonObject.description,
                            btnStat,
                            Utils.DownloadCountFormat(addonObject.downloaded),
                            Resources.expands ,
                        });
                    }
                }

                UpdateDataFillPageGroup(mTotalPageNum, mCurrentPageNum);
                // Scrollbar range is one step per row; e.g. 25 rows gives SmallChange 4 and
                // Maximum 25. The rowCount > 0 guard avoids dividing by zero on an empty page.
                mScrollBar.SmallChange = rowCount > 0 ? 100 / rowCount : 100;
                mScrollBar.LargeChange = mScrollBar.SmallChange;
                mScrollBar.Maximum = rowCount;
                mScrollBar.Value = 0;
                mScrollBar.Visible = (rowCount >= this.mGrid.ColumnCount);
                // Cleared under the same lock LoadAddonsFromWeb takes to set it.
                lock (this)
                {
                    MainForm.SIsWebLoading = false;
                }
                this.mMainForm.GetSearchErrLabel().Visible = false;
                foreach (WebLoadingChangedCallback mLoadingCb in mLoadingCbs)
                {
                    mLoadingCb.OnLoadingChanged(false);
                }

                // Takes away the loading view added when the load began.
                this.mMainForm.GetAddonTabPage().Controls.Remove(mLoadingView);
                mGrid.ClearSelection();

                GetEmptyControl().Visible = false;
            }
        }

        private void GridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.mGrid.ClearSelection();
        }

        /// <summary>
        /// "安装", "手动" and "检测中..." are blue, "最新" sea green, "更新" orange red, and any other text,
        /// such as a percentage, dim grey.
        /// </summary>
        private Brush GetBrushByWordsState(string words)
        {
            switch (words)
            {
                case "安装":
                    return Brushes.Blue;
                case "手动":
                    return Brushes.Blue; 
                case "检测中...":
                    return Brushes.Blue;
                case "最新":
                    return Brushes.LightSeaGreen;
                case "更新":
                    return Brushes.OrangeRed;
                default:
                    return Brushes.DimGray;
            }
        }

        /// <summary>
        /// Paints the action column itself: fills the background, draws a border in the main colour
        /// inset from the cell edges, and centres the status in a colour from GetBrushByWordsState;
        /// Handled stops the default painting. Other cells and the header row paint as usual.
        /// </summary>
        private void GridView_CellPaint(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (mGrid.Columns["OLActionButtonColumn"].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                // Inset 1 pixel at the top and left, 4 narrower and 2 shorter than the cell.
                Rectangle borderRectangle = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 2);
                using (Brush gridBrush = new SolidBrush(MainForm.MAIN_COLOR),
                    backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                using (Pen gridLinePen = new Pen(gridBrush))
                {
                    // Erase the cell.                   
                    e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
                    e.Graphics.DrawRectangle(gridLinePen, borderRectangle);
                    e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, this.GetBrushByWordsState(e.Value.ToString()), borderRectangle, CenterStringFormat);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// A click on the action column starts a download and a click on the expand column opens
        /// the preview; both need a game directory set first.
        /// </summary>
        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!MainForm.sIsHasWowPath)
            {
                MessageBox.Show("没有正确设置游戏目录。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }
            if (e.RowIndex >= 0)
            {
                string name = this.mGrid.Columns[e.ColumnIndex].Name;
                if (name == "OLActionButtonColumn")
                {
                    if (LocalCheckUpdateCache.IsChecking())
                    {
                        MyMouseTooltip.ShowTooltip(mMainForm.GetDownload1Btn(), mMainForm.GetToolTip(), "本地列表正在检查，请稍等！", 0, -50, 2000);
                        return;
                    }
                    AddonObject addonObject = mLoadedAddonList[e.RowIndex];
                    // Whether the click may act is decided from the status text the cell shows
                    // now, not from the addon data.
                    if (!Curse.Info.CanBtnStatClick(this.mGrid.Rows[e.RowIndex].Cells["OLActionButtonColumn"].Value.ToString()))
                    {
                        ALog.D("Current can not click");
                        return;
                    }
                    if (MainForm.GetLocalAddonsDir() == null)
                    {
                        MessageBox.Show("没有wow目录。");
                        return;
                    }
                    // An addon among the smart-ignore entries belongs to the base package, and
                    // overwriting it needs the user's OK.
                    bool isPackageBase = false;
                    lock (LocalScanner.SHOWINFO_LOCK)
                    {
                        foreach (var item in MainForm.sLocalScanner.pSmartIgnoreInfos)
                        {
                            if (item.Webname == addonObject.webname)
                            {
                                isPackageBase = true;
                                break;
                            }
                        }
                    }

                    if (!isPackageBase || MessageBox.Show("该插件属于插件基础包，您确定覆盖更新吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // This object receives the download, unzip and completion callbacks below.
                        MainForm.Downloader.DownloadZip(mMainForm, addonObject, this);
                    }
                }
                else if (name == "OnlineExpandsColumn") // preView
                {
                    // The preview shows the row's webname and description.
                    AddonObject addonObject = mLoadedAddonList[e.RowIndex];
                    RightFormControl.StaticShowPreview(mMainForm, addonObject.webname, addonObject.description);
                }
            }
        }

        /// <summary>
        /// Picks each new row's icon: a generic picture when src is null or shorter than two
        /// characters, the cached picture when one exists, otherwise a download. Only one image
        /// download runs at a time; later ones wait in ImageDownloadTasks and
        /// wc_DownloadDataCompleted starts them in turn.
        /// </summary>
        private void GridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            string src = null;
            string addonname = null;
            lock (mLoadedAddonList)
            {
                // When raised by UpdateData's Rows.Add this runs on the same thread inside that
                // lock; Monitor locks are reentrant, so it does not block.
                src = mLoadedAddonList[e.RowIndex].src;
                addonname = mLoadedAddonList[e.RowIndex].addonname;
            }
            if (src == null || src.Length < 2)
            {
                mGrid.Rows[e.RowIndex].Cells["OLSrcImageColumn"].Value = ConstRes.GetImage("unknownAddonPic");
                return;
            }

            Image cacheImage = PictureCacheUtil.GetImageFromCache(src, true);
            if (cacheImage != null)
            {
                // Set once Rows.Add has filled the row; Mono fills it after RowsAdded.
                mMainForm.BeginInvoke((Action)(() => mGrid.Rows[e.RowIndex].Cells["OLSrcImageColumn"].Value = cacheImage));
                return;
            }

            // The addon name is kept so completion can check that the row still shows this addon.
            ImageDownloadStruct imageDownload = new ImageDownloadStruct
            {
                addonname = addonname,
                downloadLink = src,
                rowIndex = e.RowIndex,
            };

            lock (ImageDownloadTasks)
            {
                // While a download runs, a new request waits in the queue.
                if (IsImageSrcDownloading)
                {
                    ImageDownloadTasks.Enqueue(imageDownload);
                    return;
                }

                using (WebClient wc = new WebClient())
                {
                    wc.DownloadDataCompleted += wc_DownloadDataCompleted;
                    IsImageSrcDownloading = true;
                    wc.DownloadDataAsync(new Uri(src), imageDownload);
                }
            }
        }

        /// <summary>
        /// True from the start of an image download until the queue runs empty; read and written
        /// under the ImageDownloadTasks lock.
        /// </summary>
        private bool IsImageSrcDownloading;
        private Queue<ImageDownloadStruct> ImageDownloadTasks = new Queue<ImageDownloadStruct>();

        /// <summary>
        /// One icon request: its link, plus the row index and addon name used to find the row when
        /// it completes.
        /// </summary>
        class ImageDownloadStruct
        {
            public String downloadLink;
            public String addonname;
            public int rowIndex;

        }

        /// <summary>
        /// Passes loader results to UpdateData; the mainThread flag is not looked at.
        /// </summary>
        private class LoadAddonsCallback : AsyncUtil.IAsyncCallback
        {
            private OnLineAddonListShower shower;

            public LoadAddonsCallback(OnLineAddonListShower sh)
            {
                shower = sh;
            }

            public void OnAsyncCallback(object info, bool mainThread)
            {
                shower.mIsStarting = false;
                shower.UpdateData(info);
            }
        }

        /// <summary>
        /// On success, and unless the app has closed, the picture is set only if the row still
        /// exists and shows the same addon name, since a newer page may have replaced the rows. The
        /// bytes are then cached under their link whether or not the row matched, so a later
        /// RowsAdded finds them. A failed or cancelled download is not cached and the row keeps its
        /// placeholder.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            ImageDownloadStruct imageDownload = (ImageDownloadStruct)e.UserState;
            if (e.Error == null && !e.Cancelled && !mIsAppClosed)
            {
                lock (mLoadedAddonList)
                {
                    try
                    {
                        // The range exception covers rows that vanish between this check and the
                        // assignment.
                        if (this.mGrid.Rows.Count > imageDownload.rowIndex && imageDownload.rowIndex >= 0
                            && this.mGrid.Rows[imageDownload.rowIndex].Cells["OLAddonnameColumn"].Value.ToString().Equals(imageDownload.addonname))
                        {
                            mGrid.Rows[imageDownload.rowIndex].Cells["OLSrcImageColumn"].Value = Image.FromStream(new System.IO.MemoryStream(e.Result));
                        }
                    }
                    catch (ArgumentOutOfRangeException) { }
                }

                PictureCacheUtil.SaveByteArray2Cache(e.Result, imageDownload.downloadLink);
            }

            // Runs after failures too, so one bad image does not stall the queue; the busy flag
            // clears only when nothing is left.
            lock (ImageDownloadTasks)
            {
                if (ImageDownloadTasks.Count > 0)
                {
                    ImageDownloadStruct nextDownload = ImageDownloadTasks.Dequeue();
                    using (WebClient wc = new WebClient())
                    {
                        wc.DownloadDataCompleted += wc_DownloadDataCompleted;
                        IsImageSrcDownloading = true;
                        wc.DownloadDataAsync(new Uri(nextDownload.downloadLink), nextDownload);
                    }
                }
                else
                {
                    IsImageSrcDownloading = false;
                }
            }
        }

        /// <summary>
        /// Moves the custom scrollbar when the grid itself scrolls; skipped while the scrollbar is
        /// held so the two handlers do not drive each other.
        /// </summary>
        private void DataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.mIsScrollbarClicked)
            {
                return;
            }
            if (MainForm.SIsWebLoading)
            {
                return;
            }
            // Near the top the value equals the first shown row; lower down it is offset by
            // ColumnCount - 2, e.g. with 7 columns first row 10 gives value 15.
            if (this.mGrid.FirstDisplayedScrollingRowIndex <= this.mGrid.ColumnCount)
            {
                this.mScrollBar.Value = this.mGrid.FirstDisplayedScrollingRowIndex;
                return;
            }
            this.mScrollBar.Value = this.mGrid.FirstDisplayedScrollingRowIndex + this.mGrid.ColumnCount - 2;
        }

        /// <summary>
        /// Acts only while the scrollbar is held, turning its value into the grid's first shown
        /// row.
        /// </summary>
        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (!this.mIsScrollbarClicked)
            {
                return;
            }
            if (MainForm.SIsWebLoading)
            {
                return;
            }

            // Value v shows row v - 1, e.g. 5 shows row 4; value 0 also shows row 0.
            int rowIndex = (this.mScrollBar.Value - 1 >= 0) ? (this.mScrollBar.Value - 1) : 0;
            this.mGrid.FirstDisplayedScrollingRowIndex = this.mGrid.Rows[rowIndex].Index;
        }

        /// <summary>
        /// Loads page 1 the first time the online tab is opened, unless OnAppStarted loaded
        /// already.
        /// </summary>
        public void OnTabSelected(int intoTab)
        {
            if (!mFirstLoad && intoTab == ONLINE_PAGE_INDEX)
            {
                mCurrentPageNum = 1;
                ALog.D("OnTabSelected LoadAddonsFromWeb");
                LoadAddonsFromWeb();
                mFirstLoad = true;
            }
        }

        /// <summary>
        /// The index argument is not used; loads page 1 if nothing has loaded yet.
        /// </summary>
        public void OnAppStarted(int index)
        {
            if(!mFirstLoad)
            {
                mCurrentPageNum = 1;
                LoadAddonsFromWeb();
                mFirstLoad = true;
            }
        }

        /// <summary>
        /// Only sets the flag that stops icon updates; downloads already started are left to
        /// finish.
        /// </summary>
        public void OnAppClosed()
        {
            this.mIsAppClosed = true;
        }

        /// <summary>
        /// Before the first load a change is ignored; afterwards the pager is cleared and page 1 of
        /// the new category loads without search words.
        /// </summary>
        public void OnCategoryChanged(string link)
        {
            if (mFirstLoad)
            {
                mCurrentPageNum = 1;

                mGroupBox.Controls.Clear();
                ALog.D("OnCategoryChanged LoadAddonsFromWeb");
                LoadAddonsFromWeb();
            }
        }

        /// <summary>
        /// Listeners are told true when a load starts and false when its rows are shown.
        /// </summary>
        List<WebLoadingChangedCallback> mLoadingCbs = new List<WebLoadingChangedCallback>();

        public override void SetOnWebLoadingChange(WebLoadingChangedCallback callback)
        {
            mLoadingCbs.Add(callback);
        }

        public override void RemoveOnWebLoadingChange(WebLoadingChangedCallback callback)
        {
            mLoadingCbs.Remove(callback);
        }

        public string GetCurrentCategory()
        {
            return mCategoryShower.GetCurrentCategory();
        }

        /// <summary>
        /// Reads the webname from the two object kinds the downloader reports; for anything else it
        /// returns false and leaves webname unchanged.
        /// </summary>
        bool GetWebnameFromObject(object obj, ref string webname)
        {
            if (obj is AddonObject)
            {
                webname = ((AddonObject)obj).webname;
            }
            else if (obj is DirInfo)
            {
                webname = ((DirInfo)obj).webname;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds or overwrites obj's status; every caller in this class holds mLoadedAddonList's
        /// lock.
        /// </summary>
        private void SetDownloadingAddonListLocked(object obj, string status)
        {
            if (!mDownloadingAddonList.ContainsKey(obj))
            {
                mDownloadingAddonList.Add(obj, status);
            }
            else
            {
                mDownloadingAddonList[obj] = status;
            }
        }

        /// <summary>
        /// Removing an absent key does nothing.
        /// </summary>
        private void RemoveDownloadingAddonListLocked(object obj)
        {
            if (mDownloadingAddonList.ContainsKey(obj))
            {
                mDownloadingAddonList.Remove(obj);
            }
        }

        // implement download callback
        public void OnDownloadProgress(object obj, int percent)
        {
            // Shows and records progress on the addon's row: -1 shows "等待...", 0 shows "开始...",
            // and other values a percentage, e.g. 42 gives "42%". With no rows, as during a
            // reload, nothing is shown or recorded.
            string webname = null;
            if (!GetWebnameFromObject(obj, ref webname))
            {
                return;
            }
            lock (mLoadedAddonList)
            {
                if (mGrid.Rows.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < mLoadedAddonList.Count; i++)
                {
                    if (mLoadedAddonList[i].webname.Equals(webname))
                    {
                        if (percent == -1)
                        {
                            mGrid.Rows[i].Cells["OLActionButtonColumn"].Value = "等待...";
                            SetDownloadingAddonListLocked(obj, "等待...");
                        }
                        else if (percent == 0)
                        {
                            this.mGrid.Rows[i].Cells["OLActionButtonColumn"].Value = "开始...";
                            SetDownloadingAddonListLocked(obj, "开始...");
                        }
                        else
                        {
                            mGrid.Rows[i].Cells["OLActionButtonColumn"].Value = percent + "%";
                            SetDownloadingAddonListLocked(obj, percent + "%");
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the row as tidying up, then runs the post-download step and hands the zip over for
        /// unpacking, with this object as the unzip callback; a failed download ends as a failed
        /// unzip.
        /// </summary>
        public void OnDownloadCompleted(object obj, string zipPath, bool success)
        {
            string webname = null;
            if (!GetWebnameFromObject(obj, ref webname))
            {
                return;
            }
            lock (mLoadedAddonList)
            {
                // The "整理..." status is recorded only when rows exist.
                if (mGrid.Rows.Count > 0)
                {
                    // iterator
                    for (int i = 0; i < mLoadedAddonList.Count; i++)
                    {
                        if (mLoadedAddonList[i].webname.Equals(webname))
                        {
                            mGrid.Rows[i].Cells["OLActionButtonColumn"].Value = "整理...";
                            SetDownloadingAddonListLocked(obj, "整理...");
                            break;
                        }
                    }
                }
            }

            // The post-download step runs whether or not the download succeeded.
            MainForm.Downloader.AfterDownloadCompleted(obj, zipPath);
            if (success) MainForm.Downloader.UnzipAndInsertInfoToWowTemp(mMainForm, obj, zipPath, this);
            else OnUnZipAndInsertInfoCompleted(obj, null);

        }

        /// <summary>
        /// A null fullDirs marks the install as failed: the row shows "异常" and that status is
        /// recorded. Otherwise the unpacked directories are moved into the game folder, with this
        /// object passed along as the callback.
        /// </summary>
        public void OnUnZipAndInsertInfoCompleted(object obj, string[] fullDirs)
        {
            string webname = null;
            if (!GetWebnameFromObject(obj, ref webname))
            {
                return;
            }
            if (fullDirs == null)
            {
                lock (mLoadedAddonList)
                {
                    for (int i = 0; i < mLoadedAddonList.Count; i++)
                    {
                        if (mLoadedAddonList[i].webname.Equals(webname))
                        {
                            // No rows means the page is reloading; the status is still recorded,
                            // so the reloaded row shows it.
                            if (mGrid.Rows.Count > 0)
                            {
                                mGrid.Rows[i].Cells["OLActionButtonColumn"].Value = "异常";
                            }
                            SetDownloadingAddonListLocked(obj, "异常");
                            break;
                        }
                    }
                }
                return;
            }
            MainForm.Downloader.MoveDirs2Wow(obj, fullDirs, this);
        }

        /// <summary>
        /// After an install finishes, shows a one-time tooltip, notifies the scanner's listeners,
        /// marks the addon's row "最新" and drops its download entry.
        /// </summary>
        public void OnAllCompleted(object obj)
        {
            // The flag lives in the XML config, so the tooltip shows once across runs; it comes
            // before the webname check.
            if (XmlConfig.XML().Read("onceToastDownloadCompleted") != "okay")
            {
                XmlConfig.XML().Write("okay", "onceToastDownloadCompleted");
                MyControlTooltip.ShowTooltip(this.mMainForm.GetTableControl(), mMainForm.GetToolTip(), "下载好啦，这里可以查看！", 120, -50, 10000);
            }

            string webname = null;
            if (!GetWebnameFromObject(obj, ref webname))
            {
                return;
            }

            MainForm.sLocalScanner.NotifyScannerListeners(false);
            lock (mLoadedAddonList)
            {
                // With no rows the download entry stays, and UpdateData drops it once the reloaded
                // row reads "最新".
                if (mGrid.Rows.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < mLoadedAddonList.Count; i++)
                {
                    if (mLoadedAddonList[i].webname.Equals(webname))
                    {
                        mGrid.Rows[i].Cells["OLActionButtonColumn"].Value = "最新";
                        RemoveDownloadingAddonListLocked(obj);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rescans the local folders once the copy step is done.
        /// </summary>
        public void OnPreCompleted(string[] copiedFullDirs)
        {
            MainForm.sLocalScanner.ScanLocalDirs();
        }

        /// <summary>
        /// When the scan asks for a list refresh, this page reloads with the same search words and
        /// page number.
        /// </summary>
        public void OnScanEnd(bool refreshLocalList)
        {
            if (refreshLocalList)
            {
                LoadAddonsFromWeb(mLastSearchWords);
            }
        }

        public void onMin() { }
        public void onMax() { }

        /// <summary>
        /// Result of a local update check for one folder: only main-thread calls with a DirInfo are
        /// handled. 1 shows "更新", -1 "异常" and any other value "最新"; the status is shown but not
        /// recorded in mDownloadingAddonList.
        /// </summary>
        public void OnChecked(object o, int hasUpdate, bool mainThread)
        {
            if (!mainThread)
            {
                return;
            }
            if (!(o is DirInfo))
            {
                return;
            }
            DirInfo dirInfo = (DirInfo)o;
            string status = null;
            switch (hasUpdate)
            {
                case 1:
                    status = "更新";
                    break;
                case -1:
                    status = "异常";
                    break;
                default:
                    status = "最新";
                    break;
            }
            lock (mLoadedAddonList)
            {
                if (mGrid.Rows.Count == 0)
                {
                    return;
                }
                // Loops over grid rows and reads the list at the same index.
                for (int i = 0; i < mGrid.Rows.Count; i++)
                {
                    if (mLoadedAddonList[i].webname.Equals(dirInfo.webname))
                    {
                        mGrid.Rows[i].Cells["OLActionButtonColumn"].Value = status;
                        break;
                    }
                }
            }
        }

        public int GetNotifyLevel()
        {
            return 1;
        }
    }
}
