/*
 * Edits the list of labels to mask, stored in Settings.Default.MaskList as one newline-joined
 * string. The public MaskList holds the settings value until OK replaces it with the edited lines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TomPass.Properties;

namespace TomPass {
    public class FormMask : Form {
        /// <summary>
        /// Labels whose values are hidden while the mask toggle is on (compared ignoring case).
        /// </summary>
        public string[] MaskList;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBoxMask;
        private Button buttonOk;
        private Button buttonCancel;

        public FormMask() {
            InitializeComponent();
            // Splitting on '\n' mirrors the join in buttonOk_Click, so the lines round-trip; an
            // empty setting yields a single empty entry.
            MaskList = Settings.Default.MaskList.Split('\n');
            textBoxMask.Lines = MaskList;
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            // Lines splits the box text at its line breaks, so each entered line becomes one
            // entry, blank lines included.
            MaskList = textBoxMask.Lines;
            Settings.Default.MaskList = string.Join("\n", MaskList);
            Settings.Default.Save();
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
            textBoxMask = new TextBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(20, 21);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "マスク表示する項目名（１行に１つ）";

            textBoxMask.Location = new Point(24, 52);
            textBoxMask.Multiline = true;
            textBoxMask.Name = "textBoxMask";
            textBoxMask.ScrollBars = ScrollBars.Vertical;
            textBoxMask.Size = new Size(315, 150);
            textBoxMask.TabIndex = 1;
            textBoxMask.WordWrap = false;

            buttonOk.Location = new Point(239, 220);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 36);
            buttonOk.TabIndex = 2;
            buttonOk.Text = "決定";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            buttonCancel.Location = new Point(120, 220);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 36);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 269);
            ControlBox = false;
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(textBoxMask);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormMask";
            StartPosition = FormStartPosition.CenterParent;
            Text = "マスク表示設定";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
