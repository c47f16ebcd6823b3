using System;
using System.Drawing;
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
        private DateTimePicker dtpDate;
        private DateTimePicker dtpTime;
        private ComboBox cmbKind;
        private Button btnOK;
        private Button btnClose;

        public FormShudou(int screenType) : base(screenType)
        {
            Label lbl1 = new Label() { Name = "lbl1", Location = new Point(12, 15), Size = new Size(80, 20), Text = "打刻日時" };
            this.dtpDate = new DateTimePicker() { Name = "dtpDate", Location = new Point(96, 12), Size = new Size(130, 23), Format = DateTimePickerFormat.Short };
            this.dtpTime = new DateTimePicker() { Name = "dtpTime", Location = new Point(232, 12), Size = new Size(110, 23), Format = DateTimePickerFormat.Time, ShowUpDown = true };
            Label lbl2 = new Label() { Name = "lbl2", Location = new Point(12, 48), Size = new Size(80, 20), Text = "区分" };
            this.cmbKind = new ComboBox() { Name = "cmbKind", Location = new Point(96, 45), Size = new Size(130, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            this.btnOK = new Button() { Name = "btnOK", Text = "登録", Location = new Point(142, 85), Size = new Size(96, 30) };
            this.btnClose = new Button() { Name = "btnClose", Text = "終了", Location = new Point(246, 85), Size = new Size(96, 30), DialogResult = DialogResult.Cancel };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { lbl1, dtpDate, dtpTime, lbl2, cmbKind, btnOK, btnClose });
            this.CancelButton = btnClose;
            this.ClientSize = new Size(354, 127);
            this.Text = "手動打刻";
            this.Load += new EventHandler(this.FormShudou_Load);
        }

        private void FormShudou_Load(object sender, EventArgs e)
        {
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
            DateTime min = DateTime.MinValue, max = DateTime.MaxValue;
            new CDbConfig().GetDakokuDateSpan(ref min, ref max);
            dtpDate.MinDate = min;
            dtpDate.MaxDate = DateTime.Today;
            dtpDate.Value = DateTime.Today;
            dtpTime.Value = DateTime.Now;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CDakokuInfo objDakoku = new CDakokuInfo();
            if (!objDakoku.ChkRegistDate())
            {
                MessageBox.Show(this, "このマシンの日付が不正です", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DateTime t = dtpTime.Value;
            DateTime dakokuTime = dtpDate.Value.Date.Add(new TimeSpan(t.Hour, t.Minute, t.Second));
            int kind = ((CDbConfig.MeisyoInfo)cmbKind.SelectedItem).meisyo_id;

            if (commit)
                objDakoku.BeginTransaction();
            if (!objDakoku.SetDakokuWithUpdFg(userId, kind, dakokuTime))
            {
                if (commit)
                    objDakoku.Rollback();
                MessageBox.Show(this, "同じ日時の打刻が既に登録されています。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (commit)
                objDakoku.Commit();
            MessageBox.Show(this, (commit ? "登録" : "反映") + "しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
        }
    }
}
