using System;
using System.Drawing;
using System.Windows.Forms;

namespace TomPass {
    public class FormYesNo : Form {
        private System.ComponentModel.IContainer components;
        private Label labelMessage;
        private Button buttonYes;
        private Button buttonNo;

        public FormYesNo(string title, string message) {
            InitializeComponent();
            Text = title;
            labelMessage.Text = message;
        }

        private void buttonYes_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.No;
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            labelMessage = new Label();
            buttonYes = new Button();
            buttonNo = new Button();
            SuspendLayout();

            labelMessage.Location = new Point(20, 21);
            labelMessage.Name = "labelMessage";
            labelMessage.Size = new Size(319, 60);
            labelMessage.TabIndex = 0;

            buttonYes.Location = new Point(239, 96);
            buttonYes.Name = "buttonYes";
            buttonYes.Size = new Size(100, 36);
            buttonYes.TabIndex = 1;
            buttonYes.Text = "はい";
            buttonYes.UseVisualStyleBackColor = true;
            buttonYes.Click += new EventHandler(buttonYes_Click);

            buttonNo.Location = new Point(120, 96);
            buttonNo.Name = "buttonNo";
            buttonNo.Size = new Size(100, 36);
            buttonNo.TabIndex = 2;
            buttonNo.Text = "いいえ";
            buttonNo.UseVisualStyleBackColor = true;
            buttonNo.Click += new EventHandler(buttonNo_Click);

            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 145);
            ControlBox = false;
            Controls.Add(buttonNo);
            Controls.Add(buttonYes);
            Controls.Add(labelMessage);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormYesNo";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
