/*
 * Runs as a tool window owned by FormMain. It only gathers the old and new strings and raises
 * events. Whoever handles ExecButtonClicked and ResetButtonClicked does the replacing and undoing,
 * and also sets BackupText so the undo button has something to restore.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TomPass {
    public class FormReplace : Form {
        /// <summary>
        /// The memo text before the last replace, set by FormMain; null when there is nothing to undo.
        /// </summary>
        public string BackupText;

        public event EventHandler ExecButtonClicked;
        public event EventHandler ResetButtonClicked;

        /// <summary>
        /// Reads the text box live, so a handler sees the text as it is at the moment the event is
        /// raised.
        /// </summary>
        public string OldString {
            get { return textBoxOld.Text; }
        }

        public string NewString {
            get { return textBoxNew.Text; }
        }

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBoxOld;
        private Label label2;
        private TextBox textBoxNew;
        private Button buttonExec;
        private Button buttonReset;
        private Button buttonClose;

        public FormReplace(FormMain main) {
            InitializeComponent();
            // Setting Owner keeps this window above FormMain and closes it together with FormMain.
            Owner = main;
        }

        /// <summary>
        /// Forgets the undo text, so it cannot be applied to another memo.
        /// </summary>
        public void ClearBackup() {
            BackupText = null;
        }

        private void buttonExec_Click(object sender, EventArgs e) {
            // string.Replace throws on an empty old value.
            if (OldString.Length > 0) {
                ExecButtonClicked?.Invoke(this, EventArgs.Empty);
            }
        }

        private void buttonReset_Click(object sender, EventArgs e) {
            // Reset is raised only while an undo text exists, so a handler never receives a null
            // backup.
            if (BackupText != null) {
                ResetButtonClicked?.Invoke(this, EventArgs.Empty);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            label1 = new Label();
            textBoxOld = new TextBox();
            label2 = new Label();
            textBoxNew = new TextBox();
            buttonExec = new Button();
            buttonReset = new Button();
            buttonClose = new Button();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(20, 21);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "置換前";

            textBoxOld.Location = new Point(100, 21);
            textBoxOld.Name = "textBoxOld";
            textBoxOld.Size = new Size(239, 30);
            textBoxOld.TabIndex = 1;

            label2.AutoSize = true;
            label2.Location = new Point(20, 64);
            label2.Name = "label2";
            label2.TabIndex = 2;
            label2.Text = "置換後";

            textBoxNew.Location = new Point(100, 64);
            textBoxNew.Name = "textBoxNew";
            textBoxNew.Size = new Size(239, 30);
            textBoxNew.TabIndex = 3;

            buttonExec.Location = new Point(239, 112);
            buttonExec.Name = "buttonExec";
            buttonExec.Size = new Size(100, 36);
            buttonExec.TabIndex = 4;
            buttonExec.Text = "置換";
            buttonExec.UseVisualStyleBackColor = true;
            buttonExec.Click += new EventHandler(buttonExec_Click);

            buttonReset.Location = new Point(130, 112);
            buttonReset.Name = "buttonReset";
            buttonReset.Size = new Size(100, 36);
            buttonReset.TabIndex = 5;
            buttonReset.Text = "元に戻す";
            buttonReset.UseVisualStyleBackColor = true;
            buttonReset.Click += new EventHandler(buttonReset_Click);

            buttonClose.Location = new Point(21, 112);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 36);
            buttonClose.TabIndex = 6;
            buttonClose.Text = "閉じる";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);

            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 161);
            Controls.Add(buttonClose);
            Controls.Add(buttonReset);
            Controls.Add(buttonExec);
            Controls.Add(textBoxNew);
            Controls.Add(label2);
            Controls.Add(textBoxOld);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormReplace";
            StartPosition = FormStartPosition.Manual;
            Text = "文字列置換";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
