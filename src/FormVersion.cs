using System;
using System.Drawing;
using System.Windows.Forms;

namespace TomPass {
    public class FormVersion : Form {
        private System.ComponentModel.IContainer components;
        private Label labelName;
        private Label labelVersion;
        private Button buttonOk;

        public FormVersion() {
            InitializeComponent();
            labelName.Text = Application.ProductName;
            labelVersion.Text = "バージョン " + Application.ProductVersion;
        }

        private void buttonOk_Click(object sender, EventArgs e) {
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
            labelName = new Label();
            labelVersion = new Label();
            buttonOk = new Button();
            SuspendLayout();

            labelName.AutoSize = true;
            labelName.Font = new Font("Yu Gothic UI", 14f, FontStyle.Bold, GraphicsUnit.Point, 128);
            labelName.Location = new Point(20, 21);
            labelName.Name = "labelName";
            labelName.TabIndex = 0;

            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(24, 66);
            labelVersion.Name = "labelVersion";
            labelVersion.TabIndex = 1;

            buttonOk.Location = new Point(239, 106);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 36);
            buttonOk.TabIndex = 2;
            buttonOk.Text = "閉じる";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 155);
            ControlBox = false;
            Controls.Add(buttonOk);
            Controls.Add(labelVersion);
            Controls.Add(labelName);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormVersion";
            StartPosition = FormStartPosition.CenterParent;
            Text = "バージョン情報";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
