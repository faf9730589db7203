using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TomPass.Tests
{
    /// <summary>Jobs 4-9: plain memos, views, copy, kana and inserts, find, move.</summary>
    public class FileTests : Harness
    {
        private static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");

        [Fact]
        public void NewMemoIsSavedUnderItsFirstLineThenRenamedAndDeleted()
        {
            Start();
            Click("MenuNew");
            string created = Path.Combine(A, "新規.txt");
            Assert.Equal("新規\r\n", File.ReadAllText(created, Sjis));
            TextBox first = (TextBox)Panels[0].Controls[0];
            Assert.Equal("新規", first.SelectedText);

            first.Text = "a/b:c";
            Click("MenuSave");
            Assert.False(File.Exists(created));
            Assert.Equal("a/b:c\r\n", File.ReadAllText(Path.Combine(A, "a_b_c.txt"), Sjis));

            Call(Main, "treeViewFile_AfterLabelEdit", Files, new NodeLabelEditEventArgs(Files.SelectedNode, "renamed"));
            first.Text = "renamed";
            Click("MenuSave");
            Assert.Equal("renamed\r\n", File.ReadAllText(Path.Combine(A, "renamed.txt"), Sjis));
            Assert.Single(Directory.GetFiles(A));

            Dialogs(() => Click("MenuDelete"), Yes);
            Assert.False(File.Exists(Path.Combine(A, "renamed.txt")));
            Assert.Empty(Files.Nodes);

            // Deleted outside, the last memo leaves the list and the view when clicked.
            string a = Memo(A, "a.txt", "a"), b = Memo(A, "b.txt", "b");
            SelectFolder(B);
            SelectFolder(A);
            SelectFile(a);
            File.Delete(b);
            SelectFile(b);
            Assert.Single(Files.Nodes);
            Assert.Empty(Panels);
        }

        [Theory]
        [InlineData("0123456789012345678901234567890123456789", "01234567890123456789012345678901.txt")]
        [InlineData("taken", "taken(2).txt")]
        public void SavedFileNameIsCutTo32AndNumberedWhenTaken(string firstLine, string expected)
        {
            File.WriteAllText(Path.Combine(A, "taken.chi"), "x");
            string path = Memo(A, "memo.txt", "memo\r\nbody");
            Start();
            SelectFile(path);
            ((TextBox)Panels[0].Controls[0]).Text = firstLine + "\r\nbody";
            Click("MenuSave");
            Assert.True(File.Exists(Path.Combine(A, expected)));
        }

        [Fact]
        public void ReloadReadsShiftJisAndUtf8()
        {
            string path = Path.Combine(A, "kana.txt");
            File.WriteAllText(path, "日本語\r\nID:漢字", Sjis);
            Properties.Settings.Default.CharCode = "utf-8";
            Start();
            SelectFile(path);
            Click("MenuSjisLoad");
            Assert.Equal("日本語\r\nID:漢字", Text);

            File.WriteAllText(path, "ユニコード\nPW:値", new UTF8Encoding(false));
            Click("MenuUtf8Load");
            Assert.Equal("ユニコード\r\nPW:値", Text);
            Assert.Equal("変更あり", Status);
        }

        [Fact]
        public void SplitViewShowsRowsBlanksAndBlocksAndSwitchesToFullText()
        {
            string path = Memo(A, "view.txt", "ID:abc\r\n\r\nnote\r\nmore");
            Start();
            SelectFile(path);

            Assert.Equal(4, Panels.Count);
            Assert.Equal("ID", Panels[0].Controls[0].Text);
            Assert.Equal("abc", Panels[0].Controls[1].Text);
            Assert.Equal("", Panels[1].Controls[0].Text);
            Assert.True(Panels[1].Height <= 1);
            Assert.Equal("note\r\nmore", Panels[2].Controls[0].Text);
            Assert.Equal("全文表示", Panels[3].Controls[0].Text);

            ((Button)Panels[3].Controls[0]).PerformClick();
            Assert.Equal(2, Panels.Count);
            Assert.Equal("分割表示", Panels[1].Controls[0].Text);
            TextBox all = (TextBox)Panels[0].Controls[0];
            Assert.Equal("ID:abc\r\n\r\nnote\r\nmore", all.Text);

            all.Text = "PW:xyz\nnote";   // a line end typed under Mono
            ((Button)Panels[1].Controls[0]).PerformClick();
            Assert.Equal("PW", Panels[0].Controls[0].Text);

            Box().Text = "K:v";
            Call(Main, "TextBox_KeyDowned", Box(), new KeyEventArgs(Keys.F5));
            Assert.Equal("K", Panels[1].Controls[0].Text);
            Assert.Equal("PW:xyz\r\nK:v", Text);
        }

        [Fact]
        public void VeryTallMemoFallsBackToOneTextBox()
        {
            string text = string.Join("\r\n", Enumerable.Range(0, 800).Select(i => "k" + i + ":v"));
            string path = Memo(A, "tall.txt", text);
            Start();
            SelectFile(path);

            Assert.Single(Panels);
            Assert.Equal(text, Text);
            Assert.Equal("ファイルサイズが大きすぎるため分割表示は行いません", Status);
        }

        [Fact]
        public void RowButtonCopiesValueAndCountdownClearsClipboard()
        {
            string path = Memo(A, "copy.txt", "ID:abc\r\nEmpty:");
            Start();
            SelectFile(path);
            Main.TomboPassTimeout = 2000;

            Call(Main, "ButtonLine_MouseUp", Panels[1].Controls[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.False(Clipboard.ContainsText());
            Call(Main, "ButtonLine_MouseUp", Panels[0].Controls[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal("abc", Clipboard.GetText());
            Assert.Equal("2", Get<ToolStripStatusLabel>(Main, "statusClip").Text);

            Call(Main, "TimerClip_Tick", null, EventArgs.Empty);
            Assert.Equal("abc", Clipboard.GetText());
            Call(Main, "TimerClip_Tick", null, EventArgs.Empty);
            Assert.False(Clipboard.ContainsText());
        }

        [Fact]
        public void KanaConvertsBothWaysAndInsertsGoAtTheCaret()
        {
            string path = Memo(A, "kana.txt", "ｶﾞｯﾂﾎﾟｳﾞ\r\nID:ab");
            Start();
            SelectFile(path);
            Click("MenuHanZen");
            Assert.Equal("ガッツポヴ\r\nID:ab", Text);
            Click("MenuZenHan");
            Assert.Equal("ｶﾞｯﾂﾎﾟｳﾞ\r\nID:ab", Text);

            TextBox box = Box("ID");
            box.Focus();
            Pump();
            box.SelectionStart = 1;
            Click("toolButtonDate");
            Assert.Equal("a" + DateTime.Now.ToString("yyyy/MM/dd") + "b", box.Text);
            box.Text = "";
            Click("toolButtonInsertPass");
            Assert.Equal(16, box.Text.Length);
            Assert.False(PasswordText.CheckInvalidChar(box.Text));
        }

        [Fact]
        public void FindSelectsNextMemoInTreeOrderAndWraps()
        {
            string first = Memo(A, "a1.txt", "needle here");
            Memo(A, "a2.txt", "nothing");
            string second = Memo(B, "b1.txt", "a needle");
            string third = Memo(Directory.CreateDirectory(Path.Combine(Root, "C")).FullName, "c1.txt", "needle");
            Start();
            SelectFile(first);
            ToolStripTextBox box = Get<ToolStripTextBox>(Main, "toolTextBoxFind");
            box.Text = "needle";

            Click("toolButtonFind");
            Assert.Equal(B, (string)Folders.SelectedNode.Tag);
            Assert.Equal(second, (string)Files.SelectedNode.Tag);
            Click("toolButtonFind");
            Assert.Equal(third, (string)Files.SelectedNode.Tag);
            Click("toolButtonFind");
            Assert.Equal(first, (string)Files.SelectedNode.Tag);

            SelectFolder(B);   // no memo selected: starts at the folder's first memo
            Assert.Null(Files.SelectedNode);
            Click("toolButtonFind");
            Assert.Equal(second, (string)Files.SelectedNode.Tag);

            box.Text = "absent";
            Click("toolButtonFind");
            Assert.Equal("absentは見つかりませんでした", Status);

            foreach (string file in Directory.GetFiles(Root, "*.txt", SearchOption.AllDirectories))
            {
                File.Delete(file);
            }
            box.Text = "needle";
            Click("toolButtonFind");
            Assert.Equal("needleは見つかりませんでした", Status);
        }

        [Fact]
        public void CopyCutPasteAndDragMoveMemosBetweenFolders()
        {
            string path = Memo(A, "m.txt", "m");
            Memo(B, "m.txt", "other");
            Start();
            SelectFile(path);
            Click("popupMenuCopy");
            SelectFolder(B);
            Click("popupMenuPaste");
            Assert.Equal("m", File.ReadAllText(Path.Combine(B, "m(2).txt")));
            Assert.True(File.Exists(path));

            SelectFolder(A);
            SelectFile(path);
            Click("popupMenuCut");
            SelectFolder(B);
            Click("popupMenuPaste");
            Assert.False(File.Exists(path));
            Assert.True(File.Exists(Path.Combine(B, "m(3).txt")));

            string dragged = Path.Combine(B, "m(3).txt");
            SelectFile(dragged);
            Set(Main, "DropFolderNode", Find(Folders.Nodes, A));
            DataObject data = new DataObject(Files.SelectedNode);
            Call(Main, "treeViewFolder_DragDrop", Folders, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            Assert.True(File.Exists(Path.Combine(A, "m(3).txt")));
            Assert.False(File.Exists(dragged));

            Clipboard.SetText("no memo copied");
            Click("popupMenuPaste");
            Assert.Equal(2, Directory.GetFiles(B).Length);
        }

        [Fact]
        public void TextFileEvensLineEndsAndReportsErrors()
        {
            string path = Path.Combine(A, "t.txt");
            File.WriteAllText(path, "a\nb\r\nc");
            Assert.Equal("a\r\nb\r\nc", TextFile.Read(path, Encoding.ASCII));
            Assert.Equal(TextFile.OK, TextFile.Status);

            TextFile.Write(path, "x\r\ny", Encoding.ASCII, "\n");
            Assert.Equal("x\ny", File.ReadAllText(path));

            Assert.Null(TextFile.Read(Path.Combine(A, "missing.txt"), Encoding.ASCII));
            Assert.Equal(TextFile.READERR_OPEN, TextFile.Status);
            TextFile.Write(B, "x", Encoding.ASCII, "\r\n");
            Assert.Equal(TextFile.WRITEERR, TextFile.Status);
        }
    }
}
