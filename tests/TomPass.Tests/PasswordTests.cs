/*
 * Drives FormMain through encrypting a memo in the three formats, opening encrypted memos, the
 * password timeout, changing and removing a password, and the stored password prefix. It then
 * checks the ChiFile, CtaFile and CtbFile readers directly against wrong passwords and altered
 * bytes. Files are written with each format's Write, dialogs are answered with Harness.Pass, and
 * results are read back with Read, which picks the reader by extension. Each reader's static
 * Status is checked right after the Read it belongs to, since the next Read replaces it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TomPass.Tests
{
    /// <summary>Jobs 10-13: encrypt, open encrypted, change password and decrypt, password completion.</summary>
    public class PasswordTests : Harness
    {
        /// <summary>
        /// The same encoding Harness.Memo writes with, so memos and reads agree byte for byte.
        /// </summary>
        private static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// icon is the file tree's image index expected for each format; plain text shows as 0 in
        /// ChangePasswordRewritesAndUnlockWritesTextBack.
        /// </summary>
        [Theory]
        [InlineData("MenuChi", ".chi", 1)]
        [InlineData("MenuCta", ".cta", 2)]
        [InlineData("MenuCtb", ".ctb", 3)]
        public void EncryptWritesFormatAndRemovesTextFile(string menu, string ext, int icon)
        {
            string path = Memo(A, "bank.txt", "bank\r\nPW:秘密");
            Start();
            SelectFile(path);
            string enc = Path.ChangeExtension(path, ext);

            // Cancelled: nothing written, and the memo is still saved as plain text, unasked.
            Dialogs(() => Click(menu), Cancel);
            // The PW row exists because the ':' separator splits the memo's second line into a
            // labelled row.
            Box("PW").Text = "秘密2";
            // No answers are given, so any prompt from the save would be closed unanswered; the
            // file contents are what show the save happened.
            Dialogs(() => Click("MenuSave"));
            Assert.Equal("bank\r\nPW:秘密2", File.ReadAllText(path, Sjis));
            Assert.False(File.Exists(enc));

            // The second run has a password, so the text file is replaced by the encrypted one.
            Dialogs(() => Click(menu), Pass("pw"));
            Assert.False(File.Exists(path));
            Assert.Equal(icon, Files.SelectedNode.ImageIndex);
            // Reading with the same password shows that the edit made before encrypting reached
            // the encrypted file.
            Assert.Equal("bank\r\nPW:秘密2", Read(enc, "pw"));
        }

        /// <summary>
        /// Any extension other than .chi and .cta goes to CtbFile.
        /// </summary>
        private static string Read(string path, string password)
        {
            switch (Path.GetExtension(path))
            {
                case ".chi": return ChiFile.Read(path, password, Sjis, "\r\n");
                case ".cta": return CtaFile.Read(path, password, Sjis, "\r\n");
                default: return CtbFile.Read(path, password, Sjis, "\r\n");
            }
        }

        [Fact]
        public void OpeningAsksAgainOnWrongPasswordAndStaysClosedOnCancel()
        {
            string path = Path.Combine(A, "s.cta");
            // Written directly, so the form's only way to the text is the password dialog.
            CtaFile.Write(path, "s\r\nPIN:1234", "right", Sjis, "\r\n");
            // LastFolder is A and s.cta is its only memo, so start-up opens it: the wrong password
            // is asked again, and Cancel then leaves the memo closed.
            Start(Pass("wrong"), Cancel);
            Assert.False(Get<bool>(Main, "IsOpened"));
            Assert.Empty(Panels);

            // Clearing the selection first makes the next assignment a real change, so the
            // selection events fire.
            Files.SelectedNode = null;
            Dialogs(() => SelectFile(path), Pass("wrong"), Pass("right"));
            Assert.Equal("s\r\nPIN:1234", Text);
            Assert.Equal("right", Main.TomboPassword);
            // The timeout label shows seconds: the 180000 ms saved by Harness reads 180.
            Assert.Equal("180", Get<ToolStripStatusLabel>(Main, "statusTimeout").Text);
        }

        [Fact]
        public void TimeoutSavesEditsUnderNewNameAndForgetsPassword()
        {
            string path = Path.Combine(A, "s.chi");
            ChiFile.Write(path, "s\r\nPIN:1234", "pw", Sjis, "\r\n");
            // Set before Start; two direct calls of the tick handler below are then enough to
            // close the memo.
            Properties.Settings.Default.PassTimeout = 2000;
            Start(Pass("pw"));
            Box("PIN").Text = "9999";

            // The tick handler is called directly instead of waiting on the real timer, so the
            // test does not depend on wall-clock time.
            Call(Main, "TimerPass_Tick", null, EventArgs.Empty);
            Assert.True(Get<bool>(Main, "IsOpened"));
            Call(Main, "TimerPass_Tick", null, EventArgs.Empty);

            Assert.False(Get<bool>(Main, "IsOpened"));
            Assert.Equal("", Main.TomboPassword);
            // The edit goes to s(2).chi while s.chi keeps the original text, so both files are
            // read back.
            Assert.Equal("s\r\nPIN:9999", ChiFile.Read(Path.Combine(A, "s(2).chi"), "pw", Sjis, "\r\n"));
            Assert.Equal("s\r\nPIN:1234", ChiFile.Read(path, "pw", Sjis, "\r\n"));
        }

        [Fact]
        public void ClearingTheCachedPasswordClosesTheMemoAtTheNextTick()
        {
            string path = Path.Combine(A, "s.ctb");
            CtbFile.Write(path, "s", "pw", Sjis, "\r\n", 1000);
            Start(Pass("pw"));

            // Clearing alone leaves the memo open; the next tick is what closes it.
            Click("MenuClearPass");
            Call(Main, "TimerPass_Tick", null, EventArgs.Empty);

            Assert.Equal("", Main.TomboPassword);
            Assert.Empty(Panels);
        }

        [Fact]
        public void ChangePasswordRewritesAndUnlockWritesTextBack()
        {
            string path = Path.Combine(A, "s.chi");
            ChiFile.Write(path, "s\r\nID:x", "old", Sjis, "\r\n");
            Start(Pass("old"));

            Dialogs(() => Click("MenuChangePass"), Pass("new"));
            // Null with the password status shows the old password no longer opens the file.
            Assert.Null(ChiFile.Read(path, "old", Sjis, "\r\n"));
            Assert.Equal(ChiFile.READERR_PASSWORD, ChiFile.Status);
            Assert.Equal("s\r\nID:x", ChiFile.Read(path, "new", Sjis, "\r\n"));

            // Unlocking writes s.txt as plain text and removes s.chi, and the node's image index
            // becomes 0.
            Click("MenuUnlock");
            Assert.False(File.Exists(path));
            Assert.Equal("s\r\nID:x", File.ReadAllText(Path.Combine(A, "s.txt"), Sjis));
            Assert.Equal(0, Files.SelectedNode.ImageIndex);
        }

        [Fact]
        public void PasswordCompletionIsStoredProtectedAndStartsTheDialogs()
        {
            string path = Memo(A, "m.txt", "m");
            Start();
            List<string> messages = new List<string>();
            // Three answers: the first entry is refused with a message, the message box is closed,
            // and the same dialog, still open, takes the second entry.
            Dialogs(() => Click("MenuPassAdd"), f =>
            {
                C<TextBox>(f, "textBoxPass").Text = "ｱ";
                Press(f, "buttonOk");
            }, Message(messages), f =>
            {
                C<TextBox>(f, "textBoxPass").Text = "pre";
                Press(f, "buttonOk");
            });
            Assert.Equal(new[] { "パスワードに使用できない文字があります" }, messages);

            byte[] stored = File.ReadAllBytes(Path.Combine(Application.LocalUserAppDataPath, "previnfo"));
            // Unprotect with no entropy and CurrentUser scope gives back the ASCII prefix, so
            // previnfo never holds it as plain text.
            Assert.Equal("pre", Encoding.ASCII.GetString(ProtectedData.Unprotect(stored, null, DataProtectionScope.CurrentUser)));

            // Restarting shows the prefix is loaded from previnfo, not kept from the earlier form.
            Main.Close();
            Start();
            SelectFile(path);
            string shown = null;
            Dialogs(() => Click("MenuChi"), f =>
            {
                shown = C<TextBox>(f, "textBoxPass").Text;
                // Appending keeps the prefix, so the password used is "prefix".
                C<TextBox>(f, "textBoxPass").Text += "fix";
                C<TextBox>(f, "textBoxConfirm").Text += "fix";
                Press(f, "buttonOk");
            });
            Assert.Equal("pre", shown);
            Assert.Equal("m", ChiFile.Read(Path.Combine(A, "m.chi"), "prefix", Sjis, "\r\n"));
        }

        [Theory]
        [InlineData("", "", "パスワードを入力してください")]
        [InlineData("ab", "ac", "パスワードが一致しません")]
        [InlineData("パス", "パス", "パスワードに使用できない文字があります")]
        public void PasswordDialogRefusesAndStaysOpen(string password, string confirm, string message)
        {
            FormPass form = new FormPass("", true, false);
            List<string> messages = new List<string>();
            DialogResult result = DialogResult.None;
            // Answers: a refused entry, its message box, then Cancel on the dialog still open; a
            // Cancel result shows the first OK did not close it.
            Dialogs(() => result = form.ShowDialog(), f =>
            {
                C<TextBox>(f, "textBoxPass").Text = password;
                C<TextBox>(f, "textBoxConfirm").Text = confirm;
                Press(f, "buttonOk");
            }, Message(messages), Cancel);
            Assert.Equal(new[] { message }, messages);
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Theory]
        [InlineData(".chi")]
        [InlineData(".cta")]
        [InlineData(".ctb")]
        public void ReadersRefuseWrongPasswordAndDamagedFiles(string ext)
        {
            string path = Path.Combine(A, "x" + ext);
            if (ext == ".chi") ChiFile.Write(path, "secret text", "pw", Sjis, "\r\n");
            if (ext == ".cta") CtaFile.Write(path, "secret text", "pw", Sjis, "\r\n");
            if (ext == ".ctb") CtbFile.Write(path, "secret text", "pw", Sjis, "\r\n", 1000);

            Assert.Null(Read(path, "bad"));
            Assert.Equal(-7, Status(ext));
            // An empty password is handled like any other wrong one and does not throw.
            Assert.Null(Read(path, ""));
            Assert.Equal(-7, Status(ext));

            byte[] data = File.ReadAllBytes(path);
            // Truncated to its first five bytes, the file is refused by every reader with -4.
            File.WriteAllBytes(path, new byte[] { data[0], data[1], data[2], data[3], data[4] });
            Assert.Null(Read(path, "pw"));
            Assert.Equal(-4, Status(ext));

            // Bytes 4 to 7 form a little-endian size; 0xFF and 0x7F in the low bytes, with the
            // original bytes 6 and 7, make it larger than the file, giving -5.
            data[4] = 0xFF;
            data[5] = 0x7F;
            File.WriteAllBytes(path, data);
            Assert.Null(Read(path, "pw"));
            Assert.Equal(-5, Status(ext));

            // A size near the largest int must not overflow past the size check.
            data[5] = data[6] = 0xFF;
            // With byte 4 still 0xFF, these four bytes read 0x7FFFFFFF, which is int.MaxValue.
            data[7] = 0x7F;
            File.WriteAllBytes(path, data);
            Assert.Null(Read(path, "pw"));
            Assert.Equal(-5, Status(ext));

            // A size that the file holds but the decrypted data falls short of ends the read.
            data[4] = 20;
            data[5] = data[6] = data[7] = 0;
            File.WriteAllBytes(path, data);
            // Run on a task with a 10-second wait, so a read that never ends fails the test
            // instead of hanging it.
            var read = System.Threading.Tasks.Task.Run(() => Read(path, "pw"));
            Assert.True(read.Wait(10000));
            Assert.Null(read.Result);
            Assert.Equal(-6, Status(ext));

            // A missing file gives -1 rather than an exception.
            Assert.Null(Read(Path.Combine(A, "none" + ext), "pw"));
            Assert.Equal(-1, Status(ext));
        }

        private static int Status(string ext)
        {
            return ext == ".chi" ? ChiFile.Status : ext == ".cta" ? CtaFile.Status : CtbFile.Status;
        }

        [Fact]
        public void CtbReaderRefusesALevelBeyondTheDeviceLimit()
        {
            string path = Path.Combine(A, "x.ctb");
            CtbFile.Write(path, "t", "pw", Sjis, "\r\n", 1000);
            byte[] data = File.ReadAllBytes(path);
            // Offset 40 holds the level as a little-endian int, the same offset SettingsTests
            // reads 2345 from; int.MaxValue there makes the read fail with the password status.
            BitConverter.GetBytes(int.MaxValue).CopyTo(data, 40);
            File.WriteAllBytes(path, data);
            Assert.Null(CtbFile.Read(path, "pw", Sjis, "\r\n"));
            Assert.Equal(CtbFile.READERR_PASSWORD, CtbFile.Status);
        }
    }
}
