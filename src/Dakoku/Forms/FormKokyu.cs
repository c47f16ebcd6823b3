using System;
using System.Data;
using System.Drawing;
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
        private static readonly string[] WEEKS = { "日", "月", "火", "水", "木", "金", "土" };

        private CWeekHoliday _week = new CWeekHoliday();
        private int _baseId = 0;
        private bool _saved = false;
        private UTargetLabel utlTarget;
        private CheckBox[] chkWeek = new CheckBox[7];
        private DateTimePicker dtpMonth;
        private DataGridView dgvDays;
        private DateTimePicker dtpDay;
        private ComboBox cmbType;
        private Button btnOK;
        private Button btnClose;

        public FormKokyu(int screenType) : base(screenType)
        {
            this.utlTarget = new UTargetLabel() { Name = "utlTarget", Location = new Point(12, 12), Size = new Size(420, 40), Font = new Font("MS UI Gothic", 14.25F) };
            Label lblWeek = new Label() { Name = "lblWeek", Location = new Point(12, 62), Size = new Size(110, 20), Text = "毎週の公休日" };
            this.Controls.AddRange(new Control[] { utlTarget, lblWeek });
            for (int i = 0; i < 7; i++)
            {
                chkWeek[i] = new CheckBox() { Name = "chkWeek" + i, Location = new Point(124 + i * 44, 60), Size = new Size(44, 22), Text = WEEKS[i] };
                this.Controls.Add(chkWeek[i]);
            }
            this.dtpMonth = new DateTimePicker() { Name = "dtpMonth", Location = new Point(12, 92), Size = new Size(110, 23), Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM", ShowUpDown = true };
            this.dgvDays = new DataGridView()
            {
                Name = "dgvDays", Location = new Point(12, 122), Size = new Size(420, 150), ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            };
            this.dtpDay = new DateTimePicker() { Name = "dtpDay", Location = new Point(12, 280), Size = new Size(130, 23), Format = DateTimePickerFormat.Short };
            this.cmbType = new ComboBox() { Name = "cmbType", Location = new Point(148, 280), Size = new Size(90, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            this.cmbType.Items.AddRange(new object[] { "出勤日", "休日" });
            this.cmbType.SelectedIndex = 1;
            Button btnAdd = new Button() { Name = "btnAdd", Text = "追加", Location = new Point(244, 278), Size = new Size(90, 27) };
            Button btnDel = new Button() { Name = "btnDel", Text = "削除", Location = new Point(342, 278), Size = new Size(90, 27) };
            Button btnOK = new Button() { Name = "btnOK", Text = "登録", Location = new Point(240, 316), Size = new Size(92, 30) };
            Button btnClose = new Button() { Name = "btnClose", Text = "終了", Location = new Point(340, 316), Size = new Size(92, 30) };
            this.dtpMonth.ValueChanged += delegate { DisplayDays(); };
            btnAdd.Click += new EventHandler(this.btnAdd_Click);
            btnDel.Click += new EventHandler(this.btnDel_Click);
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnClose.Click += delegate { Close(); };
            this.Controls.AddRange(new Control[] { dtpMonth, dgvDays, dtpDay, cmbType, btnAdd, btnDel, btnOK, btnClose });
            this.ClientSize = new Size(444, 358);
            this.Text = "公休日設定";
            this.Load += new EventHandler(this.FormKokyu_Load);
            this.FormClosed += new FormClosedEventHandler(this.FormKokyu_FormClosed);
            this.btnOK = btnOK;
            this.btnClose = btnClose;
        }

        private void FormKokyu_Load(object sender, EventArgs e)
        {
            if (commit)
            {
                _week.BeginTransaction();
            }
            else
            {
                btnOK.Text = "OK";
                btnClose.Text = "キャンセル";
            }
            utlTarget.setTargetAndId(targetType, targetName);
            _baseId = _week.GetKokyuID(targetType, targetId);
            foreach (DataRow dr in WeekRows())
            {
                chkWeek[(int)dr["WEEK"]].Checked = (int)dr["DATE_TYPE"] != 0;
            }
            DisplayDays();
        }

        private DataRowCollection WeekRows()
        {
            WeekHolidayInfo info = new WeekHolidayInfo();
            info.clear();
            info.kokyu_base_id = _baseId;
            DataSet ds = new DataSet();
            _week.GetWeekHolidayWList(info, ref ds);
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
                    list.Rows.Add((int)dr["CALENDAR_ID"], string.Format("{0}/{1:00}/{2:00}", dr["CALENDAR_YEAR"], dr["CALENDAR_MONTH"], dr["CALENDAR_DAY"]), cmbType.Items[type]);
                }
            }
            list.DefaultView.Sort = "日付";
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
            return _baseId > 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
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
            info.week_count = (d.Day - 1) / 7 + 1;
            info.date_type = cmbType.SelectedIndex;
            info.kokyu_base_id = _baseId;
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
            dtpMonth.Value = d;
            DisplayDays();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvDays.CurrentRow != null)
            {
                _week.DelWeekHoliday((int)dgvDays.CurrentRow.Cells["CALENDAR_ID"].Value);
                DisplayDays();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sMsg = commit ? "登録" : "反映";
            bool bRet = true;
            bool anyWeek = Array.Exists(chkWeek, c => c.Checked);
            if (anyWeek || _baseId != 0)
            {
                bRet = EnsureBase();
                DataRowCollection rows = bRet ? WeekRows() : null;
                for (int w = 0; bRet && w < 7; w++)
                {
                    int id = 0;
                    foreach (DataRow dr in rows)
                    {
                        if ((int)dr["WEEK"] == w)
                        {
                            id = (int)dr["CALENDAR_ID"];
                        }
                    }
                    if (chkWeek[w].Checked && id == 0)
                    {
                        WeekHolidayInfo info = new WeekHolidayInfo();
                        info.clear();
                        info.calendar_year = info.calendar_month = info.calendar_day = info.week_count = -1;
                        info.week = w;
                        info.date_type = 1;
                        info.date_name = WEEKS[w] + "曜日";
                        info.kokyu_base_id = _baseId;
                        bRet = _week.AddWeekHoliday(info) > 0;
                    }
                    else if (!chkWeek[w].Checked && id != 0)
                    {
                        bRet = _week.DelWeekHoliday(id) >= 0;
                    }
                }
            }
            _saved = true;
            if (bRet)
            {
                if (commit)
                    _week.Commit();
                MessageBox.Show(this, sMsg + "しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                if (commit)
                    _week.Rollback();
                MessageBox.Show(this, sMsg + "中に問題が発生したため操作を終了します。\r\nお手数ですが再度登録をお願い致します。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
        }

        private void FormKokyu_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (commit && !_saved)
            {
                _week.Rollback();
            }
        }
    }
}
