/*
 * Checks that the settings dialogs opened from FormMain's menus change both Settings.Default and
 * the form's behaviour: encoding, line ends and timeout, the separator and its regex exceptions,
 * label masking, the CTB level written into new files, and the version dialog. Each test opens a
 * memo from folder A, answers the dialog through Dialogs, then inspects saved files, status labels
 * or FormMain's private methods through Harness reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TomPass.Properties;
using Xunit;

namespace TomPass.Tests
{
    /// <summary>Jobs 14-16: general settings, separator and mask, CTB strength and version.</summary>
    public class SettingsTests : Harness
    {
        [Fact]
        public void GeneralSettingsChangeEncodingLineEndNameSyncAndTimeout()
        {
            string path = Memo(A, "memo.txt", "memo\r\nID:1");
            Start();
            SelectFile(path);

            Dialogs(() => Click("MenuSetting"), f =>
            {
                C<RadioButton>(f, "radioUtf8").Checked = true;
                C<RadioButton>(f, "radioLf").Checked = true;
                C<CheckBox>(f, "checkBoxNameSync").Checked = false;
                // The dialog takes seconds, while PassTimeout stores milliseconds, compared below
                // as 30000u.
                C<NumericUpDown>(f, "numericTimeout").Value = 30;
                Press(f, "buttonOk");
            });
            Assert.Equal("UTF-8", Get<ToolStripStatusLabel>(Main, "statusCode").Text);
            Assert.Equal("utf-8", Settings.Default.CharCode);
            Assert.Equal(30000u, Settings.Default.PassTimeout);

            ((TextBox)Panels[0].Controls[0]).Text = "新しい名前";
            Click("MenuSave");
            byte[] saved = File.ReadAllBytes(path);
            Assert.Equal("新しい名前\nID:1", Encoding.UTF8.GetString(saved));
            // A first byte other than 0xEF means UTF-8 is written without a byte order mark; the
            // LF setting shows as \n in the text.
            Assert.NotEqual(0xEF, saved[0]);

            Main.TomboPassword = "pw";
            // Reset with a password set shows the new timeout, 30 seconds.
            Call(Main, "TimerPass_Reset");
            Assert.Equal("30", Get<ToolStripStatusLabel>(Main, "statusTimeout").Text);
        }

        [Fact]
        public void SeparatorChangeSplitsOnTheNewSeparatorAndRefusesABadRegex()
        {
            string path = Memo(A, "memo.txt", "ID=abc\r\nPW:x");
            Start();
            SelectFile(path);
            List<string> messages = new List<string>();

            // '(' is not a valid regex, so the first OK is refused with one message and the dialog
            // stays open for the second answer; No answers a further dialog shown after the
            // change.
            Dialogs(() => Click("MenuWord"), f =>
            {
                C<TextBox>(f, "textBoxRegex").Text = "(";
                Press(f, "buttonOk");
            }, Message(messages), f =>
            {
                C<TextBox>(f, "textBoxSeparater").Text = "=";
                C<TextBox>(f, "textBoxRegex").Text = "";
                Press(f, "buttonOk");
            }, No);

            Assert.Single(messages);
            // Reloading splits the memo again: 'ID=abc' becomes a row labelled ID, while 'PW:x' no
            // longer splits and becomes a plain block.
            Click("popupMenuReload");
            Assert.Equal("ID", Panels[0].Controls[0].Text);
            Assert.IsType<TextBox>(Panels[1].Controls[0]);
            Assert.Equal("=", Settings.Default.Separater);
            // The text comes back unchanged whichever separator split it.
            Assert.Equal("ID=abc\r\nPW:x", Text);
        }

        /// <summary>
        /// Each row gives what CheckSeparateLine returns: 2 for 'ID:abc', with ':' at index 2.
        /// 'LongLabel12:abc' has ':' at 11, so it gives -1 with SepLen 10 and 11 with 20. A line
        /// opening with the https?:// pattern gives 0 though its ':' lies at 4, while one where the
        /// pattern follows the separator still gives 2.
        /// </summary>
        [Theory]
        [InlineData("ID:abc", 10, 2)]
        [InlineData(":abc", 10, 0)]
        [InlineData("LongLabel12:abc", 10, -1)]
        [InlineData("LongLabel12:abc", 20, 11)]
        [InlineData("http://example", 10, 0)]
        [InlineData("ID:see http://x", 20, 2)]
        public void SeparateLineHonoursLengthAndRegexExceptions(string line, int sepLen, int expected)
        {
            Start();
            Main.TomboSepLen = sepLen;
            Assert.Equal(expected, (int)Call(Main, "CheckSeparateLine", line));
        }

        [Fact]
        public void MaskHidesListedLabelsWhileToggledOn()
        {
            string path = Memo(A, "memo.txt", "PIN:1234\r\nID:abc");
            Start();
            SelectFile(path);
            Dialogs(() => Click("MenuMask"), f =>
            {
                C<TextBox>(f, "textBoxMask").Text = "pin";
                Press(f, "buttonOk");
            });

            // Setting Checked raises the button's change event, which turns masking on without a
            // click.
            Get<ToolStripButton>(Main, "toolButtonMask").Checked = true;
            // The list entry 'pin' matches the label PIN, so matching ignores case.
            Assert.Equal('*', Box("PIN").PasswordChar);
            Assert.True(Box("PIN").ReadOnly);
            Assert.False(Box("ID").ReadOnly);

            // F6 sent to another row's key handler turns masking off for the PIN row too, and
            // Masking in Settings stays false.
            Call(Main, "TextBox_KeyDowned", Box("ID"), new KeyEventArgs(Keys.F6));
            Assert.False(Box("PIN").ReadOnly);
            Assert.Equal("1234", Box("PIN").Text);
            Assert.False(Settings.Default.Masking);
        }

        [Fact]
        public void CtbLevelSetInTheDialogIsWrittenIntoTheNextCtbFile()
        {
            string path = Memo(A, "memo.txt", "memo");
            Start();
            SelectFile(path);
            decimal measured = 0;
            Dialogs(() => Click("MenuCtbLevel"), f =>
            {
                // Measure fills the level box; the test then overwrites it so that the saved value
                // is known.
                Press(f, "buttonMeasure");
                measured = C<NumericUpDown>(f, "numericLevel").Value;
                C<NumericUpDown>(f, "numericLevel").Value = 2345;
                Press(f, "buttonOk");
            });
            Assert.True(measured > 0);
            Assert.Equal(2345, Settings.Default.CtbLevel);

            Dialogs(() => Click("toolButtonCtb"), Pass("pw"));
            byte[] data = File.ReadAllBytes(Path.Combine(A, "memo.ctb"));
            // The CTB file stores the level as a little-endian int at offset 40.
            Assert.Equal(2345, BitConverter.ToInt32(data, 40));
        }

        [Fact]
        public void VersionDialogShowsNameAndVersion()
        {
            Start();
            string shown = null;
            Dialogs(() => Click("MenuVersion"), f =>
            {
                shown = C<Label>(f, "labelName").Text + " " + C<Label>(f, "labelVersion").Text;
                Press(f, "buttonOk");
            });
            Assert.Equal("TomPass バージョン 1.0.0.0", shown);
        }
    }
}
