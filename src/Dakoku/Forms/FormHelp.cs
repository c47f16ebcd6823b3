/*
 * Shows a fixed-size dialog with a message and a read-only, scrollable two-line description of a
 * paid feature; OK or Enter closes it.
 */
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 有償機能の案内画面
    /// </summary>
    public class FormHelp : Form
    {
        private Label lblMsg;
        private TextBox txtDetail;
        private Button btnOK;

        /// <summary>
        /// 案内と機能の説明を指定して画面を作成する
        /// </summary>
        /// <param name="message">案内</param>
        /// <param name="detailInfo">機能の説明</param>
        /// <param name="detailInfo2">機能の説明（2行目）</param>
        public FormHelp(string message, string detailInfo, string detailInfo2)
        {
            InitializeComponent();
            this.lblMsg.Text = message;
            // Windows text boxes break lines on CRLF, so the two parts appear on separate lines.
            this.txtDetail.Text = detailInfo + "\r\n" + detailInfo2;
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblMsg = new System.Windows.Forms.Label();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblMsg.Location = new System.Drawing.Point(12, 9);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(600, 130);
            this.lblMsg.TabIndex = 0;
            // 
            // txtDetail
            // 
            this.txtDetail.Location = new System.Drawing.Point(12, 145);
            this.txtDetail.Multiline = true;
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.ReadOnly = true;
            this.txtDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetail.Size = new System.Drawing.Size(600, 100);
            this.txtDetail.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(512, 255);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // FormHelp
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(624, 297);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "有償機能のご案内";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
