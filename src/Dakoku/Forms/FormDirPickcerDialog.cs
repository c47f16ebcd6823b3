using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// フォルダ選択画面
    /// </summary>
    public class FormDirPickcerDialog : Form
    {
        private TextBox txtPath;

        /// <summary>
        /// 選択されたフォルダ（初期フォルダを渡す）
        /// </summary>
        public string selectedPath
        {
            get { return txtPath.Text; }
            set { txtPath.Text = value; }
        }

        public FormDirPickcerDialog()
        {
            this.txtPath = new TextBox() { Name = "txtPath", Location = new Point(12, 12), Size = new Size(380, 23) };
            Button btnBrowse = new Button() { Name = "btnBrowse", Text = "参照...", Location = new Point(398, 10), Size = new Size(74, 26) };
            Button btnOK = new Button() { Name = "btnOK", Text = "OK", Location = new Point(292, 48), Size = new Size(88, 30) };
            Button btnCancel = new Button() { Name = "btnCancel", Text = "キャンセル", Location = new Point(384, 48), Size = new Size(88, 30), DialogResult = DialogResult.Cancel };
            btnBrowse.Click += delegate
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.SelectedPath = txtPath.Text;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        txtPath.Text = dlg.SelectedPath;
                    }
                }
            };
            btnOK.Click += delegate
            {
                if (!Directory.Exists(txtPath.Text))
                {
                    MessageBox.Show(this, "フォルダが見つかりません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.DialogResult = DialogResult.OK;
            };
            this.Controls.AddRange(new Control[] { txtPath, btnBrowse, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(484, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "フォルダの選択";
        }
    }
}
