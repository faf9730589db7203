/*
 * Covers start-up, exit and folder handling in FormMain: the root tree and last folder at start,
 * carrying files over from an older settings folder, what closing saves and clears, and creating,
 * renaming, deleting and refreshing folders, including folders changed on disk behind the form's
 * back. Tests prepare folders and Settings before Start, drive menus through Harness.Click and
 * label edits through the private AfterLabelEdit handler, then compare the tree's node Tags with
 * the disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using TomPass.Properties;
using Xunit;

namespace TomPass.Tests
{
    /// <summary>Jobs 1-3: start, exit, folders.</summary>
    public class StartTests : Harness
    {
        [Fact]
        public void StartOpensRootAndReselectsLastFolderAndMeasuresCtbLevel()
        {
            // Because B's path is a prefix of BB's, reselection must match BB by its full path.
            string bb = Directory.CreateDirectory(Path.Combine(Root, "BB")).FullName;   // extends B's name
            Memo(bb, "memo.txt", "memo\r\nID:1");
            Settings.Default.LastFolder = bb;
            // A level of 0 makes start-up measure one, which the last assert sees as above zero.
            Settings.Default.CtbLevel = 0;
            Start();

            Assert.Equal(Path.GetFileName(Root), Folders.Nodes[0].Text);
            // A, B and BB.
            Assert.Equal(3, Folders.Nodes[0].Nodes.Count);
            Assert.Equal(bb, (string)Folders.SelectedNode.Tag);
            Assert.Equal("memo", Files.Nodes[0].Text);
            Assert.True(Settings.Default.CtbLevel > 0);
        }

        [Fact]
        public void UpgradeCarriesOverOlderVersionFolderAndProtectsPrevinfo()
        {
            string current = Application.LocalUserAppDataPath;
            string[] v = Path.GetFileName(current).Split('.');
            int num = int.Parse(v[0]) * 10 + int.Parse(v[1]) - 1;
            string old = Path.Combine(Path.GetDirectoryName(current), (num / 10) + "." + (num % 10) + ".0.0");
            Directory.CreateDirectory(old);
            // The old previnfo is a ChiFile under a fixed password; after the upgrade the new copy
            // is DPAPI-protected and the old one is gone.
            ChiFile.Write(Path.Combine(old, "previnfo"), "abc", "SSAPMOT", Encoding.ASCII, "\r\n");
            File.WriteAllText(Path.Combine(old, "template0"), "Old\r\nbody");
            // False makes Start take the upgrade path; Harness sets it true for every other test.
            Settings.Default.IsUpgrade = false;
            try
            {
                Start();

                Assert.True(Settings.Default.IsUpgrade);
                byte[] plain = ProtectedData.Unprotect(File.ReadAllBytes(Path.Combine(current, "previnfo")), null, DataProtectionScope.CurrentUser);
                Assert.Equal("abc", Encoding.ASCII.GetString(plain));
                Assert.Equal("abc", Main.PrePassword);
                // Title[0] of the template form shows template0 was carried over too.
                Assert.Equal("Old", Get<FormTemplate>(Main, "formTemplate").Title[0]);
                Assert.False(File.Exists(Path.Combine(old, "previnfo")));
            }
            finally
            {
                // The old folder lies outside Root, so it is removed here even when an assert
                // fails.
                Directory.Delete(old, true);
            }
        }

        [Fact]
        public void ExitOffersSavingAndKeepsWindowAndFolderAndClearsCopiedValue()
        {
            string path = Memo(A, "Bank.txt", "Bank\r\nID:abc");
            Start();
            SelectFile(path);
            Box("ID").Text = "xyz";
            // Mouse-up on the ID row's button copies its value, so the clipboard holds 'xyz'.
            Call(Main, "ButtonLine_MouseUp", Panels[1].Controls[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal("xyz", Clipboard.GetText());
            Main.Size = new Size(900, 640);
            Pump();

            // Yes answers the save prompt raised by the unsaved edit.
            Dialogs(() => Main.Close(), Yes);

            Assert.Equal("Bank\r\nID:xyz", File.ReadAllText(path, Encoding.GetEncoding("shift_jis")));
            Assert.Equal(new Size(900, 640), Settings.Default.FormSize);
            Assert.Equal(A, Settings.Default.LastFolder);
            Assert.False(Clipboard.ContainsText());
        }

        [Fact]
        public void FoldersAreCreatedRenamedDeletedWhenEmptyAndRefreshed()
        {
            Settings.Default.LastFolder = "";   // first start: the root is selected
            Start();
            Assert.Equal(Root, (string)Folders.SelectedNode.Tag);
            SelectFolder(B);
            // The second new folder in B is named with (2) rather than failing on the taken name.
            Click("MenuNewFolder");
            SelectFolder(B);
            Click("MenuNewFolder");
            Assert.True(Directory.Exists(Path.Combine(B, "新規")));
            Assert.True(Directory.Exists(Path.Combine(B, "新規(2)")));

            TreeNode node = Folders.SelectedNode;
            // The handler is called directly with the new label, as ending an edit in the tree
            // would; the node's Tag follows the new path.
            Call(Main, "treeViewFolder_AfterLabelEdit", Folders, new NodeLabelEditEventArgs(node, "Cards"));
            Assert.True(Directory.Exists(Path.Combine(B, "Cards")));
            Assert.Equal(Path.Combine(B, "Cards"), (string)node.Tag);

            Click("MenuDeleteFolder");
            Assert.False(Directory.Exists(Path.Combine(B, "Cards")));
            Assert.Null(Find(Folders.Nodes, Path.Combine(B, "Cards")));
            SelectFolder(Path.Combine(B, "新規"));   // the tree's last folder: its parent is selected
            Click("MenuDeleteFolder");
            Assert.Equal(B, (string)Folders.SelectedNode.Tag);

            // Made on disk behind the form; only the refresh below adds them to the tree.
            Directory.CreateDirectory(Path.Combine(B, "outside"));
            Directory.CreateDirectory(Path.Combine(Root, "Aside"));
            Memo(B, "b.txt", "b");
            Click("MenuRefreshFolder");
            Assert.NotNull(Find(Folders.Nodes, Path.Combine(B, "outside")));
            Assert.Equal(B, (string)Folders.SelectedNode.Tag);

            // Deleted outside the program: dropped when selected, and the next folder, or the
            // parent of the last one, listed once.
            Directory.Delete(Path.Combine(Root, "Aside"));
            SelectFolder(Path.Combine(Root, "Aside"));
            Assert.Null(Find(Folders.Nodes, Path.Combine(Root, "Aside")));
            Assert.Equal(B, (string)Folders.SelectedNode.Tag);
            Assert.Single(Files.Nodes);
            Directory.Delete(Path.Combine(B, "outside"));
            SelectFolder(Path.Combine(B, "outside"));
            Assert.Equal(B, (string)Folders.SelectedNode.Tag);
            Assert.Single(Files.Nodes);

            // Renamed with a subfolder and its open memo: both follow the new name.
            Directory.CreateDirectory(Path.Combine(B, "Sub"));
            Click("MenuRefreshFolder");
            SelectFile(Path.Combine(B, "b.txt"));
            string renamed = Path.Combine(Root, "B2");
            // Renaming B to B2 updates the Tags of child nodes and of the open memo, so the save
            // below lands under B2.
            Call(Main, "treeViewFolder_AfterLabelEdit", Folders, new NodeLabelEditEventArgs(Folders.SelectedNode, "B2"));
            Assert.NotNull(Find(Folders.Nodes, Path.Combine(renamed, "Sub")));
            Assert.Equal(Path.Combine(renamed, "b.txt"), (string)Files.SelectedNode.Tag);
            // With NameSync on, changing the title renames b.txt to b2.txt on save.
            Box().Text = "b2";
            Dialogs(() => Click("MenuSave"));
            Assert.Equal("b2", File.ReadAllText(Path.Combine(renamed, "b2.txt")));

            // Refreshed after the selected folder went away: the root is selected.
            SelectFolder(A);
            // A holds no files, so Directory.Delete without recursion succeeds while A is still
            // selected.
            Directory.Delete(A);
            Click("MenuRefreshFolder");
            Assert.Equal(Root, (string)Folders.SelectedNode.Tag);
        }

        [Fact]
        public void FolderThatIsNotEmptyIsNotDeleted()
        {
            Memo(A, "keep.txt", "keep");
            Start();
            List<string> messages = new List<string>();

            // LastFolder is A, so A is the selected folder, and keep.txt makes it non-empty.
            Dialogs(() => Click("MenuDeleteFolder"), Message(messages));
            Assert.Equal(new[] { "フォルダー削除に失敗しました" }, messages);

            Assert.True(Directory.Exists(A));
            Assert.NotNull(Find(Folders.Nodes, A));
        }
    }
}
