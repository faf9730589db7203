/*
 * Edits how memo text is split: the separator string, the maximum label length and a list of
 * exempt patterns. The separator and length come from the caller, and the patterns come from
 * settings. On OK every pattern is parsed first; only if all pass are the values copied to the
 * public fields and saved to settings.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TomPass.Properties;

namespace TomPass {
    public class FormSeparate : Form {
        /// <summary>
        /// Hold the caller's values until OK overwrites them with the edited ones, so they should
        /// be read only after a DialogResult of OK.
        /// </summary>
        public string Separater;
        public int SepLen;
        /// <summary>
        /// Patterns of text that holds the separator but is no label, such as "https?://".
        /// Empty entries are allowed; the caller skips them.
        /// </summary>
        public string[] RegexList;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBoxSeparater;
        private Label label2;
        private NumericUpDown numericSepLen;
        private Label label3;
        private TextBox textBoxRegex;
        private Button buttonOk;
        private Button buttonCancel;

        public FormSeparate(string separater, int sepLen) {
            InitializeComponent();
            Separater = separater;
            SepLen = sepLen;
            RegexList = Settings.Default.SepRegex.Split('\n');
            textBoxSeparater.Text = separater;
            // Clamps into 1..100 because an out-of-range Value throws; for example, a sepLen of 0
            // shows as 1 and 250 shows as 100.
            numericSepLen.Value = Math.Max(numericSepLen.Minimum, Math.Min(numericSepLen.Maximum, sepLen));
            textBoxRegex.Lines = RegexList;
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            // Returning early keeps the dialog open so the pattern can be corrected.
            foreach (string regStr in textBoxRegex.Lines) {
                try {
                    // Constructing a Regex serves only as a syntax check, and the object is
                    // discarded. An empty line parses and passes.
                    new Regex(regStr);
                } catch (ArgumentException) {
                    MessageBox.Show(regStr + " は正規表現として正しくありません");
                    return;
                }
            }

            // Nothing is stored until every pattern has parsed, so one bad line leaves the fields
            // and settings unchanged.
            Separater = textBoxSeparater.Text;
            SepLen = (int)numericSepLen.Value;
            RegexList = textBoxRegex.Lines;
            Settings.Default.Separater = Separater;
            Settings.Default.SepLen = SepLen;
            Settings.Default.SepRegex = string.Join("\n", RegexList);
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
            textBoxSeparater = new TextBox();
            label2 = new Label();
            numericSepLen = new NumericUpDown();
            label3 = new Label();
            textBoxRegex = new TextBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numericSepLen).BeginInit();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(20, 21);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "分割文字列";

            textBoxSeparater.Location = new Point(239, 21);
            textBoxSeparater.Name = "textBoxSeparater";
            textBoxSeparater.Size = new Size(100, 30);
            textBoxSeparater.TabIndex = 1;

            label2.AutoSize = true;
            label2.Location = new Point(20, 64);
            label2.Name = "label2";
            label2.TabIndex = 2;
            label2.Text = "項目名の最大長";

            numericSepLen.Location = new Point(239, 62);
            numericSepLen.Maximum = 100;
            numericSepLen.Minimum = 1;
            numericSepLen.Name = "numericSepLen";
            numericSepLen.Size = new Size(100, 30);
            numericSepLen.TabIndex = 3;
            numericSepLen.Value = 10;

            label3.AutoSize = true;
            label3.Location = new Point(20, 107);
            label3.Name = "label3";
            label3.TabIndex = 4;
            label3.Text = "分割しない文字列（正規表現、１行に１つ）";

            textBoxRegex.Location = new Point(24, 135);
            textBoxRegex.Multiline = true;
            textBoxRegex.Name = "textBoxRegex";
            textBoxRegex.ScrollBars = ScrollBars.Vertical;
            textBoxRegex.Size = new Size(315, 112);
            textBoxRegex.TabIndex = 5;
            textBoxRegex.WordWrap = false;

            buttonOk.Location = new Point(239, 264);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 36);
            buttonOk.TabIndex = 6;
            buttonOk.Text = "決定";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            buttonCancel.Location = new Point(120, 264);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 36);
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 313);
            ControlBox = false;
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(textBoxRegex);
            Controls.Add(label3);
            Controls.Add(numericSepLen);
            Controls.Add(label2);
            Controls.Add(textBoxSeparater);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormSeparate";
            StartPosition = FormStartPosition.CenterParent;
            Text = "分割設定";
            ((System.ComponentModel.ISupportInitialize)numericSepLen).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
