/*
 * Lets an administrator register a clock-in or clock-out for userId at a chosen date and time.
 * Load limits the kind list to those two states and the date to the configured earliest date
 * through today. When commit is set, OK wraps the stamp in its own transaction and reports it as
 * registered. When commit is not set, the stamp is written without a transaction here and reported
 * as reflected.
 */
using System;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 手動打刻画面（管理者がユーザーの打刻を日時と区分を指定して登録する）
    /// </summary>
    public class FormShudou : SubFormBase
    {
        private Label lbl1;
        private DateTimePicker dtpDate;
        private DateTimePicker dtpTime;
        private Label lbl2;
        private ComboBox cmbKind;
        private Button btnOK;
        private Button btnClose;

        /// <summary>
        /// 画面区分を指定して画面を作成する
        /// </summary>
        /// <param name="screenType">画面区分</param>
        public FormShudou(int screenType) : base(screenType)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面ロード：区分と日時の初期値を設定する
        /// </summary>
        private void FormShudou_Load(object sender, EventArgs e)
        {
            // Without commit, the buttons read OK and Cancel instead of register and close.
            if (!commit)
            {
                btnOK.Text = "OK";
                btnClose.Text = "キャンセル";
            }
            //打刻できるのは出勤と退勤（休憩は出勤者一覧だけの状態）
            foreach (CDbConfig.MeisyoInfo info in new CDbConfig().GetMeisyo(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUTAI))
            {
                if (info.meisyo_id == DakokuCom.KINTAI_SHUKIN || info.meisyo_id == DakokuCom.KINTAI_TAIKIN)
                {
                    cmbKind.Items.Add(info);
                }
            }
            cmbKind.DisplayMember = "meisyo";
            cmbKind.SelectedIndex = 0;
            DateTime min = DateTime.MinValue;
            DateTime max = DateTime.MaxValue;
            new CDbConfig().GetDakokuDateSpan(ref min, ref max);
            // Only the minimum from GetDakokuDateSpan is used; the maximum is always today, so
            // future dates cannot be chosen.
            dtpDate.MinDate = min;
            dtpDate.MaxDate = DateTime.Today;
            dtpDate.Value = DateTime.Today;
            dtpTime.Value = DateTime.Now;
        }

        /// <summary>
        /// 登録ボタン：指定の日時と区分で打刻する
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CDakokuInfo objDakoku = new CDakokuInfo();
            // Checked before anything is written; a failure leaves the dialog open.
            if (!objDakoku.ChkRegistDate())
            {
                MessageBox.Show(this, "このマシンの日付が不正です", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DateTime t = dtpTime.Value;
            // Combines the date picker's day with the time picker's time. For example, day D and
            // 08:30:15 give D 08:30:15, ignoring the time picker's own date.
            DateTime dakokuTime = dtpDate.Value.Date.Add(new TimeSpan(t.Hour, t.Minute, t.Second));
            int kind = ((CDbConfig.MeisyoInfo)cmbKind.SelectedItem).meisyo_id;

            if (commit)
            {
                objDakoku.BeginTransaction();
            }
            // A false result is taken as a stamp already existing at that date and time; the
            // transaction is rolled back only if this form began it.
            if (!objDakoku.SetDakokuWithUpdFg(userId, kind, dakokuTime))
            {
                if (commit)
                {
                    objDakoku.Rollback();
                }
                MessageBox.Show(this, "同じ日時の打刻が既に登録されています。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string sMsg = "反映";
            if (commit)
            {
                objDakoku.Commit();
                sMsg = "登録";
            }
            MessageBox.Show(this, sMsg + "しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes the modal dialog with OK so the caller can tell a stamp
            // was made.
            DialogResult = DialogResult.OK;
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lbl1 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.lbl2 = new System.Windows.Forms.Label();
            this.cmbKind = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl1
            // 
            this.lbl1.Location = new System.Drawing.Point(12, 15);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(80, 20);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "打刻日時";
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(96, 12);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(130, 23);
            this.dtpDate.TabIndex = 1;
            // 
            // dtpTime
            // 
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTime.Location = new System.Drawing.Point(232, 12);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(110, 23);
            this.dtpTime.TabIndex = 2;
            // 
            // lbl2
            // 
            this.lbl2.Location = new System.Drawing.Point(12, 48);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(80, 20);
            this.lbl2.TabIndex = 3;
            this.lbl2.Text = "区分";
            // 
            // cmbKind
            // 
            this.cmbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKind.Location = new System.Drawing.Point(96, 45);
            this.cmbKind.Name = "cmbKind";
            this.cmbKind.Size = new System.Drawing.Size(130, 23);
            this.cmbKind.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(142, 85);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 30);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "登録";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(246, 85);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 30);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "終了";
            // 
            // FormShudou
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(354, 127);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.cmbKind);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Name = "FormShudou";
            this.Text = "手動打刻";
            this.Load += new System.EventHandler(this.FormShudou_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
