using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// カレンダー設定画面（祝日・会社の休日）
    /// 指定日、毎年の月日、毎月の日、第n曜日、毎週の曜日で登録する。
    /// </summary>
    public class FormCalendar : SubFormBase
    {
        private static readonly string[] KINDS = { "指定日", "毎年", "毎月", "第n曜日", "毎週" };
        private static readonly string[] WEEKS = { "日", "月", "火", "水", "木", "金", "土" };
        /// <summary>
        /// 一覧に隠して持つ登録値の列
        /// </summary>
        private static readonly string[] RAW_COLUMNS = { "CALENDAR_YEAR", "CALENDAR_MONTH", "CALENDAR_DAY", "WEEK_COUNT", "WEEK" };

        private CNationalHoliday _holiday = new CNationalHoliday();
        private DataGridView dgvHoliday;
        private ComboBox cmbKind;
        private NumericUpDown numYear, numMonth, numDay, numCount;
        private ComboBox cmbWeek;
        private TextBox txtName;
        private bool _changed = false;

        public FormCalendar() : base()
        {
            this.dgvHoliday = new DataGridView()
            {
                Name = "dgvHoliday", Location = new Point(12, 12), Size = new Size(520, 240), ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            };
            this.cmbKind = new ComboBox() { Name = "cmbKind", Location = new Point(12, 262), Size = new Size(90, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            this.cmbKind.Items.AddRange(KINDS);
            this.numYear = new NumericUpDown() { Name = "numYear", Location = new Point(108, 262), Size = new Size(64, 23), Minimum = 2000, Maximum = 2100, Value = DateTime.Today.Year };
            this.numMonth = new NumericUpDown() { Name = "numMonth", Location = new Point(176, 262), Size = new Size(44, 23), Minimum = 1, Maximum = 12 };
            this.numDay = new NumericUpDown() { Name = "numDay", Location = new Point(224, 262), Size = new Size(44, 23), Minimum = 1, Maximum = 31 };
            this.numCount = new NumericUpDown() { Name = "numCount", Location = new Point(272, 262), Size = new Size(40, 23), Minimum = 1, Maximum = 5 };
            this.cmbWeek = new ComboBox() { Name = "cmbWeek", Location = new Point(316, 262), Size = new Size(44, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            this.cmbWeek.Items.AddRange(WEEKS);
            this.cmbWeek.SelectedIndex = 0;
            this.txtName = new TextBox() { Name = "txtName", Location = new Point(364, 262), Size = new Size(168, 23) };
            Label lbl = new Label() { Name = "lbl", Location = new Point(108, 288), Size = new Size(424, 18), Text = "年　　　　月　　日　　 第n　曜日　　名前" };
            Button btnAdd = new Button() { Name = "btnAdd", Text = "追加", Location = new Point(12, 312), Size = new Size(90, 30) };
            Button btnUpd = new Button() { Name = "btnUpd", Text = "更新", Location = new Point(108, 312), Size = new Size(90, 30) };
            Button btnDel = new Button() { Name = "btnDel", Text = "削除", Location = new Point(204, 312), Size = new Size(90, 30) };
            Button btnClose = new Button() { Name = "btnClose", Text = "終了", Location = new Point(442, 312), Size = new Size(90, 30) };
            btnAdd.Click += delegate { Save(0); };
            btnUpd.Click += delegate { if (SelectedId() > 0) Save(SelectedId()); };
            btnDel.Click += new EventHandler(this.btnDel_Click);
            btnClose.Click += delegate { this.DialogResult = _changed ? DialogResult.OK : DialogResult.Cancel; };
            this.cmbKind.SelectedIndexChanged += delegate { EnableInputs(); };
            this.dgvHoliday.SelectionChanged += new EventHandler(this.dgvHoliday_SelectionChanged);
            this.Controls.AddRange(new Control[] { dgvHoliday, cmbKind, numYear, numMonth, numDay, numCount, cmbWeek, txtName, lbl, btnAdd, btnUpd, btnDel, btnClose });
            this.ClientSize = new Size(544, 354);
            this.Text = "カレンダー設定";
            this.cmbKind.SelectedIndex = 0;
            this.Load += delegate { DisplayList(); };
        }

        private void EnableInputs()
        {
            int kind = cmbKind.SelectedIndex;
            numYear.Enabled = kind == 0;
            numMonth.Enabled = kind == 0 || kind == 1 || kind == 3;
            numDay.Enabled = kind <= 2;
            numCount.Enabled = kind == 3;
            cmbWeek.Enabled = kind >= 3;
        }

        /// <summary>
        /// 登録されている全ての祝日・休日を一覧にする
        /// </summary>
        private void DisplayList()
        {
            DataTable list = new DataTable();
            list.Columns.Add("CALENDAR_ID", typeof(int));
            list.Columns.Add("種類", typeof(string));
            list.Columns.Add("日付", typeof(string));
            list.Columns.Add("名前", typeof(string));
            foreach (string column in RAW_COLUMNS)
            {
                list.Columns.Add(column, typeof(int));
            }
            DataSet ds = new DataSet();
            _holiday.GetNationalHolidayYmdList(ref ds);
            _holiday.GetNationalHolidayMdList(ref ds);
            _holiday.GetNationalHolidayDList(ref ds);
            _holiday.GetNationalHolidayMcwList(ref ds);
            _holiday.GetWeekHolidayEveryWeek(ref ds);
            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    int y = (int)dr["CALENDAR_YEAR"], m = (int)dr["CALENDAR_MONTH"], d = (int)dr["CALENDAR_DAY"];
                    int n = (int)dr["WEEK_COUNT"], w = (int)dr["WEEK"];
                    int kind = y < 0 ? 4 : y > 0 ? 0 : n > 0 ? 3 : m > 0 ? 1 : 2;
                    string text = kind == 0 ? y + "/" + m + "/" + d : kind == 1 ? m + "/" + d : kind == 2 ? d + "日"
                                : kind == 3 ? m + "月 第" + n + WEEKS[w] + "曜日" : WEEKS[w] + "曜日";
                    list.Rows.Add((int)dr["CALENDAR_ID"], KINDS[kind], text, dr["DATE_NAME"].ToString(), y, m, d, n, w);
                }
            }
            dgvHoliday.DataSource = list;
            dgvHoliday.Columns["CALENDAR_ID"].Visible = false;
            foreach (string column in RAW_COLUMNS)
            {
                dgvHoliday.Columns[column].Visible = false;
            }
        }

        private int SelectedId()
        {
            return dgvHoliday.CurrentRow == null ? 0 : (int)dgvHoliday.CurrentRow.Cells["CALENDAR_ID"].Value;
        }

        private void dgvHoliday_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvHoliday.CurrentRow == null)
            {
                return;
            }
            DataGridViewCellCollection cells = dgvHoliday.CurrentRow.Cells;
            cmbKind.SelectedIndex = Array.IndexOf(KINDS, cells["種類"].Value);
            // 種類で使う項目だけを読み込む（使わない項目は 0 か -1）
            if (numYear.Enabled) numYear.Value = (int)cells["CALENDAR_YEAR"].Value;
            if (numMonth.Enabled) numMonth.Value = (int)cells["CALENDAR_MONTH"].Value;
            if (numDay.Enabled) numDay.Value = (int)cells["CALENDAR_DAY"].Value;
            if (numCount.Enabled) numCount.Value = (int)cells["WEEK_COUNT"].Value;
            if (cmbWeek.Enabled) cmbWeek.SelectedIndex = (int)cells["WEEK"].Value;
            txtName.Text = dgvHoliday.CurrentRow.Cells["名前"].Value.ToString();
        }

        private void Save(int calendar_id)
        {
            int kind = cmbKind.SelectedIndex;
            NationalHolidayInfo info = new NationalHolidayInfo();
            info.clear();
            info.calendar_id = calendar_id;
            info.calendar_year = kind == 4 ? -1 : kind == 0 ? (int)numYear.Value : 0;
            info.calendar_month = kind == 4 ? -1 : numMonth.Enabled ? (int)numMonth.Value : 0;
            info.calendar_day = kind == 4 ? -1 : numDay.Enabled ? (int)numDay.Value : 0;
            info.week_count = kind == 4 ? -1 : kind == 3 ? (int)numCount.Value : 0;
            info.week = kind >= 3 ? cmbWeek.SelectedIndex : 0;
            info.date_name = txtName.Text;
            if (_holiday.ChkOverlapDay(info))
            {
                MessageBox.Show(this, "同じ日が既に登録されています。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int ret = calendar_id == 0 ? _holiday.AddNationalHoliday(info) : _holiday.UpdNationalHoliday(info);
            if (ret <= 0)
            {
                MessageBox.Show(this, "登録に失敗しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _changed = true;
            DisplayList();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int id = SelectedId();
            if (id > 0 && _holiday.DelNationalHoliday(id) > 0)
            {
                _changed = true;
                DisplayList();
            }
        }
    }
}
