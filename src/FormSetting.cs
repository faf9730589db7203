/*
 * Edits general options that live in FormMain: text encoding, save line ending, name sync and
 * password timeout. The controls are filled from FormMain's fields. OK writes the choices back
 * into those fields and into Settings.Default, so they take effect at once and persist.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TomPass.Properties;

namespace TomPass {
    public class FormSetting : Form {
        /// <summary>
        /// The form whose public fields are read when this dialog loads and are written when OK is
        /// pressed.
        /// </summary>
        private FormMain main;

        private System.ComponentModel.IContainer components;
        private GroupBox groupCode;
        private RadioButton radioSjis;
        private RadioButton radioUtf8;
        private GroupBox groupCr;
        private RadioButton radioCrLf;
        private RadioButton radioLf;
        private CheckBox checkBoxNameSync;
        private Label label1;
        private NumericUpDown numericTimeout;
        private Button buttonOk;
        private Button buttonCancel;

        public FormSetting(FormMain main) {
            InitializeComponent();
            this.main = main;
            LoadValues();
        }

        /// <summary>
        /// Shows the values FormMain is using now, so a cancelled edit leaves nothing behind.
        /// </summary>
        private void LoadValues() {
            // Only a WebName of "utf-8" selects UTF-8. Any other encoding shows as Shift-JIS and
            // is saved as Shift-JIS on OK.
            radioUtf8.Checked = main.TomboEncode.WebName.Equals("utf-8");
            radioSjis.Checked = !radioUtf8.Checked;
            radioCrLf.Checked = main.SaveCrCode.Equals("\r\n");
            radioLf.Checked = !radioCrLf.Checked;
            checkBoxNameSync.Checked = main.TomboNameSync;
            // TomboPassTimeout is in milliseconds and the spinner is in seconds. Integer division
            // truncates, then the clamp keeps the value in 1..86400; for example, 180000 gives
            // 180, and 500 gives 0, which becomes 1.
            numericTimeout.Value = Math.Max(numericTimeout.Minimum, Math.Min(numericTimeout.Maximum, main.TomboPassTimeout / 1000));
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            // Reloading discards unsaved control edits, so if this instance is shown again it
            // starts from FormMain's current values.
            LoadValues();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            if (radioUtf8.Checked) {
                // Passing false makes the encoder write no byte order mark.
                main.TomboEncode = new UTF8Encoding(false);
                Settings.Default.CharCode = "utf-8";
            } else {
                main.TomboEncode = Encoding.GetEncoding("shift_jis");
                Settings.Default.CharCode = "shift_jis";
            }
            main.SaveCrCode = radioCrLf.Checked ? "\r\n" : "\n";
            // Settings store the line ending as 0 for CR+LF and 1 for LF.
            Settings.Default.CrCode = radioCrLf.Checked ? 0 : 1;
            main.TomboNameSync = checkBoxNameSync.Checked;
            Settings.Default.NameSync = checkBoxNameSync.Checked;
            // Converts seconds back to milliseconds; the largest value, 86400, becomes 86400000,
            // which fits in a uint.
            main.TomboPassTimeout = (uint)numericTimeout.Value * 1000;
            Settings.Default.PassTimeout = main.TomboPassTimeout;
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
            groupCode = new GroupBox();
            radioSjis = new RadioButton();
            radioUtf8 = new RadioButton();
            groupCr = new GroupBox();
            radioCrLf = new RadioButton();
            radioLf = new RadioButton();
            checkBoxNameSync = new CheckBox();
            label1 = new Label();
            numericTimeout = new NumericUpDown();
            buttonOk = new Button();
            buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numericTimeout).BeginInit();
            SuspendLayout();

            groupCode.Controls.Add(radioSjis);
            groupCode.Controls.Add(radioUtf8);
            groupCode.Location = new Point(20, 12);
            groupCode.Name = "groupCode";
            groupCode.Size = new Size(319, 64);
            groupCode.TabIndex = 0;
            groupCode.TabStop = false;
            groupCode.Text = "文字コード";

            radioSjis.AutoSize = true;
            radioSjis.Location = new Point(16, 28);
            radioSjis.Name = "radioSjis";
            radioSjis.TabIndex = 0;
            radioSjis.Text = "SHIFT-JIS";

            radioUtf8.AutoSize = true;
            radioUtf8.Location = new Point(160, 28);
            radioUtf8.Name = "radioUtf8";
            radioUtf8.TabIndex = 1;
            radioUtf8.Text = "UTF-8";

            groupCr.Controls.Add(radioCrLf);
            groupCr.Controls.Add(radioLf);
            groupCr.Location = new Point(20, 84);
            groupCr.Name = "groupCr";
            groupCr.Size = new Size(319, 64);
            groupCr.TabIndex = 1;
            groupCr.TabStop = false;
            groupCr.Text = "保存時の改行コード";

            radioCrLf.AutoSize = true;
            radioCrLf.Location = new Point(16, 28);
            radioCrLf.Name = "radioCrLf";
            radioCrLf.TabIndex = 0;
            radioCrLf.Text = "CR+LF";

            radioLf.AutoSize = true;
            radioLf.Location = new Point(160, 28);
            radioLf.Name = "radioLf";
            radioLf.TabIndex = 1;
            radioLf.Text = "LF";

            checkBoxNameSync.AutoSize = true;
            checkBoxNameSync.Location = new Point(24, 160);
            checkBoxNameSync.Name = "checkBoxNameSync";
            checkBoxNameSync.TabIndex = 2;
            checkBoxNameSync.Text = "ファイル名を１行目と同期する";
            checkBoxNameSync.UseVisualStyleBackColor = true;

            label1.AutoSize = true;
            label1.Location = new Point(20, 200);
            label1.Name = "label1";
            label1.TabIndex = 3;
            label1.Text = "パスワード保持時間（秒）";

            numericTimeout.Location = new Point(239, 198);
            numericTimeout.Maximum = 86400;
            numericTimeout.Minimum = 1;
            numericTimeout.Name = "numericTimeout";
            numericTimeout.Size = new Size(100, 30);
            numericTimeout.TabIndex = 4;
            numericTimeout.Value = 180;

            buttonOk.Location = new Point(239, 246);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 36);
            buttonOk.TabIndex = 5;
            buttonOk.Text = "決定";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            buttonCancel.Location = new Point(120, 246);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 36);
            buttonCancel.TabIndex = 6;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 295);
            ControlBox = false;
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(numericTimeout);
            Controls.Add(label1);
            Controls.Add(checkBoxNameSync);
            Controls.Add(groupCr);
            Controls.Add(groupCode);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormSetting";
            StartPosition = FormStartPosition.CenterParent;
            Text = "全般設定";
            ((System.ComponentModel.ISupportInitialize)numericTimeout).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
