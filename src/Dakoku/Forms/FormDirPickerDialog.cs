/*
 * Lets the user pick an existing folder by typing a path or browsing for one, and closes with OK
 * only when that path exists. selectedPath reads and writes the text box, so a caller sets it to
 * the starting folder before showing the dialog and reads it after OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// フォルダ選択画面
    /// </summary>
    public class FormDirPickerDialog : Form
    {
        private TextBox txtPath;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 選択されたフォルダ（初期フォルダを渡す）
        /// </summary>
        public string selectedPath
        {
            get { return txtPath.Text; }
            set { txtPath.Text = value; }
        }

        /// <summary>
        /// 画面を作成する
        /// </summary>
        public FormDirPickerDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 参照ボタン：フォルダを選ぶ
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                // The browser opens at the typed path, and the text changes only when the user
                // confirms a folder.
                dlg.SelectedPath = txtPath.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// OKボタン：あるフォルダなら閉じる
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Pressing Enter also comes here, because btnOK is the AcceptButton. A missing folder
            // keeps the dialog open; Cancel closes it through the button's own DialogResult.
            if (!Directory.Exists(txtPath.Text))
            {
                MessageBox.Show(this, "フォルダが見つかりません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(12, 12);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(380, 23);
            this.txtPath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(398, 10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(74, 26);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "参照...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(292, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(384, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            // 
            // FormDirPickerDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 90);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDirPickerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "フォルダの選択";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
