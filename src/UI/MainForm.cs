/*
 * Runs the main window of an addon updater. The constructor loads the saved theme and builds the
 * designer controls. It then creates the shared scanner, update-check cache and downloader, plus
 * six showers that fill the tabs. Tab changes, minimize, restore and exit are passed to every
 * shower in allShowers. Update-check results come back through OnChecked and go to the scanner and
 * the two list showers. The game folder lives in static sWowPath and is saved under "wow_path";
 * every time it is set, the local list is re-initialized. The theme is saved as "theme_number" but
 * only read into the static colors at startup.
 */
using CCWin;
using CCWin.SkinControl;
using MetroFramework;
using MetroFramework.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HtmlAgilityPack;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using TelsaLix.CustomView;
using TelsaLix.httpUtil;
using TelsaLix.Local;
using TelsaLix.Model;
using TelsaLix.util;
using TelsaLix.zipUntil;
using TelsaLix;
using TelsaLix.Properties;
using System.Diagnostics;

namespace TelsaLix.UI
{
    public partial class MainForm : CCWin.CCSkinMain, IGetPath, IAfterChecked
    {
        /// <summary>
        /// Mirrors TabControl.SelectedIndex for other classes. It is updated on every index change,
        /// including the ones whose shower notification is suppressed.
        /// </summary>
        public static int STabSelectIndex= 0;
        public static AddonSelfCache sAddonSelfCheckCache = new AddonSelfCache();
        private CategoryListShower mCategoryListShower;
        private OnLineAddonListShower mAddonListShower;
        private MainAppInfoShower mMainAppShower;
        private LocalListShower mLocalListShower;
        private AboutMeShower mAboutMeShower;

        private ThirdSourceShower mThirdAddonShower;

        /// <summary>
        /// Set by GotoTabRemoteAndQeuery just before it switches tabs, so
        /// TabControl_SelectedIndexChanged skips OnTabSelected for that one switch. The method runs
        /// its own search instead.
        /// </summary>
        private volatile bool mTabSelectChangeIgnore = false;


        /// <summary>
        /// The five TAB_INDEX values follow the order the pages are added to TabControl in
        /// InitializeComponent: main, local, online, third, about. Reordering the pages means
        /// changing these too.
        /// </summary>
        public static readonly int TAB_INDEX_MAIN = 0;
        public static readonly int TAB_INDEX_LOCAL = 1;
        public static readonly int TAB_INDEX_REMOTE = 2;
        public static readonly int TAB_INDEX_THIRD = 3;
        public static readonly int TAB_INDEX_ABOUTME = 4;

        /// <summary>
        /// Both values are written from three places: the constructor (from config),
        /// settingPicture_Click, and OnWowPathGetEach. Readers such as GetLocalAddonsDir assume
        /// they reflect the latest choice.
        /// </summary>
        public static string sWowPath { get; set; }
        public static bool sIsHasWowPath { get; set; }
        public static LocalCheckUpdateCache sCheckUpdater;

        public static ContextMenuStrip LocalRevertMenuStrip { get; set; }


        /// <summary>
        /// Makes the tray balloon appear only on the first minimize of each run.
        /// </summary>
        private bool mHasShowMinToast = false;


        public static LocalScanner sLocalScanner
        {
            get; set;
        }

        public static DownloadZipStepBase Downloader { get; set; }

       public static  bool SIsWebLoading { get; set; }

        private void Tester()
        {
            string assemblyVersion = "程序集版本：" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string fileVersion = "文件版本：" + Application.ProductVersion;
            ALog.D(assemblyVersion);
            ALog.D(fileVersion);
        }

        /// <summary>
        /// Holds the receivers of app-wide events. It is filled in the constructor after the
        /// showers exist, so it is empty while InitializeComponent and InitTheme run.
        /// </summary>
        private List<IShower> allShowers = new List<IShower>();

        public MainForm()
        {
            // Must run before InitializeComponent and InitTheme, because those read MAIN_COLOR and
            // the related static colors that LoadTheme sets.
            LoadTheme();
            // Raises the number of concurrent HTTP connections allowed per host to 30, so parallel
            // downloads and image loads are not queued behind the default limit.
            ServicePointManager.DefaultConnectionLimit = 30;
            
            string localVersion = XmlConfig.XML().Read("SavedVersion");
            string clientVersion = TelsaLix.util.Version.ClientVersionStr;
            // The current client version is saved under "SavedVersion" right after the previous
            // value is read, so the next launch sees this run's version.
            XmlConfig.XML().Write(clientVersion, "SavedVersion");
            //创建姐们缓存地址
            string tempRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\AddonsUpdater";
            // Creates the per-user cache root under LocalApplicationData if it is missing.
            // CreateDirectory does nothing when the folder already exists.
            if (!System.IO.Directory.Exists(tempRoot))
            {
                System.IO.Directory.CreateDirectory(tempRoot);
            }
          
           

            InitializeComponent();
            // Has to follow InitializeComponent, because the revert strip takes
            // LocalFirstRevertItem and LocalSecondRevertItem, which exist only after the designer
            // code has run.
            GetLocalRevertMenuStrip();
            sWowPath = XmlConfig.Get().Read("wow_path", "");

            wowPath.Text = sWowPath;
           
            InitTheme();
          
            InitThanksLabel();

            this.DebugCheckUpdateBtn.Visible = false;
            this.TestBtn.Visible = false;
            if (!DesignMode)
            {
                // The header color is set at runtime from the loaded theme, replacing the
                // designer's color. The DesignMode check keeps the designer preview on its stored
                // style.
                this.AddonGrid.ColumnHeadersDefaultCellStyle.BackColor = MAIN_COLOR;
            }

            if (!DesignMode)
            {
                this.LocalAddonGrid.ColumnHeadersDefaultCellStyle.BackColor = MAIN_COLOR;
            }

            SIsWebLoading = false;
            sLocalScanner = new LocalScanner();
            // The form passes itself as the IAfterChecked target, so finished checks come back
            // through OnChecked. The local grid is handed over as the control to invoke on.
            sCheckUpdater = new LocalCheckUpdateCache(GetLocalListGrid(), this);
            Downloader = new DownloadSerialImp();
            mCategoryListShower = new CategoryListShower(this.FirstCategoryBox, this.SecondCategoryBox, this.ImageListCategory);
            mLocalListShower = new LocalListShower(this);
            // The online list shower gets the local list shower, and the category shower is
            // registered to hear web-loading changes. These showers are therefore linked to each
            // other, not only to the form.
            mAddonListShower = new OnLineAddonListShower(this, mLocalListShower);
            mAddonListShower.SetOnWebLoadingChange(mCategoryListShower);
            mMainAppShower = new MainAppInfoShower(this);
            mAboutMeShower = new AboutMeShower(this);
            mThirdAddonShower = new ThirdSourceShower(this);

            allShowers.Add(mAddonListShower);
            allShowers.Add(mCategoryListShower);
            allShowers.Add(mMainAppShower);
            allShowers.Add(mLocalListShower);
            allShowers.Add(mAboutMeShower);
            allShowers.Add(mThirdAddonShower);


            // The finder runs only when the stored path is empty and not recognized as a game
            // folder. Any non-empty stored value takes the else branch and starts the local list
            // at once.
            if (!Utils.IsWowPath(sWowPath) && sWowPath == "")
            {
                sIsHasWowPath = false;
                WowPathFinder finder = new WowPathFinder();
                finder.StartFinder(this);
            }
            else
            {
                sIsHasWowPath = true;
                // Checks answered from the cache report back at once, invoked on the local grid,
                // so the form's window handle and the grid's are made before the list starts.
                CreateHandle();
                IntPtr gridHandle = GetLocalListGrid().Handle;
                mLocalListShower.Init();
            }

            // Every shower learns the starting tab here. Because InitTheme selected TAB_INDEX_MAIN
            // earlier, that is index 0.
            foreach (IShower shower in allShowers)
            {
                shower.OnAppStarted(TabControl.SelectedIndex);
            }

              // User painting, painting only in WM_PAINT, and double buffering together reduce
              // flicker when the skinned form redraws.
              SetStyle(ControlStyles.UserPaint, true);

          SetStyle( ControlStyles.AllPaintingInWmPaint, true); 

        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		
        }

       

        private void settingPicture_Click(object sender, EventArgs e)
        {

            // The dialog opens at the last saved game path when there is one. On OK, the new path
            // replaces the label, the config entry and the static fields, and the local list is
            // rebuilt. Cancel changes nothing.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            string lastPath = XmlConfig.Get().Read("wow_path", "");
            if (lastPath != null && lastPath.Length > 0)
            {
                folderBrowserDialog.SelectedPath = lastPath;
            }

            folderBrowserDialog.Description = "请选择文件路径";
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string NewPath = folderBrowserDialog.SelectedPath;
                this.wowPath.Text = NewPath;
                XmlConfig.XML().Write(NewPath, "wow_path");

                sWowPath = NewPath;
                sIsHasWowPath = true;
                mLocalListShower.Init();

            }

        }


        public void OnWowPathGetSucess(string[] paths)
        {

        }

        public void OnWowPathGetFailed()
        {
            // The finder found no folder. The label tells the user to pick one, and sIsHasWowPath
            // stays false.
            this.wowPath.Text = "找不到WOW目录，请自行设置";

        }

        /// <summary>
        /// Called once for each folder the finder reports. Each call overwrites the label, the
        /// config and sWowPath and re-inits the local list, so when several are found the last one
        /// reported is kept.
        /// </summary>
        public void OnWowPathGetEach(string path)
        {
            wowPath.Text = path;
            XmlConfig.XML().Write(path, "wow_path");

            sWowPath = path;
            sIsHasWowPath = true;

            mLocalListShower.Init();
        }



        private void TestBtn_Click(object sender, EventArgs e)
        {
            ALog.D(HttpUtilWrapper.GetWithCookiesBetter("https://repo.example/updater/git"));
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Recorded before the ignore check, so STabSelectIndex stays correct even for a
            // suppressed switch.
            STabSelectIndex = TabControl.SelectedIndex;

            // The flag is cleared only inside this handler. It therefore stays set until the next
            // actual index change.
            if (mTabSelectChangeIgnore)
            {
                mTabSelectChangeIgnore = false;
                return;
            }
            foreach (IShower shower in allShowers)
            {
                shower.OnTabSelected(TabControl.SelectedIndex);
            }

        }

        public static string GetLocalBackupsDir()
        {
            // Builds the backup path under the game folder without checking that the folder
            // exists. Callers such as LocalBackUpBtn_Click pass it on unchanged.
            return MainForm.sWowPath + "\\AddonUpdaterTemp\\AU备份";
        }

        public static string GetLocalAddonsDir()
        {
            // Returns null when the game folder itself is missing. The other paths create the
            // AddOns folder when needed, so callers get a path that exists. Example: with sWowPath
            // "C:\WoW" and only "C:\WoW\interface" on disk, the result is
            // "C:\WoW\interface\AddOns", which is created if missing.
            string baseWowPath = MainForm.sWowPath;
            if (!System.IO.Directory.Exists(baseWowPath))
            {
                return null;
            }

            bool upperInterfaceExists = System.IO.Directory.Exists(baseWowPath + "\\Interface");
            bool lowerInterfaceExists = System.IO.Directory.Exists(baseWowPath + "\\interface");
            string ret = null;
            if (!upperInterfaceExists && !lowerInterfaceExists)
            {
                //如果都不存在就创建吧
                ret = baseWowPath + "\\Interface\\AddOns";
                System.IO.Directory.CreateDirectory(ret);
                return ret;
            }
            //从这里开始，2个之中至少存在一个。
            ret = upperInterfaceExists ? baseWowPath + "\\Interface" : baseWowPath + "\\interface";
            //然后检测addons并替换为Addons
            String[] addonDirs = System.IO.Directory.GetDirectories(ret);
            if (addonDirs != null)
            {
                foreach (string dir in addonDirs)
                {
                    if (dir.ToLower().Equals("addons"))
                    {
                        return ret + "\\" + dir ;
                    }
                }
            }

            // Directory.CreateDirectory does nothing for a folder that already exists, so this
            // covers both the new and the existing case.
            ret += "\\AddOns";
 
            System.IO.Directory.CreateDirectory(ret);
            return ret;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window close button never closes the form: it cancels the close and minimizes
            // instead. The SizeChanged handler then moves the app to the tray. Exiting goes
            // through the tray menu's exit item.
            this.WindowState = FormWindowState.Minimized;
            e.Cancel = true;
        
        }

        private void OpenLocalAddonBtn_Click(object sender, EventArgs e)
        {

            System.Diagnostics.Process.Start("explorer.exe", "\"" + MainForm.GetLocalAddonsDir() + "\"");
        }

        private void LocalBackUpBtn_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("explorer.exe", "\"" + MainForm.GetLocalBackupsDir() + "\"");
        }

        private void LocalReloadBtn_Click(object sender, EventArgs e)
        {

            // A reload during an update check is refused. The notice is anchored to Download1Btn,
            // shifted 50 pixels up, and stays for 2000 ms.
            if (LocalCheckUpdateCache.IsChecking())
            {
                
                MyMouseTooltip.ShowTooltip(this.GetDownload1Btn(),this.GetToolTip(), "本地列表正在检查，请稍等！", 0, -50, 2000);
                return;
            }
            // Rescans the AddOns folders, then notifies the scanner's listeners with true, so the
            // grids are rebuilt from the fresh scan.
            sLocalScanner.ScanLocalDirs();
            sLocalScanner.NotifyScannerListeners(true);
        }



        /// <summary>
        /// 当初始化完成或者当前dir列表有变动的时候，就询问检查对应的更新情况
        /// </summary>
        public void OnChecked(object obj, int hasUpdate,bool mainThread)
        {
            // Only DirInfo results are handled; any other object is ignored. The scanner is
            // updated first so that its state is current when the two showers react.
            if (obj is DirInfo)
            {
                DirInfo dir = (DirInfo)obj;
                //交托原有的更新
                sLocalScanner.OnChecked(obj,hasUpdate,mainThread); 
                // Each shower call has its own try/catch, so an error in the online list still
                // lets the local list update. Exceptions from the scanner call above are not
                // caught here.
                try
                {
                    mAddonListShower.OnChecked(dir,hasUpdate, mainThread); //2
                }
                catch(Exception e)
                {
                  
                    ALog.E("2onChecked " + e);
                }
                //然后具体去看是不是大家指定的本地的obj
                try
                {
                    mLocalListShower.OnChecked(dir,hasUpdate,mainThread); //1
                }
                catch(Exception e)
                {

                    ALog.E("1onChecked " + e);
                }
            }
        }

        private void ModifyWTFBtn_Click(object sender, EventArgs e)
        {
            MyMouseTooltip.ShowTooltip(this.ModifyWTFBtn,this.GetToolTip(), "目前有一些问题，即将修改完成。", 3000 );
        }

        private void BasePackageBtn_Click(object sender, EventArgs e)
        {
            RightFormControl.StaticShowRecommend(this);
        }
        private void MainForm_Move(object sender, EventArgs e)
        {
            // Keeps the side window placed relative to the main form whenever the form moves.
            RightFormControl.MoveByMain(this);
        }

        private void BasePackagePic_Click(object sender, EventArgs e)
        {
            // Shows the name of the base package in use for five seconds when its icon is clicked.
            MyMouseTooltip.ShowTooltip(this.BasePackagePic, this.GetToolTip(), "您正在使用基础插件包为《" + BasePackage.BasePackageName + "》，作者可能进行了部分改动，更新需谨慎。", 5000);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.AppNotifyIcon.Text = "AU插件更新器";
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            if(this.WindowState == FormWindowState.Minimized)
            {
                // Hiding the taskbar button leaves the tray icon as the only way back.
                // AppNotifyIcon_MouseDoubleClick checks for this same state when restoring.
                this.ShowInTaskbar = false;
               
                if (!mHasShowMinToast)
                {
                    mHasShowMinToast = true;
                    this.AppNotifyIcon.ShowBalloonTip(5000, "提示信息", "窗体已最小化至托盘,可双击再次显示", ToolTipIcon.Info);
                }

                // Showers are told on every minimize, not just the first one, so they can pause
                // their work while the window is hidden.
                foreach (IShower shower in allShowers)
                {
                    shower.onMin();
                }
            }
        }

        private void AppNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Restoring undoes what SizeChanged did on minimize: normal state, taskbar button, and
            // onMax for every shower. The hidden taskbar button marks the tray too: under Mono the
            // window recreated by ShowInTaskbar reads Normal while it stays iconified.
            if (this.WindowState == FormWindowState.Minimized || !this.ShowInTaskbar)
            {
                this.WindowState = FormWindowState.Normal;
                this.Activate();
                this.ShowInTaskbar = true;
              
                foreach (IShower shower in allShowers)
                {
                    shower.onMax();
                }
            }
        }

        private void ShowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the double-click restore. The null event args are fine because that handler
            // never reads its MouseEventArgs.
            AppNotifyIcon_MouseDoubleClick(sender, null);

        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every shower gets OnAppClosed before the tray icon and the form are disposed.
            foreach (IShower shower in allShowers)
            {
                shower.OnAppClosed();
            }
            // Mono's NotifyIcon does not join this.components, so the form's Dispose leaves the tray
            // icon to its finalizer, which at exit crashed the process or kept it running.
            this.AppNotifyIcon.Dispose();
            this.Dispose();
            this.Close();

        }


        private static void BackupFunc()
        {
           
            string localDir = MainForm.GetLocalAddonsDir();
            // Builds a timestamp from year, month, day, hour, minute and second joined by dashes,
            // with no zero padding, so a single-digit month gives a one-digit part.
            string fileName = DateTime.Now.Year.ToString() + "-"
                + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString()
                + "-" + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString()
                + "-" + DateTime.Now.Second.ToString();
            string zipFileName = "AddonBackup-" + fileName + ".zip";
      
            // The zip is written to the game folder, outside the AddOns folder it holds, at
            // compression level 9. Nothing runs when the folder is null or compression fails.
            if(localDir != null && ZipUntils.CompressFile(localDir,MainForm.sWowPath + "\\" + zipFileName ,9,false))
            {
                // The prompt appears only after a successful zip. OK deletes every subfolder of
                // the AddOns folder recursively; files directly inside it are left.
                if(MessageBox.Show("备份完毕是否删除旧的插件?", "取消", MessageBoxButtons.OKCancel , MessageBoxIcon.Question)== DialogResult.OK)
                {
                    //删除所有的文件
                    foreach(string dir in Directory.GetDirectories(localDir))
                    {
                        Directory.Delete(dir, true);
                    }
                    MessageBox.Show("操作成功!");


                }
           
            }
        }

        public void GotoTabRemoteAndQeuery(string words)
        {
            // The flag must be set before SelectedIndex changes, so the tab handler skips the
            // showers' OnTabSelected and only the explicit SearchWords call runs the query.
            mTabSelectChangeIgnore = true;
            TabControl.SelectedIndex = TAB_INDEX_REMOTE;
            SearchBox.Text = words;
            mAddonListShower.SearchWords(words);
        }

        //主题切换 0浅蓝 1深蓝 2温柔红 3墨色
        public static Color MAIN_COLOR_FOR_TXT { get; set; }

        public static Color MAIN_COLOR { get; set; }
        public static Color MAIN_COLOR_FOR_TXT_WARNNING { get; set; }
        /// <summary>
        /// The theme index is the sixth character of the button name. For example,
        /// "Theme2Btn".Substring(5, 1) is "2", which is saved as "theme_number". Colors are not
        /// changed now; LoadTheme reads the saved value at the next start.
        /// </summary>
        public static void ChangeTheme(string themeBtnName)
        {
            int themeNumber = int.Parse(themeBtnName.Substring(5, 1));
            XmlConfig.XML().Write(themeNumber + "", "theme_number");
            MessageBox.Show("下次重启即可生效。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        public static void LoadTheme()
        {
            // The default is 1 when nothing is saved. The value indexes four-element arrays, so 0
            // to 3 are the accepted values and anything else throws IndexOutOfRangeException. For
            // example, 2 gives a main color of (219, 90, 107) and a warning color of Black.
            int themeNumber = XmlConfig.Get().Read("theme_number",1);
            MAIN_COLOR = new Color[] { Color.FromArgb(35, 179, 171), Color.FromArgb(22, 133, 169), Color.FromArgb(219, 90, 107), Color.FromArgb(80, 97, 109) }[themeNumber];
            MAIN_COLOR_FOR_TXT_WARNNING = new Color[] {Color.Crimson, Color.OrangeRed, Color.Black, Color.OrangeRed }[themeNumber];
            switch (themeNumber)
            {
                case 0:
                    MAIN_COLOR_FOR_TXT = Color.WhiteSmoke;
                    break;
                case 1:
                    MAIN_COLOR_FOR_TXT = Color.LightGray;
                    break;
                case 2:
                    MAIN_COLOR_FOR_TXT = Color.WhiteSmoke;
                    break;
                case 3:
                    MAIN_COLOR_FOR_TXT = Color.WhiteSmoke;
                    break;
            }
        }

        public static void InitMetroThemeTabControl(MetroFramework.Controls.MetroTabControl tabControl)
        {
            // Uses the same 0 to 3 mapping as LoadTheme. Any other value leaves the tab control's
            // Style untouched.
            int themeNumber = XmlConfig.Get().Read("theme_number", 1);
            switch (themeNumber)
            {
                case 1:
                    tabControl.Style = MetroColorStyle.Blue;
                    break;
                case 2:
                    tabControl.Style = MetroColorStyle.Red;
                    break;
                case 3:
                    tabControl.Style = MetroColorStyle.Black;
                    break;
                case 0:
                    tabControl.Style = MetroColorStyle.Green;
                    break;
            }

        }



        private void InitTheme()
        {
            InitMetroThemeTabControl(LocalTitleSelectTab);
        
            // Selecting TAB_INDEX_MAIN here happens before allShowers is filled, so any tab-change
            // event it raises reaches no shower.
            BackColor = MAIN_COLOR;
            TabControl.SelectedIndex = TAB_INDEX_MAIN;
            int themeNumber = XmlConfig.Get().Read("theme_number", 1);
            switch(themeNumber)
            {
                case 1:
                    this.Back = ResourcePackagerDynamic.ResDynamic.GetImage("Back_blue1");
                    break;
                case 2:
                    this.Back = ResourcePackagerDynamic.ResDynamic.GetImage("Back_hot1");
                    break;
                case 3:
                    this.Back = ResourcePackagerDynamic.ResDynamic.GetImage("Back_gray1");
                    break;
                case 0:
                    this.Back = ResourcePackagerDynamic.ResDynamic.GetImage("Back_green1");
                    break;
            }
         
            // Setting Checked does not save a theme or show a message, because the theme handlers
            // are wired to Click, not CheckedChanged.
            Theme0Btn.Checked = themeNumber == 0;
            Theme1Btn.Checked = themeNumber == 1;
            Theme2Btn.Checked = themeNumber == 2;
            Theme3Btn.Checked = themeNumber == 3;
            HowToUseLink.VisitedLinkColor = Color.Black;
            HowToUseLink.LinkColor = Color.Black;
            NgaLinkLabel.VisitedLinkColor = Color.Black;
            NgaLinkLabel.LinkColor = Color.Black;
            this.LocalAllRadioBtn.ForeColor = MAIN_COLOR;
            this.LocalHasUpdateRaidoBtn.ForeColor = MAIN_COLOR;
            this.LocalSmartIgnoreBtn.ForeColor = MAIN_COLOR;
            this.LocalSmartIgnoreUpdBtn.ForeColor = MAIN_COLOR;
            this.ClientVersionLabel.ForeColor = MAIN_COLOR_FOR_TXT;
            this.NeedUpdateLabel.ForeColor = MAIN_COLOR_FOR_TXT_WARNNING;
            this.wowPath.ForeColor = MAIN_COLOR;
            InitThemeButton(LocalBackUpBtn);
            InitThemeButton(LocalReloadBtn);
            InitThemeButton(OpenLocalAddonBtn);
            InitNormalButton(Download1Btn);
            InitNormalButton(Download2Btn);
            InitNormalButton(ModifyWTFBtn);
            InitNormalButton(BasePackageBtn);
            InitThemeButton(ThirdSourceReloadBtn);
            InitThemeButton(ThirdDefaultPackageRBtn);

        }
        /// <summary>
        /// Runs on Click. It saves the theme taken from the sender's name, then sets all four radio
        /// states explicitly so exactly one stays checked.
        /// </summary>
        private void Theme0Btn_CheckedChanged(object sender, EventArgs e)
        {
            ChangeTheme((sender as RadioButton).Name);
            Theme0Btn.Checked = true;
            Theme1Btn.Checked = false;
            Theme2Btn.Checked = false;
            Theme3Btn.Checked = false;
        }

        private void Theme1Btn_CheckedChanged(object sender, EventArgs e)
        {
            ChangeTheme((sender as RadioButton).Name);
            Theme0Btn.Checked = false;
            Theme1Btn.Checked = true;
            Theme2Btn.Checked = false;
            Theme3Btn.Checked = false;
        }

        private void Theme2Btn_CheckedChanged(object sender, EventArgs e)
        {
            ChangeTheme((sender as RadioButton).Name);
            Theme0Btn.Checked = false;
            Theme1Btn.Checked = false;
            Theme2Btn.Checked = true;
            Theme3Btn.Checked = false;
        }

        private void Theme3Btn_CheckedChanged(object sender, EventArgs e)
        {
            ChangeTheme((sender as RadioButton).Name);
            Theme0Btn.Checked = false;
            Theme1Btn.Checked = false;
            Theme2Btn.Checked = false;
            Theme3Btn.Checked = true;
        }

        public static void InitThemeButton(Button button,bool setforeColor=false)
        {
            
            button.FlatStyle = FlatStyle.Flat;
            // Control.SetStyle is protected, so it is reached through reflection. It turns off
            // ControlStyles.Selectable, which stops the button from taking focus.
            button.GetType().GetMethod("SetStyle",
               System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic |
                  System.Reflection.BindingFlags.InvokeMethod)
                  .Invoke(button,
                  System.Reflection.BindingFlags.Instance |
                  System.Reflection.BindingFlags.NonPublic |
                  System.Reflection.BindingFlags.InvokeMethod,
                  null,
                  new object[] { ControlStyles.Selectable, false },
                  System.Windows.Forms.Application.CurrentCulture
            );
            if (setforeColor)
            {
                button.ForeColor = MAIN_COLOR;
            }
            // The border always takes MAIN_COLOR. The text color changes only when setforeColor is
            // true; by default it is left as is.
            button.FlatAppearance.BorderColor = MAIN_COLOR;
        }

        public static void InitNormalButton(Button button)
        {

            // Same reflection as InitThemeButton, but it leaves the border and text colors alone,
            // so these buttons keep their designer colors.
            button.FlatStyle = FlatStyle.Flat;
            button.GetType().GetMethod("SetStyle",
               System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic |
                  System.Reflection.BindingFlags.InvokeMethod)
                  .Invoke(button,
                  System.Reflection.BindingFlags.Instance |
                  System.Reflection.BindingFlags.NonPublic |
                  System.Reflection.BindingFlags.InvokeMethod,
                  null,
                  new object[] { ControlStyles.Selectable, false },
                  System.Windows.Forms.Application.CurrentCulture
            );
        }

        public MetroGrid GetAddonGrid()
        {
            return this.AddonGrid;
        }

        public SkinTabPage GetThirdTab()
        {
            return this.ThirdTabPage;
        }

        public PictureBox GetBasePackagePic()
        {
            return this.BasePackagePic;
        }

        public ContextMenuStrip GetLocalRightMouseMenuStrip()
        {
            return this.LocalRightMouseMenuStrip;
        }

        private void ThirdSourceReloadBtn_Click(object sender, EventArgs e)
        {
            mThirdAddonShower.Reload();
        }

        private ContextMenuStrip GetLocalRevertMenuStrip()
        {
            // The strip is static and created once, by the first form, and its container is that
            // form's components. Later calls return the same instance.
            if (LocalRevertMenuStrip==null)
            {
                LocalRevertMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
                LocalRevertMenuStrip.SuspendLayout();
                // 
                // LocalRightMouseMenuStrip
                // 
                LocalRevertMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LocalFirstRevertItem,
            this.LocalSecondRevertItem});
                LocalRevertMenuStrip.Name = "LocalRightMouseMenuStrip";
                LocalRevertMenuStrip.Size = new System.Drawing.Size(90, 48);
                LocalRevertMenuStrip.ResumeLayout(false);
            }
            return LocalRevertMenuStrip;
        }

        public ContextMenuStrip GetRemoteMenuStrip()
        {
            return this.RemoteMenuStrip;
        }

        public Label GetLocalTipLable()
        {
            return LocalTipLabel;
        }

        public PictureBox GetRandomMainPicture()
        {
         
            return RandomMainPicture;
        }

        public Label GetSoftReleaseLabel()
        {
            return this.SoftReleaseLabel;
        }

        public MetroGrid GetLocalListGrid()
        {
            return this.LocalAddonGrid;
        }

        public Label GetFAQLabel()
        {
            return this.FAQLabel;
        }

        public MetroPanel GetAddonPagePanel()
        {
            return this.AddonPagePanel;
        }

        public MetroScrollBar GetOnLineScrollbar()
        {
            return this.GridScrollbar;
        }

        public MetroScrollBar GetLocalScrollbar()
        {
            return this.LocalScrollBar;
        }

        public CategoryListShower GetCategoryShower()
        {
            return this.mCategoryListShower;
        }

        public MetroTextBox GetSearchBox()
        {
            return this.SearchBox;
        }

        public SkinTabPage GetAddonTabPage()
        {
            return this.OnelineTabPage;
        }

        public MetroLabel GetSearchErrLabel()
        {
            return this.SearchErrorLabel;
        }

        public RadioButton[] GetLocalRadioBtns()
        {
            // The order is fixed: "all" and "has update" from the normal page, then the same pair
            // from the smart-ignore page. Callers that index this array depend on that order.
            return new RadioButton[]
            {
                this.LocalAllRadioBtn,
                this.LocalHasUpdateRaidoBtn,
                this.LocalSmartIgnoreBtn,
                this.LocalSmartIgnoreUpdBtn
            };
        }

        public MetroTabControl GetLocalTitleTab()
        {
        
         
            return this.LocalTitleSelectTab;
        }

        public LinkLabel GetHelpLabel()
        {
            return this.HowToUseLink;
        }

        public LinkLabel GetNGABtn()
        {
            return this.NgaLinkLabel;
        }

        public Button GetDownload1Btn()
        {
            return this.Download1Btn;
        }

        public Button GetDownload2Btn()
        {
            return this.Download2Btn;
        }

        public SkinTabControl GetTableControl()
        {
            return this.TabControl;
        }

        public SkinLabel GetVersionLabel()
        {
            return this.ClientVersionLabel;
        }

        public SkinLabel GetHasVersionUpdateLabel()
        {
            return this.NeedUpdateLabel;
        }

        public Button GetCheckUpdateBtn()
        {
            return this.DebugCheckUpdateBtn;
        }

        public SkinToolTip GetToolTip()
        {
            return this.SkinToolTipMain;
        }

        public PictureBox GetFirstAuthorPic()
        {
            return this.FirstAuthorPic;
        }

        public PictureBox GetSecondAuthorPic()
        {
            return this.SecondAuthorPic;
        }

        public SkinChatRichTextBox GetThanksTxt()
        {
            return this.ThanksRichBox;
        }

  
        //感谢墙
        private void InitThanksLabel()
        {
            // The thanks text is fixed at construction; nothing here loads it from elsewhere.
            this.ThanksRichBox.Text = "晨风-示例服务器，小明，Player01，夜雨-测试服，阿木，StarFox，青柠，云端行者，路人甲，Sample_User";
        }
    }
}
