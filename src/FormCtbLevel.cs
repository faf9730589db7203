/*
 * Edits a stored iteration count kept in Settings.Default.CtbLevel. The value is loaded into a
 * bounded spinner and can be typed or replaced by a measured value. It is saved only when OK is
 * pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TomPass.Properties;

namespace TomPass {
    public class FormCtbLevel : Form {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private NumericUpDown numericLevel;
        private Button buttonMeasure;
        private TextBox textBoxMemo;
        private Button buttonOk;
        private Button buttonCancel;

        public FormCtbLevel() {
            InitializeComponent();
            // Clamps the stored value into 1..100000000 first, because assigning a NumericUpDown a
            // value outside its range throws; for example, a stored 0 shows as 1.
            numericLevel.Value = Math.Max(numericLevel.Minimum, Math.Min(numericLevel.Maximum, Settings.Default.CtbLevel));
        }

        private void buttonMeasure_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            // The measured count goes to SetDeviceCalibration at once, so that step takes effect
            // even if the dialog is later cancelled; only the saved setting waits for OK.
            int level = CtbFile.CalibrateLevel(100);
            CtbFile.SetDeviceCalibration(level);
            Cursor = Cursors.Default;
            numericLevel.Value = Math.Min(numericLevel.Maximum, level);
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            Settings.Default.CtbLevel = (int)numericLevel.Value;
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
            numericLevel = new NumericUpDown();
            buttonMeasure = new Button();
            textBoxMemo = new TextBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numericLevel).BeginInit();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(20, 21);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "反復回数";

            numericLevel.Location = new Point(120, 19);
            numericLevel.Maximum = 100000000;
            numericLevel.Minimum = 1;
            numericLevel.Name = "numericLevel";
            numericLevel.Size = new Size(130, 30);
            numericLevel.TabIndex = 1;
            numericLevel.ThousandsSeparator = true;

            buttonMeasure.Location = new Point(259, 17);
            buttonMeasure.Name = "buttonMeasure";
            buttonMeasure.Size = new Size(80, 36);
            buttonMeasure.TabIndex = 2;
            buttonMeasure.Text = "測定";
            buttonMeasure.UseVisualStyleBackColor = true;
            buttonMeasure.Click += new EventHandler(buttonMeasure_Click);

            textBoxMemo.BackColor = SystemColors.Info;
            textBoxMemo.Location = new Point(24, 69);
            textBoxMemo.Multiline = true;
            textBoxMemo.Name = "textBoxMemo";
            textBoxMemo.ReadOnly = true;
            textBoxMemo.Size = new Size(315, 90);
            textBoxMemo.TabIndex = 3;
            textBoxMemo.Text = "強力版（.ctb）で保存するときの PBKDF2 の反復回数です。\r\n「測定」はこの端末で約0.1秒かかる回数を求めます。";

            buttonOk.Location = new Point(239, 176);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 36);
            buttonOk.TabIndex = 4;
            buttonOk.Text = "決定";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            buttonCancel.Location = new Point(120, 176);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 36);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 225);
            ControlBox = false;
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(textBoxMemo);
            Controls.Add(buttonMeasure);
            Controls.Add(numericLevel);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormCtbLevel";
            StartPosition = FormStartPosition.CenterParent;
            Text = "暗号強度";
            ((System.ComponentModel.ISupportInitialize)numericLevel).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
