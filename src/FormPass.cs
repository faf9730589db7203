/*
 * Asks for a password, optionally twice and optionally with a keep choice. On OK it validates the
 * text and exposes it through Password and IsKeepPassword. On Cancel both fields keep their
 * defaults, "" and false, and the caller should read them only after a DialogResult of OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TomPass {
    public class FormPass : Form {
        /// <summary>
        /// The whole text of the box: the stored first half followed by what the user typed.
        /// </summary>
        public string Password = "";
        /// <summary>
        /// True when the user keeps the cached password, so the one typed serves this file only.
        /// </summary>
        public bool IsKeepPassword;

        /// <summary>
        /// Set from the constructor; when false, the confirm box is hidden and its text is never
        /// compared in buttonOk_Click.
        /// </summary>
        private bool isConfirm;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBoxPass;
        private Label label2;
        private TextBox textBoxConfirm;
        private CheckBox checkBoxKeep;
        private Button buttonOk;
        private Button buttonCancel;

        /// <param name="prePassword">前半パスワード（入力欄の初期値）</param>
        /// <param name="isConfirm">確認入力を求める（パスワード設定時）</param>
        /// <param name="canKeep">保持中パスワードを残す選択を表示する（ファイルを開く時）</param>
        public FormPass(string prePassword, bool isConfirm, bool canKeep) {
            InitializeComponent();
            this.isConfirm = isConfirm;
            textBoxPass.Text = prePassword;
            // Putting the caret after the prefilled first half lets the user type the rest at
            // once. The confirm box gets the same prefix and caret, so only the rest is typed
            // there too.
            textBoxPass.SelectionStart = prePassword.Length;
            label2.Visible = isConfirm;
            textBoxConfirm.Visible = isConfirm;
            textBoxConfirm.Text = prePassword;
            textBoxConfirm.SelectionStart = prePassword.Length;
            checkBoxKeep.Visible = canKeep;
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            // Returning early keeps the dialog open with the typed text intact for correction.
            if (PasswordText.CheckInvalidChar(textBoxPass.Text)) {
                MessageBox.Show("パスワードに使用できない文字があります");
                return;
            }
            if (textBoxPass.Text.Length == 0) {
                MessageBox.Show("パスワードを入力してください");
                return;
            }
            // Runs only after the character and empty checks pass, so a blank or invalid entry
            // reports that problem rather than a mismatch.
            if (isConfirm && !textBoxPass.Text.Equals(textBoxConfirm.Text)) {
                MessageBox.Show("パスワードが一致しません");
                return;
            }

            Password = textBoxPass.Text;
            // Requiring Visible means the check box counts only when canKeep showed it, so
            // IsKeepPassword stays false whenever the keep choice was not offered.
            IsKeepPassword = checkBoxKeep.Visible && checkBoxKeep.Checked;
            DialogResult = DialogResult.OK;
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
            textBoxPass = new TextBox();
            label2 = new Label();
            textBoxConfirm = new TextBox();
            checkBoxKeep = new CheckBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(20, 21);
            label1.Name = "label1";
            label1.Size = new Size(107, 23);
            label1.TabIndex = 0;
            label1.Text = "パスワード";

            textBoxPass.Location = new Point(151, 21);
            textBoxPass.Name = "textBoxPass";
            textBoxPass.PasswordChar = '*';
            textBoxPass.Size = new Size(188, 30);
            textBoxPass.TabIndex = 1;

            label2.AutoSize = true;
            label2.Location = new Point(20, 66);
            label2.Name = "label2";
            label2.Size = new Size(107, 23);
            label2.TabIndex = 2;
            label2.Text = "パスワード確認";

            textBoxConfirm.Location = new Point(151, 66);
            textBoxConfirm.Name = "textBoxConfirm";
            textBoxConfirm.PasswordChar = '*';
            textBoxConfirm.Size = new Size(188, 30);
            textBoxConfirm.TabIndex = 3;

            checkBoxKeep.AutoSize = true;
            checkBoxKeep.Location = new Point(24, 111);
            checkBoxKeep.Name = "checkBoxKeep";
            checkBoxKeep.Size = new Size(300, 27);
            checkBoxKeep.TabIndex = 4;
            checkBoxKeep.Text = "保持中のパスワードを残す";
            checkBoxKeep.UseVisualStyleBackColor = true;

            buttonOk.Location = new Point(239, 156);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 36);
            buttonOk.TabIndex = 5;
            buttonOk.Text = "決定";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            buttonCancel.Location = new Point(120, 156);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 36);
            buttonCancel.TabIndex = 6;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 205);
            ControlBox = false;
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(checkBoxKeep);
            Controls.Add(textBoxConfirm);
            Controls.Add(label2);
            Controls.Add(textBoxPass);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormPass";
            StartPosition = FormStartPosition.CenterParent;
            Text = "暗号化パスワード";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
