/*
 * This form is a shift editor. It shows a zoomable, scrollable time chart over a chosen date span
 * of at most one month. It can also bulk-apply work-hour templates, chosen by each day's calendar
 * type, to every target in that span. The rows are either the whole organisation plus one row per
 * group, or the users of one chosen organisation. The two combo handlers build these rows into
 * _aryData and pass them through setVScrollBarWidth to the name and time pictures, while
 * setHScrollBarWidth sizes the chart from the span and zoom. When the inherited commit flag is
 * set, Load opens a transaction on _objShift, which Register commits and End or closing rolls
 * back. The apply step runs on a worker thread and hands control back to the UI through
 * onEndHanei.
 */
namespace jp.dip.pellara.Dakoku.Forms
{
    using jp.dip.pellara.Dakoku.ExControl;
    using jp.dip.pellara.Dakoku.Data;
    using jp.dip.pellara.Dakoku.Com;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class FormShift : SubFormBase
    {
        /// <summary>
        /// Worker thread started by btnUpd_Click for the apply step; OnClosing checks IsAlive on it
        /// and refuses to close while it runs.
        /// </summary>
        private Thread _thHanei;

        /// <summary>
        /// Set to true only while setHScrollBarWidth or setVScrollBarWidth clamps a scroll value in
        /// code, so the ValueChanged handlers can tell that change from one made by the user.
        /// </summary>
        private bool _init;

        // 設定関連
        private CDbConfig _objConf = new CDbConfig();

        // スケジュールデータ取得
        private CSchedule _objSch = new CSchedule();

        // 祝祭日データ取得
        private CWeekHoliday _objHoliday = new CWeekHoliday();

        // シフトデータ保存
        private CShift _objShift = new CShift();

        /// <summary>
        /// One Hashtable per chart row, with keys target_type, target_id and target_name. The
        /// cboTarget and ecboSoshiki handlers rebuild it, and the same instance is handed to
        /// pboxName and pboxTime.
        /// </summary>
        private System.Collections.ArrayList _aryData = new System.Collections.ArrayList();

        private System.ComponentModel.IContainer components;
        private ExShiftHeadPicture pboxHead;
        private TrackBar tbarMagnify;
        private HScrollBar hscShift;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private GroupBox groupTarget;
        private ComboBox cboTarget;
        private ExSoshikiCombo ecboSoshiki;
        private Label lblSpan;
        private Label lblKara;
        private Label lblRound;
        private Label lblDay;
        private Label lblTime;
        private VScrollBar vscShift;
        private Button btnReg;
        private Button btnEnd;
        private jp.dip.pellara.Dakoku.ExControl.ExShiftNamePicture pboxName;
        private jp.dip.pellara.Dakoku.ExControl.ExShiftTimePicture pboxTime;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox lstKinmu;
        private Label lblKinmu;
        private Button btnClr;
        private Button btnUpd;
        private Button btnCnt;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar prgHanei;

        /// <summary>
        /// The screen type is passed to the base form, which holds it.
        /// </summary>
        public FormShift(int screenType)
            : base(screenType)
        {
            this.InitializeComponent();
        }

        private void FormShift_Load(object sender, EventArgs e)
        {
            // _objShift holds one transaction for the whole form session, so Clear and Apply stay
            // pending until Register commits them.
            if (commit)
            {
                this._objShift.BeginTransaction();
            }
            else
            {
                this.btnReg.Text = "OK";
                this.btnEnd.Text = "キャンセル";
            }

            // The zoom is applied first, so the span set below is laid out at the initial track
            // bar position.
            this.pboxHead.setMagnify(this.tbarMagnify.Value);
            this.pboxTime.setMagnify(this.tbarMagnify.Value);

            DateTime dt1 = DateTime.MinValue, dt2 = DateTime.MinValue;
            // Both pickers are limited to the configured span only when GetDakokuDateSpan reports
            // one; otherwise their default limits stay.
            if (this._objConf.GetDakokuDateSpan(ref dt1, ref dt2))
            {
                this.dtpStart.MinDate = dt1;
                this.dtpStart.MaxDate = dt2;
                this.dtpEnd.MinDate = dt1;
                this.dtpEnd.MaxDate = dt2;
            }
            // Today at midnight. Assigning it to dtpStart raises dtpStart_ValueChanged when the
            // value changes, and that handler sets the end picker's limits.
            DateTime n = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            this.dtpStart.Value = n;
            this.dtpEnd.Value = n;

            this.pboxHead.setSpan(this.dtpStart.Value, this.dtpEnd.Value);
            this.pboxTime.setSpan(this.dtpStart.Value, this.dtpEnd.Value);

            this.ecboSoshiki.setSoshiki(true);
            // Setting SelectedIndex raises cboTarget_SelectedIndexChanged, which builds the first
            // set of rows. Index 1 selects the per-user list and index 0 the whole-and-groups
            // list.
            if (this.targetType == DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL)
            {
                this.cboTarget.SelectedIndex = 1;
                this.ecboSoshiki.Enabled = true;
            }
            else
            {
                this.cboTarget.SelectedIndex = 0;
                this.ecboSoshiki.Enabled = false;
            }

            // The list of work kinds is bound only when GetMeisyo returns a positive count;
            // otherwise lstKinmu stays empty.
            CDbConfig obj = new CDbConfig();
            DataSet ds = new DataSet();
            if (obj.GetMeisyo(DakokuCom.MEISYO_KBN.MEISYO_KBN_TAISEI, ref ds) > 0)
            {
                this.lstKinmu.DataSource = ds.Tables["GET_MEISYO"];
                this.lstKinmu.DisplayMember = "MEISYO";
                this.lstKinmu.ValueMember = "MEISYO_ID";
            }
        }

        // イベント格納場所

        private void tbarMagnify_Scroll(object sender, EventArgs e)
        {
            // 表示時間より短い期間は設定不可
            this.dtpEnd.MinDate = this.dtpStart.Value.AddDays(this.pboxHead.getDispDays(this.tbarMagnify.Value)-1);

            // Both pictures take the new zoom before setHScrollBarWidth reads getDispHours from
            // pboxHead to size the horizontal page.
            this.pboxTime.setMagnify(this.tbarMagnify.Value);
            this.pboxHead.setMagnify(this.tbarMagnify.Value);

            // For example, if getDispDays returns 7 for the new zoom and the start is the 1st, the
            // end cannot be set before the 7th. The scroll range is then recalculated for the
            // current span.
            this.setHScrollBarWidth();
        }

        private void hscShift_ValueChanged(object sender, System.EventArgs e)
        {
            // The header and the chart scroll together. _init tells them whether the position came
            // from a clamp in setHScrollBarWidth.
            this.pboxHead.setHScrPos(this.hscShift.Value, this._init);
            this.pboxTime.setHScrPos(this.hscShift.Value, this._init);
        }

        private void vscShift_ValueChanged(object sender, System.EventArgs e)
        {
            // Skips the redraw while a clamp is in progress, because setVScrollBarWidth pushes the
            // clamped position and the new list to both pictures straight after.
            if (this._init)
                return;

            // Only the name column and the chart follow the vertical position; the header row does
            // not scroll vertically.
            this.pboxName.setVScrPos(this.vscShift.Value);
            this.pboxTime.setVScrPos(this.vscShift.Value);
        }

        private void cboTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rows are cleared before the index is checked, so index -1 leaves an empty list
            // without refreshing the pictures.
            this._aryData.Clear();

            ComboBox cbobj = (ComboBox)sender;
            if (cbobj.SelectedIndex == -1)
                return;

            // Index 0 gives one default row with id 0, named 全体, followed by one row per group
            // read from ecboSoshiki's bound DataTable (GROUP_NO, GROUP_NAME).
            if (cbobj.SelectedIndex == 0)
            {
                this.ecboSoshiki.Enabled = false;

                // 全体
                System.Collections.Hashtable tgData1 = new System.Collections.Hashtable();
                tgData1.Add("target_type", DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT);
                tgData1.Add("target_id", 0);
                tgData1.Add("target_name", "全体");
                this._aryData.Add(tgData1);

                // グループ
                foreach (DataRow dr in ((DataTable)this.ecboSoshiki.DataSource).Rows)
                {
                    System.Collections.Hashtable tgData2 = new System.Collections.Hashtable();
                    tgData2.Add("target_type", DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP);
                    tgData2.Add("target_id", (int)dr["GROUP_NO"]);
                    tgData2.Add("target_name", (string)dr["GROUP_NAME"]);
                    this._aryData.Add(tgData2);
                }

                // This pushes the new rows to both pictures and pulls the vertical position back
                // into range.
                this.setVScrollBarWidth();
                return;
            }
            else
                this.ecboSoshiki.Enabled = true;

            // In per-user mode the user list is built for whichever organisation is currently
            // selected.
            this.ecboSoshiki_SelectedIndexChanged(this.ecboSoshiki, null);
        }

        private void ecboSoshiki_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 or 0 returns at once, so changing the organisation in whole mode leaves the
            // group rows alone.
            if (this.cboTarget.SelectedIndex <= 0)
                return;

            this._aryData.Clear();

            // GetUserList fills ds and reports the name of the table it filled through tableName;
            // each row must hold USER_ID and USER_NAME.
            int sosiki_id = (int)((ComboBox)sender).SelectedValue;
            string tableName = "";
            DataSet ds = new DataSet();
            CUserInfo obj = new CUserInfo();
            obj.GetUserList(sosiki_id, ref ds, ref tableName);
            foreach (DataRow dr in ds.Tables[tableName].Rows)
            {
                System.Collections.Hashtable tgData3 = new System.Collections.Hashtable();
                tgData3.Add("target_type", DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL);
                tgData3.Add("target_id", (int)dr["USER_ID"]);
                tgData3.Add("target_name", (string)dr["USER_NAME"]);
                this._aryData.Add(tgData3);
            }

            this.setVScrollBarWidth();
        }

        private void dtpStart_ValueChanged(object sender, System.EventArgs e)
        {
            DateTimePicker dtp = (DateTimePicker)sender;
            // MaxDate is raised first when the new start lies beyond it, so that setting MinDate
            // next never exceeds MaxDate.
            if (dtp.Value > this.dtpEnd.MaxDate)
                this.dtpEnd.MaxDate = dtp.Value;

            // The end picker ends up limited to [start, start + 1 month - 1 day]; for example, a
            // start of 15 January allows ends up to 14 February.
            this.dtpEnd.MinDate = dtp.Value;

            // 月初～月末制約
            this.dtpEnd.MaxDate = dtp.Value.AddMonths(1).AddDays(-1);
            // This raises the end's minimum again to cover the days shown at the current zoom, and
            // refreshes the scroll range.
            this.tbarMagnify_Scroll(this.tbarMagnify, null);
        }

        private void dtpEnd_ValueChanged(object sender, System.EventArgs e)
        {
            // Only the horizontal range depends on the end date; the rows stay the same.
            this.setHScrollBarWidth();
        }

        private void setHScrollBarWidth()
        {
            // The range covers the last day's 24 hours. For example, a start of the 1st and an end
            // of the 3rd give 48 + 23 = 71, so positions 0 to 71 span 72 hours.
            this.hscShift.Maximum = ((int) (this.dtpEnd.Value - this.dtpStart.Value).TotalHours) + 23;
            this.hscShift.LargeChange =this.pboxHead.getDispHours();
            // With LargeChange as the visible hours, the largest value that still fits is Maximum
            // - LargeChange + 1; for example 71 - 24 + 1 = 48. A larger current value is pulled
            // back to that.
            if (this.hscShift.Value + this.hscShift.LargeChange - 1 > this.hscShift.Maximum)
            {
                this._init = true;
                this.hscShift.Value = (this.hscShift.Maximum - this.hscShift.LargeChange) + 1;
                this._init = false;
            }

            this.pboxHead.setSpan(this.dtpStart.Value, this.dtpEnd.Value);
            this.pboxTime.setSpan(this.dtpStart.Value, this.dtpEnd.Value);

            // pboxTime gets the rows again after the span changes, so it redraws them against the
            // new dates.
            this.pboxTime.setAryData(this._aryData);
        }

        private void setVScrollBarWidth()
        {
            if (this._aryData.Count > 0)
            {
                // One scroll step is one row. For example, 20 rows with the designer LargeChange
                // of 13 allow values up to 19 - 13 + 1 = 7, so a value of 15 is clamped to 7.
                this.vscShift.Maximum = this._aryData.Count - 1;
                if (this.vscShift.Value + this.vscShift.LargeChange - 1 > this.vscShift.Maximum)
                {
                    this._init = true;
                    this.vscShift.Value = (this.vscShift.Maximum - this.vscShift.LargeChange) + 1;
                    this._init = false;
                    // The pictures are moved here directly, because vscShift_ValueChanged skipped
                    // them while _init was set.
                    this.pboxName.setVScrPos(this.vscShift.Value);
                    this.pboxTime.setVScrPos(this.vscShift.Value);
                }
            }
            else
                this.vscShift.Maximum = 0;

            this.pboxName.setAryData(this._aryData);
            this.pboxTime.setAryData(this._aryData);
        }

        /// <summary>
        /// 勤務種別リストの項目描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstKinmu_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // The text comes from the bound table and the background from pboxHead.KINMU_COLOR at
            // the same index, so the colour order must follow the list's row order.
            string s = (string)((DataTable)this.lstKinmu.DataSource).Rows[e.Index]["MEISYO"];

            Graphics g = e.Graphics;
            Color color = this.pboxHead.KINMU_COLOR[e.Index];
            Brush txBrush = Brushes.Black;
            // A selected item draws on blue with yellow text and a ● mark. Other items get three
            // spaces instead, so their text lines up.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                color = Color.Blue;
                txBrush = Brushes.Yellow;
                s = "●" + s;
            }
            else
            {
                s = "   " + s;
            }

            Brush foreBrush = new SolidBrush(color);
            g.FillRectangle(foreBrush, e.Bounds);
            // Only the brush created here is disposed; Brushes.Black and Brushes.Yellow are shared
            // system brushes.
            foreBrush.Dispose();

            g.DrawString(s, this.lstKinmu.Font, txBrush, e.Bounds.Left, e.Bounds.Top + 2);
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                g.DrawRectangle(Pens.Black, e.Bounds);
            }
        }

        private void lstKinmu_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataRow dr = ((DataTable)this.lstKinmu.DataSource).Rows[this.lstKinmu.SelectedIndex];
            // The selected row's MEISYO_ID is cast to KINMU_KBN and handed to the time chart.
            this.pboxTime.setKinmuKbn((DakokuCom.KINMU_KBN)(int)dr["MEISYO_ID"]);
        }

        /// <summary>
        /// 指定の区間の設定済みデータを削除する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClr_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this,
                "表示期間内のシフトデータを全て削除しますか？\n" + 
                "(期間外のデータおよび、期間外に跨ぐデータは削除されません)",
                this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            // The delete covers the whole picked span through the same _objShift that Load may
            // have opened a transaction on. A negative return counts as failure.
            int ret = this._objShift.DeleteSpan(this.dtpStart.Value, this.dtpEnd.Value);
            if (ret >= 0)
                MessageBox.Show(this, "削除しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show(this, "失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            // The rows are rebuilt whether the delete worked or not, so both pictures are handed
            // the list again.
            this.cboTarget_SelectedIndexChanged(this.cboTarget, null);
        }

        /// <summary>
        /// 指定の区間に勤務時間設定の内容を反映する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpd_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this,
                "表示期間内において、勤務時間設定の内容を反映しますか？\n" +
                "(現在のデータと時間が重複する場合、現在のデータが優先されます)",
                this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            // The controls are disabled and the bar shown before the thread starts. The handler
            // then returns at once, and the thread restores the UI through onEndHanei.
            this.prgHanei.Visible = true;
            this.setControlEnable(false);

            this._thHanei = new Thread(new ThreadStart(this.onHaneiThread));
            this._thHanei.Start();

            return;
        }

        private void btnCnt_Click(object sender, System.EventArgs e)
        {
        }

        private void btnReg_Click(object sender, System.EventArgs e)
        {
            CLicenseInfo objLic = new CLicenseInfo();
            // A result of zero or less from ChkLicense ends registration after DispHelp shows its
            // help for this screen.
            if (objLic.ChkLicense("OTg5M2JiMDFlNTExMGE3ZjNiNDNmZDc0Y2M1MzA0ZmY") <= 0)
            {
                objLic.DispHelp("OTg5M2JiMDFlNTExMGE3ZjNiNDNmZDc0Y2M1MzA0ZmY", "シフト設定");
                return;
            }

            CDakokuInfo objInfo = new CDakokuInfo();
            // Registration also stops when ChkRegistDate reports the machine date as invalid.
            if (objInfo.ChkRegistDate() == false)
            {
                MessageBox.Show(this, "このマシンの日付が不正です", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (MessageBox.Show(this, "登録しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            if (commit == true)
            {
                // The commit happens only in transaction mode. Without it the form just returns OK
                // to its caller.
                this._objShift.Commit();
            }

            MessageBox.Show(this, "登録しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Setting DialogResult closes a form that was shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void btnEnd_Click(object sender, System.EventArgs e)
        {
            if (commit == true)
            {
                // Pending changes are rolled back before Close, which then runs OnClosing.
                this._objShift.Rollback();
            }

            this.Close();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this._thHanei != null && this._thHanei.IsAlive)
            {
                // Closing is refused while the apply thread is alive; the existing note in
                // onHaneiThread explains how long that lasts.
                e.Cancel = true;
                return;
            }
            // Closed by the window's close box, the changes are rolled back as by the End button.
            if (commit == true)
            {
                this._objShift.Rollback();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// lstKinmu and pboxName are not in this list, so they stay usable while the apply step
        /// runs.
        /// </summary>
        private void setControlEnable(bool en)
        {
            this.btnClr.Enabled = en;
            this.btnCnt.Enabled = en;
            this.btnReg.Enabled = en;
            this.btnEnd.Enabled = en;
            this.btnUpd.Enabled = en;

            this.dtpStart.Enabled = en;
            this.dtpEnd.Enabled = en;
            this.hscShift.Enabled = en;
            this.vscShift.Enabled = en;
            this.tbarMagnify.Enabled = en;
            this.cboTarget.Enabled = en;
            this.ecboSoshiki.Enabled = en;
            this.pboxTime.Enabled = en;
        }

        private void onHaneiThread()
        {
            // The period and the target are read, and the progress bar is set, on the UI thread.
            bool blDefault = false;
            DateTime dtStart = DateTime.MinValue, dtEnd = DateTime.MinValue;
            int sosiki_id = 0;
            // Invoke blocks until the delegate has run on the UI thread, so the locals hold the
            // control values before any data is read.
            this.Invoke(new MethodInvoker(delegate
            {
                this.prgHanei.Minimum = 0;
                this.prgHanei.Step = 1;
                this.prgHanei.Focus();
                blDefault = this.cboTarget.SelectedIndex == 0;
                dtStart = this.dtpStart.Value;
                dtEnd = this.dtpEnd.Value;
                if (!blDefault)
                {
                    sosiki_id = (int)this.ecboSoshiki.SelectedValue;
                }
            }));

            CSchedule sch = new CSchedule();
            System.Collections.Hashtable aryTarget = new System.Collections.Hashtable();
            System.Collections.ArrayList aryShift = new System.Collections.ArrayList();

            DataSet dsHoli = new DataSet();
            DataSet ds = new DataSet();

            // Whole mode applies templates first to the default row and then to every group;
            // per-user mode applies them to the users of the chosen organisation.
            if (blDefault)
            {
                // aryTarget is keyed by the day's DATE_TYPE alone here, and each value is an
                // ArrayList of KinmuDetailInfo.
                this._objSch.GetKinmuForDefault(ref aryTarget);
                // The bar's maximum is reset to each phase's row count, so it restarts for every
                // pass.
                int cnt = this._objHoliday.GetCalendarBySpanForDefault(dtStart, dtEnd, ref dsHoli);
                if (cnt > 0)
                {
                    this.Invoke(new MethodInvoker(delegate { this.prgHanei.Maximum = cnt; this.prgHanei.Value = 0; }));

                    foreach (DataRow dr in dsHoli.Tables[0].Rows)
                    {
                        int dtype = (int)dr["DATE_TYPE"];
                        DateTime hdate = (DateTime)dr["HIZUKE_DATE"];

                        ArrayList detail = null;
                        int searchKey = (int)dtype;
                        if (aryTarget.Contains(searchKey))
                        {
                            detail = (System.Collections.ArrayList)aryTarget[searchKey];
                            this.appendShiftInfoToArray(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0, hdate, detail, ref aryShift);
                        }

                        // カウント更新
                        this.Invoke(new MethodInvoker(this.prgHanei.PerformStep));
                    }
                }


                this._objSch.GetKinmuForGroup(ref aryTarget);
                // The tables are cleared first so that Tables[0] is the group calendar and not the
                // default one.
                dsHoli.Tables.Clear();
                cnt = this._objHoliday.GetCalendarBySpanForGroup(dtStart, dtEnd, ref dsHoli);
                if (cnt > 0)
                {
                    this.Invoke(new MethodInvoker(delegate { this.prgHanei.Maximum = cnt; this.prgHanei.Value = 0; }));

                    // Only a row with the same group and date as the one just before it is
                    // skipped. That skipped row does not step the bar.
                    int prevGr = -1;
                    DateTime prevdt = DateTime.MinValue;
                    foreach (DataRow dr in dsHoli.Tables[0].Rows)
                    {
                        int grno = (int)dr["GROUP_NO"];
                        int dtype = (int)dr["DATE_TYPE"];
                        DateTime hdate = (DateTime)dr["HIZUKE_DATE"];

                        // 既に設定済みの場合は無視
                        if (prevGr == grno && prevdt == hdate)
                            continue;

                        ArrayList detail = null;
                        // For example, group 3 with date type 2 looks up key 3 * 100 + 10 + 2 =
                        // 312.
                        int searchKey = (int)grno * 100 + 10 + (int)dtype;
                        if (aryTarget.Contains(searchKey))
                        {
                            detail = (System.Collections.ArrayList)aryTarget[searchKey];
                            this.appendShiftInfoToArray(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP, grno, hdate, detail, ref aryShift);
                        }

                        prevGr = grno;
                        prevdt = hdate;

                        // カウント更新
                        this.Invoke(new MethodInvoker(this.prgHanei.PerformStep));
                    }
                }
            }
            else
            {
                this._objSch.GetKinmuForUser(ref aryTarget);
                dsHoli.Tables.Clear();
                int cnt = this._objHoliday.GetCalendarBySpanForUser(dtStart, dtEnd,
                    sosiki_id, ref dsHoli);
                if (cnt > 0)
                {
                    this.Invoke(new MethodInvoker(delegate { this.prgHanei.Maximum = cnt; this.prgHanei.Value = 0; }));

                    int prevUser = -1;
                    DateTime prevdt = DateTime.MinValue;
                    foreach (DataRow dr in dsHoli.Tables[0].Rows)
                    {
                        int user = (int)dr["USER_ID"];
                        int dtype = (int)dr["DATE_TYPE"];
                        DateTime hdate = (DateTime)dr["HIZUKE_DATE"];

                        // 既に設定済みの場合は無視
                        if (prevUser == user && prevdt == hdate)
                            continue;

                        ArrayList detail = null;
                        // For example, user 45 with date type 1 looks up key 45 * 100 + 20 + 1 =
                        // 4521.
                        int searchKey = user * 100 + 20 + (int)dtype;
                        if (aryTarget.Contains(searchKey))
                        {
                            detail = (System.Collections.ArrayList)aryTarget[searchKey];
                            this.appendShiftInfoToArray(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, user, hdate, detail, ref aryShift);
                        }

                        prevUser = user;
                        prevdt = hdate;

                        // カウント更新
                        this.Invoke(new MethodInvoker(this.prgHanei.PerformStep));
                    }
                }
            }

            if (aryShift.Count > 0)
            {
                // The bar restarts at zero and counts the built shifts during the insert pass.
                this.Invoke(new MethodInvoker(delegate { this.prgHanei.Maximum = aryShift.Count; this.prgHanei.Value = 0; }));
                foreach (ShiftInfo s in aryShift)
                {
                    // A shift that GetDuplicateShift matches is not added, so existing data wins,
                    // as the confirmation text says.
                    if (this._objShift.GetDuplicateShift(s).Length == 0)
                    {
                        // 重複データが無い場合のみ登録実施
                        this._objShift.AddShift(s);
                    }

                    // カウント更新
                    this.Invoke(new MethodInvoker(this.prgHanei.PerformStep));
                }
            }

            // The controls stay disabled while the message is shown. Invoke blocks until the UI
            // thread has enabled them and reloaded the rows, so the thread counts as alive until
            // then and closing the form stays blocked.
            MessageBox.Show(this, "反映しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.Invoke(new EventEndHanei(onEndHanei));
        }
        /// <summary>
        /// Parameterless signature that lets onEndHanei be passed to Invoke.
        /// </summary>
        private delegate void EventEndHanei();
        private void onEndHanei()
        {
            // The order matters: this step enables every control, including ecboSoshiki. The
            // rebuild below then disables it again when whole mode (index 0) is selected.
            this.setControlEnable(true);
            this.prgHanei.Visible = false;
            // Rebuilding the rows hands them to both pictures again, so the newly added shifts are
            // shown.
            this.cboTarget_SelectedIndexChanged(this.cboTarget, null);
        }

        /// <summary>
        /// Each KinmuDetailInfo becomes one ShiftInfo for the given target and day. Its times are
        /// four-digit HHmm strings added to the date tm, which is taken as midnight.
        /// </summary>
        private void appendShiftInfoToArray(
            DakokuCom.PROFILE_TYPE target_type, int target_id,
            DateTime tm,
            ArrayList aryKinmu, ref ArrayList aryShift)
        {
            foreach (KinmuDetailInfo info in aryKinmu)
            {
                string tmstr;

                tmstr = info.kaishi_time;
                // For example, tm of 1 April and "0930" give 1 April 09:30. An hours value of 24
                // or more moves into the next day, so "2600" gives 2 April 02:00. A string shorter
                // than four characters throws.
                DateTime dt1 = tm.AddHours(int.Parse(tmstr.Substring(0, 2)));
                dt1=dt1.AddMinutes(int.Parse(tmstr.Substring(2, 2)));

                tmstr = info.syuryo_time;
                DateTime dt2 = tm.AddHours(int.Parse(tmstr.Substring(0, 2)));
                // The end is built the same way and is not adjusted if it falls before the start.
                dt2 = dt2.AddMinutes(int.Parse(tmstr.Substring(2, 2)));

                ShiftInfo tgInfo = new ShiftInfo();
                tgInfo.target_type = target_type;
                tgInfo.target_id = target_id;

                tgInfo.dt_kaishi_datetime = dt1;
                tgInfo.dt_syuryo_datetime = dt2;
                tgInfo.kinmu_kbn = (DakokuCom.KINMU_KBN)info.kinmu_kbn;
                tgInfo.round_kbn = (DakokuCom.KYUKEI_ROUND_KBN)info.round_kbn;

                // aryShift is only appended to; the caller's list instance is kept.
                aryShift.Add(tgInfo);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pboxHead = new ExShiftHeadPicture();
            this.tbarMagnify = new System.Windows.Forms.TrackBar();
            this.hscShift = new System.Windows.Forms.HScrollBar();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupTarget = new System.Windows.Forms.GroupBox();
            this.ecboSoshiki = new ExSoshikiCombo();
            this.cboTarget = new System.Windows.Forms.ComboBox();
            this.lblSpan = new System.Windows.Forms.Label();
            this.lblKara = new System.Windows.Forms.Label();
            this.lblRound = new System.Windows.Forms.Label();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.vscShift = new System.Windows.Forms.VScrollBar();
            this.btnReg = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.pboxName = new ExShiftNamePicture();
            this.pboxTime = new ExShiftTimePicture();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lstKinmu = new System.Windows.Forms.ListBox();
            this.lblKinmu = new System.Windows.Forms.Label();
            this.btnClr = new System.Windows.Forms.Button();
            this.btnUpd = new System.Windows.Forms.Button();
            this.btnCnt = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.prgHanei = new System.Windows.Forms.ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pboxHead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarMagnify)).BeginInit();
            this.groupTarget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxTime)).BeginInit();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pboxHead
            // 
            this.pboxHead.BackColor = System.Drawing.Color.White;
            this.pboxHead.Location = new System.Drawing.Point(0, 0);
            this.pboxHead.Name = "pboxHead";
            this.pboxHead.Size = new System.Drawing.Size(642, 26);
            this.pboxHead.TabIndex = 1;
            this.pboxHead.TabStop = false;
            // 
            // tbarMagnify
            // 
            this.tbarMagnify.Location = new System.Drawing.Point(310, 29);
            this.tbarMagnify.Maximum = 7;
            this.tbarMagnify.Minimum = 1;
            this.tbarMagnify.Name = "tbarMagnify";
            this.tbarMagnify.Size = new System.Drawing.Size(218, 45);
            this.tbarMagnify.TabIndex = 5;
            this.tbarMagnify.TabStop = false;
            this.tbarMagnify.Value = 5;
            this.tbarMagnify.Scroll += new System.EventHandler(this.tbarMagnify_Scroll);
            // 
            // hscShift
            // 
            this.hscShift.LargeChange = 9;
            this.hscShift.Location = new System.Drawing.Point(73, 365);
            this.hscShift.Maximum = 23;
            this.hscShift.Name = "hscShift";
            this.hscShift.Size = new System.Drawing.Size(577, 20);
            this.hscShift.TabIndex = 3;
            this.hscShift.ValueChanged += new System.EventHandler(this.hscShift_ValueChanged);
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(310, 6);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(97, 19);
            this.dtpStart.TabIndex = 3;
            this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(431, 6);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(97, 19);
            this.dtpEnd.TabIndex = 4;
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpEnd_ValueChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // groupTarget
            // 
            this.groupTarget.Controls.Add(this.ecboSoshiki);
            this.groupTarget.Controls.Add(this.cboTarget);
            this.groupTarget.Location = new System.Drawing.Point(7, 8);
            this.groupTarget.Margin = new System.Windows.Forms.Padding(2);
            this.groupTarget.Name = "groupTarget";
            this.groupTarget.Padding = new System.Windows.Forms.Padding(2);
            this.groupTarget.Size = new System.Drawing.Size(240, 40);
            this.groupTarget.TabIndex = 0;
            this.groupTarget.TabStop = false;
            this.groupTarget.Text = "設定対象";
            // 
            // ecboSoshiki
            // 
            this.ecboSoshiki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ecboSoshiki.FormattingEnabled = true;
            this.ecboSoshiki.Location = new System.Drawing.Point(130, 16);
            this.ecboSoshiki.Margin = new System.Windows.Forms.Padding(2);
            this.ecboSoshiki.Name = "ecboSoshiki";
            this.ecboSoshiki.Size = new System.Drawing.Size(107, 20);
            this.ecboSoshiki.TabIndex = 2;
            this.ecboSoshiki.SelectedIndexChanged += new System.EventHandler(this.ecboSoshiki_SelectedIndexChanged);
            // 
            // cboTarget
            // 
            this.cboTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTarget.FormattingEnabled = true;
            this.cboTarget.Items.AddRange(new object[] {
            "全体・組織別設定",
            "個人別設定"});
            this.cboTarget.Location = new System.Drawing.Point(4, 16);
            this.cboTarget.Margin = new System.Windows.Forms.Padding(2);
            this.cboTarget.Name = "cboTarget";
            this.cboTarget.Size = new System.Drawing.Size(123, 20);
            this.cboTarget.TabIndex = 1;
            this.cboTarget.SelectedIndexChanged += new System.EventHandler(this.cboTarget_SelectedIndexChanged);
            // 
            // lblSpan
            // 
            this.lblSpan.AutoSize = true;
            this.lblSpan.Location = new System.Drawing.Point(254, 9);
            this.lblSpan.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpan.Name = "lblSpan";
            this.lblSpan.Size = new System.Drawing.Size(53, 12);
            this.lblSpan.TabIndex = 7;
            this.lblSpan.Text = "対象期間";
            // 
            // lblKara
            // 
            this.lblKara.AutoSize = true;
            this.lblKara.Location = new System.Drawing.Point(410, 9);
            this.lblKara.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblKara.Name = "lblKara";
            this.lblKara.Size = new System.Drawing.Size(17, 12);
            this.lblKara.TabIndex = 8;
            this.lblKara.Text = "～";
            // 
            // lblRound
            // 
            this.lblRound.AutoSize = true;
            this.lblRound.Location = new System.Drawing.Point(254, 28);
            this.lblRound.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRound.Name = "lblRound";
            this.lblRound.Size = new System.Drawing.Size(53, 12);
            this.lblRound.TabIndex = 9;
            this.lblRound.Text = "表示間隔";
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Location = new System.Drawing.Point(298, 63);
            this.lblDay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(53, 12);
            this.lblDay.TabIndex = 10;
            this.lblDay.Text = "日付単位";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(489, 63);
            this.lblTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(53, 12);
            this.lblTime.TabIndex = 11;
            this.lblTime.Text = "時間単位";
            // 
            // vscShift
            // 
            this.vscShift.LargeChange = 13;
            this.vscShift.Location = new System.Drawing.Point(651, 105);
            this.vscShift.Name = "vscShift";
            this.vscShift.Size = new System.Drawing.Size(20, 260);
            this.vscShift.TabIndex = 12;
            this.vscShift.ValueChanged += new System.EventHandler(this.vscShift_ValueChanged);
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(656, 387);
            this.btnReg.Margin = new System.Windows.Forms.Padding(1);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(60, 23);
            this.btnReg.TabIndex = 11;
            this.btnReg.Text = "登録";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(718, 387);
            this.btnEnd.Margin = new System.Windows.Forms.Padding(1);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(60, 23);
            this.btnEnd.TabIndex = 12;
            this.btnEnd.Text = "終了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // pboxName
            // 
            this.pboxName.BackColor = System.Drawing.Color.White;
            this.pboxName.Location = new System.Drawing.Point(0, 26);
            this.pboxName.Margin = new System.Windows.Forms.Padding(2);
            this.pboxName.Name = "pboxName";
            this.pboxName.Size = new System.Drawing.Size(65, 260);
            this.pboxName.TabIndex = 26;
            this.pboxName.TabStop = false;
            // 
            // pboxTime
            // 
            this.pboxTime.BackColor = System.Drawing.Color.White;
            this.pboxTime.Location = new System.Drawing.Point(65, 26);
            this.pboxTime.Margin = new System.Windows.Forms.Padding(2);
            this.pboxTime.Name = "pboxTime";
            this.pboxTime.Size = new System.Drawing.Size(577, 260);
            this.pboxTime.TabIndex = 27;
            this.pboxTime.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pboxHead);
            this.panel1.Controls.Add(this.pboxTime);
            this.panel1.Controls.Add(this.pboxName);
            this.panel1.Location = new System.Drawing.Point(7, 78);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(644, 288);
            this.panel1.TabIndex = 28;
            // 
            // lstKinmu
            // 
            this.lstKinmu.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstKinmu.FormattingEnabled = true;
            this.lstKinmu.ItemHeight = 15;
            this.lstKinmu.Location = new System.Drawing.Point(674, 94);
            this.lstKinmu.Name = "lstKinmu";
            this.lstKinmu.Size = new System.Drawing.Size(104, 115);
            this.lstKinmu.TabIndex = 7;
            this.lstKinmu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstKinmu_DrawItem);
            this.lstKinmu.SelectedIndexChanged += new System.EventHandler(this.lstKinmu_SelectedIndexChanged);
            // 
            // lblKinmu
            // 
            this.lblKinmu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblKinmu.Location = new System.Drawing.Point(674, 78);
            this.lblKinmu.Name = "lblKinmu";
            this.lblKinmu.Size = new System.Drawing.Size(104, 15);
            this.lblKinmu.TabIndex = 31;
            this.lblKinmu.Text = "勤務種別";
            this.lblKinmu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClr
            // 
            this.btnClr.Location = new System.Drawing.Point(674, 215);
            this.btnClr.Name = "btnClr";
            this.btnClr.Size = new System.Drawing.Size(104, 23);
            this.btnClr.TabIndex = 8;
            this.btnClr.Text = "表示範囲のクリア";
            this.btnClr.UseVisualStyleBackColor = true;
            this.btnClr.Click += new System.EventHandler(this.btnClr_Click);
            // 
            // btnUpd
            // 
            this.btnUpd.Location = new System.Drawing.Point(675, 245);
            this.btnUpd.Name = "btnUpd";
            this.btnUpd.Size = new System.Drawing.Size(103, 23);
            this.btnUpd.TabIndex = 9;
            this.btnUpd.Text = "勤務時間の反映";
            this.btnUpd.UseVisualStyleBackColor = true;
            this.btnUpd.Click += new System.EventHandler(this.btnUpd_Click);
            // 
            // btnCnt
            // 
            this.btnCnt.Location = new System.Drawing.Point(674, 274);
            this.btnCnt.Name = "btnCnt";
            this.btnCnt.Size = new System.Drawing.Size(104, 23);
            this.btnCnt.TabIndex = 10;
            this.btnCnt.Text = "時間帯集計";
            this.btnCnt.UseVisualStyleBackColor = true;
            this.btnCnt.Visible = false;
            this.btnCnt.Click += new System.EventHandler(this.btnCnt_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgHanei});
            this.statusStrip1.Location = new System.Drawing.Point(0, 415);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(790, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 37;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // prgHanei
            // 
            this.prgHanei.Name = "prgHanei";
            this.prgHanei.Size = new System.Drawing.Size(784, 16);
            this.prgHanei.Visible = false;
            // 
            // FormShift
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 437);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnCnt);
            this.Controls.Add(this.btnUpd);
            this.Controls.Add(this.btnClr);
            this.Controls.Add(this.lblKinmu);
            this.Controls.Add(this.lstKinmu);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnReg);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.vscShift);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.lblRound);
            this.Controls.Add(this.lblKara);
            this.Controls.Add(this.lblSpan);
            this.Controls.Add(this.groupTarget);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.hscShift);
            this.Controls.Add(this.tbarMagnify);
            this.Name = "FormShift";
            this.Text = "シフト設定";
            this.Load += new System.EventHandler(this.FormShift_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pboxHead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarMagnify)).EndInit();
            this.groupTarget.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxTime)).EndInit();
            this.panel1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
