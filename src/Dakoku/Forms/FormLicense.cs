using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// ライセンス情報画面
    /// mode 1：お試し中の機能、2：期限が近い機能（表示後に次の警告日を更新）、3：全ライセンス
    /// </summary>
    public class FormLicense : SubFormBase
    {
        private int _mode;
        private Label lblMsg;
        private DataGridView dgvLicense;
        private Button btnOK;

        /// <summary>
        /// 表示するライセンス情報（CLicenseInfo.GetLicenseMsg の結果）
        /// </summary>
        public DataSet DataSource { get; set; }

        public FormLicense(int mode, int screenType) : base(screenType)
        {
            _mode = mode;
            this.lblMsg = new Label() { Name = "lblMsg", Location = new Point(12, 9), Size = new Size(560, 40), Font = new Font("MS UI Gothic", 11F) };
            this.dgvLicense = new DataGridView()
            {
                Name = "dgvLicense", Location = new Point(12, 52), Size = new Size(560, 160), ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, AutoGenerateColumns = false,
            };
            this.dgvLicense.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "HELP", HeaderText = "機能", Width = 160 });
            this.dgvLicense.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "STATE", HeaderText = "状態", Width = 80 });
            this.dgvLicense.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "REGIST_DATE", HeaderText = "登録日", Width = 100 });
            this.dgvLicense.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "START_DATE", HeaderText = "開始日", Width = 100 });
            this.dgvLicense.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "LIMIT_DATE", HeaderText = "期限", Width = 100 });
            this.btnOK = new Button() { Name = "btnOK", Text = "OK", Location = new Point(472, 220), Size = new Size(100, 30), DialogResult = DialogResult.OK };
            this.Controls.AddRange(new Control[] { lblMsg, dgvLicense, btnOK });
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(584, 262);
            this.Text = "ライセンス情報";
            this.Load += new EventHandler(this.FormLicense_Load);
        }

        private void FormLicense_Load(object sender, EventArgs e)
        {
            switch (_mode)
            {
                case DakokuCom.LICENSE_DISP_FIRST:
                    lblMsg.Text = "下記の機能をお試し中です。";
                    break;
                case DakokuCom.LICENSE_DISP_WARNING:
                    lblMsg.Text = "下記の機能のお試し期間がまもなく終了します（終了しました）。\r\nご利用の場合はライセンスをご購入ください。";
                    break;
                default:
                    lblMsg.Text = "ライセンスの登録状況です。";
                    break;
            }
            DataTable dt = DataSource.Tables[0];
            dgvLicense.DataSource = dt;

            if (_mode == DakokuCom.LICENSE_DISP_WARNING)
            {
                //表示した機能は次の警告日まで表示しない
                ArrayList aryLicense = new ArrayList();
                foreach (DataRow dr in dt.Rows)
                {
                    LicenseInfo info = new LicenseInfo();
                    info.clear();
                    info.strLicenseName = dr["HELP"].ToString();
                    info.strRegistDt = dr["REGIST_DATE"].ToString();
                    info.strStartDt = dr["START_DATE"].ToString();
                    info.strLimitDt = dr["LIMIT_DATE"].ToString();
                    info.strWarningDt = dr["KEIKOKU_DATE"].ToString();
                    info.strNextWarningDt = dr["NEXT_KEIKOKU_DATE"].ToString();
                    aryLicense.Add(info);
                }
                new CLicenseInfo().UpdWarningDate(aryLicense);
            }
        }
    }
}
