/*
 * Edits the holiday calendar of one target, given by the base class's targetType and targetId.
 * Seven check boxes hold the weekly days off, and a month list shows dated entries marked as
 * workday or holiday. Every query and change goes through one CWeekHoliday instance keyed by
 * _baseId, which EnsureBase creates on first need. When commit is set, Load opens a transaction;
 * btnOK commits or rolls it back, and FormClosed rolls it back if btnOK never ran. Dated entries
 * are written at once by btnAdd and btnDel, but weekly ones only by btnOK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.ExControl;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 公休日設定画面（組織・個人の毎週の公休日と、日付ごとの休日・出勤日）
    /// </summary>
    public class FormKokyu : SubFormBase
    {
        /// <summary>
        /// Indexed like DayOfWeek, with 0 for Sunday, and used to name the weekly entries that
        /// btnOK adds.
        /// </summary>
        private static readonly string[] WEEKS = { "日", "月", "火", "水", "木", "金", "土" };

        private UTargetLabel utlTarget;
        private Label lblWeek;
        private CheckBox chkWeek0;
        private CheckBox chkWeek1;
        private CheckBox chkWeek2;
        private CheckBox chkWeek3;
        private CheckBox chkWeek4;
        private CheckBox chkWeek5;
        private CheckBox chkWeek6;
        private DateTimePicker dtpMonth;
        private DataGridView dgvDays;
        private DateTimePicker dtpDay;
        private ComboBox cmbType;
        private Button btnAdd;
        private Button btnDel;
        private Button btnOK;
        private Button btnClose;

        /// <summary>
        /// 毎週の公休日のチェック（日曜から土曜）
        /// </summary>
        private CheckBox[] chkWeek;

        /// <summary>
        /// 公休日へのアクセス
        /// </summary>
        private CWeekHoliday _week = new CWeekHoliday();

        /// <summary>
        /// 対象の公休日設定のID（なければ 0）
        /// </summary>
        private int _baseId = 0;

        /// <summary>
        /// 登録（または反映）を終えたか
        /// </summary>
        private bool _saved = false;

        /// <summary>
        /// 画面区分を指定して画面を作成する
        /// </summary>
        /// <param name="screenType">画面区分</param>
        public FormKokyu(int screenType) : base(screenType)
        {
            InitializeComponent();
            // The default choice is index 1, holiday; throughout this form the combo index doubles
            // as date_type, with 0 for workday and 1 for holiday.
            this.cmbType.SelectedIndex = 1;
            chkWeek = new CheckBox[] { chkWeek0, chkWeek1, chkWeek2, chkWeek3, chkWeek4, chkWeek5, chkWeek6 };
        }

        /// <summary>
        /// 画面ロード：毎週の公休日と月の休日・出勤日を表示する
        /// </summary>
        private void FormKokyu_Load(object sender, EventArgs e)
        {
            if (commit)
            {
                // The transaction begun here is finished only by btnOK or FormClosed.
                _week.BeginTransaction();
            }
            else
            {
                // Without commit the buttons become OK and cancel, and btnOK reports the change as
                // applied rather than registered.
                btnOK.Text = "OK";
                btnClose.Text = "キャンセル";
            }
            utlTarget.setTargetAndId(targetType, targetName);
            // _baseId must be read before WeekRows and DisplayDays, since both query by it; 0
            // means the target has no calendar yet.
            _baseId = _week.GetKokyuID(targetType, targetId);
            foreach (DataRow dr in WeekRows())
            {
                // WEEK must be 0 to 6 to index chkWeek, and any nonzero DATE_TYPE ticks the box.
                chkWeek[(int)dr["WEEK"]].Checked = (int)dr["DATE_TYPE"] != 0;
            }
            DisplayDays();
        }

        /// <summary>
        /// 毎週の公休日の一覧
        /// </summary>
        private DataRowCollection WeekRows()
        {
            WeekHolidayInfo info = new WeekHolidayInfo();
            info.clear();
            info.kokyu_base_id = _baseId;
            DataSet ds = new DataSet();
            _week.GetWeekHolidayWList(info, ref ds);
            // Returns the rows as they are now, so btnOK calls this again after EnsureBase to get
            // current CALENDAR_IDs.
            return ds.Tables["GET_CALENDAR_W_LIST"].Rows;
        }

        /// <summary>
        /// 選択した月の日付ごとの休日・出勤日
        /// </summary>
        private void DisplayDays()
        {
            DataTable list = new DataTable();
            list.Columns.Add("CALENDAR_ID", typeof(int));
            list.Columns.Add("日付", typeof(string));
            list.Columns.Add("区分", typeof(string));
            // Two queries, workdays (0) then holidays (1), are merged into one table, and each row
            // is labelled with the combo item of the same index.
            for (int type = 0; type <= 1; type++)
            {
                WeekHolidayInfo info = new WeekHolidayInfo();
                info.clear();
                info.calendar_year = dtpMonth.Value.Year;
                info.calendar_month = dtpMonth.Value.Month;
                info.date_type = type;
                info.kokyu_base_id = _baseId;
                DataSet ds = new DataSet();
                _week.GetWeekHolidayYmList(info, ref ds);
                foreach (DataRow dr in ds.Tables["GET_CALENDAR_YM_LIST"].Rows)
                {
                    // The 00 format pads numeric month and day, so month 3, day 5 gives .../03/05,
                    // which sorts as text before .../11/20; the hidden CALENDAR_ID is the key
                    // btnDel deletes by.
                    list.Rows.Add((int)dr["CALENDAR_ID"], string.Format("{0}/{1:00}/{2:00}", dr["CALENDAR_YEAR"], dr["CALENDAR_MONTH"], dr["CALENDAR_DAY"]), cmbType.Items[type]);
                }
            }
            list.DefaultView.Sort = "日付";
            // Binding a DataTable shows its DefaultView, so the sort set above applies.
            dgvDays.DataSource = list;
            dgvDays.Columns["CALENDAR_ID"].Visible = false;
        }

        /// <summary>
        /// 公休日設定がなければ作る
        /// </summary>
        private bool EnsureBase()
        {
            if (_baseId == 0)
            {
                _baseId = _week.AddDefaultKokyu(targetType, targetId);
            }
            // If AddDefaultKokyu returns a negative value, that value is kept, so later calls skip
            // creation and keep returning false.
            return _baseId > 0;
        }

        /// <summary>
        /// 月が変わったら一覧を表示し直す
        /// </summary>
        private void dtpMonth_ValueChanged(object sender, EventArgs e)
        {
            // This also runs when btnAdd's assignment changes dtpMonth.Value.
            DisplayDays();
        }

        /// <summary>
        /// 追加ボタン：日付を休日か出勤日として登録する（同じ日の登録は置き換える）
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Without a calendar ID nothing can be stored, so the click does nothing.
            if (!EnsureBase())
            {
                return;
            }
            DateTime d = dtpDay.Value.Date;
            WeekHolidayInfo info = new WeekHolidayInfo();
            info.clear();
            info.calendar_year = d.Year;
            info.calendar_month = d.Month;
            info.calendar_day = d.Day;
            info.week = (int)d.DayOfWeek;
            // week_count is the weekday's occurrence in the month: days 1 to 7 give 1, days 8 to
            // 14 give 2, and day 15 gives (15-1)/7+1 = 3.
            info.week_count = (d.Day - 1) / 7 + 1;
            info.date_type = cmbType.SelectedIndex;
            info.kokyu_base_id = _baseId;
            // Any entry for this date is removed first under the chosen type and then under the
            // other type (1 - x swaps 0 and 1), so the new entry replaces either kind.
            int id = _week.GetCalendarID(info);
            if (id > 0)
            {
                _week.DelWeekHoliday(id);
            }
            info.date_type = 1 - info.date_type;
            id = _week.GetCalendarID(info);
            if (id > 0)
            {
                _week.DelWeekHoliday(id);
            }
            info.date_type = cmbType.SelectedIndex;
            _week.AddWeekHoliday(info);
            // Moves the list to the added date's month so the new row is visible.
            dtpMonth.Value = d;
            DisplayDays();
        }

        /// <summary>
        /// 削除ボタン：選択した日付の登録を削除する
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the list is empty, and then nothing happens.
            if (dgvDays.CurrentRow != null)
            {
                _week.DelWeekHoliday((int)dgvDays.CurrentRow.Cells["CALENDAR_ID"].Value);
                DisplayDays();
            }
        }

        /// <summary>
        /// 登録ボタン：毎週の公休日を登録する
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string sMsg = "反映";
            if (commit)
            {
                sMsg = "登録";
            }
            bool bRet = true;
            bool anyWeek = false;
            foreach (CheckBox chk in chkWeek)
            {
                if (chk.Checked)
                {
                    anyWeek = true;
                }
            }
            // With no box ticked and no calendar yet there is nothing to save, so no empty
            // calendar is created; bRet stays true and success is reported.
            if (anyWeek || _baseId != 0)
            {
                bRet = EnsureBase();
                DataRowCollection rows = null;
                if (bRet)
                {
                    rows = WeekRows();
                }
                // The loop stops at the first failure; rows is null only when EnsureBase failed,
                // and then the bRet check ends the loop before rows is enumerated.
                for (int w = 0; bRet && w < 7; w++)
                {
                    int id = 0;
                    foreach (DataRow dr in rows)
                    {
                        // If several rows share a weekday, the last one's ID wins.
                        if ((int)dr["WEEK"] == w)
                        {
                            id = (int)dr["CALENDAR_ID"];
                        }
                    }
                    // Only differences are written: a ticked day with no row is added as a holiday
                    // (date_type 1) with its date fields set to -1, and an unticked day that has a
                    // row is deleted.
                    if (chkWeek[w].Checked && id == 0)
                    {
                        WeekHolidayInfo info = new WeekHolidayInfo();
                        info.clear();
                        info.calendar_year = -1;
                        info.calendar_month = -1;
                        info.calendar_day = -1;
                        info.week_count = -1;
                        info.week = w;
                        info.date_type = 1;
                        info.date_name = WEEKS[w] + "曜日";
                        info.kokyu_base_id = _baseId;
                        bRet = _week.AddWeekHoliday(info) > 0;
                    }
                    else if (!chkWeek[w].Checked && id != 0)
                    {
                        // A deletion counts as success for any non-negative result, but an
                        // addition only for a positive ID.
                        bRet = _week.DelWeekHoliday(id) >= 0;
                    }
                }
            }
            // This is set whether or not saving succeeded, because this method already commits or
            // rolls back and FormClosed must not roll back again.
            _saved = true;
            if (bRet)
            {
                if (commit)
                {
                    _week.Commit();
                }
                MessageBox.Show(this, sMsg + "しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                if (commit)
                {
                    _week.Rollback();
                }
                MessageBox.Show(this, sMsg + "中に問題が発生したため操作を終了します。\r\nお手数ですが再度登録をお願い致します。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Abort also closes the dialog and marks a failed save apart from OK or a plain
                // close.
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// 終了ボタン
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 登録せずに閉じたら取り消す
        /// </summary>
        private void FormKokyu_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (commit && !_saved)
            {
                // Rolls back the transaction begun in Load when the form closes without btnOK
                // having run.
                _week.Rollback();
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.utlTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetLabel();
            this.lblWeek = new System.Windows.Forms.Label();
            this.chkWeek0 = new System.Windows.Forms.CheckBox();
            this.chkWeek1 = new System.Windows.Forms.CheckBox();
            this.chkWeek2 = new System.Windows.Forms.CheckBox();
            this.chkWeek3 = new System.Windows.Forms.CheckBox();
            this.chkWeek4 = new System.Windows.Forms.CheckBox();
            this.chkWeek5 = new System.Windows.Forms.CheckBox();
            this.chkWeek6 = new System.Windows.Forms.CheckBox();
            this.dtpMonth = new System.Windows.Forms.DateTimePicker();
            this.dgvDays = new System.Windows.Forms.DataGridView();
            this.dtpDay = new System.Windows.Forms.DateTimePicker();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).BeginInit();
            this.SuspendLayout();
            // 
            // utlTarget
            // 
            this.utlTarget.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.utlTarget.Location = new System.Drawing.Point(12, 12);
            this.utlTarget.Name = "utlTarget";
            this.utlTarget.Size = new System.Drawing.Size(420, 40);
            this.utlTarget.TabIndex = 0;
            // 
            // lblWeek
            // 
            this.lblWeek.Location = new System.Drawing.Point(12, 62);
            this.lblWeek.Name = "lblWeek";
            this.lblWeek.Size = new System.Drawing.Size(110, 20);
            this.lblWeek.TabIndex = 1;
            this.lblWeek.Text = "毎週の公休日";
            // 
            // chkWeek0
            // 
            this.chkWeek0.Location = new System.Drawing.Point(124, 60);
            this.chkWeek0.Name = "chkWeek0";
            this.chkWeek0.Size = new System.Drawing.Size(44, 22);
            this.chkWeek0.TabIndex = 2;
            this.chkWeek0.Text = "日";
            // 
            // chkWeek1
            // 
            this.chkWeek1.Location = new System.Drawing.Point(168, 60);
            this.chkWeek1.Name = "chkWeek1";
            this.chkWeek1.Size = new System.Drawing.Size(44, 22);
            this.chkWeek1.TabIndex = 3;
            this.chkWeek1.Text = "月";
            // 
            // chkWeek2
            // 
            this.chkWeek2.Location = new System.Drawing.Point(212, 60);
            this.chkWeek2.Name = "chkWeek2";
            this.chkWeek2.Size = new System.Drawing.Size(44, 22);
            this.chkWeek2.TabIndex = 4;
            this.chkWeek2.Text = "火";
            // 
            // chkWeek3
            // 
            this.chkWeek3.Location = new System.Drawing.Point(256, 60);
            this.chkWeek3.Name = "chkWeek3";
            this.chkWeek3.Size = new System.Drawing.Size(44, 22);
            this.chkWeek3.TabIndex = 5;
            this.chkWeek3.Text = "水";
            // 
            // chkWeek4
            // 
            this.chkWeek4.Location = new System.Drawing.Point(300, 60);
            this.chkWeek4.Name = "chkWeek4";
            this.chkWeek4.Size = new System.Drawing.Size(44, 22);
            this.chkWeek4.TabIndex = 6;
            this.chkWeek4.Text = "木";
            // 
            // chkWeek5
            // 
            this.chkWeek5.Location = new System.Drawing.Point(344, 60);
            this.chkWeek5.Name = "chkWeek5";
            this.chkWeek5.Size = new System.Drawing.Size(44, 22);
            this.chkWeek5.TabIndex = 7;
            this.chkWeek5.Text = "金";
            // 
            // chkWeek6
            // 
            this.chkWeek6.Location = new System.Drawing.Point(388, 60);
            this.chkWeek6.Name = "chkWeek6";
            this.chkWeek6.Size = new System.Drawing.Size(44, 22);
            this.chkWeek6.TabIndex = 8;
            this.chkWeek6.Text = "土";
            // 
            // dtpMonth
            // 
            this.dtpMonth.CustomFormat = "yyyy/MM";
            this.dtpMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMonth.Location = new System.Drawing.Point(12, 92);
            this.dtpMonth.Name = "dtpMonth";
            this.dtpMonth.ShowUpDown = true;
            this.dtpMonth.Size = new System.Drawing.Size(110, 23);
            this.dtpMonth.TabIndex = 9;
            this.dtpMonth.ValueChanged += new System.EventHandler(this.dtpMonth_ValueChanged);
            // 
            // dgvDays
            // 
            this.dgvDays.AllowUserToAddRows = false;
            this.dgvDays.Location = new System.Drawing.Point(12, 122);
            this.dgvDays.MultiSelect = false;
            this.dgvDays.Name = "dgvDays";
            this.dgvDays.ReadOnly = true;
            this.dgvDays.RowHeadersVisible = false;
            this.dgvDays.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDays.Size = new System.Drawing.Size(420, 150);
            this.dgvDays.TabIndex = 10;
            // 
            // dtpDay
            // 
            this.dtpDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDay.Location = new System.Drawing.Point(12, 280);
            this.dtpDay.Name = "dtpDay";
            this.dtpDay.Size = new System.Drawing.Size(130, 23);
            this.dtpDay.TabIndex = 11;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] {
            "出勤日",
            "休日"});
            this.cmbType.Location = new System.Drawing.Point(148, 280);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(90, 23);
            this.cmbType.TabIndex = 12;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(244, 278);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 27);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "追加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(342, 278);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(90, 27);
            this.btnDel.TabIndex = 14;
            this.btnDel.Text = "削除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(240, 316);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 30);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "登録";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(340, 316);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(92, 30);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "終了";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormKokyu
            // 
            this.ClientSize = new System.Drawing.Size(444, 358);
            this.Controls.Add(this.utlTarget);
            this.Controls.Add(this.lblWeek);
            this.Controls.Add(this.chkWeek0);
            this.Controls.Add(this.chkWeek1);
            this.Controls.Add(this.chkWeek2);
            this.Controls.Add(this.chkWeek3);
            this.Controls.Add(this.chkWeek4);
            this.Controls.Add(this.chkWeek5);
            this.Controls.Add(this.chkWeek6);
            this.Controls.Add(this.dtpMonth);
            this.Controls.Add(this.dgvDays);
            this.Controls.Add(this.dtpDay);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Name = "FormKokyu";
            this.Text = "公休日設定";
            this.Load += new System.EventHandler(this.FormKokyu_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormKokyu_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
