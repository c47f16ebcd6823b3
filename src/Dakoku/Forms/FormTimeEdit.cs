using System;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.ExControl;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// シフトの詳細編集画面（シフト表のトランザクション内で動き、コミットはしない）
    /// </summary>
    public class FormTimeEdit : Form
    {
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private ExMeisyoCombo cmbKinmu;
        private DateTime _min, _max;
        private DakokuCom.KINMU_KBN _prevKbn, _nextKbn;

        /// <summary>
        /// 編集するシフト（削除されたら shift_id が 0）
        /// </summary>
        public ShiftInfo ShiftInfo { get; set; }

        public FormTimeEdit()
        {
            Label lbl1 = new Label() { Name = "lbl1", Location = new Point(12, 15), Size = new Size(60, 20), Text = "開始" };
            this.dtpStart = new DateTimePicker() { Name = "dtpStart", Location = new Point(76, 12), Size = new Size(180, 23), Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM/dd HH:mm" };
            Label lbl2 = new Label() { Name = "lbl2", Location = new Point(12, 45), Size = new Size(60, 20), Text = "終了" };
            this.dtpEnd = new DateTimePicker() { Name = "dtpEnd", Location = new Point(76, 42), Size = new Size(180, 23), Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM/dd HH:mm" };
            Label lbl3 = new Label() { Name = "lbl3", Location = new Point(12, 75), Size = new Size(60, 20), Text = "勤務区分" };
            this.cmbKinmu = new ExMeisyoCombo() { Name = "cmbKinmu", Location = new Point(76, 72), Size = new Size(180, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            Button btnOK = new Button() { Name = "btnOK", Text = "OK", Location = new Point(12, 110), Size = new Size(78, 30) };
            Button btnDel = new Button() { Name = "btnDel", Text = "削除", Location = new Point(96, 110), Size = new Size(78, 30) };
            Button btnCancel = new Button() { Name = "btnCancel", Text = "キャンセル", Location = new Point(180, 110), Size = new Size(78, 30), DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnDel.Click += new EventHandler(this.btnDel_Click);
            this.Controls.AddRange(new Control[] { lbl1, dtpStart, lbl2, dtpEnd, lbl3, cmbKinmu, btnOK, btnDel, btnCancel });
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(270, 152);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "シフトの詳細";
            this.Load += new EventHandler(this.FormTimeEdit_Load);
        }

        /// <summary>
        /// 編集できる範囲（前後のシフトとその勤務区分）
        /// </summary>
        public void SetLimit(DateTime min, DakokuCom.KINMU_KBN prevKbn, DateTime max, DakokuCom.KINMU_KBN nextKbn)
        {
            _min = min;
            _prevKbn = prevKbn;
            _max = max;
            _nextKbn = nextKbn;
        }

        private void FormTimeEdit_Load(object sender, EventArgs e)
        {
            cmbKinmu.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_TAISEI);
            cmbKinmu.SelectedValue = (int)ShiftInfo.kinmu_kbn;
            dtpStart.Value = ShiftInfo.dt_kaishi_datetime;
            dtpEnd.Value = ShiftInfo.dt_syuryo_datetime;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ShiftInfo si = ShiftInfo;
            si.dt_kaishi_datetime = dtpStart.Value;
            si.dt_syuryo_datetime = dtpEnd.Value;
            si.kinmu_kbn = (DakokuCom.KINMU_KBN)(int)cmbKinmu.SelectedValue;
            //同じ勤務区分の前後のシフトとは１分空ける
            DateTime min = si.kinmu_kbn == _prevKbn ? _min.AddMinutes(1) : _min;
            DateTime max = si.kinmu_kbn == _nextKbn ? _max.AddMinutes(-1) : _max;
            if (si.dt_kaishi_datetime >= si.dt_syuryo_datetime || si.dt_kaishi_datetime < min || si.dt_syuryo_datetime > max)
            {
                MessageBox.Show(this, "時間は " + min.ToString("MM/dd HH:mm") + " から " + max.ToString("MM/dd HH:mm") + " の間で、開始を終了より前にしてください。",
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!new CShift().UpdShift(si))
            {
                MessageBox.Show(this, "失敗しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ShiftInfo = si;
            DialogResult = DialogResult.OK;
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (new CShift().DeleteShift(ShiftInfo) <= 0)
            {
                MessageBox.Show(this, "失敗しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ShiftInfo si = ShiftInfo;
            si.shift_id = 0;
            ShiftInfo = si;
            DialogResult = DialogResult.OK;
        }
    }
}
