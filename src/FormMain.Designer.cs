namespace TomPass
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.DirectoryServices.SortOption sortOption1 = new System.DirectoryServices.SortOption();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRenameFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDeleteFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuRefreshFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuChi = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCta = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCtb = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuUnlock = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuChangePass = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuClearPass = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSjisLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuUtf8Load = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuHanZen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZenHan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPath = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFont = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPassAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCtbLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuWord = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMask = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusMain = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusTimeout = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusClip = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCode = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageListFile = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.directorySearcher = new System.DirectoryServices.DirectorySearcher();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolButtonNew1 = new System.Windows.Forms.ToolStripButton();
            this.toolButtonNew2 = new System.Windows.Forms.ToolStripButton();
            this.toolButtonNew3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonUnlock = new System.Windows.Forms.ToolStripButton();
            this.toolButtonChi = new System.Windows.Forms.ToolStripButton();
            this.toolButtonCtb = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonHankaku = new System.Windows.Forms.ToolStripButton();
            this.toolButtonZenkaku = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonDate = new System.Windows.Forms.ToolStripButton();
            this.toolButtonTime = new System.Windows.Forms.ToolStripButton();
            this.toolButtonInsertPass = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonReplace = new System.Windows.Forms.ToolStripButton();
            this.toolTextBoxFind = new System.Windows.Forms.ToolStripTextBox();
            this.toolButtonFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonMask = new System.Windows.Forms.ToolStripButton();
            this.toolButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.splitLeft = new System.Windows.Forms.SplitContainer();
            this.treeViewFolder = new System.Windows.Forms.TreeView();
            this.contextMenuFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popupNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuRenameFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuDrop = new System.Windows.Forms.ToolStripMenuItem();
            this.popupDeleteFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListFolder = new System.Windows.Forms.ImageList(this.components);
            this.splitRight = new System.Windows.Forms.SplitContainer();
            this.treeViewFile = new System.Windows.Forms.TreeView();
            this.contextMenuFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popupMenuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.popupMenuChi = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuCta = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuCtb = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuUnlock = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuChangePass = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuClearPass = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.popupMenuReload = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuSjis = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuUtf8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.popupMenuHanZen = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuZenHan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.popupMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.timerPass = new System.Windows.Forms.Timer(this.components);
            this.timerClip = new System.Windows.Forms.Timer(this.components);
            this.timerFileSort = new System.Windows.Forms.Timer(this.components);
            this.timerFolderSort = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitLeft)).BeginInit();
            this.splitLeft.Panel1.SuspendLayout();
            this.splitLeft.Panel2.SuspendLayout();
            this.splitLeft.SuspendLayout();
            this.contextMenuFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitRight)).BeginInit();
            this.splitRight.Panel1.SuspendLayout();
            this.splitRight.SuspendLayout();
            this.contextMenuFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Menu;
            this.menuStrip.Font = new System.Drawing.Font("Yu Gothic UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.MenuConvert,
            this.MenuSettings,
            this.MenuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(8, 3, 0, 3);
            this.menuStrip.Size = new System.Drawing.Size(685, 29);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // MenuFile
            // 
            this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuNewFolder,
            this.MenuRenameFolder,
            this.MenuDeleteFolder,
            this.toolStripSeparator4,
            this.MenuNew,
            this.MenuRename,
            this.MenuDelete,
            this.MenuSave,
            this.toolStripSeparator10,
            this.MenuRefreshFolder,
            this.toolStripSeparator16,
            this.MenuEnd});
            this.MenuFile.Font = new System.Drawing.Font("Yu Gothic UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MenuFile.Name = "MenuFile";
            this.MenuFile.ShortcutKeyDisplayString = "";
            this.MenuFile.Size = new System.Drawing.Size(77, 23);
            this.MenuFile.Text = "ファイル(&F)";
            // 
            // MenuNewFolder
            // 
            this.MenuNewFolder.Name = "MenuNewFolder";
            this.MenuNewFolder.Size = new System.Drawing.Size(233, 24);
            this.MenuNewFolder.Text = "フォルダー作成";
            this.MenuNewFolder.Click += new System.EventHandler(this.MenuNewFolder_Click);
            // 
            // MenuRenameFolder
            // 
            this.MenuRenameFolder.Name = "MenuRenameFolder";
            this.MenuRenameFolder.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F2)));
            this.MenuRenameFolder.Size = new System.Drawing.Size(233, 24);
            this.MenuRenameFolder.Text = "フォルダー名変更";
            this.MenuRenameFolder.Click += new System.EventHandler(this.MenuRenameFolder_Click);
            // 
            // MenuDeleteFolder
            // 
            this.MenuDeleteFolder.Name = "MenuDeleteFolder";
            this.MenuDeleteFolder.Size = new System.Drawing.Size(233, 24);
            this.MenuDeleteFolder.Text = "フォルダー削除";
            this.MenuDeleteFolder.Click += new System.EventHandler(this.MenuDeleteFolder_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(230, 6);
            // 
            // MenuNew
            // 
            this.MenuNew.Name = "MenuNew";
            this.MenuNew.Size = new System.Drawing.Size(233, 24);
            this.MenuNew.Text = "ファイル作成(&N)";
            this.MenuNew.Click += new System.EventHandler(this.MenuNew_Click);
            // 
            // MenuRename
            // 
            this.MenuRename.Name = "MenuRename";
            this.MenuRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.MenuRename.Size = new System.Drawing.Size(233, 24);
            this.MenuRename.Text = "ファイル名変更";
            this.MenuRename.Click += new System.EventHandler(this.MenuRename_Click);
            // 
            // MenuDelete
            // 
            this.MenuDelete.Name = "MenuDelete";
            this.MenuDelete.Size = new System.Drawing.Size(233, 24);
            this.MenuDelete.Text = "ファイル削除(&D)";
            this.MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
            // 
            // MenuSave
            // 
            this.MenuSave.Name = "MenuSave";
            this.MenuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.MenuSave.Size = new System.Drawing.Size(233, 24);
            this.MenuSave.Text = "ファイル保存(&S)";
            this.MenuSave.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(230, 6);
            // 
            // MenuRefreshFolder
            // 
            this.MenuRefreshFolder.Name = "MenuRefreshFolder";
            this.MenuRefreshFolder.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.MenuRefreshFolder.Size = new System.Drawing.Size(233, 24);
            this.MenuRefreshFolder.Text = "フォルダー更新";
            this.MenuRefreshFolder.Click += new System.EventHandler(this.MenuRefreshFolder_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(230, 6);
            // 
            // MenuEnd
            // 
            this.MenuEnd.Name = "MenuEnd";
            this.MenuEnd.Size = new System.Drawing.Size(233, 24);
            this.MenuEnd.Text = "終了(&X)";
            this.MenuEnd.Click += new System.EventHandler(this.MenuEnd_Click);
            // 
            // MenuConvert
            // 
            this.MenuConvert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuChi,
            this.MenuCta,
            this.MenuCtb,
            this.MenuUnlock,
            this.MenuChangePass,
            this.MenuClearPass,
            this.toolStripSeparator9,
            this.MenuSjisLoad,
            this.MenuUtf8Load,
            this.toolStripSeparator3,
            this.MenuHanZen,
            this.MenuZenHan,
            this.toolStripSeparator13,
            this.MenuReplace});
            this.MenuConvert.Font = new System.Drawing.Font("Yu Gothic UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MenuConvert.Name = "MenuConvert";
            this.MenuConvert.Size = new System.Drawing.Size(66, 23);
            this.MenuConvert.Text = "変換(&C)";
            // 
            // MenuChi
            // 
            this.MenuChi.Name = "MenuChi";
            this.MenuChi.Size = new System.Drawing.Size(218, 24);
            this.MenuChi.Text = "暗号化（Tombo互換）";
            this.MenuChi.Click += new System.EventHandler(this.MenuEncrypt_Click);
            // 
            // MenuCta
            // 
            this.MenuCta.Name = "MenuCta";
            this.MenuCta.Size = new System.Drawing.Size(218, 24);
            this.MenuCta.Text = "暗号化（TomPass2）";
            this.MenuCta.Click += new System.EventHandler(this.MenuEncrypt_Click);
            // 
            // MenuCtb
            // 
            this.MenuCtb.Name = "MenuCtb";
            this.MenuCtb.Size = new System.Drawing.Size(218, 24);
            this.MenuCtb.Text = "暗号化（強力版）";
            this.MenuCtb.Click += new System.EventHandler(this.MenuEncrypt_Click);
            // 
            // MenuUnlock
            // 
            this.MenuUnlock.Name = "MenuUnlock";
            this.MenuUnlock.Size = new System.Drawing.Size(218, 24);
            this.MenuUnlock.Text = "暗号解除";
            this.MenuUnlock.Click += new System.EventHandler(this.MenuUnlock_Click);
            // 
            // MenuChangePass
            // 
            this.MenuChangePass.Name = "MenuChangePass";
            this.MenuChangePass.Size = new System.Drawing.Size(218, 24);
            this.MenuChangePass.Text = "暗号化パスワード変更";
            this.MenuChangePass.Click += new System.EventHandler(this.MenuChangePass_Click);
            // 
            // MenuClearPass
            // 
            this.MenuClearPass.Name = "MenuClearPass";
            this.MenuClearPass.Size = new System.Drawing.Size(218, 24);
            this.MenuClearPass.Text = "保持中パスワード消去";
            this.MenuClearPass.Click += new System.EventHandler(this.MenuClearPass_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(215, 6);
            // 
            // MenuSjisLoad
            // 
            this.MenuSjisLoad.Name = "MenuSjisLoad";
            this.MenuSjisLoad.Size = new System.Drawing.Size(218, 24);
            this.MenuSjisLoad.Text = "SHIFT-JISで再読込";
            this.MenuSjisLoad.Click += new System.EventHandler(this.MenuSjisLoad_Click);
            // 
            // MenuUtf8Load
            // 
            this.MenuUtf8Load.Name = "MenuUtf8Load";
            this.MenuUtf8Load.Size = new System.Drawing.Size(218, 24);
            this.MenuUtf8Load.Text = "UTF-8で再読込";
            this.MenuUtf8Load.Click += new System.EventHandler(this.MenuUtf8Load_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(215, 6);
            // 
            // MenuHanZen
            // 
            this.MenuHanZen.Name = "MenuHanZen";
            this.MenuHanZen.Size = new System.Drawing.Size(218, 24);
            this.MenuHanZen.Text = "半角カナ→全角カナ変換";
            this.MenuHanZen.Click += new System.EventHandler(this.MenuHanZen_Click);
            // 
            // MenuZenHan
            // 
            this.MenuZenHan.Name = "MenuZenHan";
            this.MenuZenHan.Size = new System.Drawing.Size(218, 24);
            this.MenuZenHan.Text = "全角カナ→半角カナ変換";
            this.MenuZenHan.Click += new System.EventHandler(this.MenuZenHan_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(215, 6);
            // 
            // MenuReplace
            // 
            this.MenuReplace.Name = "MenuReplace";
            this.MenuReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.MenuReplace.Size = new System.Drawing.Size(218, 24);
            this.MenuReplace.Text = "文字列置換";
            this.MenuReplace.Click += new System.EventHandler(this.MenuReplace_Click);
            // 
            // MenuSettings
            // 
            this.MenuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPath,
            this.MenuFont,
            this.toolStripSeparator15,
            this.MenuSetting,
            this.MenuPassAdd,
            this.MenuCtbLevel,
            this.MenuWord,
            this.MenuMask,
            this.MenuTemplate});
            this.MenuSettings.Font = new System.Drawing.Font("Yu Gothic UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MenuSettings.Name = "MenuSettings";
            this.MenuSettings.Size = new System.Drawing.Size(64, 23);
            this.MenuSettings.Text = "設定(&S)";
            // 
            // MenuPath
            // 
            this.MenuPath.Name = "MenuPath";
            this.MenuPath.Size = new System.Drawing.Size(180, 24);
            this.MenuPath.Text = "保存パス";
            this.MenuPath.Click += new System.EventHandler(this.MenuPath_Click);
            // 
            // MenuFont
            // 
            this.MenuFont.Name = "MenuFont";
            this.MenuFont.Size = new System.Drawing.Size(180, 24);
            this.MenuFont.Text = "フォント";
            this.MenuFont.Click += new System.EventHandler(this.MenuFont_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(177, 6);
            // 
            // MenuSetting
            // 
            this.MenuSetting.Name = "MenuSetting";
            this.MenuSetting.Size = new System.Drawing.Size(180, 24);
            this.MenuSetting.Text = "全般設定";
            this.MenuSetting.Click += new System.EventHandler(this.MenuSetting_Click);
            // 
            // MenuPassAdd
            // 
            this.MenuPassAdd.Name = "MenuPassAdd";
            this.MenuPassAdd.Size = new System.Drawing.Size(180, 24);
            this.MenuPassAdd.Text = "パスワード補完";
            this.MenuPassAdd.Click += new System.EventHandler(this.MenuPassAdd_Click);
            // 
            // MenuCtbLevel
            // 
            this.MenuCtbLevel.Name = "MenuCtbLevel";
            this.MenuCtbLevel.Size = new System.Drawing.Size(180, 24);
            this.MenuCtbLevel.Text = "暗号強度";
            this.MenuCtbLevel.Click += new System.EventHandler(this.MenuCtbLevel_Click);
            // 
            // MenuWord
            // 
            this.MenuWord.Name = "MenuWord";
            this.MenuWord.Size = new System.Drawing.Size(180, 24);
            this.MenuWord.Text = "分割設定";
            this.MenuWord.Click += new System.EventHandler(this.MenuSeparate_Click);
            // 
            // MenuMask
            // 
            this.MenuMask.Name = "MenuMask";
            this.MenuMask.Size = new System.Drawing.Size(180, 24);
            this.MenuMask.Text = "マスク表示設定";
            this.MenuMask.Click += new System.EventHandler(this.MenuMask_Click);
            // 
            // MenuTemplate
            // 
            this.MenuTemplate.Name = "MenuTemplate";
            this.MenuTemplate.Size = new System.Drawing.Size(180, 24);
            this.MenuTemplate.Text = "テンプレート";
            this.MenuTemplate.Click += new System.EventHandler(this.MenuTemplate_Click);
            // 
            // MenuHelp
            // 
            this.MenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuManual,
            this.MenuVersion});
            this.MenuHelp.Name = "MenuHelp";
            this.MenuHelp.Size = new System.Drawing.Size(73, 23);
            this.MenuHelp.Text = "ヘルプ(&H)";
            // 
            // MenuManual
            // 
            this.MenuManual.Name = "MenuManual";
            this.MenuManual.Size = new System.Drawing.Size(173, 24);
            this.MenuManual.Text = "利用マニュアル";
            this.MenuManual.Click += new System.EventHandler(this.MenuManual_Click);
            // 
            // MenuVersion
            // 
            this.MenuVersion.Name = "MenuVersion";
            this.MenuVersion.Size = new System.Drawing.Size(173, 24);
            this.MenuVersion.Text = "バージョン情報(&A)";
            this.MenuVersion.Click += new System.EventHandler(this.MenuVersion_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Yu Gothic UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusMain,
            this.statusTimeout,
            this.statusClip,
            this.statusCode});
            this.statusStrip.Location = new System.Drawing.Point(0, 599);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 17, 0);
            this.statusStrip.Size = new System.Drawing.Size(685, 28);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusMain
            // 
            this.statusMain.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusMain.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(599, 23);
            this.statusMain.Spring = true;
            this.statusMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusTimeout
            // 
            this.statusTimeout.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusTimeout.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.statusTimeout.Image = ((System.Drawing.Image)(resources.GetObject("statusTimeout.Image")));
            this.statusTimeout.Name = "statusTimeout";
            this.statusTimeout.Size = new System.Drawing.Size(24, 24);
            this.statusTimeout.Visible = false;
            // 
            // statusClip
            // 
            this.statusClip.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusClip.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.statusClip.Image = ((System.Drawing.Image)(resources.GetObject("statusClip.Image")));
            this.statusClip.Name = "statusClip";
            this.statusClip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusClip.Size = new System.Drawing.Size(24, 24);
            this.statusClip.Visible = false;
            // 
            // statusCode
            // 
            this.statusCode.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusCode.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.statusCode.Name = "statusCode";
            this.statusCode.Size = new System.Drawing.Size(68, 23);
            this.statusCode.Text = "SHIFT-JIS";
            // 
            // imageListFile
            // 
            this.imageListFile.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListFile.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFile.ImageStream")));
            this.imageListFile.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFile.Images.SetKeyName(0, "textfile.png");
            this.imageListFile.Images.SetKeyName(1, "chifile.png");
            this.imageListFile.Images.SetKeyName(2, "ctwfile.png");
            this.imageListFile.Images.SetKeyName(3, "ctbfile.png");
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // fontDialog
            // 
            this.fontDialog.AllowVerticalFonts = false;
            this.fontDialog.Font = new System.Drawing.Font("MS UI Gothic", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.fontDialog.MaxSize = 36;
            // 
            // directorySearcher
            // 
            this.directorySearcher.ClientTimeout = System.TimeSpan.Parse("-00:00:01");
            this.directorySearcher.ServerPageTimeLimit = System.TimeSpan.Parse("-00:00:01");
            this.directorySearcher.ServerTimeLimit = System.TimeSpan.Parse("-00:00:01");
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStrip.CanOverflow = false;
            this.toolStrip.Font = new System.Drawing.Font("Yu Gothic UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonSave,
            this.toolButtonNew,
            this.toolButtonNew1,
            this.toolButtonNew2,
            this.toolButtonNew3,
            this.toolStripSeparator1,
            this.toolButtonUnlock,
            this.toolButtonChi,
            this.toolButtonCtb,
            this.toolStripSeparator2,
            this.toolButtonHankaku,
            this.toolButtonZenkaku,
            this.toolStripSeparator12,
            this.toolButtonDate,
            this.toolButtonTime,
            this.toolButtonInsertPass,
            this.toolStripSeparator5,
            this.toolButtonReplace,
            this.toolTextBoxFind,
            this.toolButtonFind,
            this.toolStripSeparator11,
            this.toolButtonMask,
            this.toolButtonRefresh});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(0, 29);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(685, 31);
            this.toolStrip.TabIndex = 1;
            // 
            // toolButtonSave
            // 
            this.toolButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonSave.Image")));
            this.toolButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSave.Name = "toolButtonSave";
            this.toolButtonSave.Size = new System.Drawing.Size(28, 28);
            this.toolButtonSave.Text = "ファイル保存";
            this.toolButtonSave.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // toolButtonNew
            // 
            this.toolButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNew.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonNew.Image")));
            this.toolButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonNew.Name = "toolButtonNew";
            this.toolButtonNew.Size = new System.Drawing.Size(28, 28);
            this.toolButtonNew.Text = "ファイル作成";
            this.toolButtonNew.ToolTipText = "ファイル作成";
            this.toolButtonNew.Click += new System.EventHandler(this.MenuNew_Click);
            // 
            // toolButtonNew1
            // 
            this.toolButtonNew1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNew1.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonNew1.Image")));
            this.toolButtonNew1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonNew1.Name = "toolButtonNew1";
            this.toolButtonNew1.Size = new System.Drawing.Size(28, 28);
            this.toolButtonNew1.Text = "テンプレート1";
            this.toolButtonNew1.Click += new System.EventHandler(this.toolButtonNew1_Click);
            // 
            // toolButtonNew2
            // 
            this.toolButtonNew2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNew2.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonNew2.Image")));
            this.toolButtonNew2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonNew2.Name = "toolButtonNew2";
            this.toolButtonNew2.Size = new System.Drawing.Size(28, 28);
            this.toolButtonNew2.Text = "テンプレート2";
            this.toolButtonNew2.Click += new System.EventHandler(this.toolButtonNew2_Click);
            // 
            // toolButtonNew3
            // 
            this.toolButtonNew3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNew3.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonNew3.Image")));
            this.toolButtonNew3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonNew3.Name = "toolButtonNew3";
            this.toolButtonNew3.Size = new System.Drawing.Size(28, 28);
            this.toolButtonNew3.Text = "テンプレート3";
            this.toolButtonNew3.Click += new System.EventHandler(this.toolButtonNew3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolButtonUnlock
            // 
            this.toolButtonUnlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonUnlock.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonUnlock.Image")));
            this.toolButtonUnlock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonUnlock.Name = "toolButtonUnlock";
            this.toolButtonUnlock.Size = new System.Drawing.Size(28, 28);
            this.toolButtonUnlock.Text = "暗号解除";
            this.toolButtonUnlock.Click += new System.EventHandler(this.MenuUnlock_Click);
            // 
            // toolButtonChi
            // 
            this.toolButtonChi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonChi.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonChi.Image")));
            this.toolButtonChi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonChi.Name = "toolButtonChi";
            this.toolButtonChi.Size = new System.Drawing.Size(28, 28);
            this.toolButtonChi.Text = "暗号化";
            this.toolButtonChi.Click += new System.EventHandler(this.MenuEncrypt_Click);
            // 
            // toolButtonCtb
            // 
            this.toolButtonCtb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonCtb.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonCtb.Image")));
            this.toolButtonCtb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonCtb.Name = "toolButtonCtb";
            this.toolButtonCtb.Size = new System.Drawing.Size(28, 28);
            this.toolButtonCtb.Text = "暗号化（強力版）";
            this.toolButtonCtb.Click += new System.EventHandler(this.MenuEncrypt_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // toolButtonHankaku
            // 
            this.toolButtonHankaku.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonHankaku.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonHankaku.Image")));
            this.toolButtonHankaku.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonHankaku.Name = "toolButtonHankaku";
            this.toolButtonHankaku.Size = new System.Drawing.Size(28, 28);
            this.toolButtonHankaku.Text = "半角カナ変換";
            this.toolButtonHankaku.Click += new System.EventHandler(this.MenuZenHan_Click);
            // 
            // toolButtonZenkaku
            // 
            this.toolButtonZenkaku.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonZenkaku.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonZenkaku.Image")));
            this.toolButtonZenkaku.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonZenkaku.Name = "toolButtonZenkaku";
            this.toolButtonZenkaku.Size = new System.Drawing.Size(28, 28);
            this.toolButtonZenkaku.Text = "全角カナ変換";
            this.toolButtonZenkaku.Click += new System.EventHandler(this.MenuHanZen_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 31);
            // 
            // toolButtonDate
            // 
            this.toolButtonDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonDate.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonDate.Image")));
            this.toolButtonDate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonDate.Name = "toolButtonDate";
            this.toolButtonDate.Size = new System.Drawing.Size(28, 28);
            this.toolButtonDate.Text = "日付挿入";
            this.toolButtonDate.Click += new System.EventHandler(this.toolButtonDate_Click);
            // 
            // toolButtonTime
            // 
            this.toolButtonTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTime.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonTime.Image")));
            this.toolButtonTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTime.Name = "toolButtonTime";
            this.toolButtonTime.Size = new System.Drawing.Size(28, 28);
            this.toolButtonTime.Text = "時間挿入";
            this.toolButtonTime.Click += new System.EventHandler(this.toolButtonTime_Click);
            // 
            // toolButtonInsertPass
            // 
            this.toolButtonInsertPass.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonInsertPass.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonInsertPass.Image")));
            this.toolButtonInsertPass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonInsertPass.Name = "toolButtonInsertPass";
            this.toolButtonInsertPass.Size = new System.Drawing.Size(28, 28);
            this.toolButtonInsertPass.Text = "自動生成パスワード挿入";
            this.toolButtonInsertPass.Click += new System.EventHandler(this.toolButtonInsertPass_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            // 
            // toolButtonReplace
            // 
            this.toolButtonReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonReplace.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonReplace.Image")));
            this.toolButtonReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonReplace.Name = "toolButtonReplace";
            this.toolButtonReplace.Size = new System.Drawing.Size(28, 28);
            this.toolButtonReplace.Text = "置換";
            this.toolButtonReplace.Click += new System.EventHandler(this.MenuReplace_Click);
            // 
            // toolTextBoxFind
            // 
            this.toolTextBoxFind.MaxLength = 32;
            this.toolTextBoxFind.Name = "toolTextBoxFind";
            this.toolTextBoxFind.Size = new System.Drawing.Size(140, 31);
            this.toolTextBoxFind.TextBox.MinimumSize = new System.Drawing.Size(140, 0);  // Monoは幅を推奨サイズ(0)で配置するため
            this.toolTextBoxFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolTextBoxFind_Down);
            // 
            // toolButtonFind
            // 
            this.toolButtonFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonFind.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonFind.Image")));
            this.toolButtonFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonFind.Name = "toolButtonFind";
            this.toolButtonFind.Size = new System.Drawing.Size(28, 28);
            this.toolButtonFind.Text = "toolStripButton1";
            this.toolButtonFind.ToolTipText = "検索";
            this.toolButtonFind.Click += new System.EventHandler(this.toolButtonFind_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 31);
            // 
            // toolButtonMask
            // 
            this.toolButtonMask.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolButtonMask.CheckOnClick = true;
            this.toolButtonMask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonMask.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonMask.Image")));
            this.toolButtonMask.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonMask.Name = "toolButtonMask";
            this.toolButtonMask.Size = new System.Drawing.Size(28, 28);
            this.toolButtonMask.Text = "マスク表示";
            this.toolButtonMask.CheckedChanged += new System.EventHandler(this.toolButtonMask_Checked);
            // 
            // toolButtonRefresh
            // 
            this.toolButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonRefresh.Image")));
            this.toolButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonRefresh.Name = "toolButtonRefresh";
            this.toolButtonRefresh.Size = new System.Drawing.Size(28, 28);
            this.toolButtonRefresh.Text = "描画更新";
            this.toolButtonRefresh.Click += new System.EventHandler(this.toolButtonRefresh_Click);
            // 
            // splitLeft
            // 
            this.splitLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLeft.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitLeft.Location = new System.Drawing.Point(0, 60);
            this.splitLeft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitLeft.Name = "splitLeft";
            // 
            // splitLeft.Panel1
            // 
            this.splitLeft.Panel1.Controls.Add(this.treeViewFolder);
            this.splitLeft.Panel1.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            // 
            // splitLeft.Panel2
            // 
            this.splitLeft.Panel2.Controls.Add(this.splitRight);
            this.splitLeft.Size = new System.Drawing.Size(685, 539);
            this.splitLeft.SplitterDistance = 175;
            this.splitLeft.TabIndex = 3;
            // 
            // treeViewFolder
            // 
            this.treeViewFolder.AllowDrop = true;
            this.treeViewFolder.ContextMenuStrip = this.contextMenuFolder;
            this.treeViewFolder.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::TomPass.Properties.Settings.Default, "Font", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.treeViewFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFolder.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.8F);
            this.treeViewFolder.ImageIndex = 0;
            this.treeViewFolder.ImageList = this.imageListFolder;
            this.treeViewFolder.LabelEdit = true;
            this.treeViewFolder.Location = new System.Drawing.Point(4, 0);
            this.treeViewFolder.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.treeViewFolder.Name = "treeViewFolder";
            this.treeViewFolder.SelectedImageIndex = 1;
            this.treeViewFolder.ShowRootLines = false;
            this.treeViewFolder.Size = new System.Drawing.Size(171, 539);
            this.treeViewFolder.TabIndex = 5;
            this.treeViewFolder.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewFolder_AfterLabelEdit);
            this.treeViewFolder.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFolder_BeforeSelect);
            this.treeViewFolder.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolder_AfterSelect);
            this.treeViewFolder.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewFolder_DragDrop);
            this.treeViewFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewFolder_DragEnter);
            this.treeViewFolder.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewFolder_DragOver);
            this.treeViewFolder.DragLeave += new System.EventHandler(this.treeViewFolder_DragLeave);
            this.treeViewFolder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewFolder_MouseClick);
            // 
            // contextMenuFolder
            // 
            this.contextMenuFolder.Font = new System.Drawing.Font("Yu Gothic UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.contextMenuFolder.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popupNewFolder,
            this.popupMenuRenameFolder,
            this.popupMenuDrop,
            this.popupDeleteFolder});
            this.contextMenuFolder.Name = "contextMenuStrip1";
            this.contextMenuFolder.Size = new System.Drawing.Size(173, 100);
            // 
            // popupNewFolder
            // 
            this.popupNewFolder.Name = "popupNewFolder";
            this.popupNewFolder.Size = new System.Drawing.Size(172, 24);
            this.popupNewFolder.Text = "フォルダー作成";
            this.popupNewFolder.Click += new System.EventHandler(this.MenuNewFolder_Click);
            // 
            // popupMenuRenameFolder
            // 
            this.popupMenuRenameFolder.Name = "popupMenuRenameFolder";
            this.popupMenuRenameFolder.Size = new System.Drawing.Size(172, 24);
            this.popupMenuRenameFolder.Text = "フォルダー名変更";
            this.popupMenuRenameFolder.Click += new System.EventHandler(this.MenuRenameFolder_Click);
            // 
            // popupMenuDrop
            // 
            this.popupMenuDrop.Name = "popupMenuDrop";
            this.popupMenuDrop.Size = new System.Drawing.Size(172, 24);
            this.popupMenuDrop.Text = "ファイル貼り付け";
            this.popupMenuDrop.Click += new System.EventHandler(this.MenuPaste_Click);
            // 
            // popupDeleteFolder
            // 
            this.popupDeleteFolder.Name = "popupDeleteFolder";
            this.popupDeleteFolder.Size = new System.Drawing.Size(172, 24);
            this.popupDeleteFolder.Text = "フォルダー削除";
            this.popupDeleteFolder.Click += new System.EventHandler(this.MenuDeleteFolder_Click);
            // 
            // imageListFolder
            // 
            this.imageListFolder.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFolder.ImageStream")));
            this.imageListFolder.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFolder.Images.SetKeyName(0, "FolderClosed_grey_16x.png");
            this.imageListFolder.Images.SetKeyName(1, "FolderOpened_grey_16x.png");
            // 
            // splitRight
            // 
            this.splitRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitRight.Location = new System.Drawing.Point(0, 0);
            this.splitRight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitRight.Name = "splitRight";
            // 
            // splitRight.Panel1
            // 
            this.splitRight.Panel1.Controls.Add(this.treeViewFile);
            // 
            // splitRight.Panel2
            // 
            this.splitRight.Panel2.AutoScroll = true;
            this.splitRight.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.splitRight.Size = new System.Drawing.Size(506, 539);
            this.splitRight.SplitterDistance = 175;
            this.splitRight.TabIndex = 4;
            // 
            // treeViewFile
            // 
            this.treeViewFile.AllowDrop = true;
            this.treeViewFile.ContextMenuStrip = this.contextMenuFile;
            this.treeViewFile.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::TomPass.Properties.Settings.Default, "Font", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.treeViewFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFile.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.8F);
            this.treeViewFile.FullRowSelect = true;
            this.treeViewFile.ImageIndex = 0;
            this.treeViewFile.ImageList = this.imageListFile;
            this.treeViewFile.Indent = 5;
            this.treeViewFile.LabelEdit = true;
            this.treeViewFile.Location = new System.Drawing.Point(0, 0);
            this.treeViewFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.treeViewFile.Name = "treeViewFile";
            this.treeViewFile.SelectedImageIndex = 0;
            this.treeViewFile.ShowLines = false;
            this.treeViewFile.ShowPlusMinus = false;
            this.treeViewFile.ShowRootLines = false;
            this.treeViewFile.Size = new System.Drawing.Size(175, 539);
            this.treeViewFile.TabIndex = 6;
            this.treeViewFile.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewFile_BeforeLabelEdit);
            this.treeViewFile.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewFile_AfterLabelEdit);
            this.treeViewFile.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFile_ItemDrag);
            this.treeViewFile.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFile_BeforeSelect);
            this.treeViewFile.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFile_AfterSelect);
            this.treeViewFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewFile_KeyDown);
            this.treeViewFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewFile_MouseClick);
            this.treeViewFile.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewFile_MouseDoubleClick);
            // 
            // contextMenuFile
            // 
            this.contextMenuFile.Font = new System.Drawing.Font("Yu Gothic UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.contextMenuFile.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popupMenuNew,
            this.popupMenuRename,
            this.toolStripSeparator6,
            this.popupMenuChi,
            this.popupMenuCta,
            this.popupMenuCtb,
            this.popupMenuUnlock,
            this.popupMenuChangePass,
            this.popupMenuClearPass,
            this.toolStripSeparator7,
            this.popupMenuReload,
            this.popupMenuSjis,
            this.popupMenuUtf8,
            this.toolStripSeparator8,
            this.popupMenuHanZen,
            this.popupMenuZenHan,
            this.toolStripSeparator14,
            this.popupMenuCopy,
            this.popupMenuPaste,
            this.popupMenuCut,
            this.popupMenuDelete});
            this.contextMenuFile.Name = "contextMenuFile";
            this.contextMenuFile.Size = new System.Drawing.Size(219, 436);
            // 
            // popupMenuNew
            // 
            this.popupMenuNew.Name = "popupMenuNew";
            this.popupMenuNew.Size = new System.Drawing.Size(218, 24);
            this.popupMenuNew.Text = "ファイル作成";
            this.popupMenuNew.Click += new System.EventHandler(this.MenuNew_Click);
            // 
            // popupMenuRename
            // 
            this.popupMenuRename.Name = "popupMenuRename";
            this.popupMenuRename.Size = new System.Drawing.Size(218, 24);
            this.popupMenuRename.Text = "ファイル名変更";
            this.popupMenuRename.Click += new System.EventHandler(this.MenuRename_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(215, 6);
            // 
            // popupMenuChi
            // 
            this.popupMenuChi.Name = "popupMenuChi";
            this.popupMenuChi.Size = new System.Drawing.Size(218, 24);
            this.popupMenuChi.Text = "暗号化（Tombo互換）";
            this.popupMenuChi.Click += new System.EventHandler(this.MenuEncrypt_Click);
            // 
            // popupMenuCta
            // 
            this.popupMenuCta.Name = "popupMenuCta";
            this.popupMenuCta.Size = new System.Drawing.Size(218, 24);
            this.popupMenuCta.Text = "暗号化（TomPass2）";
            this.popupMenuCta.Click += new System.EventHandler(this.MenuEncrypt_Click);
            // 
            // popupMenuCtb
            // 
            this.popupMenuCtb.Name = "popupMenuCtb";
            this.popupMenuCtb.Size = new System.Drawing.Size(218, 24);
            this.popupMenuCtb.Text = "暗号化（強力版）";
            this.popupMenuCtb.Click += new System.EventHandler(this.MenuEncrypt_Click);
            // 
            // popupMenuUnlock
            // 
            this.popupMenuUnlock.Name = "popupMenuUnlock";
            this.popupMenuUnlock.Size = new System.Drawing.Size(218, 24);
            this.popupMenuUnlock.Text = "暗号解除";
            this.popupMenuUnlock.Click += new System.EventHandler(this.MenuUnlock_Click);
            // 
            // popupMenuChangePass
            // 
            this.popupMenuChangePass.Name = "popupMenuChangePass";
            this.popupMenuChangePass.Size = new System.Drawing.Size(218, 24);
            this.popupMenuChangePass.Text = "暗号化パスワード変更";
            this.popupMenuChangePass.Click += new System.EventHandler(this.MenuChangePass_Click);
            // 
            // popupMenuClearPass
            // 
            this.popupMenuClearPass.Name = "popupMenuClearPass";
            this.popupMenuClearPass.Size = new System.Drawing.Size(218, 24);
            this.popupMenuClearPass.Text = "保持中パスワード消去";
            this.popupMenuClearPass.Click += new System.EventHandler(this.MenuClearPass_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(215, 6);
            // 
            // popupMenuReload
            // 
            this.popupMenuReload.Name = "popupMenuReload";
            this.popupMenuReload.Size = new System.Drawing.Size(218, 24);
            this.popupMenuReload.Text = "再読込";
            this.popupMenuReload.Click += new System.EventHandler(this.MenuReload_Click);
            // 
            // popupMenuSjis
            // 
            this.popupMenuSjis.Name = "popupMenuSjis";
            this.popupMenuSjis.Size = new System.Drawing.Size(218, 24);
            this.popupMenuSjis.Text = "SHIFT-JISで再読込";
            this.popupMenuSjis.Click += new System.EventHandler(this.MenuSjisLoad_Click);
            // 
            // popupMenuUtf8
            // 
            this.popupMenuUtf8.Name = "popupMenuUtf8";
            this.popupMenuUtf8.Size = new System.Drawing.Size(218, 24);
            this.popupMenuUtf8.Text = "UTF-8で再読込";
            this.popupMenuUtf8.Click += new System.EventHandler(this.MenuUtf8Load_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(215, 6);
            // 
            // popupMenuHanZen
            // 
            this.popupMenuHanZen.Name = "popupMenuHanZen";
            this.popupMenuHanZen.Size = new System.Drawing.Size(218, 24);
            this.popupMenuHanZen.Text = "半角カナ→全角カナ変換";
            this.popupMenuHanZen.Click += new System.EventHandler(this.MenuHanZen_Click);
            // 
            // popupMenuZenHan
            // 
            this.popupMenuZenHan.Name = "popupMenuZenHan";
            this.popupMenuZenHan.Size = new System.Drawing.Size(218, 24);
            this.popupMenuZenHan.Text = "全角カナ→半角カナ変換";
            this.popupMenuZenHan.Click += new System.EventHandler(this.MenuZenHan_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(215, 6);
            // 
            // popupMenuCopy
            // 
            this.popupMenuCopy.Name = "popupMenuCopy";
            this.popupMenuCopy.Size = new System.Drawing.Size(218, 24);
            this.popupMenuCopy.Text = "コピー";
            this.popupMenuCopy.Click += new System.EventHandler(this.MenuCopy_Click);
            // 
            // popupMenuPaste
            // 
            this.popupMenuPaste.Name = "popupMenuPaste";
            this.popupMenuPaste.Size = new System.Drawing.Size(218, 24);
            this.popupMenuPaste.Text = "貼り付け";
            this.popupMenuPaste.Click += new System.EventHandler(this.MenuPaste_Click);
            // 
            // popupMenuCut
            // 
            this.popupMenuCut.Name = "popupMenuCut";
            this.popupMenuCut.Size = new System.Drawing.Size(218, 24);
            this.popupMenuCut.Text = "切り取り";
            this.popupMenuCut.Click += new System.EventHandler(this.MenuCut_Click);
            // 
            // popupMenuDelete
            // 
            this.popupMenuDelete.Name = "popupMenuDelete";
            this.popupMenuDelete.Size = new System.Drawing.Size(218, 24);
            this.popupMenuDelete.Text = "ファイル削除";
            this.popupMenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
            // 
            // timerPass
            // 
            this.timerPass.Enabled = true;
            this.timerPass.Interval = 1000;
            this.timerPass.Tick += new System.EventHandler(this.TimerPass_Tick);
            // 
            // timerClip
            // 
            this.timerClip.Interval = 1000;
            this.timerClip.Tick += new System.EventHandler(this.TimerClip_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(685, 627);
            this.Controls.Add(this.splitLeft);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::TomPass.Properties.Settings.Default, "FormPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(281, 214);
            this.Name = "FormMain";
            this.Text = "TomPass";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_Closed);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitLeft.Panel1.ResumeLayout(false);
            this.splitLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitLeft)).EndInit();
            this.splitLeft.ResumeLayout(false);
            this.contextMenuFolder.ResumeLayout(false);
            this.splitRight.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitRight)).EndInit();
            this.splitRight.ResumeLayout(false);
            this.contextMenuFile.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ImageList imageListFile;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.DirectoryServices.DirectorySearcher directorySearcher;
        private System.Windows.Forms.ToolStripMenuItem MenuFile;
        private System.Windows.Forms.ToolStripMenuItem MenuNewFolder;
        private System.Windows.Forms.ToolStripMenuItem MenuSettings;
        private System.Windows.Forms.ToolStripMenuItem MenuPath;
        private System.Windows.Forms.ToolStripMenuItem MenuFont;
        private System.Windows.Forms.ToolStripMenuItem MenuSave;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.SplitContainer splitLeft;
        private System.Windows.Forms.TreeView treeViewFolder;
        private System.Windows.Forms.SplitContainer splitRight;
        private System.Windows.Forms.TreeView treeViewFile;
        private System.Windows.Forms.ContextMenuStrip contextMenuFolder;
        private System.Windows.Forms.ToolStripMenuItem popupNewFolder;
        private System.Windows.Forms.ToolStripMenuItem popupDeleteFolder;
        private System.Windows.Forms.ToolStripMenuItem MenuDeleteFolder;
        private System.Windows.Forms.ToolStripButton toolButtonSave;
        private System.Windows.Forms.ToolStripMenuItem MenuNew;
        private System.Windows.Forms.ToolStripButton toolButtonNew;
        private System.Windows.Forms.ToolStripMenuItem MenuDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolButtonNew1;
        private System.Windows.Forms.ToolStripMenuItem MenuSetting;
        private System.Windows.Forms.ImageList imageListFolder;
        private System.Windows.Forms.ToolStripMenuItem MenuWord;
        private System.Windows.Forms.Timer timerPass;
        private System.Windows.Forms.ContextMenuStrip contextMenuFile;
        private System.Windows.Forms.ToolStripMenuItem popupMenuNew;
        private System.Windows.Forms.ToolStripMenuItem popupMenuDelete;
        private System.Windows.Forms.ToolStripMenuItem popupMenuUnlock;
        private System.Windows.Forms.ToolStripButton toolButtonChi;
        private System.Windows.Forms.ToolStripButton toolButtonUnlock;
        private System.Windows.Forms.ToolStripMenuItem MenuConvert;
        private System.Windows.Forms.ToolStripMenuItem MenuSjisLoad;
        private System.Windows.Forms.ToolStripMenuItem MenuUtf8Load;
        private System.Windows.Forms.ToolStripStatusLabel statusMain;
        private System.Windows.Forms.ToolStripStatusLabel statusCode;
        private System.Windows.Forms.ToolStripStatusLabel statusClip;
        private System.Windows.Forms.ToolStripStatusLabel statusTimeout;
        private System.Windows.Forms.ToolStripMenuItem MenuHanZen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem MenuZenHan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem popupMenuSjis;
        private System.Windows.Forms.ToolStripMenuItem popupMenuUtf8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem popupMenuHanZen;
        private System.Windows.Forms.ToolStripMenuItem popupMenuZenHan;
        private System.Windows.Forms.ToolStripMenuItem MenuUnlock;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem MenuHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuVersion;
        private System.Windows.Forms.ToolStripMenuItem MenuPassAdd;
        private System.Windows.Forms.ToolStripMenuItem MenuTemplate;
        private System.Windows.Forms.ToolStripButton toolButtonNew2;
        private System.Windows.Forms.ToolStripButton toolButtonNew3;
        private System.Windows.Forms.ToolStripMenuItem MenuChangePass;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripTextBox toolTextBoxFind;
        private System.Windows.Forms.ToolStripButton toolButtonFind;
        private System.Windows.Forms.Timer timerClip;
        private System.Windows.Forms.ToolStripMenuItem popupMenuChangePass;
        private System.Windows.Forms.ToolStripButton toolButtonDate;
        private System.Windows.Forms.ToolStripButton toolButtonTime;
        private System.Windows.Forms.ToolStripButton toolButtonInsertPass;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem MenuEnd;
        private System.Windows.Forms.ToolStripMenuItem popupMenuReload;
        private System.Windows.Forms.ToolStripMenuItem popupMenuCopy;
        private System.Windows.Forms.ToolStripMenuItem popupMenuCut;
        private System.Windows.Forms.ToolStripMenuItem popupMenuPaste;
        private System.Windows.Forms.ToolStripMenuItem popupMenuDrop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton toolButtonRefresh;
        private System.Windows.Forms.ToolStripButton toolButtonHankaku;
        private System.Windows.Forms.ToolStripButton toolButtonZenkaku;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem MenuReplace;
        private System.Windows.Forms.ToolStripButton toolButtonReplace;
        private System.Windows.Forms.Timer timerFileSort;
        private System.Windows.Forms.ToolStripMenuItem MenuManual;
        private System.Windows.Forms.ToolStripMenuItem popupMenuRename;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem MenuRename;
        private System.Windows.Forms.ToolStripMenuItem MenuRenameFolder;
        private System.Windows.Forms.ToolStripMenuItem popupMenuRenameFolder;
        private System.Windows.Forms.ToolStripMenuItem MenuClearPass;
        private System.Windows.Forms.ToolStripMenuItem popupMenuClearPass;
        private System.Windows.Forms.Timer timerFolderSort;
        private System.Windows.Forms.ToolStripMenuItem MenuChi;
        private System.Windows.Forms.ToolStripMenuItem popupMenuChi;
        private System.Windows.Forms.ToolStripMenuItem MenuCta;
        private System.Windows.Forms.ToolStripMenuItem popupMenuCta;
        private System.Windows.Forms.ToolStripMenuItem MenuCtb;
        private System.Windows.Forms.ToolStripMenuItem popupMenuCtb;
        private System.Windows.Forms.ToolStripButton toolButtonCtb;
        private System.Windows.Forms.ToolStripButton toolButtonMask;
        private System.Windows.Forms.ToolStripMenuItem MenuMask;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem MenuRefreshFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem MenuCtbLevel;
    }
}
