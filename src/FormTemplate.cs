using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TomPass {
    public class FormTemplate : Form {
        private const string AppCrCode = "\r\n";

        /// <summary>
        /// The first line of each new memo made from template 1 to 3.
        /// </summary>
        public string[] Title = new string[3];
        /// <summary>
        /// The lines after the title, joined by "\r\n".
        /// </summary>
        public string[] Template = new string[3];

        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TextBox[] textBoxTitle = new TextBox[3];
        private TextBox[] textBoxBody = new TextBox[3];
        private Button buttonOk;
        private Button buttonCancel;

        public FormTemplate() {
            InitializeComponent();
            for (int num = 0; num < 3; num++) {
                // "template0".."template2": the first line is the title, the rest the body.
                string path = TemplatePath(num);
                if (File.Exists(path)) {
                    string txt = Utf8File.ReadTextFile(path);
                    int n = txt.IndexOf(AppCrCode);
                    Title[num] = n >= 0 ? txt.Substring(0, n) : txt;
                    Template[num] = n >= 0 ? txt.Substring(n + AppCrCode.Length) : "";
                } else {
                    Title[num] = "テンプレート" + (num + 1).ToString();
                    Template[num] = "";
                    // Written now, so that a separator change (ModifyTemplate) keeps the title.
                    Utf8File.WriteTextFile(path, Title[num] + AppCrCode);
                }
            }
            LoadValues();
        }

        private static string TemplatePath(int num) {
            return Path.Combine(Application.LocalUserAppDataPath, "template" + num.ToString());
        }

        private void LoadValues() {
            for (int num = 0; num < 3; num++) {
                textBoxTitle[num].Text = Title[num];
                textBoxBody[num].Text = Template[num];
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            LoadValues();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            for (int num = 0; num < 3; num++) {
                Title[num] = textBoxTitle[num].Text;
                Template[num] = string.Join(AppCrCode, textBoxBody[num].Lines);
                Utf8File.WriteTextFile(TemplatePath(num), Title[num] + AppCrCode + Template[num]);
            }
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
            tabControl = new TabControl();
            buttonOk = new Button();
            buttonCancel = new Button();
            SuspendLayout();

            tabControl.Location = new Point(12, 12);
            tabControl.Name = "tabControl";
            tabControl.Size = new Size(440, 330);
            tabControl.TabIndex = 0;
            for (int num = 0; num < 3; num++) {
                TabPage page = new TabPage();
                Label label = new Label();
                textBoxTitle[num] = new TextBox();
                textBoxBody[num] = new TextBox();

                label.AutoSize = true;
                label.Location = new Point(8, 12);
                label.Text = "表題";

                textBoxTitle[num].Location = new Point(70, 10);
                textBoxTitle[num].Name = "textBoxTitle" + num.ToString();
                textBoxTitle[num].Size = new Size(350, 30);
                textBoxTitle[num].TabIndex = 0;

                textBoxBody[num].AcceptsReturn = true;
                textBoxBody[num].Location = new Point(8, 50);
                textBoxBody[num].Multiline = true;
                textBoxBody[num].Name = "textBoxBody" + num.ToString();
                textBoxBody[num].ScrollBars = ScrollBars.Both;
                textBoxBody[num].Size = new Size(412, 230);
                textBoxBody[num].TabIndex = 1;
                textBoxBody[num].WordWrap = false;

                page.Controls.Add(label);
                page.Controls.Add(textBoxTitle[num]);
                page.Controls.Add(textBoxBody[num]);
                page.Name = "tabPage" + num.ToString();
                page.Text = "テンプレート" + (num + 1).ToString();
                tabControl.TabPages.Add(page);
            }

            buttonOk.Location = new Point(352, 354);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 36);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "決定";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            buttonCancel.Location = new Point(233, 354);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 36);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            AutoScaleDimensions = new SizeF(9f, 23f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(464, 403);
            ControlBox = false;
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(tabControl);
            Font = new Font("Yu Gothic UI", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(3, 5, 3, 5);
            Name = "FormTemplate";
            StartPosition = FormStartPosition.CenterParent;
            Text = "テンプレート";
            ResumeLayout(false);
        }
    }
}
