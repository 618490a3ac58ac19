using TelsaLix.CustomView;

namespace TelsaLix.UI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            this.TabControl = new CCWin.SkinControl.SkinTabControl();
            this.mainTabPage = new CCWin.SkinControl.SkinTabPage();
            this.skinPanel3 = new CCWin.SkinControl.SkinPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.NgaLinkLabel = new System.Windows.Forms.LinkLabel();
            this.HowToUseLink = new System.Windows.Forms.LinkLabel();
            this.Download2Btn = new System.Windows.Forms.Button();
            this.Download1Btn = new System.Windows.Forms.Button();
            this.SoftReleaseLabel = new System.Windows.Forms.Label();
            this.RandomMainPicture = new System.Windows.Forms.PictureBox();
            this.skinPanel2 = new CCWin.SkinControl.SkinPanel();
            this.Theme1Btn = new System.Windows.Forms.RadioButton();
            this.Theme0Btn = new System.Windows.Forms.RadioButton();
            this.Theme2Btn = new System.Windows.Forms.RadioButton();
            this.Theme3Btn = new System.Windows.Forms.RadioButton();
            this.wowPath = new CCWin.SkinControl.SkinLabel();
            this.settingPicture = new System.Windows.Forms.PictureBox();
            this.skinPanel4 = new CCWin.SkinControl.SkinPanel();
            this.BasePackageBtn = new System.Windows.Forms.Button();
            this.ModifyWTFBtn = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.FAQLabel = new System.Windows.Forms.Label();
            this.DebugCheckUpdateBtn = new MetroFramework.Controls.MetroButton();
            this.TestBtn = new CCWin.SkinControl.SkinButton();
            this.LocalTabPage = new CCWin.SkinControl.SkinTabPage();
            this.BasePackagePic = new System.Windows.Forms.PictureBox();
            this.LocalTitleSelectTab = new MetroFramework.Controls.MetroTabControl();
            this.LocalSelectTitleNormalPage = new MetroFramework.Controls.MetroTabPage();
            this.LocalAllRadioBtn = new System.Windows.Forms.RadioButton();
            this.LocalHasUpdateRaidoBtn = new System.Windows.Forms.RadioButton();
            this.LocalSelectTitleSmartIgnorePage = new MetroFramework.Controls.MetroTabPage();
            this.LocalSmartIgnoreUpdBtn = new System.Windows.Forms.RadioButton();
            this.LocalSmartIgnoreBtn = new System.Windows.Forms.RadioButton();
            this.LocalBackUpBtn = new System.Windows.Forms.Button();
            this.LocalTipLabel = new System.Windows.Forms.Label();
            this.OpenLocalAddonBtn = new System.Windows.Forms.Button();
            this.LocalReloadBtn = new System.Windows.Forms.Button();
            this.LocalScrollBar = new MetroFramework.Controls.MetroScrollBar();
            this.LocalAddonGrid = new MetroFramework.Controls.MetroGrid();
            this.LocalAddonnameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalMyTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalAuthorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalNoteColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalBtnColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.LocalExpandsImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.OnelineTabPage = new CCWin.SkinControl.SkinTabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.SearchErrorLabel = new MetroFramework.Controls.MetroLabel();
            this.GridScrollbar = new MetroFramework.Controls.MetroScrollBar();
            this.AddonPagePanel = new MetroFramework.Controls.MetroPanel();
            this.AddonGrid = new MetroFramework.Controls.MetroGrid();
            this.OLSrcImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.OLAddonnameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OLInfoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OLDescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OLActionButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.OLDownloadColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OnlineExpandsColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.SearchBox = new MetroFramework.Controls.MetroTextBox();
            this.SecondCategoryBox = new ImgComboBox();
            this.FirstCategoryBox = new ImgComboBox();
            this.ThirdTabPage = new CCWin.SkinControl.SkinTabPage();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.ThirdDefaultPackageRBtn = new System.Windows.Forms.Button();
            this.metroGrid1 = new MetroFramework.Controls.MetroGrid();
            this.ThirdSourceGridIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.ThirdSourceGridNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ThirdSourceGridLastCommitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ThirdSourceGridDescpColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ThirdSourceGridBtnColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ThirdSourceReloadBtn = new System.Windows.Forms.Button();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.AboutTabPage = new CCWin.SkinControl.SkinTabPage();
            this.ThanksWallPic = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ThanksRichBox = new CCWin.SkinControl.SkinChatRichTextBox();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.DonatePic = new System.Windows.Forms.PictureBox();
            this.AuthorDescLabel = new System.Windows.Forms.Label();
            this.SecondAuthorLabel = new System.Windows.Forms.Label();
            this.SecondAuthorPic = new System.Windows.Forms.PictureBox();
            this.FirstAuthorLabel = new System.Windows.Forms.Label();
            this.FirstAuthorPic = new System.Windows.Forms.PictureBox();
            this.ClientVersionLabel = new CCWin.SkinControl.SkinLabel();
            this.ImageListCategory = new System.Windows.Forms.ImageList(this.components);
            this.AppNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.AppContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ShowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SkinToolTipMain = new CCWin.SkinToolTip(this.components);
            this.NeedUpdateLabel = new CCWin.SkinControl.SkinLabel();
            this.LocalRightMouseMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.LocalRightMouseDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LocalRightMouseWebBrowserItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LocalRightMouseRevertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LocalFirstRevertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LocalSecondRevertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoteMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RemoteFirstMenuStripItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewProgressColumn1 = new TelsaLix.UI.DataGridViewProgress.DataGridViewProgressColumn();
            this.TabControl.SuspendLayout();
            this.mainTabPage.SuspendLayout();
            this.skinPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RandomMainPicture)).BeginInit();
            this.skinPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingPicture)).BeginInit();
            this.skinPanel4.SuspendLayout();
            this.skinPanel1.SuspendLayout();
            this.LocalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BasePackagePic)).BeginInit();
            this.LocalTitleSelectTab.SuspendLayout();
            this.LocalSelectTitleNormalPage.SuspendLayout();
            this.LocalSelectTitleSmartIgnorePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocalAddonGrid)).BeginInit();
            this.OnelineTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddonGrid)).BeginInit();
            this.ThirdTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.metroGrid1)).BeginInit();
            this.AboutTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThanksWallPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DonatePic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondAuthorPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstAuthorPic)).BeginInit();
            this.AppContextMenuStrip.SuspendLayout();
            this.LocalRightMouseMenuStrip.SuspendLayout();
            this.RemoteMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.TabControl.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.TabControl.Controls.Add(this.mainTabPage);
            this.TabControl.Controls.Add(this.LocalTabPage);
            this.TabControl.Controls.Add(this.OnelineTabPage);
            this.TabControl.Controls.Add(this.ThirdTabPage);
            this.TabControl.Controls.Add(this.AboutTabPage);
            this.TabControl.HeadBack = null;
            this.TabControl.IcoStateSwitch = true;
            this.TabControl.ImgSize = new System.Drawing.Size(48, 48);
            this.TabControl.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.TabControl.ItemSize = new System.Drawing.Size(80, 30);
            this.TabControl.Location = new System.Drawing.Point(1, 39);
            this.TabControl.Margin = new System.Windows.Forms.Padding(0);
            this.TabControl.Name = "TabControl";
            this.TabControl.Padding = new System.Drawing.Point(0, 0);
            this.TabControl.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("TabControl.PageArrowDown")));
            this.TabControl.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("TabControl.PageArrowHover")));
            this.TabControl.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("TabControl.PageCloseHover")));
            this.TabControl.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("TabControl.PageCloseNormal")));
            this.TabControl.PageDown = ((System.Drawing.Image)(resources.GetObject("TabControl.PageDown")));
            this.TabControl.PageDownTxtColor = System.Drawing.Color.AntiqueWhite;
            this.TabControl.PageHover = ((System.Drawing.Image)(resources.GetObject("TabControl.PageHover")));
            this.TabControl.PageHoverTxtColor = System.Drawing.Color.White;
            this.TabControl.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Top;
            this.TabControl.PageNorml = null;
            this.TabControl.PageNormlTxtColor = System.Drawing.Color.White;
            this.TabControl.PageTextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(998, 640);
            this.TabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabControl.TabIndex = 140;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // mainTabPage
            // 
            this.mainTabPage.BackColor = System.Drawing.Color.White;
            this.mainTabPage.Controls.Add(this.skinPanel3);
            this.mainTabPage.Controls.Add(this.RandomMainPicture);
            this.mainTabPage.Controls.Add(this.skinPanel2);
            this.mainTabPage.Controls.Add(this.skinPanel4);
            this.mainTabPage.Controls.Add(this.skinPanel1);
            this.mainTabPage.Controls.Add(this.DebugCheckUpdateBtn);
            this.mainTabPage.Controls.Add(this.TestBtn);
            this.mainTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabPage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainTabPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(181)))), ((int)(((byte)(181)))));
            this.mainTabPage.Location = new System.Drawing.Point(0, 30);
            this.mainTabPage.Margin = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.mainTabPage.Name = "mainTabPage";
            this.mainTabPage.Size = new System.Drawing.Size(998, 610);
            this.mainTabPage.TabIndex = 0;
            this.mainTabPage.TabItemImage = null;
            this.mainTabPage.Text = "主页";
            // 
            // skinPanel3
            // 
            this.skinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel3.BackgroundImage = global::TelsaLix.Properties.Resources.BackgroundTwo;
            this.skinPanel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skinPanel3.Controls.Add(this.label2);
            this.skinPanel3.Controls.Add(this.NgaLinkLabel);
            this.skinPanel3.Controls.Add(this.HowToUseLink);
            this.skinPanel3.Controls.Add(this.Download2Btn);
            this.skinPanel3.Controls.Add(this.Download1Btn);
            this.skinPanel3.Controls.Add(this.SoftReleaseLabel);
            this.skinPanel3.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel3.DownBack = null;
            this.skinPanel3.Location = new System.Drawing.Point(35, 504);
            this.skinPanel3.MouseBack = null;
            this.skinPanel3.Name = "skinPanel3";
            this.skinPanel3.NormlBack = null;
            this.skinPanel3.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinPanel3.Size = new System.Drawing.Size(430, 87);
            this.skinPanel3.TabIndex = 60;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.DarkGray;
            this.label2.Location = new System.Drawing.Point(268, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 22);
            this.label2.TabIndex = 61;
            this.label2.Text = "QQ群123456789";
            // 
            // NgaLinkLabel
            // 
            this.NgaLinkLabel.AutoSize = true;
            this.NgaLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.NgaLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.NgaLinkLabel.LinkVisited = true;
            this.NgaLinkLabel.Location = new System.Drawing.Point(332, 50);
            this.NgaLinkLabel.Name = "NgaLinkLabel";
            this.NgaLinkLabel.Size = new System.Drawing.Size(78, 21);
            this.NgaLinkLabel.TabIndex = 54;
            this.NgaLinkLabel.TabStop = true;
            this.NgaLinkLabel.Text = "NGA反馈";
            this.NgaLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            // 
            // HowToUseLink
            // 
            this.HowToUseLink.AutoSize = true;
            this.HowToUseLink.BackColor = System.Drawing.Color.Transparent;
            this.HowToUseLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.HowToUseLink.LinkVisited = true;
            this.HowToUseLink.Location = new System.Drawing.Point(268, 50);
            this.HowToUseLink.Name = "HowToUseLink";
            this.HowToUseLink.Size = new System.Drawing.Size(58, 21);
            this.HowToUseLink.TabIndex = 53;
            this.HowToUseLink.TabStop = true;
            this.HowToUseLink.Text = "主网站";
            this.HowToUseLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            // 
            // Download2Btn
            // 
            this.Download2Btn.BackColor = System.Drawing.Color.Transparent;
            this.Download2Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Download2Btn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Download2Btn.ForeColor = System.Drawing.Color.DimGray;
            this.Download2Btn.Location = new System.Drawing.Point(114, 42);
            this.Download2Btn.Name = "Download2Btn";
            this.Download2Btn.Size = new System.Drawing.Size(89, 29);
            this.Download2Btn.TabIndex = 59;
            this.Download2Btn.Text = "下载地址二";
            this.Download2Btn.UseVisualStyleBackColor = false;
            // 
            // Download1Btn
            // 
            this.Download1Btn.BackColor = System.Drawing.Color.Transparent;
            this.Download1Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Download1Btn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Download1Btn.ForeColor = System.Drawing.Color.DimGray;
            this.Download1Btn.Location = new System.Drawing.Point(19, 42);
            this.Download1Btn.Name = "Download1Btn";
            this.Download1Btn.Size = new System.Drawing.Size(89, 29);
            this.Download1Btn.TabIndex = 58;
            this.Download1Btn.Text = "下载地址一";
            this.Download1Btn.UseVisualStyleBackColor = false;
            // 
            // SoftReleaseLabel
            // 
            this.SoftReleaseLabel.AutoSize = true;
            this.SoftReleaseLabel.BackColor = System.Drawing.Color.Transparent;
            this.SoftReleaseLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SoftReleaseLabel.ForeColor = System.Drawing.Color.Gray;
            this.SoftReleaseLabel.Location = new System.Drawing.Point(15, 17);
            this.SoftReleaseLabel.Name = "SoftReleaseLabel";
            this.SoftReleaseLabel.Size = new System.Drawing.Size(106, 22);
            this.SoftReleaseLabel.TabIndex = 60;
            this.SoftReleaseLabel.Text = "软件发布地址";
            // 
            // RandomMainPicture
            // 
            this.RandomMainPicture.BackColor = System.Drawing.Color.Transparent;
            this.RandomMainPicture.Location = new System.Drawing.Point(524, 350);
            this.RandomMainPicture.Name = "RandomMainPicture";
            this.RandomMainPicture.Size = new System.Drawing.Size(430, 241);
            this.RandomMainPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.RandomMainPicture.TabIndex = 52;
            this.RandomMainPicture.TabStop = false;
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.White;
            this.skinPanel2.BorderColor = System.Drawing.Color.Black;
            this.skinPanel2.Controls.Add(this.Theme1Btn);
            this.skinPanel2.Controls.Add(this.Theme0Btn);
            this.skinPanel2.Controls.Add(this.Theme2Btn);
            this.skinPanel2.Controls.Add(this.Theme3Btn);
            this.skinPanel2.Controls.Add(this.wowPath);
            this.skinPanel2.Controls.Add(this.settingPicture);
            this.skinPanel2.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(524, 50);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinPanel2.Size = new System.Drawing.Size(430, 104);
            this.skinPanel2.TabIndex = 60;
            // 
            // Theme1Btn
            // 
            this.Theme1Btn.AutoSize = true;
            this.Theme1Btn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Theme1Btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(133)))), ((int)(((byte)(169)))));
            this.Theme1Btn.Location = new System.Drawing.Point(81, 65);
            this.Theme1Btn.Name = "Theme1Btn";
            this.Theme1Btn.Size = new System.Drawing.Size(55, 24);
            this.Theme1Btn.TabIndex = 66;
            this.Theme1Btn.TabStop = true;
            this.Theme1Btn.Text = "石青";
            this.Theme1Btn.UseVisualStyleBackColor = true;
            this.Theme1Btn.Click += new System.EventHandler(this.Theme1Btn_CheckedChanged);
            // 
            // Theme0Btn
            // 
            this.Theme0Btn.AutoSize = true;
            this.Theme0Btn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Theme0Btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(179)))), ((int)(((byte)(171)))));
            this.Theme0Btn.Location = new System.Drawing.Point(20, 65);
            this.Theme0Btn.Name = "Theme0Btn";
            this.Theme0Btn.Size = new System.Drawing.Size(55, 24);
            this.Theme0Btn.TabIndex = 65;
            this.Theme0Btn.TabStop = true;
            this.Theme0Btn.Text = "宝绿";
            this.Theme0Btn.UseVisualStyleBackColor = true;
            this.Theme0Btn.Click += new System.EventHandler(this.Theme0Btn_CheckedChanged);
            // 
            // Theme2Btn
            // 
            this.Theme2Btn.AutoSize = true;
            this.Theme2Btn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Theme2Btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(90)))), ((int)(((byte)(107)))));
            this.Theme2Btn.Location = new System.Drawing.Point(142, 65);
            this.Theme2Btn.Name = "Theme2Btn";
            this.Theme2Btn.Size = new System.Drawing.Size(55, 24);
            this.Theme2Btn.TabIndex = 67;
            this.Theme2Btn.TabStop = true;
            this.Theme2Btn.Text = "海棠";
            this.Theme2Btn.UseVisualStyleBackColor = true;
            this.Theme2Btn.Click += new System.EventHandler(this.Theme2Btn_CheckedChanged);
            // 
            // Theme3Btn
            // 
            this.Theme3Btn.AutoSize = true;
            this.Theme3Btn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Theme3Btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(97)))), ((int)(((byte)(109)))));
            this.Theme3Btn.Location = new System.Drawing.Point(202, 65);
            this.Theme3Btn.Name = "Theme3Btn";
            this.Theme3Btn.Size = new System.Drawing.Size(55, 24);
            this.Theme3Btn.TabIndex = 68;
            this.Theme3Btn.TabStop = true;
            this.Theme3Btn.Text = "墨色";
            this.Theme3Btn.UseVisualStyleBackColor = true;
            this.Theme3Btn.Click += new System.EventHandler(this.Theme3Btn_CheckedChanged);
            // 
            // wowPath
            // 
            this.wowPath.AutoSize = true;
            this.wowPath.BackColor = System.Drawing.Color.White;
            this.wowPath.BorderColor = System.Drawing.Color.White;
            this.wowPath.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.wowPath.ForeColor = System.Drawing.Color.Black;
            this.wowPath.Location = new System.Drawing.Point(55, 26);
            this.wowPath.Name = "wowPath";
            this.wowPath.Size = new System.Drawing.Size(140, 19);
            this.wowPath.TabIndex = 35;
            this.wowPath.Text = "请手动选择wow路径";
            // 
            // settingPicture
            // 
            this.settingPicture.Image = global::TelsaLix.Properties.Resources.folder;
            this.settingPicture.Location = new System.Drawing.Point(20, 20);
            this.settingPicture.Margin = new System.Windows.Forms.Padding(4);
            this.settingPicture.Name = "settingPicture";
            this.settingPicture.Size = new System.Drawing.Size(28, 27);
            this.settingPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.settingPicture.TabIndex = 29;
            this.settingPicture.TabStop = false;
            this.settingPicture.Click += new System.EventHandler(this.settingPicture_Click);
            // 
            // skinPanel4
            // 
            this.skinPanel4.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel4.BackgroundImage = global::TelsaLix.Properties.Resources.MainPanelBack4;
            this.skinPanel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skinPanel4.Controls.Add(this.BasePackageBtn);
            this.skinPanel4.Controls.Add(this.ModifyWTFBtn);
            this.skinPanel4.Controls.Add(this.label5);
            this.skinPanel4.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel4.DownBack = null;
            this.skinPanel4.Location = new System.Drawing.Point(524, 174);
            this.skinPanel4.MouseBack = null;
            this.skinPanel4.Name = "skinPanel4";
            this.skinPanel4.NormlBack = null;
            this.skinPanel4.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinPanel4.Size = new System.Drawing.Size(430, 120);
            this.skinPanel4.TabIndex = 59;
            // 
            // BasePackageBtn
            // 
            this.BasePackageBtn.BackColor = System.Drawing.Color.Transparent;
            this.BasePackageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BasePackageBtn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BasePackageBtn.ForeColor = System.Drawing.Color.White;
            this.BasePackageBtn.Location = new System.Drawing.Point(49, 64);
            this.BasePackageBtn.Name = "BasePackageBtn";
            this.BasePackageBtn.Size = new System.Drawing.Size(147, 29);
            this.BasePackageBtn.TabIndex = 58;
            this.BasePackageBtn.Text = "基础插件包推荐";
            this.BasePackageBtn.UseVisualStyleBackColor = false;
            this.BasePackageBtn.Click += new System.EventHandler(this.BasePackageBtn_Click);
            // 
            // ModifyWTFBtn
            // 
            this.ModifyWTFBtn.BackColor = System.Drawing.Color.Transparent;
            this.ModifyWTFBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ModifyWTFBtn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ModifyWTFBtn.ForeColor = System.Drawing.Color.White;
            this.ModifyWTFBtn.Location = new System.Drawing.Point(202, 64);
            this.ModifyWTFBtn.Name = "ModifyWTFBtn";
            this.ModifyWTFBtn.Size = new System.Drawing.Size(147, 29);
            this.ModifyWTFBtn.TabIndex = 57;
            this.ModifyWTFBtn.Text = "改名工具";
            this.ModifyWTFBtn.UseVisualStyleBackColor = false;
            this.ModifyWTFBtn.Visible = false;
            this.ModifyWTFBtn.Click += new System.EventHandler(this.ModifyWTFBtn_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(8, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 22);
            this.label5.TabIndex = 56;
            this.label5.Text = "特色功能";
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.BackgroundImage = global::TelsaLix.Properties.Resources.MainPanelBack1;
            this.skinPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skinPanel1.Controls.Add(this.label6);
            this.skinPanel1.Controls.Add(this.FAQLabel);
            this.skinPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(35, 50);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinPanel1.Size = new System.Drawing.Size(430, 425);
            this.skinPanel1.TabIndex = 58;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(16, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 22);
            this.label6.TabIndex = 58;
            this.label6.Text = "简要介绍";
            // 
            // FAQLabel
            // 
            this.FAQLabel.AllowDrop = true;
            this.FAQLabel.AutoSize = true;
            this.FAQLabel.BackColor = System.Drawing.Color.Transparent;
            this.FAQLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FAQLabel.ForeColor = System.Drawing.Color.Black;
            this.FAQLabel.Location = new System.Drawing.Point(16, 42);
            this.FAQLabel.Name = "FAQLabel";
            this.FAQLabel.Size = new System.Drawing.Size(40, 20);
            this.FAQLabel.TabIndex = 49;
            this.FAQLabel.Text = "FAQ:";
            // 
            // DebugCheckUpdateBtn
            // 
            this.DebugCheckUpdateBtn.Location = new System.Drawing.Point(675, 21);
            this.DebugCheckUpdateBtn.Name = "DebugCheckUpdateBtn";
            this.DebugCheckUpdateBtn.Size = new System.Drawing.Size(147, 23);
            this.DebugCheckUpdateBtn.TabIndex = 57;
            this.DebugCheckUpdateBtn.Text = "PreReleaseTest";
            this.DebugCheckUpdateBtn.UseSelectable = true;
            // 
            // TestBtn
            // 
            this.TestBtn.BackColor = System.Drawing.Color.Transparent;
            this.TestBtn.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.TestBtn.DownBack = null;
            this.TestBtn.Location = new System.Drawing.Point(573, 9);
            this.TestBtn.MouseBack = null;
            this.TestBtn.Name = "TestBtn";
            this.TestBtn.NormlBack = null;
            this.TestBtn.Size = new System.Drawing.Size(67, 35);
            this.TestBtn.TabIndex = 33;
            this.TestBtn.Text = "Test";
            this.TestBtn.UseVisualStyleBackColor = false;
            this.TestBtn.Click += new System.EventHandler(this.TestBtn_Click);
            // 
            // LocalTabPage
            // 
            this.LocalTabPage.BackColor = System.Drawing.Color.White;
            this.LocalTabPage.Controls.Add(this.BasePackagePic);
            this.LocalTabPage.Controls.Add(this.LocalTitleSelectTab);
            this.LocalTabPage.Controls.Add(this.LocalBackUpBtn);
            this.LocalTabPage.Controls.Add(this.LocalTipLabel);
            this.LocalTabPage.Controls.Add(this.OpenLocalAddonBtn);
            this.LocalTabPage.Controls.Add(this.LocalReloadBtn);
            this.LocalTabPage.Controls.Add(this.LocalScrollBar);
            this.LocalTabPage.Controls.Add(this.LocalAddonGrid);
            this.LocalTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LocalTabPage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalTabPage.Location = new System.Drawing.Point(0, 30);
            this.LocalTabPage.Name = "LocalTabPage";
            this.LocalTabPage.Size = new System.Drawing.Size(998, 610);
            this.LocalTabPage.TabIndex = 1;
            this.LocalTabPage.TabItemImage = null;
            this.LocalTabPage.Text = "本地";
            // 
            // BasePackagePic
            // 
            this.BasePackagePic.Location = new System.Drawing.Point(179, 12);
            this.BasePackagePic.Name = "BasePackagePic";
            this.BasePackagePic.Size = new System.Drawing.Size(47, 44);
            this.BasePackagePic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.BasePackagePic.TabIndex = 33;
            this.BasePackagePic.TabStop = false;
            this.BasePackagePic.Click += new System.EventHandler(this.BasePackagePic_Click);
            // 
            // LocalTitleSelectTab
            // 
            this.LocalTitleSelectTab.Controls.Add(this.LocalSelectTitleNormalPage);
            this.LocalTitleSelectTab.Controls.Add(this.LocalSelectTitleSmartIgnorePage);
            this.LocalTitleSelectTab.FontWeight = MetroFramework.MetroTabControlWeight.Regular;
            this.LocalTitleSelectTab.ItemSize = new System.Drawing.Size(60, 25);
            this.LocalTitleSelectTab.Location = new System.Drawing.Point(30, 4);
            this.LocalTitleSelectTab.Name = "LocalTitleSelectTab";
            this.LocalTitleSelectTab.SelectedIndex = 0;
            this.LocalTitleSelectTab.Size = new System.Drawing.Size(142, 60);
            this.LocalTitleSelectTab.TabIndex = 32;
            this.LocalTitleSelectTab.UseSelectable = true;
            this.LocalTitleSelectTab.UseStyleColors = true;
            // 
            // LocalSelectTitleNormalPage
            // 
            this.LocalSelectTitleNormalPage.Controls.Add(this.LocalAllRadioBtn);
            this.LocalSelectTitleNormalPage.Controls.Add(this.LocalHasUpdateRaidoBtn);
            this.LocalSelectTitleNormalPage.HorizontalScrollbarBarColor = true;
            this.LocalSelectTitleNormalPage.HorizontalScrollbarHighlightOnWheel = false;
            this.LocalSelectTitleNormalPage.HorizontalScrollbarSize = 10;
            this.LocalSelectTitleNormalPage.Location = new System.Drawing.Point(4, 29);
            this.LocalSelectTitleNormalPage.Name = "LocalSelectTitleNormalPage";
            this.LocalSelectTitleNormalPage.Size = new System.Drawing.Size(134, 27);
            this.LocalSelectTitleNormalPage.TabIndex = 0;
            this.LocalSelectTitleNormalPage.Text = "   一般   ";
            this.LocalSelectTitleNormalPage.VerticalScrollbarBarColor = true;
            this.LocalSelectTitleNormalPage.VerticalScrollbarHighlightOnWheel = false;
            this.LocalSelectTitleNormalPage.VerticalScrollbarSize = 10;
            // 
            // LocalAllRadioBtn
            // 
            this.LocalAllRadioBtn.AutoSize = true;
            this.LocalAllRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.LocalAllRadioBtn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalAllRadioBtn.Location = new System.Drawing.Point(3, 3);
            this.LocalAllRadioBtn.Name = "LocalAllRadioBtn";
            this.LocalAllRadioBtn.Size = new System.Drawing.Size(60, 25);
            this.LocalAllRadioBtn.TabIndex = 24;
            this.LocalAllRadioBtn.TabStop = true;
            this.LocalAllRadioBtn.Text = "全部";
            this.LocalAllRadioBtn.UseVisualStyleBackColor = false;
            // 
            // LocalHasUpdateRaidoBtn
            // 
            this.LocalHasUpdateRaidoBtn.AutoSize = true;
            this.LocalHasUpdateRaidoBtn.BackColor = System.Drawing.Color.Transparent;
            this.LocalHasUpdateRaidoBtn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalHasUpdateRaidoBtn.Location = new System.Drawing.Point(69, 4);
            this.LocalHasUpdateRaidoBtn.Name = "LocalHasUpdateRaidoBtn";
            this.LocalHasUpdateRaidoBtn.Size = new System.Drawing.Size(60, 25);
            this.LocalHasUpdateRaidoBtn.TabIndex = 25;
            this.LocalHasUpdateRaidoBtn.TabStop = true;
            this.LocalHasUpdateRaidoBtn.Text = "更新";
            this.LocalHasUpdateRaidoBtn.UseVisualStyleBackColor = false;
            // 
            // LocalSelectTitleSmartIgnorePage
            // 
            this.LocalSelectTitleSmartIgnorePage.Controls.Add(this.LocalSmartIgnoreUpdBtn);
            this.LocalSelectTitleSmartIgnorePage.Controls.Add(this.LocalSmartIgnoreBtn);
            this.LocalSelectTitleSmartIgnorePage.HorizontalScrollbarBarColor = true;
            this.LocalSelectTitleSmartIgnorePage.HorizontalScrollbarHighlightOnWheel = false;
            this.LocalSelectTitleSmartIgnorePage.HorizontalScrollbarSize = 10;
            this.LocalSelectTitleSmartIgnorePage.Location = new System.Drawing.Point(4, 29);
            this.LocalSelectTitleSmartIgnorePage.Name = "LocalSelectTitleSmartIgnorePage";
            this.LocalSelectTitleSmartIgnorePage.Size = new System.Drawing.Size(134, 27);
            this.LocalSelectTitleSmartIgnorePage.TabIndex = 1;
            this.LocalSelectTitleSmartIgnorePage.Text = "智能忽略";
            this.LocalSelectTitleSmartIgnorePage.VerticalScrollbarBarColor = true;
            this.LocalSelectTitleSmartIgnorePage.VerticalScrollbarHighlightOnWheel = false;
            this.LocalSelectTitleSmartIgnorePage.VerticalScrollbarSize = 10;
            // 
            // LocalSmartIgnoreUpdBtn
            // 
            this.LocalSmartIgnoreUpdBtn.AutoSize = true;
            this.LocalSmartIgnoreUpdBtn.BackColor = System.Drawing.Color.Transparent;
            this.LocalSmartIgnoreUpdBtn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalSmartIgnoreUpdBtn.Location = new System.Drawing.Point(69, 4);
            this.LocalSmartIgnoreUpdBtn.Name = "LocalSmartIgnoreUpdBtn";
            this.LocalSmartIgnoreUpdBtn.Size = new System.Drawing.Size(60, 25);
            this.LocalSmartIgnoreUpdBtn.TabIndex = 31;
            this.LocalSmartIgnoreUpdBtn.TabStop = true;
            this.LocalSmartIgnoreUpdBtn.Text = "更新";
            this.LocalSmartIgnoreUpdBtn.UseVisualStyleBackColor = false;
            // 
            // LocalSmartIgnoreBtn
            // 
            this.LocalSmartIgnoreBtn.AutoSize = true;
            this.LocalSmartIgnoreBtn.BackColor = System.Drawing.Color.Transparent;
            this.LocalSmartIgnoreBtn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalSmartIgnoreBtn.Location = new System.Drawing.Point(3, 3);
            this.LocalSmartIgnoreBtn.Name = "LocalSmartIgnoreBtn";
            this.LocalSmartIgnoreBtn.Size = new System.Drawing.Size(60, 25);
            this.LocalSmartIgnoreBtn.TabIndex = 30;
            this.LocalSmartIgnoreBtn.TabStop = true;
            this.LocalSmartIgnoreBtn.Text = "全部";
            this.LocalSmartIgnoreBtn.UseVisualStyleBackColor = false;
            // 
            // LocalBackUpBtn
            // 
            this.LocalBackUpBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LocalBackUpBtn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalBackUpBtn.Location = new System.Drawing.Point(679, 22);
            this.LocalBackUpBtn.Name = "LocalBackUpBtn";
            this.LocalBackUpBtn.Size = new System.Drawing.Size(79, 29);
            this.LocalBackUpBtn.TabIndex = 29;
            this.LocalBackUpBtn.Text = "备份目录";
            this.LocalBackUpBtn.Click += new System.EventHandler(this.LocalBackUpBtn_Click);
            // 
            // LocalTipLabel
            // 
            this.LocalTipLabel.AutoSize = true;
            this.LocalTipLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalTipLabel.ForeColor = System.Drawing.Color.Black;
            this.LocalTipLabel.Location = new System.Drawing.Point(14, 578);
            this.LocalTipLabel.Name = "LocalTipLabel";
            this.LocalTipLabel.Size = new System.Drawing.Size(147, 17);
            this.LocalTipLabel.TabIndex = 27;
            this.LocalTipLabel.Text = "Tips: 双击某一行删除插件";
            // 
            // OpenLocalAddonBtn
            // 
            this.OpenLocalAddonBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OpenLocalAddonBtn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OpenLocalAddonBtn.Location = new System.Drawing.Point(764, 22);
            this.OpenLocalAddonBtn.Name = "OpenLocalAddonBtn";
            this.OpenLocalAddonBtn.Size = new System.Drawing.Size(79, 29);
            this.OpenLocalAddonBtn.TabIndex = 23;
            this.OpenLocalAddonBtn.Text = "插件目录";
            this.OpenLocalAddonBtn.Click += new System.EventHandler(this.OpenLocalAddonBtn_Click);
            // 
            // LocalReloadBtn
            // 
            this.LocalReloadBtn.BackColor = System.Drawing.Color.Transparent;
            this.LocalReloadBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.LocalReloadBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LocalReloadBtn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalReloadBtn.Image = global::TelsaLix.Properties.Resources.reload;
            this.LocalReloadBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LocalReloadBtn.Location = new System.Drawing.Point(858, 22);
            this.LocalReloadBtn.Name = "LocalReloadBtn";
            this.LocalReloadBtn.Size = new System.Drawing.Size(66, 29);
            this.LocalReloadBtn.TabIndex = 22;
            this.LocalReloadBtn.Text = "重载";
            this.LocalReloadBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LocalReloadBtn.UseVisualStyleBackColor = false;
            this.LocalReloadBtn.Click += new System.EventHandler(this.LocalReloadBtn_Click);
            // 
            // LocalScrollBar
            // 
            this.LocalScrollBar.LargeChange = 10;
            this.LocalScrollBar.Location = new System.Drawing.Point(949, 77);
            this.LocalScrollBar.Maximum = 100;
            this.LocalScrollBar.Minimum = 0;
            this.LocalScrollBar.MouseWheelBarPartitions = 10;
            this.LocalScrollBar.Name = "LocalScrollBar";
            this.LocalScrollBar.Orientation = MetroFramework.Controls.MetroScrollOrientation.Vertical;
            this.LocalScrollBar.ScrollbarSize = 10;
            this.LocalScrollBar.Size = new System.Drawing.Size(10, 479);
            this.LocalScrollBar.TabIndex = 19;
            this.LocalScrollBar.UseSelectable = true;
            // 
            // LocalAddonGrid
            // 
            this.LocalAddonGrid.AllowUserToAddRows = false;
            this.LocalAddonGrid.AllowUserToDeleteRows = false;
            this.LocalAddonGrid.AllowUserToResizeColumns = false;
            this.LocalAddonGrid.AllowUserToResizeRows = false;
            this.LocalAddonGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.LocalAddonGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LocalAddonGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.LocalAddonGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.DeepSkyBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(179)))), ((int)(((byte)(171)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LocalAddonGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.LocalAddonGrid.ColumnHeadersHeight = 28;
            this.LocalAddonGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LocalAddonnameColumn,
            this.LocalMyTimeColumn,
            this.LocalAuthorColumn,
            this.LocalNoteColumn,
            this.LocalBtnColumn,
            this.LocalExpandsImageColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalAddonGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.LocalAddonGrid.EnableHeadersVisualStyles = false;
            this.LocalAddonGrid.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LocalAddonGrid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.LocalAddonGrid.Location = new System.Drawing.Point(30, 66);
            this.LocalAddonGrid.MultiSelect = false;
            this.LocalAddonGrid.Name = "LocalAddonGrid";
            this.LocalAddonGrid.ReadOnly = true;
            this.LocalAddonGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LocalAddonGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.LocalAddonGrid.RowHeadersVisible = false;
            this.LocalAddonGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LocalAddonGrid.RowTemplate.DividerHeight = 1;
            this.LocalAddonGrid.RowTemplate.Height = 42;
            this.LocalAddonGrid.RowTemplate.ReadOnly = true;
            this.LocalAddonGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalAddonGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.LocalAddonGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LocalAddonGrid.Size = new System.Drawing.Size(913, 490);
            this.LocalAddonGrid.TabIndex = 15;
            // 
            // LocalAddonnameColumn
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.LocalAddonnameColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.LocalAddonnameColumn.HeaderText = "标题";
            this.LocalAddonnameColumn.Name = "LocalAddonnameColumn";
            this.LocalAddonnameColumn.ReadOnly = true;
            this.LocalAddonnameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LocalAddonnameColumn.Width = 220;
            // 
            // LocalMyTimeColumn
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LocalMyTimeColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.LocalMyTimeColumn.HeaderText = "本地版本";
            this.LocalMyTimeColumn.Name = "LocalMyTimeColumn";
            this.LocalMyTimeColumn.ReadOnly = true;
            this.LocalMyTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LocalMyTimeColumn.Width = 80;
            // 
            // LocalAuthorColumn
            // 
            this.LocalAuthorColumn.HeaderText = "作者";
            this.LocalAuthorColumn.Name = "LocalAuthorColumn";
            this.LocalAuthorColumn.ReadOnly = true;
            this.LocalAuthorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LocalAuthorColumn.Width = 80;
            // 
            // LocalNoteColumn
            // 
            this.LocalNoteColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LocalNoteColumn.HeaderText = "描述";
            this.LocalNoteColumn.Name = "LocalNoteColumn";
            this.LocalNoteColumn.ReadOnly = true;
            this.LocalNoteColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LocalBtnColumn
            // 
            this.LocalBtnColumn.HeaderText = "动作";
            this.LocalBtnColumn.Name = "LocalBtnColumn";
            this.LocalBtnColumn.ReadOnly = true;
            this.LocalBtnColumn.Width = 105;
            // 
            // LocalExpandsImageColumn
            // 
            this.LocalExpandsImageColumn.HeaderText = "截屏介绍";
            this.LocalExpandsImageColumn.Name = "LocalExpandsImageColumn";
            this.LocalExpandsImageColumn.ReadOnly = true;
            this.LocalExpandsImageColumn.Width = 65;
            // 
            // OnelineTabPage
            // 
            this.OnelineTabPage.BackColor = System.Drawing.Color.White;
            this.OnelineTabPage.Controls.Add(this.label3);
            this.OnelineTabPage.Controls.Add(this.SearchErrorLabel);
            this.OnelineTabPage.Controls.Add(this.GridScrollbar);
            this.OnelineTabPage.Controls.Add(this.AddonPagePanel);
            this.OnelineTabPage.Controls.Add(this.AddonGrid);
            this.OnelineTabPage.Controls.Add(this.SearchBox);
            this.OnelineTabPage.Controls.Add(this.SecondCategoryBox);
            this.OnelineTabPage.Controls.Add(this.FirstCategoryBox);
            this.OnelineTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OnelineTabPage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OnelineTabPage.Location = new System.Drawing.Point(0, 30);
            this.OnelineTabPage.Name = "OnelineTabPage";
            this.OnelineTabPage.Size = new System.Drawing.Size(998, 610);
            this.OnelineTabPage.TabIndex = 2;
            this.OnelineTabPage.TabItemImage = null;
            this.OnelineTabPage.Text = "浏览";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(22, 571);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(399, 17);
            this.label3.TabIndex = 20;
            this.label3.Text = "Tips: 清除的时候，暂时不能自动恢复，请点击搜索按钮，或者选择类别。";
            // 
            // SearchErrorLabel
            // 
            this.SearchErrorLabel.AutoSize = true;
            this.SearchErrorLabel.Location = new System.Drawing.Point(715, 18);
            this.SearchErrorLabel.Name = "SearchErrorLabel";
            this.SearchErrorLabel.Size = new System.Drawing.Size(65, 19);
            this.SearchErrorLabel.TabIndex = 18;
            this.SearchErrorLabel.Text = "请稍后！";
            this.SearchErrorLabel.Visible = false;
            // 
            // GridScrollbar
            // 
            this.GridScrollbar.LargeChange = 10;
            this.GridScrollbar.Location = new System.Drawing.Point(963, 50);
            this.GridScrollbar.Maximum = 100;
            this.GridScrollbar.Minimum = 0;
            this.GridScrollbar.MouseWheelBarPartitions = 10;
            this.GridScrollbar.Name = "GridScrollbar";
            this.GridScrollbar.Orientation = MetroFramework.Controls.MetroScrollOrientation.Vertical;
            this.GridScrollbar.ScrollbarSize = 12;
            this.GridScrollbar.Size = new System.Drawing.Size(12, 496);
            this.GridScrollbar.TabIndex = 17;
            this.GridScrollbar.UseSelectable = true;
            this.GridScrollbar.Value = 40;
            // 
            // AddonPagePanel
            // 
            this.AddonPagePanel.HorizontalScrollbarBarColor = true;
            this.AddonPagePanel.HorizontalScrollbarHighlightOnWheel = false;
            this.AddonPagePanel.HorizontalScrollbarSize = 10;
            this.AddonPagePanel.Location = new System.Drawing.Point(620, 552);
            this.AddonPagePanel.Name = "AddonPagePanel";
            this.AddonPagePanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.AddonPagePanel.Size = new System.Drawing.Size(337, 36);
            this.AddonPagePanel.TabIndex = 16;
            this.AddonPagePanel.VerticalScrollbarBarColor = true;
            this.AddonPagePanel.VerticalScrollbarHighlightOnWheel = false;
            this.AddonPagePanel.VerticalScrollbarSize = 10;
            // 
            // AddonGrid
            // 
            this.AddonGrid.AllowUserToAddRows = false;
            this.AddonGrid.AllowUserToDeleteRows = false;
            this.AddonGrid.AllowUserToResizeColumns = false;
            this.AddonGrid.AllowUserToResizeRows = false;
            this.AddonGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.AddonGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.AddonGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.AddonGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.DeepSkyBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(179)))), ((int)(((byte)(171)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AddonGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.AddonGrid.ColumnHeadersHeight = 30;
            this.AddonGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OLSrcImageColumn,
            this.OLAddonnameColumn,
            this.OLInfoColumn,
            this.OLDescriptionColumn,
            this.OLActionButtonColumn,
            this.OLDownloadColumn,
            this.OnlineExpandsColumn});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.AddonGrid.DefaultCellStyle = dataGridViewCellStyle7;
            this.AddonGrid.EnableHeadersVisualStyles = false;
            this.AddonGrid.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.AddonGrid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.AddonGrid.Location = new System.Drawing.Point(25, 50);
            this.AddonGrid.MultiSelect = false;
            this.AddonGrid.Name = "AddonGrid";
            this.AddonGrid.ReadOnly = true;
            this.AddonGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AddonGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.AddonGrid.RowHeadersVisible = false;
            this.AddonGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.AddonGrid.RowTemplate.DividerHeight = 1;
            this.AddonGrid.RowTemplate.Height = 50;
            this.AddonGrid.RowTemplate.ReadOnly = true;
            this.AddonGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AddonGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.AddonGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.AddonGrid.Size = new System.Drawing.Size(932, 496);
            this.AddonGrid.TabIndex = 15;
            // 
            // OLSrcImageColumn
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.NullValue = null;
            dataGridViewCellStyle9.Padding = new System.Windows.Forms.Padding(3);
            this.OLSrcImageColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.OLSrcImageColumn.FillWeight = 90F;
            this.OLSrcImageColumn.HeaderText = "图标";
            this.OLSrcImageColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.OLSrcImageColumn.MinimumWidth = 70;
            this.OLSrcImageColumn.Name = "OLSrcImageColumn";
            this.OLSrcImageColumn.ReadOnly = true;
            this.OLSrcImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OLSrcImageColumn.Width = 70;
            // 
            // OLAddonnameColumn
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OLAddonnameColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.OLAddonnameColumn.FillWeight = 95F;
            this.OLAddonnameColumn.HeaderText = "名字";
            this.OLAddonnameColumn.Name = "OLAddonnameColumn";
            this.OLAddonnameColumn.ReadOnly = true;
            this.OLAddonnameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OLAddonnameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OLAddonnameColumn.Width = 240;
            // 
            // OLInfoColumn
            // 
            this.OLInfoColumn.HeaderText = "更新日期";
            this.OLInfoColumn.Name = "OLInfoColumn";
            this.OLInfoColumn.ReadOnly = true;
            this.OLInfoColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OLInfoColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OLInfoColumn.Width = 75;
            // 
            // OLDescriptionColumn
            // 
            this.OLDescriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.OLDescriptionColumn.HeaderText = "描述";
            this.OLDescriptionColumn.Name = "OLDescriptionColumn";
            this.OLDescriptionColumn.ReadOnly = true;
            this.OLDescriptionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OLDescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OLActionButtonColumn
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.LightSeaGreen;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Transparent;
            this.OLActionButtonColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.OLActionButtonColumn.HeaderText = "动作";
            this.OLActionButtonColumn.Name = "OLActionButtonColumn";
            this.OLActionButtonColumn.ReadOnly = true;
            this.OLActionButtonColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OLActionButtonColumn.Width = 105;
            // 
            // OLDownloadColumn
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.OLDownloadColumn.DefaultCellStyle = dataGridViewCellStyle12;
            this.OLDownloadColumn.HeaderText = "下载量";
            this.OLDownloadColumn.Name = "OLDownloadColumn";
            this.OLDownloadColumn.ReadOnly = true;
            this.OLDownloadColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OLDownloadColumn.Width = 80;
            // 
            // OnlineExpandsColumn
            // 
            this.OnlineExpandsColumn.HeaderText = "截屏介绍";
            this.OnlineExpandsColumn.Name = "OnlineExpandsColumn";
            this.OnlineExpandsColumn.ReadOnly = true;
            this.OnlineExpandsColumn.Width = 65;
            // 
            // SearchBox
            // 
            this.SearchBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.SearchBox.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.SearchBox.CustomButton.Image = global::TelsaLix.Properties.Resources.search_small;
            this.SearchBox.CustomButton.Location = new System.Drawing.Point(143, 2);
            this.SearchBox.CustomButton.Name = "";
            this.SearchBox.CustomButton.Size = new System.Drawing.Size(25, 25);
            this.SearchBox.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.SearchBox.CustomButton.TabIndex = 1;
            this.SearchBox.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.SearchBox.CustomButton.UseSelectable = true;
            this.SearchBox.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.SearchBox.ForeColor = System.Drawing.Color.Black;
            this.SearchBox.IconRight = true;
            this.SearchBox.Lines = new string[0];
            this.SearchBox.Location = new System.Drawing.Point(786, 14);
            this.SearchBox.MaxLength = 100;
            this.SearchBox.Name = "SearchBox";
            this.SearchBox.PasswordChar = '\0';
            this.SearchBox.PromptText = "搜索插件";
            this.SearchBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.SearchBox.SelectedText = "";
            this.SearchBox.SelectionLength = 0;
            this.SearchBox.SelectionStart = 0;
            this.SearchBox.ShortcutsEnabled = true;
            this.SearchBox.ShowButton = true;
            this.SearchBox.ShowClearButton = true;
            this.SearchBox.Size = new System.Drawing.Size(171, 30);
            this.SearchBox.TabIndex = 14;
            this.SearchBox.UseSelectable = true;
            this.SearchBox.WaterMark = "搜索插件";
            this.SearchBox.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.SearchBox.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // SecondCategoryBox
            // 
            this.SecondCategoryBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.SecondCategoryBox.DropDownHeight = 400;
            this.SecondCategoryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SecondCategoryBox.DropDownWidth = 160;
            this.SecondCategoryBox.FormattingEnabled = true;
            this.SecondCategoryBox.IntegralHeight = false;
            this.SecondCategoryBox.ItemHeight = 27;
            this.SecondCategoryBox.Location = new System.Drawing.Point(151, 14);
            this.SecondCategoryBox.Name = "SecondCategoryBox";
            this.SecondCategoryBox.Size = new System.Drawing.Size(120, 33);
            this.SecondCategoryBox.TabIndex = 2;
            // 
            // FirstCategoryBox
            // 
            this.FirstCategoryBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.FirstCategoryBox.DropDownHeight = 400;
            this.FirstCategoryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FirstCategoryBox.DropDownWidth = 160;
            this.FirstCategoryBox.FormattingEnabled = true;
            this.FirstCategoryBox.IntegralHeight = false;
            this.FirstCategoryBox.ItemHeight = 27;
            this.FirstCategoryBox.Location = new System.Drawing.Point(25, 14);
            this.FirstCategoryBox.Name = "FirstCategoryBox";
            this.FirstCategoryBox.Size = new System.Drawing.Size(120, 33);
            this.FirstCategoryBox.TabIndex = 1;
            // 
            // ThirdTabPage
            // 
            this.ThirdTabPage.BackColor = System.Drawing.Color.White;
            this.ThirdTabPage.Controls.Add(this.metroLabel1);
            this.ThirdTabPage.Controls.Add(this.ThirdDefaultPackageRBtn);
            this.ThirdTabPage.Controls.Add(this.metroGrid1);
            this.ThirdTabPage.Controls.Add(this.ThirdSourceReloadBtn);
            this.ThirdTabPage.Controls.Add(this.metroLabel3);
            this.ThirdTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThirdTabPage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ThirdTabPage.Location = new System.Drawing.Point(0, 30);
            this.ThirdTabPage.Name = "ThirdTabPage";
            this.ThirdTabPage.Size = new System.Drawing.Size(998, 610);
            this.ThirdTabPage.TabIndex = 3;
            this.ThirdTabPage.TabItemImage = null;
            this.ThirdTabPage.Text = "探索";
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(30, 575);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(247, 19);
            this.metroLabel1.TabIndex = 18;
            this.metroLabel1.Text = "下个版本这里改版并增加许多三方源。";
            // 
            // ThirdDefaultPackageRBtn
            // 
            this.ThirdDefaultPackageRBtn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ThirdDefaultPackageRBtn.Location = new System.Drawing.Point(634, 6);
            this.ThirdDefaultPackageRBtn.Name = "ThirdDefaultPackageRBtn";
            this.ThirdDefaultPackageRBtn.Size = new System.Drawing.Size(113, 28);
            this.ThirdDefaultPackageRBtn.TabIndex = 17;
            this.ThirdDefaultPackageRBtn.Text = "基础包推荐";
            this.ThirdDefaultPackageRBtn.UseVisualStyleBackColor = true;
            this.ThirdDefaultPackageRBtn.Click += new System.EventHandler(this.BasePackageBtn_Click);
            // 
            // metroGrid1
            // 
            this.metroGrid1.AllowUserToAddRows = false;
            this.metroGrid1.AllowUserToDeleteRows = false;
            this.metroGrid1.AllowUserToResizeColumns = false;
            this.metroGrid1.AllowUserToResizeRows = false;
            this.metroGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.metroGrid1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.metroGrid1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.metroGrid1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.DeepSkyBlue;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(179)))), ((int)(((byte)(171)))));
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.metroGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.metroGrid1.ColumnHeadersHeight = 30;
            this.metroGrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ThirdSourceGridIconColumn,
            this.ThirdSourceGridNameColumn,
            this.ThirdSourceGridLastCommitColumn,
            this.ThirdSourceGridDescpColumn,
            this.ThirdSourceGridBtnColumn});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.metroGrid1.DefaultCellStyle = dataGridViewCellStyle14;
            this.metroGrid1.EnableHeadersVisualStyles = false;
            this.metroGrid1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.metroGrid1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.metroGrid1.Location = new System.Drawing.Point(18, 282);
            this.metroGrid1.MultiSelect = false;
            this.metroGrid1.Name = "metroGrid1";
            this.metroGrid1.ReadOnly = true;
            this.metroGrid1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.metroGrid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.metroGrid1.RowHeadersVisible = false;
            this.metroGrid1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.metroGrid1.RowTemplate.DividerHeight = 1;
            this.metroGrid1.RowTemplate.Height = 50;
            this.metroGrid1.RowTemplate.ReadOnly = true;
            this.metroGrid1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.metroGrid1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.metroGrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.metroGrid1.Size = new System.Drawing.Size(948, 235);
            this.metroGrid1.TabIndex = 16;
            this.metroGrid1.Visible = false;
            // 
            // ThirdSourceGridIconColumn
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.NullValue = null;
            dataGridViewCellStyle16.Padding = new System.Windows.Forms.Padding(3);
            this.ThirdSourceGridIconColumn.DefaultCellStyle = dataGridViewCellStyle16;
            this.ThirdSourceGridIconColumn.FillWeight = 90F;
            this.ThirdSourceGridIconColumn.HeaderText = "图标";
            this.ThirdSourceGridIconColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ThirdSourceGridIconColumn.MinimumWidth = 70;
            this.ThirdSourceGridIconColumn.Name = "ThirdSourceGridIconColumn";
            this.ThirdSourceGridIconColumn.ReadOnly = true;
            this.ThirdSourceGridIconColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ThirdSourceGridIconColumn.Width = 90;
            // 
            // ThirdSourceGridNameColumn
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ThirdSourceGridNameColumn.DefaultCellStyle = dataGridViewCellStyle17;
            this.ThirdSourceGridNameColumn.FillWeight = 95F;
            this.ThirdSourceGridNameColumn.HeaderText = "名字";
            this.ThirdSourceGridNameColumn.Name = "ThirdSourceGridNameColumn";
            this.ThirdSourceGridNameColumn.ReadOnly = true;
            this.ThirdSourceGridNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ThirdSourceGridNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ThirdSourceGridNameColumn.Width = 260;
            // 
            // ThirdSourceGridLastCommitColumn
            // 
            this.ThirdSourceGridLastCommitColumn.HeaderText = "最近提交";
            this.ThirdSourceGridLastCommitColumn.Name = "ThirdSourceGridLastCommitColumn";
            this.ThirdSourceGridLastCommitColumn.ReadOnly = true;
            this.ThirdSourceGridLastCommitColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ThirdSourceGridLastCommitColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ThirdSourceGridLastCommitColumn.Width = 120;
            // 
            // ThirdSourceGridDescpColumn
            // 
            this.ThirdSourceGridDescpColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ThirdSourceGridDescpColumn.HeaderText = "描述";
            this.ThirdSourceGridDescpColumn.Name = "ThirdSourceGridDescpColumn";
            this.ThirdSourceGridDescpColumn.ReadOnly = true;
            this.ThirdSourceGridDescpColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ThirdSourceGridDescpColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ThirdSourceGridBtnColumn
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.LightSeaGreen;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.Color.Transparent;
            this.ThirdSourceGridBtnColumn.DefaultCellStyle = dataGridViewCellStyle18;
            this.ThirdSourceGridBtnColumn.HeaderText = "动作";
            this.ThirdSourceGridBtnColumn.Name = "ThirdSourceGridBtnColumn";
            this.ThirdSourceGridBtnColumn.ReadOnly = true;
            this.ThirdSourceGridBtnColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ThirdSourceGridBtnColumn.Width = 105;
            // 
            // ThirdSourceReloadBtn
            // 
            this.ThirdSourceReloadBtn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ThirdSourceReloadBtn.Location = new System.Drawing.Point(774, 6);
            this.ThirdSourceReloadBtn.Name = "ThirdSourceReloadBtn";
            this.ThirdSourceReloadBtn.Size = new System.Drawing.Size(50, 28);
            this.ThirdSourceReloadBtn.TabIndex = 7;
            this.ThirdSourceReloadBtn.Text = "重载";
            this.ThirdSourceReloadBtn.UseVisualStyleBackColor = true;
            this.ThirdSourceReloadBtn.Click += new System.EventHandler(this.ThirdSourceReloadBtn_Click);
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.metroLabel3.Location = new System.Drawing.Point(18, 6);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(79, 19);
            this.metroLabel3.TabIndex = 4;
            this.metroLabel3.Text = "三方源检查";
            // 
            // AboutTabPage
            // 
            this.AboutTabPage.BackColor = System.Drawing.Color.White;
            this.AboutTabPage.Controls.Add(this.ThanksWallPic);
            this.AboutTabPage.Controls.Add(this.label4);
            this.AboutTabPage.Controls.Add(this.ThanksRichBox);
            this.AboutTabPage.Controls.Add(this.metroLabel4);
            this.AboutTabPage.Controls.Add(this.DonatePic);
            this.AboutTabPage.Controls.Add(this.AuthorDescLabel);
            this.AboutTabPage.Controls.Add(this.SecondAuthorLabel);
            this.AboutTabPage.Controls.Add(this.SecondAuthorPic);
            this.AboutTabPage.Controls.Add(this.FirstAuthorLabel);
            this.AboutTabPage.Controls.Add(this.FirstAuthorPic);
            this.AboutTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AboutTabPage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AboutTabPage.Location = new System.Drawing.Point(0, 30);
            this.AboutTabPage.Name = "AboutTabPage";
            this.AboutTabPage.Size = new System.Drawing.Size(998, 610);
            this.AboutTabPage.TabIndex = 4;
            this.AboutTabPage.TabItemImage = null;
            this.AboutTabPage.Text = "赞赏";
            // 
            // ThanksWallPic
            // 
            this.ThanksWallPic.Image = ((System.Drawing.Image)(resources.GetObject("ThanksWallPic.Image")));
            this.ThanksWallPic.Location = new System.Drawing.Point(700, 39);
            this.ThanksWallPic.Name = "ThanksWallPic";
            this.ThanksWallPic.Size = new System.Drawing.Size(90, 32);
            this.ThanksWallPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ThanksWallPic.TabIndex = 14;
            this.ThanksWallPic.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(78, 457);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(353, 21);
            this.label4.TabIndex = 13;
            this.label4.Text = "请备注游戏名-服务器，感谢大家的支持与信任。";
            // 
            // ThanksRichBox
            // 
            this.ThanksRichBox.BackColor = System.Drawing.Color.White;
            this.ThanksRichBox.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ThanksRichBox.Location = new System.Drawing.Point(547, 77);
            this.ThanksRichBox.Name = "ThanksRichBox";
            this.ThanksRichBox.ReadOnly = true;
            this.ThanksRichBox.SelectControl = null;
            this.ThanksRichBox.SelectControlIndex = 0;
            this.ThanksRichBox.SelectControlPoint = new System.Drawing.Point(0, 0);
            this.ThanksRichBox.Size = new System.Drawing.Size(360, 429);
            this.ThanksRichBox.TabIndex = 11;
            this.ThanksRichBox.Text = "";
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.ForeColor = System.Drawing.Color.DarkGray;
            this.metroLabel4.Location = new System.Drawing.Point(59, 489);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(407, 19);
            this.metroLabel4.Style = MetroFramework.MetroColorStyle.Silver;
            this.metroLabel4.TabIndex = 9;
            this.metroLabel4.Text = "90%将用于租借服务器改善体验，10%用于程序猿买红牛写代码。";
            // 
            // DonatePic
            // 
            this.DonatePic.Image = global::TelsaLix.Properties.Resources.donate;
            this.DonatePic.Location = new System.Drawing.Point(139, 223);
            this.DonatePic.Name = "DonatePic";
            this.DonatePic.Size = new System.Drawing.Size(244, 218);
            this.DonatePic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.DonatePic.TabIndex = 7;
            this.DonatePic.TabStop = false;
            // 
            // AuthorDescLabel
            // 
            this.AuthorDescLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AuthorDescLabel.Location = new System.Drawing.Point(34, 133);
            this.AuthorDescLabel.Name = "AuthorDescLabel";
            this.AuthorDescLabel.Size = new System.Drawing.Size(407, 130);
            this.AuthorDescLabel.TabIndex = 4;
            this.AuthorDescLabel.Text = "两位资深程序猿，克尔苏加德10年老玩家，倾情奉献。这是一款替代twitch的下载魔兽世界插件的桌面软件。操作简单，大幅优化了元素加载问题，在远程下载，本地插件检测，图片等方面进行了大量缓存。希望能达到极致的体验。";
            // 
            // SecondAuthorLabel
            // 
            this.SecondAuthorLabel.AutoSize = true;
            this.SecondAuthorLabel.Location = new System.Drawing.Point(106, 79);
            this.SecondAuthorLabel.Name = "SecondAuthorLabel";
            this.SecondAuthorLabel.Size = new System.Drawing.Size(76, 21);
            this.SecondAuthorLabel.TabIndex = 3;
            this.SecondAuthorLabel.Text = "Tom.Wu";
            // 
            // SecondAuthorPic
            // 
            this.SecondAuthorPic.Image = global::TelsaLix.Properties.Resources.chiefPic;
            this.SecondAuthorPic.Location = new System.Drawing.Point(38, 69);
            this.SecondAuthorPic.Name = "SecondAuthorPic";
            this.SecondAuthorPic.Size = new System.Drawing.Size(48, 48);
            this.SecondAuthorPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.SecondAuthorPic.TabIndex = 2;
            this.SecondAuthorPic.TabStop = false;
            // 
            // FirstAuthorLabel
            // 
            this.FirstAuthorLabel.AutoSize = true;
            this.FirstAuthorLabel.Location = new System.Drawing.Point(106, 32);
            this.FirstAuthorLabel.Name = "FirstAuthorLabel";
            this.FirstAuthorLabel.Size = new System.Drawing.Size(91, 21);
            this.FirstAuthorLabel.TabIndex = 1;
            this.FirstAuthorLabel.Text = "Sam.Lee";
            // 
            // FirstAuthorPic
            // 
            this.FirstAuthorPic.Image = global::TelsaLix.Properties.Resources.TelnotorPic;
            this.FirstAuthorPic.Location = new System.Drawing.Point(38, 15);
            this.FirstAuthorPic.Name = "FirstAuthorPic";
            this.FirstAuthorPic.Size = new System.Drawing.Size(48, 48);
            this.FirstAuthorPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.FirstAuthorPic.TabIndex = 0;
            this.FirstAuthorPic.TabStop = false;
            // 
            // ClientVersionLabel
            // 
            this.ClientVersionLabel.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.Forme;
            this.ClientVersionLabel.AutoSize = true;
            this.ClientVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.ClientVersionLabel.BorderColor = System.Drawing.Color.Transparent;
            this.ClientVersionLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ClientVersionLabel.Location = new System.Drawing.Point(100, 6);
            this.ClientVersionLabel.Name = "ClientVersionLabel";
            this.ClientVersionLabel.Size = new System.Drawing.Size(57, 20);
            this.ClientVersionLabel.TabIndex = 142;
            this.ClientVersionLabel.Text = "version";
            this.ClientVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ImageListCategory
            // 
            this.ImageListCategory.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ImageListCategory.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageListCategory.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // AppNotifyIcon
            // 
            this.AppNotifyIcon.ContextMenuStrip = this.AppContextMenuStrip;
            this.AppNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("AppNotifyIcon.Icon")));
            this.AppNotifyIcon.Text = "AU插件更新器";
            this.AppNotifyIcon.Visible = true;
            this.AppNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AppNotifyIcon_MouseDoubleClick);
            // 
            // AppContextMenuStrip
            // 
            this.AppContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowToolStripMenuItem,
            this.ExitToolStripMenuItem});
            this.AppContextMenuStrip.Name = "AppContextMenuStrip";
            this.AppContextMenuStrip.Size = new System.Drawing.Size(101, 48);
            // 
            // ShowToolStripMenuItem
            // 
            this.ShowToolStripMenuItem.Name = "ShowToolStripMenuItem";
            this.ShowToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.ShowToolStripMenuItem.Text = "显示";
            this.ShowToolStripMenuItem.Click += new System.EventHandler(this.ShowToolStripMenuItem_Click);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.ExitToolStripMenuItem.Text = "退出";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // SkinToolTipMain
            // 
            this.SkinToolTipMain.AutoPopDelay = 1200;
            this.SkinToolTipMain.InitialDelay = 500;
            this.SkinToolTipMain.IsBalloon = true;
            this.SkinToolTipMain.OwnerDraw = true;
            this.SkinToolTipMain.ReshowDelay = 800;
            // 
            // NeedUpdateLabel
            // 
            this.NeedUpdateLabel.AutoSize = true;
            this.NeedUpdateLabel.BackColor = System.Drawing.Color.Transparent;
            this.NeedUpdateLabel.BorderColor = System.Drawing.Color.White;
            this.NeedUpdateLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NeedUpdateLabel.ForeColor = System.Drawing.Color.Crimson;
            this.NeedUpdateLabel.Location = new System.Drawing.Point(100, 6);
            this.NeedUpdateLabel.Name = "NeedUpdateLabel";
            this.NeedUpdateLabel.Size = new System.Drawing.Size(107, 20);
            this.NeedUpdateLabel.TabIndex = 143;
            this.NeedUpdateLabel.Text = "检测到新版本！";
            this.NeedUpdateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LocalRightMouseMenuStrip
            // 
            this.LocalRightMouseMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LocalRightMouseDeleteItem,
            this.LocalRightMouseWebBrowserItem,
            this.LocalRightMouseRevertItem});
            this.LocalRightMouseMenuStrip.Name = "LocalRightMouseMenuStrip";
            this.LocalRightMouseMenuStrip.Size = new System.Drawing.Size(125, 70);
            // 
            // LocalRightMouseDeleteItem
            // 
            this.LocalRightMouseDeleteItem.Name = "LocalRightMouseDeleteItem";
            this.LocalRightMouseDeleteItem.Size = new System.Drawing.Size(124, 22);
            this.LocalRightMouseDeleteItem.Text = "删除";
            // 
            // LocalRightMouseWebBrowserItem
            // 
            this.LocalRightMouseWebBrowserItem.Name = "LocalRightMouseWebBrowserItem";
            this.LocalRightMouseWebBrowserItem.Size = new System.Drawing.Size(124, 22);
            this.LocalRightMouseWebBrowserItem.Text = "访问网址";
            // 
            // LocalRightMouseRevertItem
            // 
            this.LocalRightMouseRevertItem.Name = "LocalRightMouseRevertItem";
            this.LocalRightMouseRevertItem.Size = new System.Drawing.Size(124, 22);
            this.LocalRightMouseRevertItem.Text = "恢复备份";
            // 
            // LocalFirstRevertItem
            // 
            this.LocalFirstRevertItem.Name = "LocalFirstRevertItem";
            this.LocalFirstRevertItem.Size = new System.Drawing.Size(89, 22);
            this.LocalFirstRevertItem.Text = "v1";
            // 
            // LocalSecondRevertItem
            // 
            this.LocalSecondRevertItem.Name = "LocalSecondRevertItem";
            this.LocalSecondRevertItem.Size = new System.Drawing.Size(89, 22);
            this.LocalSecondRevertItem.Text = "v2";
            // 
            // RemoteMenuStrip
            // 
            this.RemoteMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RemoteFirstMenuStripItem});
            this.RemoteMenuStrip.Name = "RemoteMenuStrip";
            this.RemoteMenuStrip.Size = new System.Drawing.Size(125, 26);
            // 
            // RemoteFirstMenuStripItem
            // 
            this.RemoteFirstMenuStripItem.Name = "RemoteFirstMenuStripItem";
            this.RemoteFirstMenuStripItem.Size = new System.Drawing.Size(124, 22);
            this.RemoteFirstMenuStripItem.Text = "打开网址";
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.NullValue = null;
            dataGridViewCellStyle19.Padding = new System.Windows.Forms.Padding(3);
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewImageColumn1.FillWeight = 90F;
            this.dataGridViewImageColumn1.HeaderText = "图标";
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn1.MinimumWidth = 80;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 80;
            // 
            // dataGridViewImageColumn2
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.NullValue = null;
            dataGridViewCellStyle20.Padding = new System.Windows.Forms.Padding(3);
            this.dataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewImageColumn2.FillWeight = 90F;
            this.dataGridViewImageColumn2.HeaderText = "图标";
            this.dataGridViewImageColumn2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn2.MinimumWidth = 70;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 70;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.HeaderText = "截屏";
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Width = 80;
            // 
            // dataGridViewImageColumn4
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.NullValue = null;
            dataGridViewCellStyle21.Padding = new System.Windows.Forms.Padding(3);
            this.dataGridViewImageColumn4.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewImageColumn4.FillWeight = 90F;
            this.dataGridViewImageColumn4.HeaderText = "图标";
            this.dataGridViewImageColumn4.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn4.MinimumWidth = 70;
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.ReadOnly = true;
            this.dataGridViewImageColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn4.Width = 90;
            // 
            // dataGridViewProgressColumn1
            // 
            this.dataGridViewProgressColumn1.HeaderText = "";
            this.dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
            this.dataGridViewProgressColumn1.ReadOnly = true;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BackShade = false;
            this.CanResize = false;
            this.CaptionFont = new System.Drawing.Font("Microsoft YaHei UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.CloseBoxSize = new System.Drawing.Size(27, 22);
            this.CloseDownBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseDownBack")));
            this.CloseMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseMouseBack")));
            this.CloseNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseNormlBack")));
            this.Controls.Add(this.NeedUpdateLabel);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.ClientVersionLabel);
            this.EffectBack = System.Drawing.Color.Black;
            this.EffectCaption = CCWin.TitleType.EffectTitle;
            this.EffectWidth = 0;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaxDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxDownBack")));
            this.MaximizeBox = false;
            this.MaxMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxMouseBack")));
            this.MaxNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxNormlBack")));
            this.MaxSize = new System.Drawing.Size(27, 22);
            this.MiniDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniDownBack")));
            this.MiniMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniMouseBack")));
            this.MiniNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniNormlBack")));
            this.MiniSize = new System.Drawing.Size(27, 22);
            this.Name = "MainForm";
            this.Radius = 8;
            this.RestoreDownBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreDownBack")));
            this.RestoreMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreMouseBack")));
            this.RestoreNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreNormlBack")));
            this.RoundStyle = CCWin.SkinClass.RoundStyle.None;
            this.ShowDrawIcon = false;
            this.SkinOpacity = 0.99D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AU插件更新器";
            this.TitleColor = System.Drawing.Color.White;
            this.TitleOffset = new System.Drawing.Point(13, 0);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.TabControl.ResumeLayout(false);
            this.mainTabPage.ResumeLayout(false);
            this.skinPanel3.ResumeLayout(false);
            this.skinPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RandomMainPicture)).EndInit();
            this.skinPanel2.ResumeLayout(false);
            this.skinPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingPicture)).EndInit();
            this.skinPanel4.ResumeLayout(false);
            this.skinPanel4.PerformLayout();
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.LocalTabPage.ResumeLayout(false);
            this.LocalTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BasePackagePic)).EndInit();
            this.LocalTitleSelectTab.ResumeLayout(false);
            this.LocalSelectTitleNormalPage.ResumeLayout(false);
            this.LocalSelectTitleNormalPage.PerformLayout();
            this.LocalSelectTitleSmartIgnorePage.ResumeLayout(false);
            this.LocalSelectTitleSmartIgnorePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocalAddonGrid)).EndInit();
            this.OnelineTabPage.ResumeLayout(false);
            this.OnelineTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddonGrid)).EndInit();
            this.ThirdTabPage.ResumeLayout(false);
            this.ThirdTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.metroGrid1)).EndInit();
            this.AboutTabPage.ResumeLayout(false);
            this.AboutTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThanksWallPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DonatePic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondAuthorPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstAuthorPic)).EndInit();
            this.AppContextMenuStrip.ResumeLayout(false);
            this.LocalRightMouseMenuStrip.ResumeLayout(false);
            this.RemoteMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private CCWin.SkinControl.SkinTabPage LocalTabPage;
        private CCWin.SkinControl.SkinTabPage mainTabPage;
        private CCWin.SkinControl.SkinTabPage OnelineTabPage;
        private CCWin.SkinControl.SkinTabPage AboutTabPage;
        private CCWin.SkinControl.SkinTabControl TabControl;
        private CCWin.SkinControl.SkinButton TestBtn;
        private System.Windows.Forms.PictureBox settingPicture;
        private System.Windows.Forms.ImageList ImageListCategory;
        private ImgComboBox FirstCategoryBox;
        private ImgComboBox SecondCategoryBox;
        private MetroFramework.Controls.MetroTextBox SearchBox;
        private MetroFramework.Controls.MetroGrid AddonGrid;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private TelsaLix.UI.DataGridViewProgress.DataGridViewProgressColumn dataGridViewProgressColumn1;
        private MetroFramework.Controls.MetroPanel AddonPagePanel;
        private MetroFramework.Controls.MetroScrollBar GridScrollbar;
        private MetroFramework.Controls.MetroLabel SearchErrorLabel;
        private CCWin.SkinControl.SkinLabel wowPath;
        private MetroFramework.Controls.MetroGrid LocalAddonGrid;
        private MetroFramework.Controls.MetroScrollBar LocalScrollBar;
        private System.Windows.Forms.Button LocalReloadBtn;
        private System.Windows.Forms.NotifyIcon AppNotifyIcon;
        private System.Windows.Forms.ContextMenuStrip AppContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ShowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.Button OpenLocalAddonBtn;
        private CCWin.SkinToolTip SkinToolTipMain;
        private CCWin.SkinControl.SkinLabel ClientVersionLabel;
        private CCWin.SkinControl.SkinLabel NeedUpdateLabel;
        private System.Windows.Forms.PictureBox FirstAuthorPic;
        private System.Windows.Forms.Label FirstAuthorLabel;
        private System.Windows.Forms.Label SecondAuthorLabel;
        private System.Windows.Forms.PictureBox SecondAuthorPic;
        private System.Windows.Forms.Label AuthorDescLabel;
        private System.Windows.Forms.PictureBox DonatePic;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private CCWin.SkinControl.SkinChatRichTextBox ThanksRichBox;
        private System.Windows.Forms.Label FAQLabel;
        private System.Windows.Forms.PictureBox RandomMainPicture;
        private System.Windows.Forms.LinkLabel NgaLinkLabel;
        private System.Windows.Forms.LinkLabel HowToUseLink;
        private System.Windows.Forms.Label LocalTipLabel;
        private System.Windows.Forms.Label label3;
        private MetroFramework.Controls.MetroButton DebugCheckUpdateBtn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ContextMenuStrip LocalRightMouseMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem LocalRightMouseDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem LocalRightMouseRevertItem;
        private System.Windows.Forms.ToolStripMenuItem LocalRightMouseWebBrowserItem;
        private System.Windows.Forms.ToolStripMenuItem LocalFirstRevertItem;
        private System.Windows.Forms.ToolStripMenuItem LocalSecondRevertItem;
        private System.Windows.Forms.Button LocalBackUpBtn;
        private CCWin.SkinControl.SkinTabPage ThirdTabPage;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private CCWin.SkinControl.SkinPanel skinPanel1;
        private System.Windows.Forms.ContextMenuStrip RemoteMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem RemoteFirstMenuStripItem;
        private System.Windows.Forms.Button ThirdSourceReloadBtn;
        private System.Windows.Forms.Button ModifyWTFBtn;
        private System.Windows.Forms.Label label5;
        private CCWin.SkinControl.SkinPanel skinPanel4;
        private System.Windows.Forms.Label label6;
        private CCWin.SkinControl.SkinPanel skinPanel2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocalAddonnameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocalMyTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocalAuthorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocalNoteColumn;
        private System.Windows.Forms.DataGridViewButtonColumn LocalBtnColumn;
        private System.Windows.Forms.DataGridViewImageColumn LocalExpandsImageColumn;
        private System.Windows.Forms.DataGridViewImageColumn OLSrcImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OLAddonnameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OLInfoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OLDescriptionColumn;
        private System.Windows.Forms.DataGridViewButtonColumn OLActionButtonColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn OLDownloadColumn;
        private System.Windows.Forms.DataGridViewImageColumn OnlineExpandsColumn;
        private CCWin.SkinControl.SkinPanel skinPanel3;
        private System.Windows.Forms.Button Download2Btn;
        private System.Windows.Forms.Button Download1Btn;
        private System.Windows.Forms.Label SoftReleaseLabel;
        private MetroFramework.Controls.MetroGrid metroGrid1;
        private System.Windows.Forms.DataGridViewImageColumn ThirdSourceGridIconColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ThirdSourceGridNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ThirdSourceGridLastCommitColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ThirdSourceGridDescpColumn;
        private System.Windows.Forms.DataGridViewButtonColumn ThirdSourceGridBtnColumn;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;
        private MetroFramework.Controls.MetroTabControl LocalTitleSelectTab;
        private MetroFramework.Controls.MetroTabPage LocalSelectTitleNormalPage;
        private System.Windows.Forms.RadioButton LocalAllRadioBtn;
        private System.Windows.Forms.RadioButton LocalHasUpdateRaidoBtn;
        private MetroFramework.Controls.MetroTabPage LocalSelectTitleSmartIgnorePage;
        private System.Windows.Forms.RadioButton LocalSmartIgnoreUpdBtn;
        private System.Windows.Forms.RadioButton LocalSmartIgnoreBtn;
        private System.Windows.Forms.PictureBox BasePackagePic;
        private System.Windows.Forms.Button BasePackageBtn;
        private System.Windows.Forms.RadioButton Theme1Btn;
        private System.Windows.Forms.RadioButton Theme0Btn;
        private System.Windows.Forms.RadioButton Theme2Btn;
        private System.Windows.Forms.RadioButton Theme3Btn;
        private System.Windows.Forms.Button ThirdDefaultPackageRBtn;
        private System.Windows.Forms.Label label2;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private System.Windows.Forms.PictureBox ThanksWallPic;
    }
}
