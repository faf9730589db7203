/*
 * Gives each test class a fresh memo root holding folders A and B, fixed settings saved before
 * FormMain starts, and helpers that drive the form through reflection and its WinForms message
 * loop. The static constructor redirects settings storage before Settings is first touched. The
 * instance constructor then deletes leftover previnfo and template files and saves known settings,
 * so Start must come after it. Dialogs runs an action while a timer finds each new modal form and
 * answers it from a queue; Pass, Yes, No, Cancel and Message are the ready-made answers. Dispose
 * clears IsEdited so closing asks nothing, then deletes the root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TomPass;
using TomPass.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TomPass.Tests
{
    /// <summary>
    /// Starts FormMain on a temporary memo root the way Program does, and reaches its private
    /// members and modal dialogs the way a user's clicks would.
    /// </summary>
    public abstract class Harness : IDisposable
    {
        /// <summary>
        /// Fresh for each test instance, so tests never share memo files; Dispose deletes it.
        /// </summary>
        protected readonly string Root;
        /// <summary>
        /// Null until Start runs; Dispose checks for that.
        /// </summary>
        protected FormMain Main;

        /// <summary>
        /// A static constructor runs before any instance constructor of a derived test class, so
        /// every Settings.Default use below already sees the redirected folder.
        /// </summary>
        static Harness()
        {
            // Settings and LocalUserAppDataPath go to a folder of this run, not the user's.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "tompass-tests-" + Guid.NewGuid().ToString("N")));
        }

        protected Harness()
        {
            // The GUID keeps roots of repeated runs apart even though test parallelization is off.
            Root = Path.Combine(Path.GetTempPath(), "tompass-root-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, "A"));
            Directory.CreateDirectory(Path.Combine(Root, "B"));
            // Files left by an earlier test would change what FormMain loads at start; File.Delete
            // does nothing when the file is absent.
            foreach (string name in new[] { "previnfo", "template0", "template1", "template2" })
            {
                File.Delete(Path.Combine(Application.LocalUserAppDataPath, name));
            }
            Settings s = Settings.Default;
            // Tests that want the upgrade path set IsUpgrade to false themselves before Start.
            s.IsUpgrade = true;
            s.RootPath = Root;
            s.LastFolder = Path.Combine(Root, "A");
            s.CtbLevel = 1000;
            s.CharCode = "shift_jis";
            s.CrCode = 0;
            s.Separater = ":";
            s.SepLen = 10;
            s.SepRegex = "https?://";
            s.MaskList = "password";
            s.Masking = false;
            s.NameSync = true;
            s.PassTimeout = 180000;
            // Saved before any Start, so each test begins from these values whatever an earlier
            // test changed.
            s.Save();
        }

        protected string A => Path.Combine(Root, "A");
        protected string B => Path.Combine(Root, "B");

        /// <summary>Writes a memo (CRLF, Shift-JIS) and returns its path.</summary>
        protected string Memo(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text, System.Text.Encoding.GetEncoding("shift_jis"));
            return path;
        }

        /// <summary>Starts FormMain; answers are for the dialogs of a memo it opens by itself.</summary>
        protected void Start(params Action<Form>[] answers)
        {
            // A memo opened at start-up in LastFolder may show a password dialog while the form is
            // shown; with no answers, any such dialog is closed.
            Dialogs(() =>
            {
                Main = new FormMain();
                Main.Show();
                // Lets Load and selection events run before the test inspects the form.
                Pump();
            }, answers);
        }

        public void Dispose()
        {
            if (Main != null && !Main.IsDisposed)
            {
                // Cleared through reflection so closing a form with edits raises no save prompt
                // that nothing would answer.
                Set(Main, "IsEdited", false);
                Main.Close();
                Main.Dispose();
            }
            // Lets pending close and dispose messages run before the root is deleted.
            Pump();
            try
            {
                // An IOException is swallowed so cleanup never fails a test; the temporary root is
                // then left behind.
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Each round runs queued window messages, then sleeps 10 ms, giving timers such as the 30
        /// ms one in Dialogs a chance to fire; the default five rounds take at least 50 ms.
        /// </summary>
        protected static void Pump(int times = 5)
        {
            for (int i = 0; i < times; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Reads a field by name whatever its access; a wrong name gives a null FieldInfo and so a
        /// NullReferenceException, and a wrong T gives an InvalidCastException.
        /// </summary>
        protected static T Get<T>(object target, string name)
        {
            FieldInfo f = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(target);
        }

        protected static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// GetMethod by name alone throws AmbiguousMatchException if the name is overloaded; args
        /// must match the parameters in order.
        /// </summary>
        protected static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(target, args);
        }

        /// <summary>
        /// PerformClick runs the item's Click handlers as a user click would; Pump then drains the
        /// messages those handlers posted.
        /// </summary>
        protected void Click(string item)
        {
            Get<ToolStripItem>(Main, item).PerformClick();
            Pump();
        }

        protected TreeView Folders => Get<TreeView>(Main, "treeViewFolder");
        protected TreeView Files => Get<TreeView>(Main, "treeViewFile");
        protected List<Control> Panels => Get<List<Control>>(Main, "PanelList");
        protected string Status => Get<ToolStripStatusLabel>(Main, "statusMain").Text;
        /// <summary>
        /// Calls FormMain's private GetPanelText, so the result is whatever that method builds from
        /// the panels.
        /// </summary>
        protected string Text => (string)Call(Main, "GetPanelText");

        protected void SelectFolder(string path)
        {
            // Setting SelectedNode raises the tree's selection events as a click would; a path not
            // in the tree sets it to null.
            Folders.SelectedNode = Find(Folders.Nodes, path);
            Pump();
        }

        protected void SelectFile(string path)
        {
            Files.SelectedNode = Find(Files.Nodes, path);
            Pump();
        }

        /// <summary>
        /// Depth-first search comparing each node's Tag, which holds its full path; the first match
        /// wins, and the result is null when none matches.
        /// </summary>
        protected static TreeNode Find(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                if (path.Equals((string)node.Tag))
                {
                    return node;
                }
                TreeNode child = Find(node.Nodes, path);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>The text box of the first row whose button reads label, or of the first memo block.</summary>
        protected TextBox Box(string label = null)
        {
            // With label null, the first panel whose first control is a TextBox wins; with a
            // label, panels with fewer than two controls are skipped. Null comes back when nothing
            // matches, so a following .Text throws.
            foreach (Control panel in Panels)
            {
                if (label == null && panel.Controls[0] is TextBox t)
                {
                    return t;
                }
                if (label != null && panel.Controls.Count >= 2 && panel.Controls[0].Text == label)
                {
                    return (TextBox)panel.Controls[1];
                }
            }
            return null;
        }

        /// <summary>
        /// Runs action while answering, in order, each modal dialog that it opens.
        /// </summary>
        protected static void Dialogs(Action action, params Action<Form>[] answers)
        {
            // Answers are used in order, one per dialog; a dialog shown after the queue is empty
            // is closed unanswered.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            // Holds dialogs whose answer is still pending, so a later tick does not answer the
            // same one twice while it stays open.
            HashSet<Form> handled = new HashSet<Form>();
            List<string> seen = new List<string>();
            // A WinForms timer ticks on the UI thread, so it keeps firing inside each modal
            // dialog's own message loop; that is what lets it answer dialogs that block action.
            Timer timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                // LastOrDefault picks the most recently opened form, so a message box over another
                // dialog is answered before the dialog beneath it.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
                if (dialog == null)
                {
                    return;
                }
                handled.Add(dialog);
                // Records type and caption of every dialog met, for the failure message below.
                seen.Add(dialog.GetType().Name + ":" + dialog.Text);
                if (queue.Count == 0)
                {
                    dialog.Close();
                    return;
                }
                // Posted, so that a dialog the handler opens (a message box) finds the timer free;
                // a dialog the handler leaves open gets the next answer.
                Action<Form> answer = queue.Dequeue();
                dialog.BeginInvoke(new Action(() =>
                {
                    answer(dialog);
                    // Removed only after the answer, so a dialog that stays open, such as one that
                    // refused an entry, is found again and takes the next answer in the queue.
                    handled.Remove(dialog);
                }));
            };
            timer.Start();
            try
            {
                // action may block in ShowDialog while the timer answers dialogs; Pump afterwards
                // lets posted answers and closes finish.
                action();
                Pump();
            }
            finally
            {
                // Stopped in finally so a failing action leaves no timer that would close a later
                // test's dialogs.
                timer.Stop();
                timer.Dispose();
            }
            // Fails when answers remain, that is, when fewer dialogs appeared than expected: three
            // answers and two dialogs leave one, and the message lists the two seen.
            Assert.True(queue.Count == 0, "dialogs not shown; seen: " + string.Join(", ", seen));
        }

        protected static T C<T>(Form form, string name) where T : Control
        {
            // Searches by Name through all nested controls; index 0 throws
            // IndexOutOfRangeException when no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        protected static void Press(Form form, string button)
        {
            C<Button>(form, button).PerformClick();
        }

        /// <summary>A handler that types into a FormPass and presses 決定.</summary>
        protected static Action<Form> Pass(string password)
        {
            // The confirmation box is filled too, so the same answer serves a dialog that compares
            // the two boxes.
            return f =>
            {
                C<TextBox>(f, "textBoxPass").Text = password;
                C<TextBox>(f, "textBoxConfirm").Text = password;
                Press(f, "buttonOk");
            };
        }

        protected static readonly Action<Form> Yes = f => Press(f, "buttonYes");
        protected static readonly Action<Form> No = f => Press(f, "buttonNo");
        protected static readonly Action<Form> Cancel = f => Press(f, "buttonCancel");
        /// <summary>Closes a message box, recording its text (Mono keeps it in msgbox_text).</summary>
        protected static Action<Form> Message(List<string> into)
        {
            return f =>
            {
                // The text is recorded before Close, so the caller's list holds the message boxes
                // in the order they appeared.
                into.Add(Get<string>(f, "msgbox_text"));
                f.Close();
            };
        }
    }
}
