/*
 * Maintains the holiday and company rest-day calendar through a grid and a single row of inputs.
 * DisplayList merges the five kinds of entry from CNationalHoliday into one table. It turns each
 * row's stored year, month, day, week count and weekday into a kind label and display text, and
 * keeps those raw values in hidden columns. Selecting a row loads its raw values back into the
 * inputs, whose Enabled state follows the kind. Save builds a NationalHolidayInfo from the inputs,
 * refuses a day already registered, adds or updates, then reloads. _changed records any successful
 * write, so closing returns OK.
 */
using System;
using System.Data;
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
        /// <summary>
        /// 登録の種類（指定日、毎年、毎月、第n曜日、毎週）
        /// </summary>
        private static readonly string[] KINDS = { "指定日", "毎年", "毎月", "第n曜日", "毎週" };

        /// <summary>
        /// 曜日（日曜から土曜）
        /// </summary>
        private static readonly string[] WEEKS = { "日", "月", "火", "水", "木", "金", "土" };

        /// <summary>
        /// 一覧に隠して持つ登録値の列
        /// </summary>
        private static readonly string[] RAW_COLUMNS = { "CALENDAR_YEAR", "CALENDAR_MONTH", "CALENDAR_DAY", "WEEK_COUNT", "WEEK" };

        private DataGridView dgvHoliday;
        private ComboBox cmbKind;
        private NumericUpDown numYear;
        private NumericUpDown numMonth;
        private NumericUpDown numDay;
        private NumericUpDown numCount;
        private ComboBox cmbWeek;
        private TextBox txtName;
        private Label lbl;
        private Button btnAdd;
        private Button btnUpd;
        private Button btnDel;
        private Button btnClose;

        /// <summary>
        /// 祝日・休日へのアクセス
        /// </summary>
        private CNationalHoliday _holiday = new CNationalHoliday();

        /// <summary>
        /// 一覧を変更したか
        /// </summary>
        private bool _changed = false;

        /// <summary>
        /// 画面を作成する
        /// </summary>
        public FormCalendar() : base()
        {
            InitializeComponent();
            this.cmbKind.Items.AddRange(KINDS);
            this.cmbWeek.Items.AddRange(WEEKS);
            // numYear accepts only 2000 to 2100, and NumericUpDown throws when Value is outside
            // its range, so this line requires today's year to fall in that range.
            this.numYear.Value = DateTime.Today.Year;
            this.cmbWeek.SelectedIndex = 0;
            // The kind is set last because setting it fires cmbKind_SelectedIndexChanged, which
            // enables the inputs for 指定日.
            this.cmbKind.SelectedIndex = 0;
        }

        /// <summary>
        /// 画面ロード：一覧を表示する
        /// </summary>
        private void FormCalendar_Load(object sender, EventArgs e)
        {
            DisplayList();
        }

        /// <summary>
        /// 種類が変わったら、その種類で使う項目だけを入力できるようにする
        /// </summary>
        private void cmbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Kind 0 enables year, month and day; 1 enables month and day; 2 enables day only; 3
            // enables month, week count and weekday; 4 enables weekday only. Save and
            // dgvHoliday_SelectionChanged read these Enabled flags, so this table decides which
            // values are stored and loaded.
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
            // Rows are taken from every table in the DataSet that the five calls filled.
            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    int y = (int)dr["CALENDAR_YEAR"];
                    int m = (int)dr["CALENDAR_MONTH"];
                    int d = (int)dr["CALENDAR_DAY"];
                    int n = (int)dr["WEEK_COUNT"];
                    int w = (int)dr["WEEK"];
                    int kind;
                    string text;
                    // The tests must run in this order. Save writes -1 into every field for a
                    // weekly entry, and stores both a month and a week count for 第n曜日, so year < 0
                    // and week count > 0 are checked before month. Example: year 0, month 5, day
                    // 0, count 2, weekday 0 gives 第n曜日 with text 5月 第2日曜日. Year 0, month 0, day 15
                    // gives 毎月 with 15日.
                    if (y < 0)
                    {//毎週
                        kind = 4;
                        text = WEEKS[w] + "曜日";
                    }
                    else if (y > 0)
                    {//指定日
                        kind = 0;
                        text = y + "/" + m + "/" + d;
                    }
                    else if (n > 0)
                    {//第n曜日
                        kind = 3;
                        text = m + "月 第" + n + WEEKS[w] + "曜日";
                    }
                    else if (m > 0)
                    {//毎年
                        kind = 1;
                        text = m + "/" + d;
                    }
                    else
                    {//毎月
                        kind = 2;
                        text = d + "日";
                    }
                    list.Rows.Add((int)dr["CALENDAR_ID"], KINDS[kind], text, dr["DATE_NAME"].ToString(), y, m, d, n, w);
                }
            }
            // Columns are generated when the table is bound, so the ID and raw columns can only be
            // hidden after DataSource is set. They stay in the rows for SelectedId and
            // dgvHoliday_SelectionChanged to read.
            dgvHoliday.DataSource = list;
            dgvHoliday.Columns["CALENDAR_ID"].Visible = false;
            foreach (string column in RAW_COLUMNS)
            {
                dgvHoliday.Columns[column].Visible = false;
            }
        }

        /// <summary>
        /// 選択されている行のID（なければ 0）
        /// </summary>
        private int SelectedId()
        {
            if (dgvHoliday.CurrentRow == null)
            {
                return 0;
            }
            // IDs are treated as positive, because Save reads 0 as add and callers treat 0 as no
            // selection.
            return (int)dgvHoliday.CurrentRow.Cells["CALENDAR_ID"].Value;
        }

        /// <summary>
        /// 行を選択したら、その行の登録値を読み込む
        /// </summary>
        private void dgvHoliday_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvHoliday.CurrentRow == null)
            {
                return;
            }
            DataGridViewCellCollection cells = dgvHoliday.CurrentRow.Cells;
            // Setting the kind first runs cmbKind_SelectedIndexChanged at once, so the Enabled
            // checks below already match this row's kind.
            cmbKind.SelectedIndex = Array.IndexOf(KINDS, cells["種類"].Value);
            // 種類で使う項目だけを読み込む（使わない項目は 0 か -1）
            if (numYear.Enabled)
            {
                // Skipping disabled inputs matters because the unused fields hold values below
                // these NumericUpDowns' minimums, and assigning them would throw.
                numYear.Value = (int)cells["CALENDAR_YEAR"].Value;
            }
            if (numMonth.Enabled)
            {
                numMonth.Value = (int)cells["CALENDAR_MONTH"].Value;
            }
            if (numDay.Enabled)
            {
                numDay.Value = (int)cells["CALENDAR_DAY"].Value;
            }
            if (numCount.Enabled)
            {
                numCount.Value = (int)cells["WEEK_COUNT"].Value;
            }
            if (cmbWeek.Enabled)
            {
                cmbWeek.SelectedIndex = (int)cells["WEEK"].Value;
            }
            txtName.Text = cells["名前"].Value.ToString();
        }

        /// <summary>
        /// 追加ボタン
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Save(0);
        }

        /// <summary>
        /// 更新ボタン：選択している行を入力値で更新する
        /// </summary>
        private void btnUpd_Click(object sender, EventArgs e)
        {
            if (SelectedId() > 0)
            {
                Save(SelectedId());
            }
        }

        /// <summary>
        /// 入力値を登録する（calendar_id が 0 なら追加、それ以外は更新）
        /// </summary>
        private void Save(int calendar_id)
        {
            int kind = cmbKind.SelectedIndex;
            NationalHolidayInfo info = new NationalHolidayInfo();
            info.clear();
            info.calendar_id = calendar_id;
            // Weekly entries store -1 in year, month, day and week count, which is how DisplayList
            // recognises them. Other kinds start from 0 and fill only the fields their kind uses.
            // Example: 毎年 with month 5 and day 3 stores year 0, month 5, day 3, count 0 and
            // weekday 0.
            if (kind == 4)
            {//毎週は年月日・第nを使わない
                info.calendar_year = -1;
                info.calendar_month = -1;
                info.calendar_day = -1;
                info.week_count = -1;
            }
            else
            {
                info.calendar_year = 0;
                info.calendar_month = 0;
                info.calendar_day = 0;
                info.week_count = 0;
                if (kind == 0)
                {
                    info.calendar_year = (int)numYear.Value;
                }
                if (numMonth.Enabled)
                {
                    info.calendar_month = (int)numMonth.Value;
                }
                if (numDay.Enabled)
                {
                    info.calendar_day = (int)numDay.Value;
                }
                if (kind == 3)
                {
                    info.week_count = (int)numCount.Value;
                }
            }
            info.week = 0;
            if (kind >= 3)
            {
                info.week = cmbWeek.SelectedIndex;
            }
            info.date_name = txtName.Text;
            // The overlap check runs before any write, so a duplicate day is neither added nor
            // updated, and the list is not reloaded.
            if (_holiday.ChkOverlapDay(info))
            {
                MessageBox.Show(this, "同じ日が既に登録されています。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int ret;
            if (calendar_id == 0)
            {
                ret = _holiday.AddNationalHoliday(info);
            }
            else
            {
                ret = _holiday.UpdNationalHoliday(info);
            }
            // A result of 0 or less counts as failure and leaves _changed and the grid unchanged.
            if (ret <= 0)
            {
                MessageBox.Show(this, "登録に失敗しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _changed = true;
            DisplayList();
        }

        /// <summary>
        /// 削除ボタン：選択している行を削除する
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            int id = SelectedId();
            // Deletes at once without asking. The list is marked changed and reloaded only when
            // the ID is positive and the deletion returns a positive result.
            if (id > 0 && _holiday.DelNationalHoliday(id) > 0)
            {
                _changed = true;
                DisplayList();
            }
        }

        /// <summary>
        /// 終了ボタン：一覧を変更していれば OK を返す
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form. OK tells the caller the calendar was
            // changed; Cancel tells it nothing was.
            if (_changed)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// The ranges bound the inputs: year 2000 to 2100, month 1 to 12, day 1 to 31 for any
        /// month, and week count 1 to 5. The grid is read-only with single full-row selection, so
        /// CurrentRow is the one selected entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvHoliday = new System.Windows.Forms.DataGridView();
            this.cmbKind = new System.Windows.Forms.ComboBox();
            this.numYear = new System.Windows.Forms.NumericUpDown();
            this.numMonth = new System.Windows.Forms.NumericUpDown();
            this.numDay = new System.Windows.Forms.NumericUpDown();
            this.numCount = new System.Windows.Forms.NumericUpDown();
            this.cmbWeek = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lbl = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpd = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoliday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvHoliday
            // 
            this.dgvHoliday.AllowUserToAddRows = false;
            this.dgvHoliday.Location = new System.Drawing.Point(12, 12);
            this.dgvHoliday.MultiSelect = false;
            this.dgvHoliday.Name = "dgvHoliday";
            this.dgvHoliday.ReadOnly = true;
            this.dgvHoliday.RowHeadersVisible = false;
            this.dgvHoliday.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHoliday.Size = new System.Drawing.Size(520, 240);
            this.dgvHoliday.TabIndex = 0;
            this.dgvHoliday.SelectionChanged += new System.EventHandler(this.dgvHoliday_SelectionChanged);
            // 
            // cmbKind
            // 
            this.cmbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKind.Location = new System.Drawing.Point(12, 262);
            this.cmbKind.Name = "cmbKind";
            this.cmbKind.Size = new System.Drawing.Size(90, 23);
            this.cmbKind.TabIndex = 1;
            this.cmbKind.SelectedIndexChanged += new System.EventHandler(this.cmbKind_SelectedIndexChanged);
            // 
            // numYear
            // 
            this.numYear.Location = new System.Drawing.Point(108, 262);
            this.numYear.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numYear.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numYear.Name = "numYear";
            this.numYear.Size = new System.Drawing.Size(64, 23);
            this.numYear.TabIndex = 2;
            this.numYear.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // numMonth
            // 
            this.numMonth.Location = new System.Drawing.Point(176, 262);
            this.numMonth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMonth.Name = "numMonth";
            this.numMonth.Size = new System.Drawing.Size(44, 23);
            this.numMonth.TabIndex = 3;
            this.numMonth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numDay
            // 
            this.numDay.Location = new System.Drawing.Point(224, 262);
            this.numDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.numDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDay.Name = "numDay";
            this.numDay.Size = new System.Drawing.Size(44, 23);
            this.numDay.TabIndex = 4;
            this.numDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numCount
            // 
            this.numCount.Location = new System.Drawing.Point(272, 262);
            this.numCount.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCount.Name = "numCount";
            this.numCount.Size = new System.Drawing.Size(40, 23);
            this.numCount.TabIndex = 5;
            this.numCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbWeek
            // 
            this.cmbWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWeek.Location = new System.Drawing.Point(316, 262);
            this.cmbWeek.Name = "cmbWeek";
            this.cmbWeek.Size = new System.Drawing.Size(44, 23);
            this.cmbWeek.TabIndex = 6;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(364, 262);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(168, 23);
            this.txtName.TabIndex = 7;
            // 
            // lbl
            // 
            this.lbl.Location = new System.Drawing.Point(108, 288);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(424, 18);
            this.lbl.TabIndex = 8;
            this.lbl.Text = "年　　　　月　　日　　 第n　曜日　　名前";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 312);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 30);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "追加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpd
            // 
            this.btnUpd.Location = new System.Drawing.Point(108, 312);
            this.btnUpd.Name = "btnUpd";
            this.btnUpd.Size = new System.Drawing.Size(90, 30);
            this.btnUpd.TabIndex = 10;
            this.btnUpd.Text = "更新";
            this.btnUpd.Click += new System.EventHandler(this.btnUpd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(204, 312);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(90, 30);
            this.btnDel.TabIndex = 11;
            this.btnDel.Text = "削除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(442, 312);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "終了";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormCalendar
            // 
            this.ClientSize = new System.Drawing.Size(544, 354);
            this.Controls.Add(this.dgvHoliday);
            this.Controls.Add(this.cmbKind);
            this.Controls.Add(this.numYear);
            this.Controls.Add(this.numMonth);
            this.Controls.Add(this.numDay);
            this.Controls.Add(this.numCount);
            this.Controls.Add(this.cmbWeek);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUpd);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnClose);
            this.Name = "FormCalendar";
            this.Text = "カレンダー設定";
            this.Load += new System.EventHandler(this.FormCalendar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoliday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
