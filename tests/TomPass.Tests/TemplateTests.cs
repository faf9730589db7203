/*
 * Drives the running app through its named controls to check three things: templates set in the
 * dialog or on disk shape new memos and survive a restart, changing the separator rewrites saved
 * templates, and replace changes every match with an undo tied to one memo. Each test calls Start
 * before touching Main, and Dialogs pairs an action that opens a modal form with the code that
 * fills it in.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TomPass.Tests
{
    /// <summary>Jobs 17-18: templates and replace.</summary>
    public class TemplateTests : Harness
    {
        [Fact]
        public void TemplateEditedInTheDialogMakesNewMemos()
        {
            Start();
            Assert.Equal("テンプレート1", Get<ToolStripButton>(Main, "toolButtonNew1").ToolTipText);
            Dialogs(() => Click("MenuTemplate"), f =>
            {
                C<TextBox>(f, "textBoxTitle0").Text = "Card: VISA";
                C<TextBox>(f, "textBoxBody0").Text = "ID:\r\nPW:";
                Press(f, "buttonOk");
            });
            Assert.Equal("Card: VISA", Get<ToolStripButton>(Main, "toolButtonNew1").ToolTipText);

            // The title holds the separator, so the first line shows as a row.
            Click("toolButtonNew1");
            // The colon in the title is not kept in the file name, so "Card: VISA" is saved as
            // "Card_ VISA.txt".
            string path = Path.Combine(A, "Card_ VISA.txt");
            // The memo is the title line followed by the template body, read back as Shift_JIS.
            Assert.Equal("Card: VISA\r\nID:\r\nPW:", File.ReadAllText(path, Encoding.GetEncoding("shift_jis")));
            Assert.Equal("ID", Panels[1].Controls[0].Text);

            // Closing and starting again shows that the edited title is kept across runs.
            Main.Close();
            Start();
            Assert.Equal("Card: VISA", Get<ToolStripButton>(Main, "toolButtonNew1").ToolTipText);
        }

        [Fact]
        public void SeparatorChangeIsCarriedIntoSavedTemplates()
        {
            // The body lines carry the old ":" separator, and the first line is the title.
            File.WriteAllText(Path.Combine(Application.LocalUserAppDataPath, "template1"), "Card\r\nNo:1\r\nPIN:2", Encoding.UTF8);
            Start();
            Dialogs(() => Click("MenuWord"), f =>
            {
                C<TextBox>(f, "textBoxSeparater").Text = "=";
                Press(f, "buttonOk");
            }, Yes);
            // Both "No:" and "PIN:" become "=", while the title line "Card" stays as it was.
            Assert.Equal("Card\r\nNo=1\r\nPIN=2", File.ReadAllText(Path.Combine(Application.LocalUserAppDataPath, "template1")));
            // The form's copy holds only the body, without its title line.
            Assert.Equal("No=1\r\nPIN=2", Get<FormTemplate>(Main, "formTemplate").Template[1]);
            // A template never saved keeps its default title.
            Assert.Equal("テンプレート3\r\n", File.ReadAllText(Path.Combine(Application.LocalUserAppDataPath, "template2")));
        }

        [Fact]
        public void ReplaceChangesAllAndCanBeUndoneButNotOnAnotherMemo()
        {
            string path = Memo(A, "r.txt", "r\r\nID:abc\r\nPW:abc");
            string other = Memo(A, "s.txt", "s");
            Start();
            SelectFile(path);
            Click("MenuReplace");
            FormReplace replace = Get<FormReplace>(Main, "formReplace");
            C<TextBox>(replace, "textBoxOld").Text = "abc";
            C<TextBox>(replace, "textBoxNew").Text = "xyz";
            Press(replace, "buttonExec");
            Assert.Equal("r\r\nID:xyz\r\nPW:xyz", Text);

            // Reset brings back the text from before the last Exec.
            Press(replace, "buttonReset");
            Assert.Equal("r\r\nID:abc\r\nPW:abc", Text);

            // Saved before the switch: the undo text still stays with this memo.
            Press(replace, "buttonExec");
            Click("MenuSave");
            SelectFile(other);
            // Reset on the other memo leaves it untouched and unedited, since the undo text
            // belongs to r.txt.
            Press(replace, "buttonReset");
            Assert.Equal("s", Text);
            Assert.False(Get<bool>(Main, "IsEdited"));

            // With an empty search text, Exec changes nothing.
            C<TextBox>(replace, "textBoxOld").Text = "";
            Press(replace, "buttonExec");
            Assert.Equal("s", Text);
            replace.Close();
        }
    }
}
