/*
 * Runs the main window of a memo manager with three panes: a folder tree under a root folder, a
 * list of the selected folder's .txt, .chi, .cta and .ctb files, and a right-hand panel that shows
 * the open memo as generated controls. Selecting a folder lists its files. Selecting a file first
 * runs SaveChange, then LoadView, which reads the file through LoadFile (asking for a password
 * when needed) and builds one Panel per line into PanelList. GetPanelText joins those panels back
 * into CRLF text for SaveFile, the kana converters, replace and the mode switches. The shared
 * state is TomboFile, IsOpened, IsEdited, EditMode and the cached TomboPassword, whose timer
 * countdown saves or closes encrypted memos and then forgets the password. SaveFile must run
 * before SyncFileName, because it records the first line that the rename is based on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.DirectoryServices;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TomPass.Properties;

namespace TomPass
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Line break used for all in-memory text: every panel's text is normalized to CRLF, while
        /// SaveCrCode is passed separately to the file writers.
        /// </summary>
        private const string AppCrCode = "\r\n";        // テキストデータの改行コード

        /// <summary>
        /// Patterns taken from FormSeparate; CheckSeparateLine leaves a line unsplit when the
        /// separator it found lies inside a match of one of these.
        /// </summary>
        public string[] TomboRegex;                     // 分割文字列の正規表現（保存時に正規表現チェックする用）
        /// <summary>
        /// Upper bound on the separator's index in a line: with 10, a separator at index 8 makes a
        /// labelled row, but one at index 12 leaves the line as plain text.
        /// </summary>
        public int TomboSepLen;                         // 分割文字列の有効長
        /// <summary>
        /// Button labels that get masked; CheckMaskLine compares against them without regard to
        /// case.
        /// </summary>
        public string[] TomboMask;                      // マスク表示対象項目

        /// <summary>
        /// Replaced in FormMain_Shown by the stored CharCode; UTF-8 is swapped for a UTF8Encoding
        /// without a byte order mark.
        /// </summary>
        public Encoding TomboEncode = Encoding.Default; // テキストファイルの文字コード
        /// <summary>
        /// CRLF when Settings.CrCode is 0, otherwise LF; it is also handed to the encrypted readers
        /// in LoadFile.
        /// </summary>
        public string SaveCrCode = "\r\n";              // ファイル保存時の改行コード
        public string TomboSeparater = "";              // 分割文字列
        public bool TomboNameSync = true;               // ファイル名同期
        /// <summary>
        /// Filled in FormMain_Shown from "previnfo", decrypted with DPAPI for the current user, and
        /// offered to every FormPass dialog.
        /// </summary>
        public string PrePassword = "";                 // パスワード事前入力文字列
        /// <summary>
        /// An empty string means no password is cached: TimerPass_Reset then does nothing, and
        /// SaveFile and LoadFile prompt for one.
        /// </summary>
        public string TomboPassword = "";               // 暗号化パスワード
        /// <summary>
        /// In milliseconds. 180000 shows as 180 in the status bar and counts down once per second.
        /// The clipboard countdown reuses this value.
        /// </summary>
        public UInt32 TomboPassTimeout = 180000;        // パスワード保持時間

        /// <summary>
        /// Falls back to the user's Documents folder when the stored RootPath no longer exists.
        /// </summary>
        private string TomboFolder;                     // データ保存ルートフォルダー
        /// <summary>
        /// Path of the memo being shown, or the target of the next write; MenuEncrypt_Click and
        /// MenuUnlock_Click point it at the new path and restore it when the write does not
        /// succeed.
        /// </summary>
        private string TomboFile;                       // 保存先ファイル
        
        /// <summary>
        /// Replaced in FormMain_Shown by the stored font; every row height and button size in the
        /// right pane is derived from its Height.
        /// </summary>
        private Font TomboFont = SystemFonts.DefaultFont;   // 表示フォント　2026.01.04

        /// <summary>
        /// Pixel spacing added to the font height: panels start at font+12, single-line boxes at
        /// font+8 and label buttons at font+10.
        /// </summary>
        private const int HeightMergin = 4;             // 行感覚（方上下各2ドット）
        /// <summary>
        /// Widest label button seen while building separate mode; ViewSeparateMode resets it to 0
        /// and then gives every label button this width, so the value boxes line up.
        /// </summary>
        private int LineButtonWidth;                    // 分割表示モード時のボタンの幅

        /// <summary>
        /// Panels in top-to-bottom order. In separate and all-edit modes the last entry is the mode
        /// switch button, which GetPanelText skips.
        /// </summary>
        List<Control> PanelList = new List<Control>();  // コントロールリスト
        /// <summary>
        /// Selects how GetPanelText reads the panels and which builder RefreshView calls.
        /// </summary>
        private int EditMode;                           // 表示モード 分割：0、全文編集:1、文字列：2
        /// <summary>
        /// Written by SaveFile and read by SyncFileName, so the rename always follows the text that
        /// was just saved.
        /// </summary>
        private string SaveFirstLine = "";              // 保存時のファイル名設定用比較
        /// <summary>
        /// True while panels are being built, so the TextChanged events fired by filling them do
        /// not mark the memo as edited.
        /// </summary>
        private bool IsLoading;                         // コントロールロード中フラグ
        /// <summary>
        /// Only when both this and IsEdited are true does SaveChange ask whether to save.
        /// </summary>
        private bool IsOpened;                          // ファイルオープン中フラグ
        /// <summary>
        /// Set by typing, replacing or converting; cleared only by a successful SaveFile, by
        /// declining in SaveChange, or by clearing or reloading the view.
        /// </summary>
        private bool IsEdited;                          // ファイル内容修正フラグ
        
        /// <summary>
        /// Recomputed on every DragOver and set to null on DragLeave, so a drop only moves a file
        /// onto the node last under the cursor.
        /// </summary>
        private TreeNode DropFolderNode;                // ファイル移動先ノード
        /// <summary>
        /// Milliseconds left before the cached password is dropped, lowered by 1000 on each
        /// timerPass tick.
        /// </summary>
        private int TimeCounter;                        // タイマーカウンター（パスワードタイムアウト）
        /// <summary>
        /// Milliseconds left before copied row text is removed from the clipboard.
        /// </summary>
        private int ClipTimeCounter;                    // タイマーカウンター（クリップボードの文字列の標示消去）

        /// <summary>
        /// Created once in FormMain_Shown and shown modally again on each use.
        /// </summary>
        private FormSetting formSetting;                // ファイル保存設定
        private FormTemplate formTemplate;              // テンプレート
        /// <summary>
        /// Holds the most recent FormReplace; each menu click creates a new one.
        /// </summary>
        private FormReplace formReplace;                // 置換
        
        /// <summary>
        /// Set just before a deletion, so the automatic selection of the next memo does not ask for
        /// a password to open an encrypted neighbour; cleared by loading a text memo or clearing
        /// the view.
        /// </summary>
        private bool IsDeleteAfter;                     // 削除操作、パスワード操作後フラグ（リロードのきっかけにならないように）
        // 変換文字列
        private const string HANKAKU = "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝ";
        /// <summary>
        /// The two marks below may follow a half-width kana to voice it. The three full-width
        /// tables are index-aligned with HANKAKU: ｶ sits at index 21, so it maps to カ, ガ with ﾞ,
        /// and (having no semi-voiced form) カ with ﾟ.
        /// </summary>
        private const char HANKAKU_ZZ = 'ﾞ';
        private const char HANKAKU_PP = 'ﾟ';
        /// <summary>
        /// Plain full-width kana, one per HANKAKU position.
        /// </summary>
        private const string ZENKAKU     = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン";
        /// <summary>
        /// Same as ZENKAKU, except where a voiced form exists: the ｳ position holds ヴ and the ｶ, ｻ,
        /// ﾀ and ﾊ rows are voiced.
        /// </summary>
        private const string ZENKAKU_ZZ  = "。「」、・ヲァィゥェォャュョッーアイヴエオガギグゲゴザジズゼゾダヂヅデドナニヌネノバビブベボマミムメモヤユヨラリルレロワン";
        /// <summary>
        /// Same as ZENKAKU, except that the ﾊ row holds the semi-voiced パ to ポ.
        /// </summary>
        private const string ZENKAKU_PP  = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノパピプペポマミムメモヤユヨラリルレロワン";

        // 拡張子
        private const string EXT_TXT = ".txt";
        /// <summary>
        /// The extension decides which reader and writer are used and which file icon is shown:
        /// text uses index 0, and .chi, .cta and .ctb use 1, 2 and 3.
        /// </summary>
        private const string EXT_CHI = ".chi";
        private const string EXT_CTA = ".cta";
        private const string EXT_CTB = ".ctb";       // CTBファイル
        
        /// <summary>
        /// When the panel heights built in separate mode add up to more than this many pixels,
        /// ViewSeparateMode falls back to plain text mode.
        /// </summary>
        private const int MAX_HEIGHT = 10000;

        // エディットモード
        private const int EDIT_SEPARATE = 0;
        /// <summary>
        /// All-edit mode puts the whole memo in one multi-line box; plain mode is a single
        /// scrolling box with no mode button.
        /// </summary>
        private const int EDIT_ALL = 1;
        private const int EDIT_PLANE = 2;

        /// <summary>
        /// Values returned by SaveFile; callers show an error only for STATUS_NG, since
        /// STATUS_CANCEL means nothing was written.
        /// </summary>
        private const int STATUS_OK = 0;        // ダイアログの戻り値（OK・Yes）
        private const int STATUS_NG = 1;        // ダイアログの戻り値（エラー）
        private const int STATUS_CANCEL = 2;    // ダイアログの戻り値（CANCEL・No）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormMain()
        {
            // Must come first, because Theme.Apply and PrepareIcons work on the controls it
            // creates.
            InitializeComponent();
            Theme.Apply(this);
            PrepareIcons();

            // IsUpgrade stays false until ExecUpgrade sets it, so the migration runs once, before
            // size and splitter positions are read from the possibly migrated settings.
            if (!Settings.Default.IsUpgrade)
            {
                ExecUpgrade();
            }
            // Location is not set here: the designer binds it to Settings.FormPosition.
            this.Size = Settings.Default.FormSize;
            splitLeft.SplitterDistance = Settings.Default.LeftWidth;
            splitRight.SplitterDistance = Settings.Default.CenterWidth;
        }

        /// <summary>
        /// In the dark theme, recolours the toolbar buttons at 24 px, the two status icons at 20 px
        /// and the folder image list at 16 px; imageListFile keeps its original images.
        /// </summary>
        private void PrepareIcons()
        {
            toolStrip.ImageScalingSize = new Size(24, 24);
            if (Theme.IsDark)
            {
                // Only ToolStripButtons that have an image are converted; separators and the
                // search box are skipped.
                foreach (ToolStripItem it in toolStrip.Items)
                {
                    if (it is ToolStripButton b && b.Image != null)
                    {
                        b.Image = Theme.AdaptIcon(b.Image, 24, 24);
                    }
                }
                if (statusTimeout.Image != null) statusTimeout.Image = Theme.AdaptIcon(statusTimeout.Image, 20, 20);
                if (statusClip.Image != null) statusClip.Image = Theme.AdaptIcon(statusClip.Image, 20, 20);
                AdaptImageList(imageListFolder);
            }
            statusStrip.ImageScalingSize = new Size(20, 20);
        }

        /// <summary>
        /// Replaces every image in the list with its adapted copy and keeps the order, so the
        /// folder tree's ImageIndex 0 and SelectedImageIndex 1 still point at the closed and open
        /// icons.
        /// </summary>
        private void AdaptImageList(ImageList list)
        {
            // The keys are captured before Clear, because clearing the list removes the names
            // together with the images.
            StringCollection keys = list.Images.Keys;
            Image[] adapted = new Image[list.Images.Count];
            for (int index = 0; index < list.Images.Count; index++)
            {
                adapted[index] = Theme.AdaptIcon(list.Images[index], 16, 16);
            }
            list.Images.Clear();
            for (int index = 0; index < adapted.Length; index++)
            {
                list.Images.Add(keys[index], adapted[index]);
            }
        }

        /// <summary>
        /// バージョンアップ処理
        /// </summary>
        private void ExecUpgrade()
        {
            // Upgrade pulls setting values from the previous version's settings; IsUpgrade is set
            // right after so the constructor does not run this again.
            Settings.Default.Upgrade();
            Settings.Default.IsUpgrade = true;

            // 設定値複写
            string dir = Path.GetDirectoryName(Application.LocalUserAppDataPath);
            string[] vers = Path.GetFileName(Application.LocalUserAppDataPath).Split('.');
            for (int num = int.Parse(vers[0]) * 10 + int.Parse(vers[1]) - 1;num >= 0; num--)
            {
                string fname = (num / 10).ToString() + "." + (num % 10).ToString() + ".0.0";
                string path = Path.Combine(dir, fname);
                if (Directory.Exists(path))
                {
                    CopyDir(path, Application.LocalUserAppDataPath);
                    break;
                }
            }
            // 暗号化パスワード複写
            string src = Application.LocalUserAppDataPath;
            // The current version's "previnfo", which FormMain_Shown later decrypts with DPAPI.
            string tgt = Path.Combine(src, "previnfo");
            bool isRemove = false;
            // A previnfo already in the current folder may still be in the older ChiFile form with
            // a fixed key; if it reads as such, it is rewritten as DPAPI-protected ASCII.
            if (File.Exists(tgt))
            {
                string prepass = ChiFile.Read(tgt, "SSAPMOT", Encoding.ASCII, AppCrCode);
                if (ChiFile.Status == ChiFile.OK)
                {
                    try
                    {
                        byte[] enc = ProtectedData.Protect(Encoding.ASCII.GetBytes(prepass), null, DataProtectionScope.CurrentUser);
                        File.WriteAllBytes(tgt, enc);
                    }
                    catch
                    {}
                }
                // A successful Unprotect shows the file is now in DPAPI form, whether it was
                // converted just now or already was; only then are the copies in other version
                // folders deleted.
                try
                {
                    ProtectedData.Unprotect(File.ReadAllBytes(tgt), null, DataProtectionScope.CurrentUser);
                    isRemove = true;
                }
                catch
                {}
            }
            else
            {
                // With no previnfo yet, the sibling version folders are searched for one, newest
                // first.
                string[] dirs = Directory.GetDirectories(dir);
                Array.Sort(dirs, (a, b) =>
                {
                    if (!Version.TryParse(Path.GetFileName(a), out Version aVer))
                    {
                        aVer = new Version(0, 0);
                    }
                    if (!Version.TryParse(Path.GetFileName(b), out Version bVer))
                    {
                        bVer = new Version(0, 0);
                    }
                    return bVer.CompareTo(aVer);
                });
                foreach (string odir in dirs)
                {
                    // Skips the current version's own folder, which was just shown to hold no
                    // previnfo.
                    if (!odir.Equals(src))
                    {
                        string infopath = Path.Combine(odir, "previnfo");
                        if (File.Exists(infopath))
                        {
                            string prepass = ChiFile.Read(infopath, "SSAPMOT", Encoding.ASCII, AppCrCode);
                            if (ChiFile.Status == ChiFile.OK)
                            {
                                try
                                {
                                    byte[] enc = ProtectedData.Protect(Encoding.ASCII.GetBytes(prepass), null, DataProtectionScope.CurrentUser);
                                    File.WriteAllBytes(tgt, enc);
                                    isRemove = true;
                                }
                                catch
                                {}
                                // The search stops at the first previnfo that reads successfully,
                                // even if rewriting it fails.
                                break;
                            }
                        }
                    }
                }
            }
            // 古い設定ファイル削除
            if (isRemove)
            {
                // Once a usable copy exists in the current folder, the previnfo of every other
                // version folder is deleted, with errors ignored.
                foreach (string odir in Directory.GetDirectories(dir))
                {
                    if (!odir.Equals(src))
                    {
                        string infopath = Path.Combine(odir, "previnfo");
                        if (File.Exists(infopath))
                        {
                            try
                            {
                                File.Delete(infopath);
                            }
                            catch
                            { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ディレクトリ複写
        /// </summary>
        /// <param name="src">複写元ディレクトリ</param>
        /// <param name="dst">複写先ディレクトリ</param>
        /// <returns>true:正常 false:異常</returns>
        private bool CopyDir(string src, string dst)
        {
            // Copies only the top-level files, without overwriting. The first failure ends the
            // loop and returns false, and files copied before it stay in place.
            try
            {
                foreach (string file in Directory.GetFiles(src))
                {
                    string dstFile = Path.Combine(dst, Path.GetFileName(file));
                    File.Copy(file, dstFile);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// フォーム表示完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // 設定
            TomboFont = Settings.Default.Font;                          // 表示フォント
            // Only the two trees take the font here; the right-pane panels read TomboFont when
            // they are built.
            treeViewFolder.Font = TomboFont;
            treeViewFile.Font = TomboFont;
            TomboEncode = Encoding.GetEncoding(Settings.Default.CharCode);
            // WebName "utf-8" is the only case treated as UTF-8; every other code page is shown as
            // SHIFT-JIS.
            if (TomboEncode.WebName.Equals("utf-8"))
            {
                TomboEncode = new UTF8Encoding(false);
                statusCode.Text = "UTF-8";
            }
            else
            {
                statusCode.Text = "SHIFT-JIS";
            }
            // CrCode 0 saves with CRLF and any other value saves with LF; text in memory stays
            // CRLF either way.
            if (Settings.Default.CrCode == 0)
            {
                SaveCrCode = AppCrCode;
            }
            else
            {
                SaveCrCode = "\n";
            }
            FormSeparate f = new FormSeparate(Settings.Default.Separater, Settings.Default.SepLen);  // 分割文字列防止用
            // 分割設定
            TomboSeparater = f.Separater;
            TomboRegex = f.RegexList;                   // 分割文字列の正規表現（作業用）
            TomboSepLen = f.SepLen;

            // The dialog was created only to read the separator values it prepares, and is
            // disposed without being shown.
            f.Dispose();
            // マスク表示項目用パラメータ
            FormMask fm = new FormMask();
            TomboMask = fm.MaskList;                    // マスク表示対象項目
            fm.Dispose();
            // Setting Checked raises CheckedChanged, so toolButtonMask_Checked runs now and writes
            // the same value back to Settings.Masking; PanelList is still empty.
            toolButtonMask.Checked = Settings.Default.Masking;
            TomboNameSync = Settings.Default.NameSync;  // ファイル名を１行目と同期させるフラグ
            // A RootPath that no longer exists falls back to Documents, but is not overwritten in
            // Settings.
            if (Directory.Exists(Settings.Default.RootPath))
            {
                TomboFolder = Settings.Default.RootPath;
            }
            else
            {
                TomboFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }
            // 暗号化パスワード
            string path = Path.Combine(Application.LocalUserAppDataPath, "previnfo");

            // Any failure, such as a missing DPAPI key or bad data, leaves PrePassword empty
            // rather than stopping startup.
            if (File.Exists(path))
            {
                try
                {
                    byte[] enc = ProtectedData.Unprotect(File.ReadAllBytes(path), null, DataProtectionScope.CurrentUser);
                    PrePassword = Encoding.ASCII.GetString(enc);
                }
                catch
                {
                    PrePassword = "";
                }
            }
            TomboPassTimeout = Settings.Default.PassTimeout;    // 暗号化パスワードタイムアウト

            // A CtbLevel of 0 means no level has been chosen yet: a calibrated level is measured
            // once, saved so later starts skip this step, and passed to CtbFile.
            if (Settings.Default.CtbLevel == 0)                 // CTB暗号強度設定値が未設定の場合
            {
                int level = CtbFile.CalibrateLevel(100);        // 暗号強度計測
                Settings.Default.CtbLevel = level;              // 計測した暗号強度を規定値とする
                Settings.Default.Save();
                CtbFile.SetDeviceCalibration(level);            // 計測暗号強度をCTBファイルクラスに設定
            }
            // ファイル保存設定フォーム
            formSetting = new FormSetting(this);
            // テンプレートフォーム
            formTemplate = new FormTemplate();
            // ツールバーのボタンにテンプレートの表題設定
            toolButtonNew1.ToolTipText = formTemplate.Title[0];
            // The toolbar template buttons show their template titles as tooltips;
            // MenuTemplate_Click refreshes them.
            toolButtonNew2.ToolTipText = formTemplate.Title[1];
            toolButtonNew3.ToolTipText = formTemplate.Title[2];
            // ファイルソート用イベントハンドラの追加
            timerFolderSort.Tick += new EventHandler(treeViewFolder_Sort);
            // The sort handlers are attached here rather than in the designer. Renames start these
            // timers, and each handler stops its timer on the first tick, so one sort runs after
            // the label edit has finished.
            timerFileSort.Tick += new EventHandler(treeViewFile_Sort);
            // フォルダーセット
            SetFolder();
            // ルートフォルダー展開
            SelectFolder(treeViewFolder.Nodes[0], Settings.Default.LastFolder);
        }

        /// <summary>
        /// フォームのクローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Closed(object sender, FormClosedEventArgs e)
        {
            // Passing nulls to treeViewFile_BeforeSelect runs SaveChange, so unsaved edits are
            // offered for saving before the settings are written.
            if (IsOpened && IsEdited)
            {
                treeViewFile_BeforeSelect(null, null);
            }

            // Restoring Normal makes Size the restored size; a minimized window would otherwise
            // store its minimized bounds.
            this.WindowState = FormWindowState.Normal;      // 現在のサイズを保存する為、最小化のウインドウサイズを記憶させない
            // The clipboard is cleared only if it still holds the text copied from a row button,
            // which statusClip.Tag remembers.
            if (Clipboard.GetText().Equals((string)statusClip.Tag))
            {                                               // クリップボードの文字列が表示中の場合
                Clipboard.Clear();
            }
            // ウインドウサイズと表示位置記憶用
            Settings.Default.FormSize = this.Size;
            Settings.Default.CenterWidth = splitRight.SplitterDistance;
            Settings.Default.LeftWidth = splitLeft.SplitterDistance;
            // The selected folder's Tag is its full path, which FormMain_Shown passes to
            // SelectFolder on the next start.
            if (treeViewFolder.SelectedNode != null)
            {
                Settings.Default.LastFolder = (string)treeViewFolder.SelectedNode.Tag;
            }
            Point p = Settings.Default.FormPosition;
            // A position outside the working area is reset to 0,0, so the next start cannot open
            // off screen; Location is bound to this setting.
            if (!SystemInformation.WorkingArea.Contains(p))
            {
                Settings.Default.FormPosition = new Point(0, 0);
            }
            Settings.Default.Save();
        }

        /// <summary>
        /// フォルダーノードのセット
        /// </summary>
        private void SetFolder()
        {
            // The window title shows a busy message while the tree is rebuilt, and is restored
            // afterwards.
            string txt = this.Text;
            this.Text = "フォルダー検索中";
            treeViewFolder.Hide();      // ちらつき防止で、ノード積込み中はコントロールを隠す
            treeViewFile.Hide();
            // This clears IsOpened and IsEdited, so unsaved edits are lost unless the caller has
            // already run SaveChange, as MenuPath_Click and MenuRefreshFolder_Click do.
            ClearView();
            treeViewFile.Nodes.Clear();
            treeViewFolder.Nodes.Clear();
            // Each folder node's Tag holds the full path, which all the folder handlers cast back
            // to string.
            TreeNode node = new TreeNode(Path.GetFileName(TomboFolder));    // 「Tompassなど親の名前表示」
            node.Tag = TomboFolder;
            treeViewFolder.Nodes.Add(node); // ルートフォルダーの配下のフォルダーを読み取る
            // Loads the whole folder hierarchy at once, recursing to full depth before the tree is
            // shown.
            SetChildFolder(node);
            node.Expand();
            treeViewFolder.Sort();
            treeViewFolder.Show();
            treeViewFile.Show();
            this.Text = txt;
            // Selecting the root raises AfterSelect, which lists the root's memo files.
            treeViewFolder.SelectedNode = node;
        }

        /// <summary>
        /// フォルダーノードを再帰的に設定
        /// </summary>
        /// <param name="parent">親ノード</param>
        private void SetChildFolder(TreeNode parent)
        {
            string[] dirs;
            // A folder that cannot be read becomes a leaf with no children instead of stopping the
            // scan.
            try
            {
                dirs = Directory.GetDirectories((string)parent.Tag);
            }
            catch (Exception)
            {
                return;
            }

            if (dirs.Length == 0)
            {
                return;
            }
            // Each subfolder is added and then recursed into, so the tree mirrors the directory
            // structure under the root.
            foreach (string dir in dirs)
            {
                TreeNode node = new TreeNode();
                node.Text = Path.GetFileName(dir);
                node.Tag = dir;
                parent.Nodes.Add(node);
                SetChildFolder(node);
            }
        }

        /// <summary>
        /// フォルダーノードを選択
        /// </summary>
        /// <param name="parent">親ノード</param>
        /// <param name="path">パス</param>
        private void SelectFolder(TreeNode parent, string path)
        {
            // For a path that does not exist, the current selection is left unchanged.
            if (!Directory.Exists(path))
            {
                return;
            }
            // An exact Tag match selects the node, which raises AfterSelect and lists that folder.
            if (path.Equals((string)parent.Tag))
            {
                treeViewFolder.SelectedNode = parent;
                return;
            }

            foreach(TreeNode node in parent.Nodes)
            {
                // The child that is the target or holds it is followed, then the search recurses
                // into it. A separator after both paths keeps Bank from matching Bank2.
                if((path + Path.DirectorySeparatorChar).StartsWith((string)node.Tag + Path.DirectorySeparatorChar))
                {
                    SelectFolder(node, path);
                    break;
                }
            }
        }

        /// <summary>
        /// 保存処理
        /// </summary>
        /// <param name="overwride">上書きフラグ</param>
        /// <returns>0:保存成功 1:保存失敗 2:保存しない</returns>
        private int SaveFile(bool overwride)
        {
            // Writes the panel text to TomboFile with the writer chosen by its extension, and
            // returns STATUS_OK, STATUS_NG, or STATUS_CANCEL when no memo is open or the password
            // prompt is cancelled.
            int ret = STATUS_OK;
            if (!IsOpened)
            {
                return STATUS_CANCEL;
            }
            string txt = GetPanelText();
            // The first line is kept for SyncFileName: "Bank\r\nID: x" records "Bank", and text
            // without a line break records the whole string.
            int n = txt.IndexOf(AppCrCode);
            if (n >= 0)
            {
                SaveFirstLine = txt.Substring(0, n);
            }
            else
            {
                SaveFirstLine = txt;
            }
            string ext = Path.GetExtension(TomboFile).ToLower();
            if (ext.Equals(EXT_CHI) || ext.Equals(EXT_CTA) || ext.Equals(EXT_CTB))
            {
                // With no cached password, the user is asked for one before encrypting.
                if (TomboPassword == "")
                {
                    FormPass f = new FormPass(PrePassword, true, false);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // The entered password is used for this write. When IsKeepPassword is
                        // true, the cached value (here empty) is put back afterwards, so the entry
                        // is not kept.
                        string orgPass = TomboPassword;
                        TomboPassword = f.Password;
                        if (ext.Equals(EXT_CTA))
                        {
                            CtaFile.Write(TomboFile, txt, TomboPassword, TomboEncode, SaveCrCode);
                            if (CtaFile.Status != CtaFile.OK)
                            {
                                ret = STATUS_NG;
                            }
                        }
                        else if(ext.Equals(EXT_CTB))
                        {
                            CtbFile.Write(TomboFile, txt, TomboPassword, TomboEncode, SaveCrCode, Settings.Default.CtbLevel);
                            if (CtbFile.Status != CtbFile.OK)
                            {
                                ret = STATUS_NG;
                            }
                        }
                        else
                        {
                            ChiFile.Write(TomboFile, txt, TomboPassword, TomboEncode, SaveCrCode);
                            if (ChiFile.Status != ChiFile.OK)
                            {
                                ret = STATUS_NG;
                            }
                        }
                        
                        if (f.IsKeepPassword)
                        {
                            TomboPassword = orgPass;
                        }
                        f.Dispose();
                        // Restarts the countdown, which does nothing if the cache was just
                        // restored to empty.
                        TimerPass_Reset();
                        statusTimeout.Visible = true;
                    }
                    else
                    {
                        f.Dispose();
                        // Cancelling writes nothing and leaves IsEdited set.
                        return STATUS_CANCEL;
                    }
                }
                else
                {
                    // A cached password is used without asking; the write's status decides the
                    // result.
                    if (ext.Equals(EXT_CTA))
                    {
                        CtaFile.Write(TomboFile, txt, TomboPassword, TomboEncode, SaveCrCode);
                        if (CtaFile.Status != CtaFile.OK)
                        {
                            ret = STATUS_NG;
                        }
                    }
                    else if (ext.Equals(EXT_CTB))
                    {
                        CtbFile.Write(TomboFile, txt, TomboPassword, TomboEncode, SaveCrCode, Settings.Default.CtbLevel);
                        if (CtbFile.Status != CtbFile.OK)
                        {
                            ret = STATUS_NG;
                        }
                    }
                    else
                    {
                        ChiFile.Write(TomboFile, txt, TomboPassword, TomboEncode, SaveCrCode);
                        if (ChiFile.Status != ChiFile.OK)
                        {
                            ret = STATUS_NG;
                        }
                    }
                }
            }
            else
            {
                // Plain text is written with the current encoding and the configured line break.
                TextFile.Write(TomboFile, txt, TomboEncode, SaveCrCode);
                if (TextFile.Status != TextFile.OK)
                {
                    ret = STATUS_NG;
                }
            }
            // Only a successful write clears the edited flag and the "変更あり" status.
            if (ret == STATUS_OK)
            {
                IsEdited = false;
                statusMain.Text = "";
            }
            return ret;
        }

        /// <summary>
        /// ファイル名の同期
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        private bool SyncFileName()
        {
            // Renames the memo file so its stem follows the first line of the text saved last, and
            // returns false only when the move fails.
            if (TomboNameSync == true)
            {
                string name = SaveFirstLine;
                // Each of [ \ , / : * ? < > | and " becomes an underscore, so "a/b:c" turns into
                // "a_b_c".
                name = Regex.Replace(name, @"[[\\,/:*?<>|""]", @"_");        // 2026.01.03 " を追加。CHIファイル・PASSファイルが表示に残る問題解消
                // The stem is cut to 32 characters, as NewMemo also does.
                if(name.Length > 32)
                {
                    name = name.Substring(0, 32);                         // 2026.01.03 32文字を超えるとファイル保存に失敗。32文字まで保存
                }
                // A trailing "(n)" counter is ignored when comparing, so "Bank(2).txt" whose first
                // line is "Bank" is not renamed.
                if (!Regex.Replace(Path.GetFileNameWithoutExtension(TomboFile), @"\([0-9]+\)$", "").Equals(name))
                {
                    string newPath = Path.Combine(Path.GetDirectoryName(TomboFile), name + Path.GetExtension(TomboFile));
                    // getSafeFileName finds a stem that is free for all four extensions, so the
                    // name may gain a counter, for example "Bank(3)".
                    newPath = getSafeFileName(newPath);
                    name = Path.GetFileNameWithoutExtension(newPath);
                    try
                    {
                        File.Move(TomboFile, newPath);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    // The node, TomboFile and, through the timer, the sort order are updated only
                    // after the move succeeds.
                    treeViewFile.SelectedNode.Text = name;
                    treeViewFile.SelectedNode.Tag = newPath;
                    TomboFile = newPath;
                    timerFileSort.Start();
                }
            }
            return true;
        }

        /// <summary>
        /// 保存ファイル名の取得
        /// </summary>
        /// <param name="orgName">保存したいファイル名</param>
        /// <returns></returns>
        private string getSafeFileName(string orgName)
        {
            // Tries name, name(2) and up to name(1024), and accepts the first stem for which no
            // .txt, .chi, .cta or .ctb file exists. The result keeps orgName's extension. If every
            // candidate is taken, orgName is returned unchanged.
            string dir = Path.GetDirectoryName(orgName);
            string name = Path.GetFileNameWithoutExtension(orgName);
            string ext = Path.GetExtension(orgName);
            string path;
            string newPath = orgName;

            for (int num = 1; num <= 1024; num++)
            {
                if (num == 1)
                {
                    path = Path.Combine(dir, name + EXT_TXT);
                }
                else
                {
                    path = Path.Combine(dir, name + "(" + num.ToString() + ").txt");
                }
                string path2;
                string path3;
                string path4;
                if (num == 1)
                {
                    path2 = Path.Combine(dir, name + EXT_CHI);
                    path3 = Path.Combine(dir, name + EXT_CTA);
                    path4 = Path.Combine(dir, name + EXT_CTB);
                }
                else
                {
                    path2 = Path.Combine(dir, name + "(" + num.ToString() + ").chi");
                    path3 = Path.Combine(dir, name + "(" + num.ToString() + ").cta");
                    path4 = Path.Combine(dir, name + "(" + num.ToString() + ").ctb");
                }
                // Example: with "Bank.txt" present, "Bank(2)" is tried next; if "Bank(2).chi"
                // exists, that stem is also rejected and "Bank(3).txt" is returned.
                if (!File.Exists(path))
                {
                    if (!File.Exists(path2))
                    {
                        if (!File.Exists(path3))
                        {
                            if (!File.Exists(path4))
                            {
                                if (ext.Equals(EXT_CHI))
                                {
                                    newPath = path2;
                                }
                                else if (ext.Equals(EXT_CTA))
                                {
                                    newPath = path3;
                                }
                                else if (ext.Equals(EXT_CTB))
                                {
                                    newPath = path4;
                                }
                                else
                                {
                                    newPath = path;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return newPath;
        }

        /// <summary>
        /// メモの新規作成
        /// </summary>
        /// <param name="num">0:ファイル作成、1～3：テンプレートファイル作成</param>
        private void NewMemo(int num)
        {
            // A new memo needs a selected folder to be created in.
            if (treeViewFolder.SelectedNode == null)
            {
                return;
            }
            string name;
            // 0 uses the default title "新規"; 1 to 3 use the title of the matching template.
            if (num == 0)
            {
                name = "新規";
            }
            else
            {
                name = formTemplate.Title[num - 1];
            }
            // The same cleaning and 32-character cut as in SyncFileName, so the file stem matches
            // what a later sync would choose.
            string fname = Regex.Replace(name, @"[[\\,/:*?<>|""]", @"_");
            if (fname.Length > 32)
            {
                fname = fname.Substring(0, 32);
            }

            string fpath = Path.Combine((string)treeViewFolder.SelectedNode.Tag, fname + EXT_TXT);
            fpath = getSafeFileName(fpath);
            
            // The raw title becomes the first line, followed by the template body for numbers 1 to
            // 3.
            string body = name + AppCrCode;
            if (num != 0)
            {
                body += formTemplate.Template[num - 1];
            }

            // New memos are always written with CRLF, whatever SaveCrCode is set to.
            TextFile.Write(fpath, body, TomboEncode, AppCrCode);
            if (TextFile.Status != TextFile.OK)
            {
                MessageBox.Show("ファイル作成に失敗しました");
                return;
            }

            TreeNode node = new TreeNode();
            node.Text = Path.GetFileNameWithoutExtension(fpath);
            node.Tag = fpath;
            int pos;
            // The insert position is the first node whose text compares greater, which keeps the
            // list sorted without calling Sort.
            for (pos = 0; pos < treeViewFile.Nodes.Count; pos++)
            {
                if (treeViewFile.Nodes[pos].Text.CompareTo(node.Text) > 0)
                {
                    break;
                }
            }
            treeViewFile.Nodes.Insert(pos, node);
            // Selecting the new node raises BeforeSelect, which offers to save the previous memo,
            // and AfterSelect, which loads this one and fills PanelList.
            treeViewFile.SelectedNode = node;
            // ファイル名を選択状態にする（1行目が行ボタンで表示される場合は選択しない）
            if (PanelList[0].Controls[0] is TextBox tb)
            {
                // Selects the title, so typing replaces it. This is skipped when the first line is
                // shown as a label button instead of a text box.
                tb.Select(0, name.Length);
                tb.Focus();
            }
        }

        /// <summary>
        /// ファイル削除処理
        /// </summary>
        private void DeleteMemo()
        {
            // Does nothing when no memo is selected.
            if (treeViewFile.SelectedNode == null)
            {
                return;
            }

            string path = (string)treeViewFile.SelectedNode.Tag;
            string fname = Path.GetFileName(path);
            
            if (new FormYesNo("確認", fname + " を削除します").ShowDialog() == DialogResult.Yes)
            {
                try
                {
                    // The flags are cleared before the node is removed, so the selection change
                    // that follows neither asks to save the deleted memo nor, through
                    // IsDeleteAfter, asks for a password to open an encrypted neighbour.
                    File.Delete(path);
                    IsEdited = false;
                    IsOpened = false;
                    IsDeleteAfter = true;
                    treeViewFile.Nodes.Remove(treeViewFile.SelectedNode);
                    // With no memo left to select, no AfterSelect will reset the flag, so the view
                    // and the flag are cleared here.
                    if (treeViewFile.SelectedNode == null)
                    {
                        ClearView();
                        IsDeleteAfter = false;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("ファイル削除に失敗しました");
                    return;
                }
            }
        }

        /// <summary>
        /// 内容の取得
        /// </summary>
        /// <returns>取得した文字列</returns>
        private string GetPanelText()
        {
            // Joins the panels back into CRLF text; in all-edit and plain modes the single text
            // box already holds the whole memo.
            string buf = "";
            if (EditMode == EDIT_ALL || EditMode == EDIT_PLANE)
            {
                buf = ((TextBox)PanelList[0].Controls[0]).Text;
            }
            else
            {
                // The last panel, the mode button, is skipped. A label row rebuilds "label +
                // separator + value", so with ": " the rows ID|abc and note give "ID:
                // abc\r\nnote". Blank rows add an empty line.
                for (int index = 0; index < PanelList.Count - 1; index++)
                {
                    Type type = PanelList[index].Controls[0].GetType();
                    if (type.Name == "Button")
                    {
                        Button b = (Button)PanelList[index].Controls[0];
                        buf += b.Text;
                        buf += TomboSeparater;
                        TextBox t = (TextBox)PanelList[index].Controls[1];
                        buf += t.Text;
                    }
                    else if (type.Name == "TextBox")
                    {
                        TextBox t = (TextBox)PanelList[index].Controls[0];
                        buf += t.Text;
                    }
                    if (index != PanelList.Count - 1 - 1)
                    {
                        buf += AppCrCode;
                    }
                }
            }
            // Monoのテキストボックスは入力した改行を"\n"にするため、CRLFにそろえる
            return buf.Replace(AppCrCode, "\n").Replace("\n", AppCrCode);
        }
        
        /// <summary>
        /// フォルダーツリーのノード移動前（直前）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // ノードフォントデフォルト
            if (treeViewFolder.SelectedNode != null)
            {
                // Clears the custom highlight on the folder being left; AfterSelect paints the new
                // one.
                treeViewFolder.SelectedNode.ForeColor = Theme.Pal.Text;
                treeViewFolder.SelectedNode.BackColor = Theme.Pal.Surface;
            }
        }
        
        /// <summary>
        /// フォルダーツリーのノード移動後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Also called with null arguments by the drop and paste handlers to list the current
            // folder again.
            SaveChange();
            ClearView();
            // Clearing the file list may trigger file-tree events, but ClearView has already
            // marked nothing as open.
            treeViewFile.Nodes.Clear();
            treeViewFolder.SelectedNode.ForeColor = Theme.Pal.SelectionText;
            treeViewFolder.SelectedNode.BackColor = Theme.Pal.Selection;
            // フォルダーが存在しない場合、ノードを削除する
            if (!Directory.Exists((string)treeViewFolder.SelectedNode.Tag))
            {
                // A folder deleted outside the app is dropped from the tree. Removing it moves the
                // selection to another node, or to its parent when none is left, whose own
                // AfterSelect has listed its files.
                TreeNode parent = treeViewFolder.SelectedNode.Parent;
                treeViewFolder.SelectedNode.Remove();
                if (treeViewFolder.SelectedNode == null)
                {
                    treeViewFolder.SelectedNode = parent;
                }
                return;
            }

            if (treeViewFolder.SelectedNode.Tag != null)
            {
                string[] files = new string[0];
                // A folder that cannot be read lists no files.
                try
                {
                    files = Directory.GetFiles((string)treeViewFolder.SelectedNode.Tag);
                }
                catch
                {
                    
                }
                
                foreach (string path in files)
                {
                    // Only the four memo extensions are listed; a text file keeps the default
                    // image 0 set on the tree.
                    string ext = Path.GetExtension(path).ToLower();
                    if (ext.Equals(EXT_TXT) || ext.Equals(EXT_CHI) || ext.Equals(EXT_CTA) || ext.Equals(EXT_CTB))
                    {
                       TreeNode node = new TreeNode();
                        node.Text = Path.GetFileNameWithoutExtension(path);
                        node.Tag = path;
                        if (ext.Equals(EXT_CHI))
                        {
                            node.ImageIndex = 1;
                            node.SelectedImageIndex = 1;
                        }
                        else if (ext.Equals(EXT_CTA))
                        {
                            node.ImageIndex = 2;
                            node.SelectedImageIndex = 2;
                        }
                        else if (ext.Equals(EXT_CTB))
                        {
                            node.ImageIndex = 3;
                            node.SelectedImageIndex = 3;
                        }
                        treeViewFile.Nodes.Add(node);
                    }
                }
                // Sorted once after the whole folder has been listed.
                treeViewFile.Sort();
            }
            IsEdited = false;
            IsOpened = false;
        }

        /// <summary>
        /// フォルダーツリーのノード内容修正後（ラベル変更後）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit was cancelled, and an empty name is rejected; both keep
            // the old label.
            if (e.Label != null && e.Label.Length > 0)
            {
                string newPath = Path.Combine(Path.GetDirectoryName((string)e.Node.Tag), e.Label);
                try
                {
                    // When the move fails, CancelEdit puts the old label back and the Tag stays on
                    // the old path.
                    Directory.Move((string)e.Node.Tag, newPath);
                    e.Node.Tag = newPath;
                    // 名前を変更するのは選択中のフォルダーなので、配下のフォルダーを読み直し、
                    // ファイル一覧と開いているファイルのパスを新しいフォルダーに付け替える
                    e.Node.Nodes.Clear();
                    SetChildFolder(e.Node);
                    foreach (TreeNode node in treeViewFile.Nodes)
                    {
                        // Every listed file, and the open memo's path, is re-pointed into the
                        // renamed folder so later saves and renames hit the right path.
                        node.Tag = Path.Combine(newPath, Path.GetFileName((string)node.Tag));
                    }
                    if (IsOpened)
                    {
                        TomboFile = Path.Combine(newPath, Path.GetFileName(TomboFile));
                    }
                    // The sort waits for a timer tick, because the new label is only applied after
                    // this handler returns.
                    timerFolderSort.Start();
                }
                catch (Exception)
                {
                    // フォルダー名の変更に失敗
                    e.CancelEdit = true;
                }
            }
            else
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// フォルダーノードのソートと選択ノードの再設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_Sort(object sender, EventArgs e)
        {
            // Stopping the timer first makes it fire once per rename; the selection is put back
            // after sorting.
            timerFolderSort.Stop();
            TreeNode node = treeViewFolder.SelectedNode;
            treeViewFolder.Sort();
            treeViewFolder.SelectedNode = node;
        }

        /// <summary>
        /// フォルダーツリーが右クリックされた場合にノード選択を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click restarts the password countdown. A right click selects the node under the
            // cursor, so the context menu acts on that node.
            TimerPass_Reset();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Point point = new Point(e.X, e.Y);
                TreeNode node = treeViewFolder.GetNodeAt(point);
                if (node == null)
                {
                    return;
                }
                treeViewFolder.SelectedNode = node;
            }
        }

        /// <summary>
        /// フォルダーツリードラッグイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_DragEnter(object sender, DragEventArgs e)
        {
            // Only TreeNode data, as sent by treeViewFile_ItemDrag, is accepted; any other drop is
            // left without an effect.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// フォルダーツリードラッグ中イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_DragOver(object sender, DragEventArgs e)
        {
            // The drag coordinates are in screen space and are converted to the tree's client
            // space before the hit test.
            Point p = new Point(e.X, e.Y);
            DropFolderNode = treeViewFolder.GetNodeAt(treeViewFolder.PointToClient(p));
            TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (node != null && DropFolderNode != null)
            {
                statusMain.Text = node.Text + " を " + DropFolderNode.Text + " に移動します";
            }
            else
            {
                statusMain.Text = "";
            }
        }

        /// <summary>
        /// フォルダーツリードロップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_DragDrop(object sender, DragEventArgs e)
        {
            // The dragged node's Tag is the file's full path.
            string path = (string)((TreeNode)e.Data.GetData(typeof(TreeNode))).Tag;
            if (File.Exists(path))
            {
                if (DropFolderNode != null)
                {
                    try
                    {
                        string fname = Path.GetFileName(path);
                        string newPath = Path.Combine(((string)DropFolderNode.Tag), fname);
                        // Dropping onto the file's own folder does nothing; otherwise the file is
                        // moved and the current folder listed again.
                        if (!path.Equals(newPath))
                        {
                            File.Move(path, newPath);
                            treeViewFolder_AfterSelect(null, null);
                        }
                    }
                    catch
                    {
                        // ファイル移動に失敗
                        MessageBox.Show("ファイル移動に失敗しました");
                    }
                }
            }
            statusMain.Text = "";
        }

        /// <summary>
        /// フォルダーツリードラッグ中断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFolder_DragLeave(object sender, EventArgs e)
        {
            // Forgets the drop target once the drag leaves the tree.
            DropFolderNode = null;
            statusMain.Text = "";
        }

        /// <summary>
        /// ファイルツリーのノード移動前（直前）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Runs the save prompt before the selection leaves a memo; FormMain_Closed and
            // MenuPath_Click call this with nulls for the same reason.
            SaveChange();
            // ノードフォントデフォルト
            if (treeViewFile.SelectedNode != null)
            {
                treeViewFile.SelectedNode.ForeColor = Theme.Pal.Text;
                treeViewFile.SelectedNode.BackColor = Theme.Pal.Surface;
            }
        }

        /// <summary>
        /// ファイルツリーのノード移動後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Applies the custom selection colours to the newly selected memo.
            treeViewFile.SelectedNode.ForeColor = Theme.Pal.SelectionText;
            treeViewFile.SelectedNode.BackColor = Theme.Pal.Selection;
            // ファイルが存在しない場合、ノードを削除する
            if (!File.Exists((string)treeViewFile.SelectedNode.Tag))
            {
                // A file deleted outside the app is dropped from the list, and the selection moves
                // on. With no memo left to select, the view is cleared.
                treeViewFile.Nodes.Remove(treeViewFile.SelectedNode);
                if (treeViewFile.SelectedNode == null)
                {
                    ClearView();
                    return;
                }
            }
            // Text memos always load. Encrypted memos load unless a deletion just happened and no
            // password is cached, which avoids a password prompt for an automatic selection.
            if (Path.GetExtension((string)treeViewFile.SelectedNode.Tag).ToLower().Equals(EXT_TXT))
            {
                IsDeleteAfter = false;
                LoadView(TomboEncode);
            }
            else
            {
                if (!IsDeleteAfter || TomboPassword.Length > 0)
                { // 削除後でないとき、またはパスワード保持中のとき
                    LoadView(TomboEncode);
                }
                else
                {
                    ClearView();
                    IsDeleteAfter = false;
                }
            }
        }

        /// <summary>
        /// ファイルツリーのノード内容修正前（ラベル変更前）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Renaming is refused while there are unsaved edits, since a later save writes to
            // TomboFile.
            if (IsOpened && IsEdited)
            {
                MessageBox.Show("内容変更中はファイル名変更できません");
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// ファイルノード内容修正後（ラベル変更後）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null or empty label cancels the edit. The user edits only the stem: label "Bank"
            // on "old.chi" moves the file to "Bank.chi".
            if (e.Label != null && e.Label.Length > 0)
            {
                string ext = Path.GetExtension((string)e.Node.Tag);
                string newPath = Path.Combine(Path.GetDirectoryName((string)e.Node.Tag), e.Label + ext);
                try
                {
                    File.Move((string)e.Node.Tag, newPath);
                    // When the renamed file is the open memo, TomboFile follows it so the next
                    // save goes to the new name.
                    if (((string)e.Node.Tag).Equals(TomboFile))
                    {
                        TomboFile = newPath;
                    }
                    e.Node.Tag = newPath;
                    // The sort is deferred to a timer tick, for the same reason as with folder
                    // renames.
                    timerFileSort.Start();
                }
                catch (Exception)
                {
                    // ファイル名の変更に失敗
                    e.CancelEdit = true;
                }
                
            }
            else
            {
                e.CancelEdit = true;
            }
        }
        /// <summary>
        /// ファイルノードのソートと選択ノードの再設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_Sort(object sender, EventArgs e)
        {
            // Stops the one-shot timer, then sorts and keeps the same memo selected.
            timerFileSort.Stop();
            TreeNode node = treeViewFile.SelectedNode;
            treeViewFile.Sort();
            treeViewFile.SelectedNode = node;
        }

        /// <summary>
        /// ファイルノードのマウスドラッグイベント（ドラッグ開始）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // A memo with unsaved edits cannot be dragged, so a moved file never leaves panel
            // content behind.
            if (IsEdited)
            {
                return;
            }
            treeViewFile.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        /// <summary>
        /// ファイルツリーが右クリックされた場合にノード選択を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_MouseClick(object sender, MouseEventArgs e)
        {
            // Same right-click selection as in the folder tree, so the file context menu acts on
            // the clicked memo.
            TimerPass_Reset();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Point point = new Point(e.X, e.Y);
                TreeNode node = treeViewFile.GetNodeAt(point);
                if (node == null)
                {
                    return;
                }
                treeViewFile.SelectedNode = node;
            }
        }

        /// <summary>
        /// ファイルツリーのダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Opens an encrypted memo that is selected but not open, for example after a timeout
            // cleared the view or a deletion skipped loading it.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                string ext = Path.GetExtension((string)treeViewFile.SelectedNode.Tag).ToLower();
                if (!IsOpened)
                {
                    if (ext.Equals(EXT_CHI) || ext.Equals(EXT_CTA) || ext.Equals(EXT_CTB))
                    {
                        LoadView(TomboEncode);
                    }
                }
            }
        }

        /// <summary>
        /// ファイルツリーのキー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFile_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete asks to delete the selected memo.
            if (e.KeyCode.Equals(Keys.Delete))
            {
                this.MenuDelete_Click(null, null);
            }
            if (e.KeyCode.Equals(Keys.Enter))
            {
                // Enter is consumed here and acts like a double click, opening an encrypted memo
                // that is not yet open.
                e.SuppressKeyPress = true;
                e.Handled = true;
                string ext = Path.GetExtension((string)treeViewFile.SelectedNode.Tag).ToLower();
                if (!IsOpened)
                {
                    if (ext.Equals(EXT_CHI) || ext.Equals(EXT_CTA) || ext.Equals(EXT_CTB))
                    {
                        LoadView(TomboEncode);
                    }
                }
            }
        }

        /// <summary>
        /// ファイルの編集済みチェック
        /// </summary>
        private void SaveChange()
        {
            // ファイル変更チェック
            if (IsOpened && IsEdited)
            {
                // Yes saves and then renames the file to match the first line; No drops the edited
                // flag, and the panels are replaced by whatever the caller shows next.
                string name = treeViewFile.SelectedNode.Text;
                if (new FormYesNo("確認", name + " の変更を保存しますか？").ShowDialog() == DialogResult.Yes)
                {
                    // 保存処理
                    if (SaveFile(true) == STATUS_NG)
                    {
                        MessageBox.Show("ファイル保存に失敗しました");
                    }
                    // ファイル名の同期
                    if (!SyncFileName())
                    {
                        MessageBox.Show("ファイル名の同期に失敗しました");
                    }
                }
                else
                {
                    IsEdited = false;
                    statusMain.Text = "";
                }
            }
            // The replace dialog's undo text belongs to this memo and must not be applied to
            // the next one, edited or not.
            if (formReplace != null)
            {
                formReplace.ClearBackup();
            }
        }

        /// <summary>
        /// 画面の消去
        /// </summary>
        private void ClearView()
        {
            // Marks nothing as open, detaches the panels from the pane, and then disposes each
            // panel and its controls.
            IsOpened = false;
            IsEdited = false;
            splitRight.Panel2.Controls.Clear();
            foreach (Panel p in PanelList)
            {
                foreach (Control c in p.Controls)
                {
                    c.Dispose();
                }
                p.Dispose();
            }
            PanelList.Clear();
            statusMain.Text = "";
        }
        
        /// <summary>
        /// ファイルの内容を参照して画面に描画する。描画終了後にIsOpened = trueにする必要あり
        /// </summary>
        /// <param name="encode"></param>
        private void LoadView(Encoding encode)
        {
            // Each load starts in separate mode; ViewSeparateMode may switch to plain mode when
            // the memo is too tall.
            EditMode = EDIT_SEPARATE;   // 分割モードに戻す
            // ファイルを開く
            if (treeViewFile.SelectedNode != null)
            {
                TomboFile = (string)treeViewFile.SelectedNode.Tag;
                // Set to false first, so a load that fails or is cancelled leaves no memo marked
                // open.
                IsOpened = false;
                if (File.Exists(TomboFile))
                {
                    ClearView();
                    // LoadFile returns null after a read error or a cancelled password prompt, and
                    // the pane then stays empty.
                    string txt = LoadFile(encode);
                    if (txt != null)
                    {
                        IsOpened = true;
                        ViewSeparateMode(txt);
                    }
                    IsEdited = false;
                    // The status bar explains when the memo was too tall for separate mode.
                    if (EditMode == EDIT_PLANE)
                    {
                        statusMain.Text = "ファイルサイズが大きすぎるため分割表示は行いません";
                    }
                    else
                    {
                        statusMain.Text = "";
                    }
                }
            }
        }
        /// <summary>
        /// ファイルの読込
        /// </summary>
        /// <param name="encode">テキストファイルの読込で使われるエンコード形式</param>
        /// <returns>読込文字列</returns>
        private string LoadFile(Encoding encode)
        {
            // Reads TomboFile as text, asking for passwords for encrypted files, and returns null
            // on any failure or cancel.
            string ret = null;
            string ext = Path.GetExtension(TomboFile).ToLower();
            if (ext.Equals(EXT_CHI) || ext.Equals(EXT_CTA) || ext.Equals(EXT_CTB))
            {
                // 暗号化PASSWORD
                if (ext.Equals(EXT_CTA))
                {
                    // The first attempt uses the cached password, which may be empty.
                    ret = CtaFile.Read(TomboFile, TomboPassword, encode, SaveCrCode);
                }
                else if (ext.Equals(EXT_CTB))
                {
                    ret = CtbFile.Read(TomboFile, TomboPassword, encode, SaveCrCode);
                }
                else
                {
                    ret = ChiFile.Read(TomboFile, TomboPassword, encode, SaveCrCode);
                }
                // Keeps asking while the reader reports a wrong password. A correct entry is
                // cached unless IsKeepPassword is set; a wrong one reverts the cache, so the loop
                // asks again. Cancel returns null.
                while ((ext.Equals(EXT_CHI) && ChiFile.Status == ChiFile.READERR_PASSWORD || ext.Equals(EXT_CTA) && CtaFile.Status == CtaFile.READERR_PASSWORD || ext.Equals(EXT_CTB) && CtbFile.Status == CtbFile.READERR_PASSWORD))
                {
                    FormPass f = new FormPass(PrePassword, false, true);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        string orgPass = TomboPassword;
                        TomboPassword = f.Password;
                        if (ext.Equals(EXT_CTA))
                        {
                            ret = CtaFile.Read(TomboFile, TomboPassword, encode, SaveCrCode);
                            if (f.IsKeepPassword || CtaFile.Status == CtaFile.READERR_PASSWORD)
                            {
                                TomboPassword = orgPass;
                            }
                        }
                        else if (ext.Equals(EXT_CTB))
                        {
                            ret = CtbFile.Read(TomboFile, TomboPassword, encode, SaveCrCode);
                            if (f.IsKeepPassword || CtbFile.Status == CtbFile.READERR_PASSWORD)
                            {
                                TomboPassword = orgPass;
                            }
                        }
                        else
                        {
                            ret = ChiFile.Read(TomboFile, TomboPassword, encode, SaveCrCode);
                            if (f.IsKeepPassword || ChiFile.Status == ChiFile.READERR_PASSWORD)
                            {
                                TomboPassword = orgPass;
                            }
                        }
                    }
                    else
                    {
                        f.Dispose();
                        return null;
                    }
                    f.Dispose();
                }
                // Once the loop ends, any status other than OK is a read error; success restarts
                // the countdown and shows the timer icon.
                if (ext.Equals(EXT_CTA))
                {
                    if (CtaFile.Status == CtaFile.OK)
                    {
                        TimerPass_Reset();
                        statusTimeout.Visible = true;
                    }
                    else
                    {
                        MessageBox.Show("ファイル読込に失敗しました");
                        return null;
                    }
                }
                else if (ext.Equals(EXT_CTB))
                {
                    if (CtbFile.Status == CtbFile.OK)
                    {
                        TimerPass_Reset();
                        statusTimeout.Visible = true;
                    }
                    else
                    {
                        MessageBox.Show("ファイル読込に失敗しました");
                        return null;
                    }
                }
                else
                {
                    if (ChiFile.Status == ChiFile.OK)
                    {
                        TimerPass_Reset();
                        statusTimeout.Visible = true;
                    }
                    else
                    {
                        MessageBox.Show("ファイル読込に失敗しました");
                        return null;
                    }
                }
            }
            else
            {
                // Text memos are read with the given encoding and need no password.
                ret = TextFile.Read(TomboFile, encode);
                if (TextFile.Status != TextFile.OK)
                {
                    MessageBox.Show("ファイル読込に失敗しました");
                    return null;
                }
            }
            return ret;
        }

        /// <summary>
        /// 分割モードでの各行の追加
        /// </summary>
        /// <param name="lineNo">行番号</param>
        /// <param name="line">行データ</param>
        /// <param name="separate">分割文字列の位置（>0）</param>
        private void AddPanelSeparate(int lineNo, string line, int separate)
        {
            // Builds a label row from a line. For "ID: abc" with separator ": ", separate is 2,
            // the button reads "ID" and the text box "abc".
            Panel panel = new Panel();
            panel.Dock = DockStyle.Top;                         // 親コンパネルのトップに張り付かせ
            panel.Name = "panelLine" + lineNo.ToString();       // コントロール名
            // A starting height only; it is set to the button height plus 2 once the button
            // exists.
            panel.Height = TomboFont.Height + HeightMergin * 3;   // デフォルトの高さを設定
            panel.TabIndex = lineNo;                            // 垂直順に行順をセットする。
            // PanelSizeChanged places the text box to the right of the button whenever the panel
            // is resized.
            panel.SizeChanged += new EventHandler(PanelSizeChanged);
            // 左のボタン
            Button bt = new Button();
            bt.Location = new Point(1, 1);
            bt.Name = "buttonLine" + lineNo.ToString();
            bt.Font = new Font(TomboFont, FontStyle.Bold);
            // AutoSize lets Width measure the label text; ViewSeparateMode later fixes every label
            // button to the widest one.
            bt.AutoSize = true;
            bt.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bt.Height = TomboFont.Height + HeightMergin * 2 + 2;
            bt.TabIndex = 0;
            bt.TextAlign = ContentAlignment.MiddleLeft;
            bt.Text = line.Remove(separate);
            bt.MouseUp += new MouseEventHandler(ButtonLine_MouseUp);
            // 右のテキストボックス
            TextBox tb = new TextBox();
            tb.Name = "textBoxLine" + lineNo.ToString();
            tb.Font = TomboFont;
            tb.TabIndex = 1;
            tb.Height = TomboFont.Height + HeightMergin * 2;
            // The value is everything after the first separator, so later separators in the line
            // stay part of the value.
            tb.Text = line.Remove(0, separate + TomboSeparater.Length);
            // A masked label shows its value as asterisks and makes it read-only;
            // toolButtonMask_Checked switches this later.
            if (toolButtonMask.Checked && CheckMaskLine(bt.Text))
            {
                tb.ReadOnly = true;
                tb.PasswordChar = '*';
            }
            tb.TextChanged += new EventHandler(TextBoxLine_TextChanged);
            tb.KeyDown += new KeyEventHandler(TextBox_KeyDowned);
            tb.Click += new EventHandler(TextBox_Click);
            // コンパネに追加（左→右の順に追加）
            panel.Controls.Add(bt);
            panel.Controls.Add(tb);
            PanelList.Add(panel);
            // The controls are added before StyleUnderlineBox, which needs the text box's Parent
            // to be set.
            Theme.ApplyControl(panel);
            StyleUnderlineBox(tb);
            
            // コンパネのサイズ調整
            panel.Height = bt.Height + 2;
            // 後で最大ボタン長を設定するため値を確保。
            if (LineButtonWidth < bt.Width)
            {
                // Records the widest label button so far.
                LineButtonWidth = bt.Width;
            }
        }

        /// <summary>
        /// 分割モードでの空行の追加
        /// </summary>
        /// <param name="lineNo">行番号</param>
        private void AddPanelBlank(int lineNo)
        {
            // A blank line is a memo panel with an empty text box, so GetPanelText still writes an
            // empty line.
            AddPanelMemoFirst(lineNo, "");
            Control panel = PanelList[PanelList.Count - 1];
            panel.SizeChanged += new EventHandler(PanelSizeChanged);
            // Height 0 means the blank line takes no vertical space.
            panel.Height = 0;                               // フォント高さを打ち消し
        }

        /// <summary>
        /// 分割モードでのメモ数行目の追加
        /// </summary>
        /// <param name="lineNo">行番号</param>
        /// <param name="line">行データ</param>
        /// <param name="isBig">長文専用初期化フラグ</param>
        private void AddPanelMemoFirst(int lineNo, string line, bool isBig = false)
        {
            // A multi-line box without word wrap that starts one line tall; AddPanelMemoNext and
            // TextBoxLine_KeyPressed make it taller.
            Panel panel = new Panel();
            panel.Dock = DockStyle.Top;                         // 親コンパネルのトップに張り付かせ
            panel.Name = "panelLine" + lineNo.ToString();       // コントロール名
            panel.Height = TomboFont.Height + HeightMergin * 3;   // デフォルトの高さを設定
            panel.TabIndex = lineNo;                            // 垂直順に行順をセットする。
            panel.SizeChanged += new EventHandler(PanelSizeChanged);

            TextBox tb = new TextBox();
            tb.Location = new Point(1, panel.Height - tb.Height - 1);
            tb.Multiline = true;
            tb.WordWrap = false;
            tb.Name = "textBoxMemo" + lineNo.ToString();
            tb.Font = TomboFont;
            tb.Height = TomboFont.Height + HeightMergin * 2;
            tb.TabIndex = 0;
            tb.Text = line;
            // The multi-line handler re-renders the view when the text has more lines than the box
            // is tall enough for.
            tb.TextChanged += new EventHandler(TextBoxMulti_TextChanged);
            tb.KeyDown += new KeyEventHandler(TextBox_KeyDowned);
            // Enter makes the box one line taller before the new line is inserted.
            tb.KeyPress += new KeyPressEventHandler(TextBoxLine_KeyPressed);    // 高さ調整用
            tb.Click += new EventHandler(TextBox_Click);
            // These boxes have no scroll bars, so the wheel scrolls the outer pane instead.
            tb.MouseWheel += new MouseEventHandler(Textbox_MouseWheel);         // マウスのホイール

            // The larger limit is used in all-edit mode, where the whole memo sits in this one
            // box.
            if (isBig)
            {
                tb.MaxLength = 1000000;   // TextBoxのデフォルトの最大値は32767
            }
            panel.Controls.Add(tb);

            PanelList.Add(panel);
            Theme.ApplyControl(panel);
            StyleUnderlineBox(tb);
        }

        private void StyleUnderlineBox(TextBox textbox)
        {
            // Removes the box's border, tints the parent panel with the input colour, adds 1 px of
            // bottom padding and paints a line under the box.
            textbox.BorderStyle = BorderStyle.None;
            // A text box not yet placed in a panel only loses its border, so callers add it to its
            // panel before calling this.
            if (!(textbox.Parent is Panel parent))
            {
                return;
            }
            parent.BackColor = Theme.Pal.Input;
            parent.Padding = new Padding(
                parent.Padding.Left,
                parent.Padding.Top,
                parent.Padding.Right,
                1);
            parent.Paint += (sender, e) =>
            {
                // In a label row the line runs at the button's bottom edge; otherwise it runs at
                // the text box's bottom edge.
                Button leftButton = parent.Controls.Count >= 2 ? parent.Controls[0] as Button : null;
                // The line is kept inside the panel: a button bottom of 30 in a panel 32 tall
                // draws at 29, and a zero-height blank row gives -1, so nothing is drawn.
                int lineY = Math.Min(
                    leftButton != null ? leftButton.Bottom - 1 : textbox.Bottom,
                    parent.ClientSize.Height - 1);
                using (Pen line = new Pen(Theme.Pal.Border))
                {
                    e.Graphics.DrawLine(
                        line,
                        textbox.Left,
                        lineY,
                        textbox.Left + textbox.Width,
                        lineY);
                }
            };
        }

        /// <summary>
        /// 分割モードでのメモ追加ページ以後の行の追加
        /// </summary>
        /// <param name="lineNo">行番号</param>
        /// <param name="line">行データ</param>
        private void AddPanelMemoNext(int lineNo, string line)
        {
            // Appends a line to the last panel, which must be the memo box ViewSeparateMode has
            // just started.
            Control panel = PanelList[PanelList.Count - 1];
            TextBox tb = (TextBox)panel.Controls[0];
            // The box grows before the text is added, which keeps Height equal to font×lines+8 and
            // so below nothing TextBoxMulti_TextChanged checks: with a font 15 high and 3 lines,
            // both values are 53 and no re-render happens.
            tb.Height = tb.Height + TomboFont.Height;
            tb.Text = tb.Text + AppCrCode;
            tb.Text = tb.Text + line;
            // The panel is kept 4 px taller than its box.
            panel.Height = tb.Height + HeightMergin;
        }

        /// <summary>
        /// 文字列モードの追加
        /// </summary>
        /// <param name="text">文字列</param>
        private void AddPanelPlaneText(string text)
        {
            // Plain mode is a single Fill panel with a scrolling box and no mode button, so
            // PanelList holds only this one entry.
            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.Name = "panelLine0";       // コントロール名
            panel.TabIndex = 0;
            panel.SizeChanged += new EventHandler(PanelSizeChanged);

            TextBox tb = new TextBox();
            tb.Multiline = true;
            tb.WordWrap = false;
            tb.MaxLength = 1000000;
            tb.Name = "textBoxMemo0";
            tb.Font = TomboFont;
            tb.Dock = DockStyle.Fill;
            tb.TabIndex = 0;
            tb.Text = text;
            tb.ScrollBars = ScrollBars.Both;
            // Uses the single-line change handler, so typed line breaks never trigger a re-render
            // here.
            tb.TextChanged += new EventHandler(TextBoxLine_TextChanged);
            tb.KeyDown += new KeyEventHandler(TextBox_KeyDowned);
            tb.Click += new EventHandler(TextBox_Click);
            panel.Controls.Add(tb);
            PanelList.Add(panel);
            Theme.ApplyControl(panel);
            StyleUnderlineBox(tb);
        }

        /// <summary>
        /// 全文編集ボタンの追加
        /// </summary>
        /// <param name="lineNo">行番号</param>
        private void AddPanelAllEditButton(int lineNo)
        {
            // The last panel in separate mode; clicking it rebuilds the memo in all-edit mode.
            Panel panel = new Panel();
            panel.Dock = DockStyle.Top;                         // 親コンパネルのトップに張り付かせ
            panel.Name = "panelLine" + lineNo.ToString();       // コントロール名
            panel.Height = TomboFont.Height + HeightMergin * 3;   // デフォルトの高さを設定
            panel.TabIndex = lineNo;                            // 垂直順に行順をセットする
            panel.SizeChanged += new EventHandler(PanelSizeChanged);

            Button bt = new Button();
            bt.Location = new Point(0, 0);
            bt.Name = "buttonAllEdit";
            bt.Font = TomboFont;
            bt.Height = TomboFont.Height + HeightMergin * 2 + 2;
            bt.TabIndex = lineNo;
            bt.Text = "全文表示";
            bt.Click += new EventHandler(ButtonAllEdit_Click);
            panel.Controls.Add(bt);
            PanelList.Add(panel);
            Theme.ApplyControl(panel);
        }

        /// <summary>
        /// 文字列モードの分割表示ボタンの追加
        /// </summary>
        /// <param name="lineNo">行番号</param>
        private void AddPanelSeparateEditButton(int lineNo)
        {
            // The last panel in all-edit mode; clicking it rebuilds the memo in separate mode.
            Panel panel = new Panel();
            panel.Dock = DockStyle.Top;                         // 親コンパネルのトップに張り付かせ
            panel.Name = "panelLine" + lineNo.ToString();       // コントロール名
            panel.Height = TomboFont.Height + HeightMergin * 3;   // デフォルトの高さを設定
            panel.TabIndex = lineNo;                            // 垂直順に行順をセットする
            panel.SizeChanged += new EventHandler(PanelSizeChanged);

            Button bt = new Button();
            bt.Location = new Point(0, 0);
            bt.Name = "buttonSeparateEdit";
            bt.Font = TomboFont;
            bt.Height = TomboFont.Height + HeightMergin * 2 + 2;
            bt.TabIndex = lineNo;
            bt.Text = "分割表示";
            bt.Click += new EventHandler(ButtonSeparateEdit_Click);
            panel.Controls.Add(bt);
            PanelList.Add(panel);
            Theme.ApplyControl(panel);
        }

        /// <summary>
        /// コンパネサイズ変更イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelSizeChanged(object sender, EventArgs e)
        {
            // Lays out a panel's children by kind: a label row, a lone text box, or a lone mode
            // button.
            Panel panel = (Panel)sender;
            Control control = panel.Controls[0];
            Type type = control.GetType();
            if (panel.Controls.Count >= 2 && type.Name == "Button")
            {
                Button bt = (Button)control;
                TextBox tb = (TextBox)panel.Controls[1];
                // A label row always stays 2 px taller than its button; because the assignment is
                // guarded, the SizeChanged it raises does not repeat.
                if (panel.Height != bt.Height + 2)
                {
                    panel.Height = bt.Height + 2;
                }
                // Example: panel width 400 and button width 80 put the box at x 85 with width 314,
                // centred vertically.
                tb.Location = new Point(bt.Width + HeightMergin + 1, (panel.Height - tb.Height) / 2);
                tb.Width = panel.Width - bt.Width - HeightMergin - 2;

            }
            // A lone box fills the width minus 2 and sits 1 px above the bottom, but never above
            // y=1.
            if (type.Name == "TextBox")
            {
                TextBox tb = (TextBox)panel.Controls[0];
                tb.Width = panel.Width - 2;
                tb.Location = new Point(1,
                    Math.Max(1, panel.Height - tb.Height - 1));
            }
            // The mode button stretches across the pane.
            if (panel.Controls.Count == 1 && type.Name == "Button")
            {
                ((Button)control).Width = panel.Width;
            }
        }

        /// <summary>
        /// キーセンサー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_KeyDowned(object sender, KeyEventArgs e)
        {
            // Ctrl+F moves focus to the toolbar search box and swallows the key.
            if (e.Control)
            {
                if (e.KeyCode.Equals(Keys.F))
                {
                    toolTextBoxFind.Focus();
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    return;
                }
            }
            // F5 rebuilds the view from the current text, for example to turn a newly typed
            // "label: value" line into a row.
            if (e.KeyCode.Equals(Keys.F5))
            {
                if (IsOpened)
                {
                    RefreshView(GetPanelText());
                }
            }else if (e.KeyCode.Equals(Keys.F6))
            {
                // F6 flips the mask button, then applies the masking to the rows.
                if (toolButtonMask.Checked)
                {
                    toolButtonMask.Checked = false;
                }
                else
                {
                    toolButtonMask.Checked = true;
                }
                toolButtonMask_Checked(null, null);
            }
        }
        /// <summary>
        /// 高さ調整用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxLine_KeyPressed(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Enter makes the box and its panel one font height taller before the line break is
            // inserted, so TextBoxMulti_TextChanged finds enough height and does not rebuild the
            // view.
            if (e.KeyChar == '\r')
            {
                textBox.Height = textBox.Height + TomboFont.Height;
                Panel panel = (Panel)textBox.Parent;
                panel.Height = textBox.Height + HeightMergin;
            }
        }

        /// <summary>
        /// 分割モードテキストボックス１行変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxLine_TextChanged(object sender, EventArgs e)
        {
            // Any edit restarts the password countdown; only edits made outside panel building
            // mark the memo as changed.
            TimerPass_Reset();
            if (!IsLoading)
            {
                IsEdited = true;
                statusMain.Text = "変更あり";
            }
        }

        /// <summary>
        /// テキストボックス複数行変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxMulti_TextChanged(object sender, EventArgs e)
        {
            TextBoxLine_TextChanged(sender, e);
            // TextBoxは高さが１行以上は表示しない。再描画する。
            TextBox t = (TextBox)sender;
            string[] arr = new string[] { AppCrCode };
            // Counts lines by CRLF. If pasting makes 4 lines in a box 38 px tall with a 15 px
            // font, 38 is less than 68 and the view is rebuilt.
            int lineCount = t.Text.Split(arr, StringSplitOptions.None).Count();
            if (t.Height < TomboFont.Height * lineCount + HeightMergin * 2)
            {
                // 再描画
                RefreshView(GetPanelText());
            }
        }

        /// <summary>
        /// テキストボックス押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Click(object sender, EventArgs e)
        {
            TimerPass_Reset();
        }

        /// <summary>
        /// ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLine_MouseUp(object sender, MouseEventArgs e)
        {
            // Finds the row whose button was released and takes its value text; an empty value
            // does nothing.
            TimerPass_Reset();
            string txt = "";
            foreach (Control panel in PanelList)
            {
                if (sender == panel.Controls[0])
                {
                    if (panel.Controls[1].Text.Length == 0)
                    {
                        break;
                    }
                    txt = panel.Controls[1].Text;
                    break;
                }
            }
            if (txt.Length > 0)
            {
                if (e.Button.Equals(System.Windows.Forms.MouseButtons.Right))
                {
                    if (txt.StartsWith("http://") || txt.StartsWith("https://"))
                    {
                        Process.Start(new ProcessStartInfo(txt) { UseShellExecute = true });
                        return;
                    }
                }
                Clipboard.SetText(txt);
                // The Tag remembers what was copied, so the timer and FormMain_Closed clear the
                // clipboard only while it still holds this text.
                statusClip.Tag = txt;
                TimerClip_Reset();
                statusClip.Visible = true;
                // Right-clicking a copied value also minimizes the window.
                if (e.Button.Equals(System.Windows.Forms.MouseButtons.Right))
                {
                    this.WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// テキストボックスのマウスホイール
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Textbox_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive Delta (a wheel turned away from the user) lowers the scroll value by
            // Delta pixels; the result is kept between Minimum and Maximum.
            int pos = splitRight.Panel2.VerticalScroll.Value - e.Delta;
            if (pos < splitRight.Panel2.VerticalScroll.Minimum)
            {
                pos = splitRight.Panel2.VerticalScroll.Minimum;
            }
            else if (pos > splitRight.Panel2.VerticalScroll.Maximum)
            {
                pos = splitRight.Panel2.VerticalScroll.Maximum;
            }
            splitRight.Panel2.VerticalScroll.Value = pos;

        }
        /// <summary>
        /// 全文編集ボタンの押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonAllEdit_Click(object sender, EventArgs e)
        {
            // The text is taken from the current panels, so unsaved edits carry over into the new
            // mode.
            TimerPass_Reset();
            string txt = GetPanelText();
            ViewAllEditMode(txt);
        }

        /// <summary>
        /// 分割編集ボタンの押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSeparateEdit_Click(object sender, EventArgs e)
        {
            // Same as ButtonAllEdit_Click: the current text, edits included, is rebuilt as rows.
            TimerPass_Reset();
            string txt = GetPanelText();
            ViewSeparateMode(txt);
        }

        /// <summary>
        /// 分割表示モード
        /// </summary>
        /// <param name="text"></param>
        private void ViewSeparateMode(string text)
        {
            // The old panels are detached and disposed with their controls, so a rebuild of the
            // same memo releases their handles too.
            splitRight.Panel2.Controls.Clear();
            PanelList.ForEach(p => p.Dispose());
            PanelList.Clear();
            // With null text the pane is simply left empty.
            if (text == null)
            {
                return;
            }
            IsLoading = true;

            LineButtonWidth = 0;    // ボタン幅を確定していい値に変更
            int lineNo = 0;
            bool isFirstLine = false;
            string[] arr = new string[] { AppCrCode };
            // Each line becomes a row, a blank, the start of a memo box, or a continuation of one.
            // "Bank\r\nID: abc\r\n\r\nn1\r\nn2" with ": " gives memo "Bank", row ID|abc, blank,
            // and a memo holding n1 and n2.
            int lineLength = text.Split(arr, StringSplitOptions.None).Count();
            for (int index = 0; index < lineLength; index++)
            {
                int separate = CheckSeparateLine(text.Split(arr, StringSplitOptions.None)[index]);
                // A separator at index 0 gives 0, so a row always has a non-empty label.
                if (separate > 0)   // 処理内で、分割文字列の有効長 < ボタン文字列の長さチェックしている。
                {   // Separaterあり
                    AddPanelSeparate(lineNo, text.Split(arr, StringSplitOptions.None)[index], separate);
                    isFirstLine = false;
                }
                else if (text.Split(arr, StringSplitOptions.None)[index].Length == 0)
                {   // 空行
                    AddPanelBlank(lineNo);
                    isFirstLine = false;
                }
                else if (isFirstLine == false)      // 文章有りの１行目
                {
                    AddPanelMemoFirst(lineNo, text.Split(arr, StringSplitOptions.None)[index], false);
                    // Later text lines join this box until a row or a blank line ends it.
                    isFirstLine = true;
                }
                else                                // 文章行の２行目以後
                {
                    AddPanelMemoNext(lineNo, text.Split(arr, StringSplitOptions.None)[index]);
                }
                lineNo++;
            }
            // The mode button always closes separate mode, taking the next line number.
            AddPanelAllEditButton(lineNo);

            // 表示する高さのチェック
            int maxHeight = 0;
            // The panels are measured before they are added to the pane; past MAX_HEIGHT the memo
            // is shown in plain mode instead.
            foreach (Control panel in PanelList)
            {
                maxHeight += panel.Height;
                if (maxHeight > MAX_HEIGHT)
                { // 表示できる高さを最大値を超えたか
                    ViewPlaneTextMode(text);
                    return;
                }
            }

            // AutoSize is switched off and every label button is given the widest label width, so
            // all value boxes start at the same x.
            foreach (Control panel in PanelList)
            {
                Control control = panel.Controls[0];
                Type type = control.GetType();
                if (panel.Controls.Count >= 2 && type.Name == "Button")
                {
                    Button bt = (Button)control;
                    bt.AutoSize = false;
                    bt.AutoSizeMode = AutoSizeMode.GrowOnly;
                    bt.Width = LineButtonWidth;
                }
            }

            // コントロールリストの後ろから追加する（Dock=Topのため）
            Control[] ctl = new Control[PanelList.Count];
            for (int index = 0; index < PanelList.Count; index ++)
            {
                ctl[index] = PanelList[PanelList.Count - index - 1];
            }
            // The panels are added in reverse at once, so docking to the top shows them in line
            // order.
            splitRight.Panel2.Controls.AddRange(ctl);
            // Building is done, so from here on typing marks the memo as edited.
            IsLoading = false;
            EditMode = EDIT_SEPARATE;
        }

        /// <summary>
        /// 全文編集モード
        /// </summary>
        /// <param name="text"></param>
        private void ViewAllEditMode(string text)
        {
            // Puts the whole text in one tall memo box with the larger length limit, followed by
            // the separate-mode button.
            splitRight.Panel2.Controls.Clear();
            PanelList.ForEach(p => p.Dispose());
            PanelList.Clear();
            IsLoading = true;
            int lineNo = 0;
            bool isFirstLine = false;
            string[] arr = new string[] { AppCrCode };
            foreach (string line in text.Split(arr, StringSplitOptions.None))
            {
                if (isFirstLine == false)
                {
                    AddPanelMemoFirst(lineNo, line, true);
                    isFirstLine = true;
                }
                else
                {
                    AddPanelMemoNext(lineNo, line);
                }
                lineNo++;
            }
            
            AddPanelSeparateEditButton(lineNo);

            // Added in reverse so Dock Top keeps the text box above the button.
            for (int index = PanelList.Count-1; index >= 0; index--)
            {
                splitRight.Panel2.Controls.Add(PanelList[index]);
            }
            IsLoading = false;
            EditMode = EDIT_ALL;
        }

        /// <summary>
        /// 文字列モード
        /// </summary>
        /// <param name="text"></param>
        private void ViewPlaneTextMode(string text)
        {
            splitRight.Panel2.Controls.Clear();
            PanelList.ForEach(p => p.Dispose());
            PanelList.Clear();
            // With null text the pane is left empty.
            if (text == null)
            {
                return;
            }
            IsLoading = true;
            AddPanelPlaneText(text);
            splitRight.Panel2.Controls.Add(PanelList[0]);
            IsLoading = false;
            // RefreshView keeps using plain mode after this until the memo is loaded again.
            EditMode = EDIT_PLANE;
        }
        
        /// <summary>
        /// 分割文字列判定および正規表現文字列チェック
        /// </summary>
        /// <param name="line"></param>
        /// <returns>分割文字列の長さ（0を除く正の値：分割文字列あり、0：なし)</returns>
        private int CheckSeparateLine(string line)
        {
            // Index of the first separator, or -1; with an empty separator this is 0, so no line
            // becomes a row.
            int ret = line.IndexOf(TomboSeparater);
            // A separator too far into the line does not count: with SepLen 10 it is found at 3 in
            // "URL: x" but ignored at 18 in a longer sentence.
            if (ret >= TomboSepLen)     // 分割文字列の有効長 < ボタン文字列の長さ
            {
                ret = -1;
            }
            // A line is not split when the first match of a pattern contains the separator found
            // above. With separator "=" and pattern "==", in "a==b" both point to index 1, so 0 is
            // returned.
            if (ret > 0)
            {
                foreach (string regStr in TomboRegex)
                {
                    if (regStr.Length == 0)
                    {
                        continue;
                    }
                    Regex regex = new Regex(regStr);
                    Match match = regex.Match(line);
                    if (match.Success)
                    {
                        if (ret == match.Index + match.Value.IndexOf(TomboSeparater))
                        {
                            ret = 0;    // 分割文字列を含む正規表現文字列だったら0とする 
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// マスク文字列かの確認
        /// </summary>
        /// <param name="buttonText">ボタン上の文字列</param>
        /// <returns>true:パスワードとして扱う false:通常の扱い</returns>
        private bool CheckMaskLine(string buttonText)
        {
            // Label and mask must match whole, ignoring case: mask "password" matches "Password"
            // but not "Password2".
            string btn = buttonText.ToLower();
            foreach (string mask in TomboMask)
            {
                if (btn.Equals(mask.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// データ保存先フォルダーの変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuPath_Click(object sender, EventArgs e)
        {

            // SetFolder clears the view, so the save prompt runs first.
            treeViewFile_BeforeSelect(null, null);
            folderBrowserDialog1.SelectedPath = TomboFolder;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                TomboFolder = folderBrowserDialog1.SelectedPath;
                // The new root is stored and the tree rebuilt from it.
                Settings.Default.RootPath = TomboFolder;
                Settings.Default.Save();
                SetFolder();
            }
        }

        /// <summary>
        /// フォントの変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuFont_Click(object sender, EventArgs e)
        {
            // The trees take the new font at once; an open memo is rebuilt, because row and box
            // heights come from TomboFont.
            fontDialog.Font = TomboFont;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                TomboFont = fontDialog.Font;
                treeViewFolder.Font = TomboFont;
                treeViewFile.Font = TomboFont;
                if (IsOpened)
                {
                    RefreshView(GetPanelText());
                }
                // The trees' Font is also bound to this setting by the designer.
                Settings.Default.Font = TomboFont;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// 新フォルダー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuNewFolder_Click(object sender, EventArgs e)
        {
            NewFolder();
        }

        /// <summary>
        /// 新フォルダーの作成
        /// </summary>
        private void NewFolder()
        {
            // Needs a selected folder. Uses the first free name among 新規, 新規(2) and up to
            // 新規(65000): with 新規 and 新規(2) present it creates 新規(3).
            string newFolder = "新規";

            for (int count = 2; count <= 65000; count++)
            {
                if (!Directory.Exists(Path.Combine((string)treeViewFolder.SelectedNode.Tag, newFolder)))
                {
                    break;
                }
                newFolder = "新規(" + count.ToString() + ")";
            }
            try
            {
                Directory.CreateDirectory(Path.Combine((string)treeViewFolder.SelectedNode.Tag, newFolder));
            }
            catch (Exception)
            {
                MessageBox.Show("フォルダー作成に失敗しました");
                return;
            }
            TreeNode node = new TreeNode(newFolder);
            node.Tag = Path.Combine((string)treeViewFolder.SelectedNode.Tag, newFolder);
            // The new node is added under the current folder and selected, which lists the new,
            // empty folder.
            treeViewFolder.SelectedNode.Nodes.Add(node);
            treeViewFolder.SelectedNode = node;
        }

        /// <summary>
        /// フォルダー削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuDeleteFolder_Click(object sender, EventArgs e)
        {
            DeleteFolder();
        }

        /// <summary>
        /// フォルダー削除処理
        /// </summary>
        private void DeleteFolder()
        {
            // Does nothing when no folder is selected.
            if (treeViewFolder.SelectedNode == null)
            {
                return;
            }

            string curDir = (string)treeViewFolder.SelectedNode.Tag;

            try
            {
                // Directory.Delete without the recursive flag removes only empty folders; for any
                // other folder it fails and a message is shown.
                Directory.Delete(curDir);
            }
            catch (Exception)
            {
                MessageBox.Show("フォルダー削除に失敗しました");
                return;
            }
            // The node is removed from the tree; when no other node takes the selection, its
            // parent is selected.
            TreeNode parent = treeViewFolder.SelectedNode.Parent;
            treeViewFolder.SelectedNode.Remove();
            if (treeViewFolder.SelectedNode == null)
            {
                treeViewFolder.SelectedNode = parent;
            }
        }

        /// <summary>
        /// ファイル名変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuRename_Click(object sender, EventArgs e)
        {
            // BeginEdit starts the BeforeLabelEdit and AfterLabelEdit handlers, which perform the
            // rename.
            if (treeViewFile.SelectedNode != null)
            {
                treeViewFile.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// フォルダー名変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuRenameFolder_Click(object sender, EventArgs e)
        {
            if (treeViewFolder.SelectedNode != null)
            {
                treeViewFolder.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// パスワードタイムアウトのカウンターセット
        /// </summary>
        private void TimerPass_Reset()
        {
            // No countdown runs while no password is cached.
            if (TomboPassword == "")
            {
                return;
            }
            timerPass.Stop();
            // Ticks come once per second; 180000 ms shows "180".
            TimeCounter = (int)TomboPassTimeout;
            timerPass.Interval = 1000;
            timerPass.Start();
            statusTimeout.Text = (TimeCounter / 1000).ToString();
        }

        /// <summary>
        /// パスワードタイムアウトの経過
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerPass_Tick(object sender, EventArgs e)
        {
            // Each tick removes one second and updates the status counter.
            TimeCounter -= 1000;
            statusTimeout.Text = (TimeCounter / 1000).ToString();
            // The designer starts this timer enabled with TimeCounter at 0, so the first tick
            // after startup ends up here and stops it.
            if (TimeCounter <= 0)
            {
                timerPass.Stop();
                if (IsOpened)
                {
                    // 暗号化ファイルを保存する
                    string ext = Path.GetExtension(TomboFile).ToLower();
                    if (ext.Equals(EXT_CHI) || ext.Equals(EXT_CTA) || ext.Equals(EXT_CTB))
                    {
                        // Unsaved edits in an encrypted memo are saved under a free stem, such as
                        // "Bank(2).chi" next to "Bank.chi", with the password that is still
                        // cached. The new file is inserted into the list in order.
                        if (IsEdited)
                        {
                            TomboFile = getSafeFileName(TomboFile);
                            if (SaveFile(false) == STATUS_OK)
                            {
                                TreeNode node = new TreeNode();
                                node.Text = Path.GetFileNameWithoutExtension(TomboFile);
                                node.Tag = TomboFile;
                                if (ext.Equals(EXT_CHI))
                                {
                                    node.ImageIndex = 1;
                                    node.SelectedImageIndex = 1;
                                }
                                else if (ext.Equals(EXT_CTA))
                                {
                                    node.ImageIndex = 2;
                                    node.SelectedImageIndex = 2;
                                }
                                else if (ext.Equals(EXT_CTB))
                                {
                                    node.ImageIndex = 3;
                                    node.SelectedImageIndex = 3;
                                }

                                int pos;
                                for (pos = 0; pos < treeViewFile.Nodes.Count; pos++)
                                {
                                    if (treeViewFile.Nodes[pos].Text.CompareTo(node.Text) > 0)
                                    {
                                        break;
                                    }
                                }
                                treeViewFile.Nodes.Insert(pos, node);
                            }
                            else
                            {
                                MessageBox.Show("変更の自動保存に失敗しました");
                            }
                        }
                        // The open encrypted memo is closed whether or not it had edits; text
                        // memos stay open.
                        ClearView();
                    }
                }
                // The cached password is forgotten, so the next encrypted open or save asks again.
                TomboPassword = "";
                statusTimeout.Text = "";
                statusTimeout.Visible = false;
            }
        }

        /// <summary>
        /// フォルダー更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuRefreshFolder_Click(object sender, EventArgs e)
        {
            // SetFolder clears the view, so the save prompt runs first; the same folder path is
            // then selected in the rebuilt tree.
            SaveChange();
            TreeNode curNode = treeViewFolder.SelectedNode;
            SetFolder();
            SelectFolder(treeViewFolder.Nodes[0], (string)curNode.Tag);
        }

        /// <summary>
        /// 保存押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuSave_Click(object sender, EventArgs e)
        {
            if (IsOpened)
            {
                // A save failure and a rename failure each show their own message; the rename is
                // tried after every save.
                if (SaveFile(true) == STATUS_NG)
                {
                    MessageBox.Show("ファイル保存に失敗しました");
                }
                if (!SyncFileName())
                {
                    MessageBox.Show("ファイル名の同期に失敗しました");
                }
            }
        }

        /// <summary>
        /// 新規作成押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuNew_Click(object sender, EventArgs e)
        {
            NewMemo(0);
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuDelete_Click(object sender, EventArgs e)
        {
            DeleteMemo();
        }

        /// <summary>
        /// 分割マスク設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuSetting_Click(object sender, EventArgs e)
        {
            // FormSetting is modal; afterwards the encoding label is refreshed from TomboEncode.
            formSetting.ShowDialog();
            if (TomboEncode.WebName.Equals("utf-8"))
            {
                statusCode.Text = "UTF-8";
            }
            else
            {
                statusCode.Text = "SHIFT-JIS";
            }
        }

        /// <summary>
        /// 分割設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuSeparate_Click(object sender, EventArgs e)
        {
            string oldSeparater = TomboSeparater;
            // The dialog opens with the current separator and length.
            FormSeparate f = new FormSeparate(TomboSeparater, TomboSepLen);
            DialogResult dlgResult = f.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                TomboSeparater = f.Separater;
                TomboRegex = f.RegexList;
                TomboSepLen = f.SepLen;
                // An open memo is rebuilt so its rows follow the new separator.
                if (IsOpened)
                {
                    string txt = GetPanelText();
                    RefreshView(txt);
                }
               
            }
            f.Dispose();
            // When the separator changed, the user may rewrite the three templates to use it.
            if (dlgResult == DialogResult.OK && !oldSeparater.Equals(TomboSeparater))
            {
                FormYesNo yn = new FormYesNo("確認", "変更をテンプレートに反映しますか？");
                if (yn.ShowDialog() == DialogResult.Yes)
                {
                    for (int num = 0; num < 3; num++)
                    {
                        ModifyTemplate(num, oldSeparater, TomboSeparater);
                    }
                }
                yn.Dispose();
            }
        }

        /// <summary>
        /// マスクモード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuMask_Click(object sender, EventArgs e)
        {
            // An accepted mask list applies at once to an open memo by rebuilding it.
            FormMask f = new FormMask();
            
            if (f.ShowDialog() == DialogResult.OK)
            {
                TomboMask = f.MaskList;
                if (IsOpened)
                {
                    string txt = GetPanelText();
                    RefreshView(txt);
                }

            }
            f.Dispose();
        }

        /// <summary>
        /// テンプレートフォームのセパレーター更新
        /// </summary>
        /// <param name="num">テンプレート番号0-2</param>
        /// <param name="oldSeparater">変更前のセパレータ</param>
        /// <param name="newSeparater">変更後のセパレータ</param>
        private void ModifyTemplate(int num, string oldSeparater, string newSeparater)
        {
            // Templates are UTF-8 files "template0" to "template2" in the app data folder, with
            // the title on the first line and the body after it.
            string path = Path.Combine(Application.LocalUserAppDataPath, "template" + num.ToString());
            string txt = Utf8File.ReadTextFile(path);
            string body = "";
            string[] arr = new string[] { AppCrCode };
            string[] lines = txt.Split(arr, StringSplitOptions.None);
            string title = lines[0];
            for (int index = 1; index < lines.Length; index++)
            {
                // Only the first old separator in each body line is replaced: with ": " changed to
                // " = ", "ID: x" becomes "ID = x". The title line is left alone.
                int pos = lines[index].IndexOf(oldSeparater);
                if (pos >= 0)
                {
                    lines[index] = lines[index].Remove(pos, oldSeparater.Length);
                    lines[index] = lines[index].Insert(pos, newSeparater);
                }
                body += lines[index];
                if (index != lines.Length - 1)
                {
                    body += AppCrCode;
                }
            }
            Utf8File.WriteTextFile(path, title + AppCrCode + body);
            // Updates the in-memory template too, so the toolbar new-memo buttons use the new body
            // at once.
            formTemplate.Template[num] = body;
        }

        /// <summary>
        /// 暗号化押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuEncrypt_Click(object sender, EventArgs e)
        {
            TimerPass_Reset();
            // The content to encrypt comes from the panels, so a memo must be open.
            if (treeViewFile.SelectedNode == null || !IsOpened)
            {
                return;
            }
            string path = (string)treeViewFile.SelectedNode.Tag;
            string ext = Path.GetExtension(path).ToLower();
            // The clicked item chooses the format: the Cta items give .cta, the Ctb items and
            // toolbar button give .ctb, and every other sender gives .chi. Asking for the format
            // the file already has does nothing.
            string newExt = EXT_CHI;    // chi
            if (sender.Equals(MenuCta) || sender.Equals(popupMenuCta))
            {
                if (ext.Equals(EXT_CTA))
                {
                    return;
                }
                newExt = EXT_CTA;   // cta
            }
            else if (sender.Equals(MenuCtb) || sender.Equals(toolButtonCtb) || sender.Equals(popupMenuCtb))
            {
                if (ext.Equals(EXT_CTB))
                {
                    return;
                }
                newExt = EXT_CTB;   // ctb
            }
            else
            {
                if (ext.Equals(EXT_CHI))
                {
                    return;
                }
            }
            // Changes only the extension; if that name is taken, a free stem is chosen.
            string newPath = Path.ChangeExtension(path, newExt);
            if (File.Exists(newPath))
            {
                newPath = getSafeFileName(newPath);
            }
            TomboFile = newPath;

            // SaveFile asks for a password here if none is cached. Cancelling writes nothing and,
            // as a failure does, points TomboFile back at the original.
            int ret = SaveFile(false);

            // On success the node is re-labelled, re-tagged and given the matching icon, and the
            // old file is deleted. If the deletion fails, the new file stays and the node already
            // points to it.
            if (ret == STATUS_OK)
            {
                // 成功
                treeViewFile.SelectedNode.Text = Path.GetFileNameWithoutExtension(newPath);
                treeViewFile.SelectedNode.Tag = newPath;
                if (newExt.Equals(EXT_CTA))
                {
                    treeViewFile.SelectedNode.ImageIndex = 2;
                    treeViewFile.SelectedNode.SelectedImageIndex = 2;
                }
                else if (newExt.Equals(EXT_CTB))
                {
                    treeViewFile.SelectedNode.ImageIndex = 3;
                    treeViewFile.SelectedNode.SelectedImageIndex = 3;
                }
                else
                {
                    treeViewFile.SelectedNode.ImageIndex = 1;
                    treeViewFile.SelectedNode.SelectedImageIndex = 1;
                }
                try
                {
                    File.Delete(path);
                }
                catch
                {
                    MessageBox.Show("古いファイルの削除に失敗しました");
                }
            }
            else if (ret == STATUS_NG)
            {
                MessageBox.Show("ファイル保存に失敗しました");
                TomboFile = path;
            }
            else
            {
                TomboFile = path;
            }
        }

        /// <summary>
        /// 暗号解除押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuUnlock_Click(object sender, EventArgs e)
        {
            if (treeViewFile.SelectedNode == null)
            {
                return;
            }
            TimerPass_Reset();
            string path = (string)treeViewFile.SelectedNode.Tag;
            string ext = Path.GetExtension(path).ToLower();
            // Only encrypted memos can be unlocked.
            if (!ext.Equals(EXT_CHI) && !ext.Equals(EXT_CTA) && !ext.Equals(EXT_CTB))
            {
                return;
            }
            // An unopened memo is loaded first, which asks for its password; if that fails or is
            // cancelled, nothing happens.
            if (!IsOpened)
            {
                LoadView(TomboEncode);
                if (!IsOpened)
                {
                    return;
                }
            }
            // The .txt target means SaveFile uses the text writer, so no password is needed to
            // write it.
            string newPath = Path.ChangeExtension(path, EXT_TXT);
            if (File.Exists(newPath))
            {
                newPath = getSafeFileName(newPath);
            }
            TomboFile = newPath;
            // The encrypted original is deleted only after the plain copy was written.
            if (SaveFile(false) == STATUS_OK)
            {
                try
                {
                    File.Delete(path);
                }
                catch
                {
                    MessageBox.Show("古いファイルの削除に失敗しました");
                }
                treeViewFile.SelectedNode.Text = Path.GetFileNameWithoutExtension(newPath);
                treeViewFile.SelectedNode.Tag = newPath;
                treeViewFile.SelectedNode.ImageIndex = 0;
                treeViewFile.SelectedNode.SelectedImageIndex = 0;
            }
            else
            {
                MessageBox.Show("ファイル保存に失敗しました");
                TomboFile = path;
            }
        }

        /// <summary>
        /// 暗号化パスワード変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuChangePass_Click(object sender, EventArgs e)
        {

            // TomboFile is null before any memo has been opened; ?? "" turns that into an empty
            // extension, which returns early.
            string ext = (Path.GetExtension(TomboFile) ?? "").ToLower();
            if (!ext.Equals(EXT_CHI) && !ext.Equals(EXT_CTA) && !ext.Equals(EXT_CTB))
            {
                return;
            }
            if (!IsOpened)
            {
                MessageBox.Show("ファイルを開いてから行ってください");
                return;
            }

            // The new password is cached for this save and, unless IsKeepPassword is set, kept
            // afterwards.
            FormPass f = new FormPass(PrePassword, true, false);
            if (f.ShowDialog() == DialogResult.OK)
            {
                string orgPass = TomboPassword;
                TomboPassword = f.Password;
                int ret = SaveFile(true);
                if (f.IsKeepPassword)
                {
                    TomboPassword = orgPass;
                }
                
                // A save error stops here without renaming; a success or a cancel goes on to the
                // name sync.
                if (ret == STATUS_OK)
                {
                    IsEdited = false;
                    statusMain.Text = "";
                }
                else if (ret == STATUS_NG)
                {
                    MessageBox.Show("ファイル保存に失敗しました");
                    f.Dispose();
                    return;
                }
                // ファイル名の同期
                if (!SyncFileName())
                {
                    MessageBox.Show("ファイル名の同期に失敗しました");
                }
            }
            f.Dispose();
        }

        /// <summary>
        /// 暗号化パスワード消去
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuClearPass_Click(object sender, EventArgs e)
        {
            // Sets one second left, so the next tick of a running countdown runs the timeout path:
            // it saves or closes encrypted memos and forgets the password.
            TimeCounter = 1000;
        }

        /// <summary>
        /// 再読込み
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuReload_Click(object sender, EventArgs e)
        {
            if (treeViewFile.SelectedNode != null)
            {
                // Rebuilds the panels from the file as stored, using the current encoding.
                LoadView(TomboEncode);
            }
        }

        /// <summary>
        /// SHIFT-JISで再読込み
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuSjisLoad_Click(object sender, EventArgs e)
        {
            if (treeViewFile.SelectedNode != null)
            {
                // The given encoding applies to this read only; TomboEncode is unchanged, so the
                // memo is marked edited and the next save writes it in TomboEncode, converting the
                // file.
                LoadView(Encoding.GetEncoding("shift_jis"));
                IsEdited = true;
                statusMain.Text = "変更あり";
            }
        }

        /// <summary>
        /// UTF-8で再読込み
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuUtf8Load_Click(object sender, EventArgs e)
        {
            if (treeViewFile.SelectedNode != null)
            {
                // Same as the Shift-JIS reload, using UTF-8 without a byte order mark for this
                // read.
                Encoding encode = new UTF8Encoding(false);
                LoadView(encode);
                IsEdited = true;
                statusMain.Text = "変更あり";
            }
        }

        /// <summary>
        /// 半角カナ→全角カナ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuHanZen_Click(object sender, EventArgs e)
        {
            if (IsOpened)
            {
                // The text is converted as a whole and rebuilt in the current mode, then marked as
                // changed.
                string orgText = GetPanelText();
                string convText = convHanZen(orgText);
                RefreshView(convText);
                IsEdited = true;
                statusMain.Text = "変更あり";
            }
        }

        /// <summary>
        /// 全角カナ→半角カナ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuZenHan_Click(object sender, EventArgs e)
        {
            if (IsOpened)
            {
                // Same round trip as MenuHanZen_Click, in the other direction.
                string orgText = GetPanelText();
                string convText = convZenHan(orgText);
                RefreshView(convText);
                IsEdited = true;
                statusMain.Text = "変更あり";
            }
        }

        /// <summary>
        /// マスク表示押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonMask_Checked(object sender, EventArgs e)
        {
            // Stores the new state; rows built later read the same Checked value in
            // AddPanelSeparate.
            Settings.Default.Masking = toolButtonMask.Checked;
            foreach (Control panel in PanelList)
            {
                Control control = panel.Controls[0];
                Type type = control.GetType();
                // Only label rows whose label matches a mask are switched; new char() removes the
                // asterisks.
                if (panel.Controls.Count >= 2 && type.Name == "Button")
                {
                    Button bt = (Button)control;
                    if (CheckMaskLine(bt.Text))
                    {
                        if (toolButtonMask.Checked)
                        {
                            TextBox tb = (TextBox)panel.Controls[1];
                            tb.ReadOnly = true;
                            tb.PasswordChar = '*';
                        }
                        else
                        {
                            TextBox tb = (TextBox)panel.Controls[1];
                            tb.ReadOnly = false;
                            tb.PasswordChar = new char();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 置換開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuReplace_Click(object sender, EventArgs e)
        {
            // Each click opens a new modeless replace window, placed half-way down the main window
            // and 220 px left of its right edge.
            formReplace = new FormReplace(this);
            formReplace.ExecButtonClicked += new EventHandler(ExecReplace);
            formReplace.ResetButtonClicked += new EventHandler(ResetReplace);
            formReplace.Top = this.Top + this.Height / 2;
            formReplace.Left = this.Right - 220;
            formReplace.Show();
        }

        /// <summary>
        /// 置換実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecReplace(object sender, EventArgs e)
        {
            if (IsOpened)
            {
                // The text before replacing is stored so ResetReplace can undo it; every
                // occurrence is replaced. With no memo open, the backup is cleared.
                string orgText = GetPanelText();
                formReplace.BackupText = orgText;
                string convText = orgText.Replace(formReplace.OldString, formReplace.NewString);
                RefreshView(convText);
                IsEdited = true;
                statusMain.Text = "変更あり";
            }
            else
            {
                formReplace.BackupText = null;
            }
        }

        /// <summary>
        /// 置換解除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetReplace(object sender, EventArgs e)
        {
            if (IsOpened)
            {
                // Rebuilds the text stored by the last ExecReplace and marks the memo as changed.
                RefreshView(formReplace.BackupText);
                IsEdited = true;
                statusMain.Text = "変更あり";
            }
        }

        /// <summary>
        /// 現在の表示モードで再描画
        /// </summary>
        /// <param name="text">文字列</param>
        private void RefreshView(string text)
        {
            // Rebuilds in the current mode; plain mode stays plain, while separate mode may still
            // drop to plain when the memo is too tall.
            if (EditMode == EDIT_SEPARATE)
            {
                ViewSeparateMode(text);
            }
            else if (EditMode == EDIT_ALL)
            {
                ViewAllEditMode(text);
            }
            else
            {
                ViewPlaneTextMode(text);
            }
        }

        /// <summary>
        /// 半角カナ→全角カナ
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string convHanZen(string text)
        {
            // Converts each half-width kana through the table index. A following ﾞ or ﾟ is merged
            // and skipped: "ｶﾞ" gives ガ and "ﾊﾟ" gives パ. After a kana with no voiced form, such
            // as "ｱﾞ", the mark is dropped and ア remains.
            string ret = "";
            for (int i = 0; i < text.Length; i++)
            {
                char c1 = text.ElementAt(i);
                char c2;
                char c3;
                if (HANKAKU.Contains(c1))
                {
                    // At the last character no mark can follow, so 0 stands in as the next
                    // character.
                    if (i == text.Length - 1)
                    {
                        c2 = (char)0;
                    }
                    else
                    {
                        c2 = text.ElementAt(i + 1);
                    }

                    if (c2.Equals(HANKAKU_ZZ))
                    {
                        c3 = ZENKAKU_ZZ.ElementAt(HANKAKU.IndexOf(c1));
                        i++;
                    }
                    else if (c2.Equals(HANKAKU_PP))
                    {
                        c3 = ZENKAKU_PP.ElementAt(HANKAKU.IndexOf(c1));
                        i++;
                    }
                    else
                    {
                        c3 = ZENKAKU.ElementAt(HANKAKU.IndexOf(c1));
                    }
                }
                else
                {
                    c3 = c1;
                }
                ret += c3;
            }
            return ret;
        }

        /// <summary>
        /// 全角カナ→半角カナ
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string convZenHan(string text)
        {
            // Checks ZENKAKU first, so characters found in all three tables become their plain
            // half-width form. Voiced forms get ﾞ or ﾟ appended: "ガ" gives "ｶﾞ", "パ" gives "ﾊﾟ"
            // and "ヴ" gives "ｳﾞ".
            string ret = "";
            for (int i = 0; i < text.Length; i++)
            {
                char c = text.ElementAt(i);
                if (ZENKAKU.Contains(c))
                {
                    ret += HANKAKU.ElementAt(ZENKAKU.IndexOf(c));
                }
                else if (ZENKAKU_ZZ.Contains(c))
                {
                    ret += HANKAKU.ElementAt(ZENKAKU_ZZ.IndexOf(c));
                    ret += HANKAKU_ZZ;
                }
                else if (ZENKAKU_PP.Contains(c))
                {
                    ret += HANKAKU.ElementAt(ZENKAKU_PP.IndexOf(c));
                    ret += HANKAKU_PP;
                }
                else
                {
                    ret += c;
                }
            }
            return ret;
        }

        /// <summary>
        /// バージョン情報押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuVersion_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed afterwards.
            FormVersion f = new FormVersion();
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// 利用マニュアル押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuManual_Click(object sender, EventArgs e)
        {
            // UseShellExecute makes the system open the address with its default handler.
            Process.Start(new ProcessStartInfo(@"https://docs.example/TomPass/manual") { UseShellExecute = true });
        }

        /// <summary>
        /// パスワード補完押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuPassAdd_Click(object sender, EventArgs e)
        {
            // The accepted value is stored in previnfo as DPAPI-protected ASCII bytes, which
            // FormMain_Shown reads on the next start.
            FormPrevPass f = new FormPrevPass(PrePassword);
            if (f.ShowDialog() == DialogResult.OK)
            {
                PrePassword = f.PrevPass;
                string path = Path.Combine(Application.LocalUserAppDataPath, "previnfo");
                try
                {
                    byte[] enc = ProtectedData.Protect(Encoding.ASCII.GetBytes(PrePassword), null, DataProtectionScope.CurrentUser);
                    File.WriteAllBytes(path, enc);
                }
                catch
                {
                    MessageBox.Show("システムエラーです\r\n" + Application.LocalUserAppDataPath + "を削除してください");
                }
            }
            f.Dispose();
        }

        /// <summary>
        /// テンプレート押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuTemplate_Click(object sender, EventArgs e)
        {
            // After the modal editor closes, the toolbar tooltips take the possibly changed
            // titles.
            formTemplate.ShowDialog();
            toolButtonNew1.ToolTipText = formTemplate.Title[0];
            toolButtonNew2.ToolTipText = formTemplate.Title[1];
            toolButtonNew3.ToolTipText = formTemplate.Title[2];
        }

        /// <summary>
        /// 新規作成１押下（テンプレート１）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonNew1_Click(object sender, EventArgs e)
        {
            // The template number is 1-based; NewMemo reads Title and Template at num - 1.
            NewMemo(1);
        }

        /// <summary>
        /// 新規作成２押下（テンプレート２）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonNew2_Click(object sender, EventArgs e)
        {
            NewMemo(2);
        }

        /// <summary>
        /// 新規作成３押下（テンプレート３）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonNew3_Click(object sender, EventArgs e)
        {
            NewMemo(3);
        }

        /// <summary>
        /// 日付挿入押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonDate_Click(object sender, EventArgs e)
        {
            if (IsOpened)
            {
                // In a custom format the "/" stands for the current culture's date separator.
                string txt = DateTime.Now.ToString("yyyy/MM/dd");
                InsertText(txt);
            }
        }

        /// <summary>
        /// 時間挿入押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonTime_Click(object sender, EventArgs e)
        {
            if (IsOpened)
            {
                // 24-hour hours and minutes; ":" stands for the culture's time separator.
                string txt = DateTime.Now.ToString("HH:mm");
                InsertText(txt);
            }
        }

        /// <summary>
        /// パスワード挿入押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonInsertPass_Click(object sender, EventArgs e)
        {
            // The generated text goes into whichever panel text box has focus, as for the date and
            // time buttons.
            InsertText(PasswordText.CreatePassword());
        }

        /// <summary>
        /// 文字列を挿入する
        /// </summary>
        /// <param name="text">挿入文字列</param>
        private void InsertText(string text)
        {
            // Looks for the focused box among the rows and memo boxes, replaces its selection with
            // the text and puts the caret after it. "abcd" with 1 to 2 selected and "X" gives
            // "aXd" with the caret at 2.
            for (int index = 0; index < PanelList.Count; index++)
            {
                Type type = PanelList[index].Controls[0].GetType();
                TextBox t = null;
                if (type.Name == "Button")
                {
                    if (PanelList[index].Controls.Count >= 2)
                    {
                        t = (TextBox)PanelList[index].Controls[1];
                    }
                }
                else if (type.Name == "TextBox")
                {
                    t = (TextBox)PanelList[index].Controls[0];
                }
                if (t != null && t.Focused)
                {
                    string txt = t.Text;
                    int pos = t.SelectionStart + text.Length;
                    if (t.SelectionLength > 0)
                    {
                        txt = txt.Remove(t.SelectionStart, t.SelectionLength);
                    }
                    // Setting Text raises TextChanged, which marks the memo as edited.
                    t.Text = txt.Insert(t.SelectionStart, text);
                    t.SelectionStart = pos;
                }
            }
        }

        /// <summary>
        /// 再描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds in the current mode from the current text; does nothing when no memo is
            // open.
            if (IsOpened)
            {
                RefreshView(GetPanelText());
            }
        }

        /// <summary>
        /// 検索押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolButtonFind_Click(object sender, EventArgs e)
        {
            // An empty search box does nothing; the search starts from the current folder and file
            // under the root.
            string targetStr = toolTextBoxFind.Text;
            if (targetStr.Length == 0)
            {
                return;
            }
            string rootFolder = (string)treeViewFolder.Nodes[0].Tag;
            string curFolder = (string)treeViewFolder.SelectedNode.Tag;
            string curFile = "";
            if (treeViewFile.SelectedNode != null)
            {
                curFile = (string)treeViewFile.SelectedNode.Tag;
            }

            FindText f = new FindText(rootFolder, curFolder, curFile, targetStr, TomboEncode);
            string nextFile = f.FindNext();
            if (nextFile != null && nextFile.Length > 0)
            {
                // A hit selects its folder, which lists its files, and then its file, which loads
                // it.
                SelectFolderNode(treeViewFolder.Nodes[0], nextFile);
                SelectFileNode(nextFile);
            }
            else
            {
                // Reports in the status bar that nothing was found.
                statusMain.Text = targetStr + "は見つかりませんでした";
            }
        }

        /// <summary>
        /// フォルダーノードを探して選択する
        /// </summary>
        /// <param name="parent">起点となるノード</param>
        /// <param name="file">フルパスのファイル名</param>
        /// <returns></returns>
        private bool SelectFolderNode(TreeNode parent, string file)
        {
            // Walks the folder tree depth-first and selects the node whose Tag equals the file's
            // directory.
            string dir = Path.GetDirectoryName(file);
            if (((string)parent.Tag).Equals(dir))
            {
                treeViewFolder.SelectedNode = parent;
                return true;
            }

            foreach (TreeNode node in parent.Nodes)
            {
                if (SelectFolderNode(node, file))
                {
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// ファイルノードを探して選択する
        /// </summary>
        /// <param name="file">フルパスのファイル名</param>
        private void SelectFileNode(string file)
        {
            // Paths must match exactly; with no match, such as "" after a paste that added
            // nothing, the selection is left unchanged.
            foreach (TreeNode node in treeViewFile.Nodes)
            {
                if (((string)node.Tag).Equals(file))
                {
                    treeViewFile.SelectedNode = node;
                    break;
                }
            }
        }

        /// <summary>
        /// 検索文字列押下時にリターンキーを押下したか？
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolTextBoxFind_Down(object sender, KeyEventArgs e)
        {
            // Enter starts the search and is kept from reaching the text box.
            if (e.KeyCode == Keys.Enter)    // Enterキー
            {
                this.toolButtonFind_Click(null, null);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// クリップボード文字列消去のカウンターセット
        /// </summary>
        private void TimerClip_Reset()
        {
            timerClip.Stop();
            // The clipboard countdown reuses the password timeout: 180000 shows "180".
            ClipTimeCounter = (int)TomboPassTimeout;
            timerClip.Interval = 1000;
            timerClip.Start();
            statusClip.Text = (ClipTimeCounter / 1000).ToString();
        }

        /// <summary>
        /// クリップボード文字列消去の経過
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerClip_Tick(object sender, EventArgs e)
        {
            ClipTimeCounter -= 1000;
            statusClip.Text = (ClipTimeCounter / 1000).ToString();
            // When the user has copied something else, the countdown stops without touching the
            // clipboard.
            if (!Clipboard.GetText().Equals((string)statusClip.Tag))
            {   // 先に消去されている場合、メッセージをクリアし、経過を中止する
                timerClip.Stop();
                statusClip.Tag = null;
                statusClip.Text = "";
                statusClip.Visible = false;
            }
            if (ClipTimeCounter <= 0)
            {
                timerClip.Stop();
                // At timeout the clipboard is cleared only if it still holds the copied value.
                if (Clipboard.GetText().Equals((string)statusClip.Tag))
                {   // タイムアウトの場合、クリップボードもクリアする
                    Clipboard.Clear();
                    statusClip.Tag = null;
                }
                statusClip.Text = "";
                statusClip.Visible = false;
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuEnd_Click(object sender, EventArgs e)
        {
            // Closing raises FormMain_Closed, which offers to save and stores the settings.
            this.Close();
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuCopy_Click(object sender, EventArgs e)
        {
            // Puts the selected memo's path on the clipboard as a file drop list, which
            // MenuPaste_Click copies.
            StringCollection dat = new StringCollection();
            TreeNode node = treeViewFile.SelectedNode;
            if (node != null)
            {
                dat.Add((string)node.Tag);
                Clipboard.SetFileDropList(dat);
            }

        }

        /// <summary>
        /// 切り取り
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuCut_Click(object sender, EventArgs e)
        {
            StringCollection dat = new StringCollection();
            TreeNode node = treeViewFile.SelectedNode;
            if (node != null)
            {
                // A trailing "-" marks the entry as cut, so MenuPaste_Click moves the file instead
                // of copying it.
                dat.Add((string)node.Tag + "-");
                Clipboard.SetFileDropList(dat);
            }
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuPaste_Click(object sender, EventArgs e)
        {
            if (treeViewFolder.SelectedNode == null)
            {
                return;
            }

            string newFile = "";
            // A clipboard with no file list counts as empty.
            StringCollection dat = Clipboard.GetFileDropList() ?? new StringCollection();
            for (int index = 0; index < dat.Count; index++)
            {
                string orgFile = dat[index];
                bool isCut = false;
                // The "-" added by MenuCut_Click is stripped, and the entry is moved rather than
                // copied.
                if (orgFile.EndsWith("-"))
                {
                    orgFile = orgFile.Substring(0, orgFile.Length - 1);
                    isCut = true;
                }
                string fname = Path.GetFileName(orgFile);
                string ext = Path.GetExtension(orgFile).ToLower();
                string target = Path.Combine((string)treeViewFolder.SelectedNode.Tag, fname);
                if (File.Exists(orgFile))
                {
                    // Only existing files with a memo extension are taken, including files copied
                    // elsewhere; each gets a free stem in the selected folder.
                    if (ext.Equals(EXT_TXT) || ext.Equals(EXT_CHI) || ext.Equals(EXT_CTA) || ext.Equals(EXT_CTB))
                    {
                        target = getSafeFileName(target);
                        try
                        {
                            if (isCut)
                            {
                                File.Move(orgFile, target);
                            }
                            else
                            { 
                                // Copies never overwrite, since the target name has already been
                                // made free.
                                File.Copy(orgFile, target, false);
                            }
                            // Remembers the first pasted file, so it can be selected after the
                            // folder is listed again.
                            if (newFile == "")
                            {
                                newFile = target;
                            }
                        }
                        catch
                        {
                            MessageBox.Show(fname + "のコピーに失敗しました");
                        }
                    }
                }
            }

            // Lists the folder again and selects the first pasted memo; when nothing was pasted,
            // "" matches no node.
            treeViewFolder_AfterSelect(null, null);
            SelectFileNode(newFile);
        }

        private void MenuCtbLevel_Click(object sender, EventArgs e)
        {
            // Shown modally; each .ctb write in SaveFile reads Settings.Default.CtbLevel afresh.
            FormCtbLevel f = new FormCtbLevel();
            f.ShowDialog();
            f.Dispose();
        }
    }
}
