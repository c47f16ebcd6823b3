/*
 * Shows the license rows that the caller puts in DataSource, under a heading chosen by the mode.
 * In warning mode it also passes every shown row to UpdWarningDate during Load. DataSource must be
 * set before the form loads, since Load reads its first table directly.
 */
using System;
using System.Collections;
using System.Data;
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
        private Label lblMsg;
        private DataGridView dgvLicense;
        private DataGridViewTextBoxColumn HELP;
        private DataGridViewTextBoxColumn STATE;
        private DataGridViewTextBoxColumn REGIST_DATE;
        private DataGridViewTextBoxColumn START_DATE;
        private DataGridViewTextBoxColumn LIMIT_DATE;
        private Button btnOK;

        /// <summary>
        /// 表示の種類
        /// </summary>
        private int _mode;

        /// <summary>
        /// 表示するライセンス情報（CLicenseInfo.GetLicenseMsg の結果）
        /// </summary>
        public DataSet DataSource { get; set; }

        /// <summary>
        /// 表示の種類と画面区分を指定して画面を作成する
        /// </summary>
        /// <param name="mode">表示の種類</param>
        /// <param name="screenType">画面区分</param>
        public FormLicense(int mode, int screenType) : base(screenType)
        {
            InitializeComponent();
            _mode = mode;
        }

        /// <summary>
        /// 画面ロード：案内と一覧を表示する
        /// </summary>
        private void FormLicense_Load(object sender, EventArgs e)
        {
            // Any mode other than LICENSE_DISP_FIRST or LICENSE_DISP_WARNING gets the general
            // status heading.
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
            // AutoGenerateColumns is off, so only the five designer columns appear, matched by
            // DataPropertyName; other columns, such as the warning dates, stay in the table
            // unseen.
            dgvLicense.DataSource = dt;

            if (_mode == DakokuCom.LICENSE_DISP_WARNING)
            {
                //表示した機能は次の警告日まで表示しない
                ArrayList aryLicense = new ArrayList();
                // Each row's values are copied as strings, so in this mode the table must also
                // have KEIKOKU_DATE and NEXT_KEIKOKU_DATE columns; the update runs while loading,
                // before the user closes the dialog.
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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblMsg = new System.Windows.Forms.Label();
            this.dgvLicense = new System.Windows.Forms.DataGridView();
            this.HELP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REGIST_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.START_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LIMIT_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicense)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblMsg.Location = new System.Drawing.Point(12, 9);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(560, 40);
            this.lblMsg.TabIndex = 0;
            // 
            // dgvLicense
            // 
            this.dgvLicense.AllowUserToAddRows = false;
            this.dgvLicense.AutoGenerateColumns = false;
            this.dgvLicense.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HELP,
            this.STATE,
            this.REGIST_DATE,
            this.START_DATE,
            this.LIMIT_DATE});
            this.dgvLicense.Location = new System.Drawing.Point(12, 52);
            this.dgvLicense.Name = "dgvLicense";
            this.dgvLicense.ReadOnly = true;
            this.dgvLicense.RowHeadersVisible = false;
            this.dgvLicense.Size = new System.Drawing.Size(560, 160);
            this.dgvLicense.TabIndex = 1;
            // 
            // HELP
            // 
            this.HELP.DataPropertyName = "HELP";
            this.HELP.HeaderText = "機能";
            this.HELP.Name = "HELP";
            this.HELP.Width = 160;
            // 
            // STATE
            // 
            this.STATE.DataPropertyName = "STATE";
            this.STATE.HeaderText = "状態";
            this.STATE.Name = "STATE";
            this.STATE.Width = 80;
            // 
            // REGIST_DATE
            // 
            this.REGIST_DATE.DataPropertyName = "REGIST_DATE";
            this.REGIST_DATE.HeaderText = "登録日";
            this.REGIST_DATE.Name = "REGIST_DATE";
            // 
            // START_DATE
            // 
            this.START_DATE.DataPropertyName = "START_DATE";
            this.START_DATE.HeaderText = "開始日";
            this.START_DATE.Name = "START_DATE";
            // 
            // LIMIT_DATE
            // 
            this.LIMIT_DATE.DataPropertyName = "LIMIT_DATE";
            this.LIMIT_DATE.HeaderText = "期限";
            this.LIMIT_DATE.Name = "LIMIT_DATE";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(472, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // FormLicense
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(584, 262);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.dgvLicense);
            this.Controls.Add(this.btnOK);
            this.Name = "FormLicense";
            this.Text = "ライセンス情報";
            this.Load += new System.EventHandler(this.FormLicense_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicense)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
