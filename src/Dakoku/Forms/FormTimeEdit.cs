/*
 * Edits one shift's start, end and work type within limits set by the neighbouring shifts. The
 * caller sets ShiftInfo and calls SetLimit before showing the form. Load copies the shift into the
 * controls, OK validates and updates it, and Delete removes it and sets shift_id to 0. After an OK
 * result, the caller reads ShiftInfo back.
 */
using System;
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
        private Label lbl1;
        private DateTimePicker dtpStart;
        private Label lbl2;
        private DateTimePicker dtpEnd;
        private Label lbl3;
        private ExMeisyoCombo cmbKinmu;
        private Button btnOK;
        private Button btnDel;
        private Button btnCancel;

        /// <summary>
        /// 前のシフトの終了（編集できる最小の日時）
        /// </summary>
        private DateTime _min;

        /// <summary>
        /// 次のシフトの開始（編集できる最大の日時）
        /// </summary>
        private DateTime _max;

        /// <summary>
        /// 前のシフトの勤務区分
        /// </summary>
        private DakokuCom.KINMU_KBN _prevKbn;

        /// <summary>
        /// 次のシフトの勤務区分
        /// </summary>
        private DakokuCom.KINMU_KBN _nextKbn;

        /// <summary>
        /// 編集するシフト（削除されたら shift_id が 0）
        /// </summary>
        public ShiftInfo ShiftInfo { get; set; }

        /// <summary>
        /// 画面を作成する
        /// </summary>
        public FormTimeEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 編集できる範囲（前後のシフトとその勤務区分）
        /// </summary>
        public void SetLimit(DateTime min, DakokuCom.KINMU_KBN prevKbn, DateTime max, DakokuCom.KINMU_KBN nextKbn)
        {
            // The bounds are only stored here; OK applies them, moving each one a minute inward
            // when the neighbour has the same work type.
            _min = min;
            _prevKbn = prevKbn;
            _max = max;
            _nextKbn = nextKbn;
        }

        /// <summary>
        /// 画面ロード：シフトの日時と勤務区分を表示する
        /// </summary>
        private void FormTimeEdit_Load(object sender, EventArgs e)
        {
            // The list is filled before SelectedValue is set, so the value can match an item.
            cmbKinmu.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_TAISEI);
            cmbKinmu.SelectedValue = (int)ShiftInfo.kinmu_kbn;
            dtpStart.Value = ShiftInfo.dt_kaishi_datetime;
            dtpEnd.Value = ShiftInfo.dt_syuryo_datetime;
        }

        /// <summary>
        /// OKボタン：前後のシフトの間に収まればシフトを更新する
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ShiftInfo si = ShiftInfo;
            si.dt_kaishi_datetime = dtpStart.Value;
            si.dt_syuryo_datetime = dtpEnd.Value;
            si.kinmu_kbn = (DakokuCom.KINMU_KBN)(int)cmbKinmu.SelectedValue;
            //同じ勤務区分の前後のシフトとは１分空ける
            DateTime min = _min;
            if (si.kinmu_kbn == _prevKbn)
            {
                min = _min.AddMinutes(1);
            }
            DateTime max = _max;
            if (si.kinmu_kbn == _nextKbn)
            {
                max = _max.AddMinutes(-1);
            }
            // Rejects a zero-length or reversed span and any span outside the bounds; the message
            // shows the bounds actually in effect.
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
            // Written back only after UpdShift succeeds; the OK result tells the caller to read
            // it.
            ShiftInfo = si;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 削除ボタン：シフトを削除する
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // DeleteShift returns a count; zero or less counts as failure and keeps the dialog
            // open.
            if (new CShift().DeleteShift(ShiftInfo) <= 0)
            {
                MessageBox.Show(this, "失敗しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ShiftInfo si = ShiftInfo;
            // A shift_id of 0 tells the caller the shift was deleted, returned with an OK result
            // just like an edit.
            si.shift_id = 0;
            ShiftInfo = si;
            DialogResult = DialogResult.OK;
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// The cancel button is both the button's result and the form's CancelButton, so clicking
        /// it or pressing Esc closes with Cancel and writes nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl1 = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lbl2 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.lbl3 = new System.Windows.Forms.Label();
            this.cmbKinmu = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl1
            // 
            this.lbl1.Location = new System.Drawing.Point(12, 15);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(60, 20);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "開始";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(76, 12);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(180, 23);
            this.dtpStart.TabIndex = 1;
            // 
            // lbl2
            // 
            this.lbl2.Location = new System.Drawing.Point(12, 45);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(60, 20);
            this.lbl2.TabIndex = 2;
            this.lbl2.Text = "終了";
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(76, 42);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(180, 23);
            this.dtpEnd.TabIndex = 3;
            // 
            // lbl3
            // 
            this.lbl3.Location = new System.Drawing.Point(12, 75);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(60, 20);
            this.lbl3.TabIndex = 4;
            this.lbl3.Text = "勤務区分";
            // 
            // cmbKinmu
            // 
            this.cmbKinmu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKinmu.Location = new System.Drawing.Point(76, 72);
            this.cmbKinmu.Name = "cmbKinmu";
            this.cmbKinmu.Size = new System.Drawing.Size(180, 23);
            this.cmbKinmu.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 30);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(96, 110);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(78, 30);
            this.btnDel.TabIndex = 7;
            this.btnDel.Text = "削除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(180, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 30);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル";
            // 
            // FormTimeEdit
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(270, 152);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.lbl3);
            this.Controls.Add(this.cmbKinmu);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTimeEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "シフトの詳細";
            this.Load += new System.EventHandler(this.FormTimeEdit_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
