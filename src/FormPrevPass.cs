/*
 * Modal dialog for editing a password prefix: the caller passes the current prefix, and after
 * closing reads PrevPass, which holds the edited text only when OK passed validation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TomPass {
    public class FormPrevPass : Form {
        public string PrevPass;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBoxPass;
        private Button buttonOk;
        private Button buttonCancel;
        private TextBox textBoxMemo;

        public FormPrevPass(string prevPass) {
            InitializeComponent();
            textBoxPass.Text = prevPass;
            // Seeding PrevPass here means Cancel leaves the caller's original value unchanged.
            PrevPass = prevPass;
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            // A true result keeps the dialog open without changing PrevPass or DialogResult.
            if (PasswordText.CheckInvalidChar(textBoxPass.Text)) {
                MessageBox.Show("パスワードに使用できない文字があります");
                return;
            }

            PrevPass = textBoxPass.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The prefix box caps typed input at 10 characters.
        /// </summary>
        private void InitializeComponent() {
            label1 = new Label();
            textBoxPass = new TextBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            textBoxMemo = new TextBox();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(20, 21);
            label1.Name = "label1";
            label1.Size = new Size(107, 23);
            label1.TabIndex = 0;
            label1.Text = "前半パスワード";

            textBoxPass.Location = new Point(151, 21);
            textBoxPass.MaxLength = 10;
            textBoxPass.Name = "textBoxPass";
            textBoxPass.Size = new Size(188, 30);
            textBoxPass.TabIndex = 1;

            buttonOk.Location = new Point(239, 226);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 36);
            buttonOk.TabIndex = 3;
            buttonOk.Text = "決定";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            buttonCancel.Location = new Point(120, 226);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 36);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            textBoxMemo.BackColor = SystemColors.Info;
            textBoxMemo.Location = new Point(24, 79);
            textBoxMemo.Multiline = true;
            textBoxMemo.Name = "textBoxMemo";
            textBoxMemo.Size = new Size(315, 112);
            textBoxMemo.TabIndex = 2;
            textBoxMemo.Text = "長い暗号化パスワードの前半を設定し、入力の手間を省きます。\r\nファイルは「前半パスワード＋後半パスワード」で暗号化されます。";

            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 273);
            ControlBox = false;
            Controls.Add(textBoxMemo);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(textBoxPass);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormPrevPass";
            StartPosition = FormStartPosition.CenterParent;
            Text = "パスワード補完";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
