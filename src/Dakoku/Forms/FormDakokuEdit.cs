/*
 * Shows one user's clock-in and clock-out stamps as paired rows in a grid and, unless the form is
 * opened in view-only mode, lets the user retime, delete or swap them. Load opens a transaction on
 * a single CDakokuInfo kept for the whole form. Every edit handler writes through that object and
 * then calls DisplayList, which re-reads the stamps and rebuilds the grid's DataTable from
 * scratch. Nothing is kept unless Save commits. Closing the form always calls Rollback.
 * _BeforeTime carries a cell's old value from CellBeginEdit to CellValueChanged, so those two
 * handlers must run in that order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 打刻修正画面の処理を集約する。
    /// </summary>
    public partial class FormDakokuEdit : SubFormBase
    {
        /// <summary>
        /// 打刻情報へのアクセスを提供するクラスの変数。
        /// </summary>
        private CDakokuInfo _ObjDakokuInfo;

        /// <summary>
        /// 修正前打刻時間
        /// </summary>
        private DateTime _BeforeTime;

        /// <summary>
        /// 画面を初期化する。
        /// </summary>
        /// <param name="screenType"></param>
        public FormDakokuEdit(int screenType) : base(screenType)
        {
            InitializeComponent();
            // View-only mode hides the four 30-pixel button columns, two on each side. That is 120
            // pixels, so the grid, the placeholder scroll bar, the End button and the form all
            // shift or shrink by 120. Each header label, one per side, shrinks by 60.
            if (DakokuCom.chkType(this._ScreenType, (int)DakokuCom.ScreenType.打刻修正参照画面))
            {
                this.Text = "打刻時間の表示";
                this.dgvDakokuList.Columns["btnShuryo"].Visible = false;
                this.dgvDakokuList.Columns["btnKaishiDel"].Visible = false;
                this.dgvDakokuList.Columns["btnKaishi"].Visible = false;
                this.dgvDakokuList.Columns["btnShuryoDel"].Visible = false;

                this.dgvDakokuList.Columns["STRAT_DATE"].ReadOnly = true;
                this.dgvDakokuList.Columns["END_DATE"].ReadOnly = true;

                this.dgvDakokuList.Columns["STRAT_TIME"].ReadOnly = true;
                this.dgvDakokuList.Columns["END_TIME"].ReadOnly = true;

                // The two labels sit over the grid's column headers. The end label is moved to
                // start where the narrowed start label now ends.
                this.lblTimeS.Width = this.lblTimeS.Width - 60;
                this.lblTimeE.Width = this.lblTimeE.Width - 60;
                this.lblTimeE.Location = new Point(this.lblTimeS.Location.X + this.lblTimeS.Width, this.lblTimeE.Location.Y);
                this.vScrollBar.Location = new Point(this.vScrollBar.Location.X - 120, this.vScrollBar.Location.Y);
                this.dgvDakokuList.Size = new Size(this.dgvDakokuList.Size.Width - 120, this.dgvDakokuList.Size.Height);

                this.btnShudouDakoku.Visible = false;
                this.btnSave.Visible = false;

                this.btnEnd.Location = new Point(this.btnEnd.Location.X - 120, this.btnEnd.Location.Y);
                this.Size = new Size(this.Size.Width - 120, this.Size.Height);
                // Only the view-only form gets a taskbar entry and the extra system menu.
                ShowInTaskbar = true;
                AddSystemMenu();
            }
            else if (DakokuCom.chkType(this._ScreenType, (int)DakokuCom.ScreenType.打刻修正管理画面))
            {
                this.Text = "打刻時間の編集";
            }
        }

        /// <summary>
        /// 起動時の処理を行う。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormDakokuEdit_Load(object sender, EventArgs e)
        {
            // This instance and its open transaction are reused by every handler until FormClosed
            // rolls it back.
            this._ObjDakokuInfo = new CDakokuInfo();

            this._ObjDakokuInfo.BeginTransaction();

            DisplayList();

        }

        /// <summary>
        /// 打刻実績問い合わせ
        /// </summary>
        private void DisplayList()
        {
            // The column names match the DataPropertyName values set on the grid columns, so
            // binding fills each column by name.
            DataTable a_objDatatable = new DataTable();
            a_objDatatable.Columns.Add("STRAT_DATE", System.Type.GetType("System.DateTime"));
            a_objDatatable.Columns.Add("STRAT_TIME", System.Type.GetType("System.DateTime"));
            a_objDatatable.Columns.Add("STRAT_BTN1", System.Type.GetType("System.String"));
            a_objDatatable.Columns.Add("STRAT_BTN2", System.Type.GetType("System.String"));
            a_objDatatable.Columns.Add("END_DATE", System.Type.GetType("System.DateTime"));
            a_objDatatable.Columns.Add("END_TIME", System.Type.GetType("System.DateTime"));
            a_objDatatable.Columns.Add("END_BTN1", System.Type.GetType("System.String"));
            a_objDatatable.Columns.Add("END_BTN2", System.Type.GetType("System.String"));
            a_objDatatable.Columns.Add("UPD_FG_S", System.Type.GetType("System.Boolean"));
            a_objDatatable.Columns.Add("UPD_FG_E", System.Type.GetType("System.Boolean"));

            DataSet ds = new DataSet();
            // When GetDakokuList returns 0 or less, the grid is still bound, but to this empty
            // table.
            if (this._ObjDakokuInfo.GetDakokuList(this.userId, ref ds) > 0)
            {
                int iStatus = 0;
                //最初のデフォルトデータを作る
                DataRow dr = a_objDatatable.NewRow();
                this.setDefaultRowData(ref dr);
                foreach (DataRow drOrg in ds.Tables["GET_DAKOKU_LIST"].Rows)
                {
                    // Rows are grouped into pairs by DIV_WORK: 1 is a start stamp and 2 is an end
                    // stamp. A second start arriving right after a start closes the open row with
                    // its end left blank. Example: the sequence 1,2,1,1,2,2 gives the rows
                    // (S1,E1), (S2,–), (S3,E2) and (–,E3).
                    if (iStatus == 1 && (int)drOrg["DIV_WORK"] == 1)
                    {
                        a_objDatatable.Rows.Add(dr);
                        dr = a_objDatatable.NewRow();
                        this.setDefaultRowData(ref dr);
                    }
                    // DAKOKU_DATE and DAKOKU_TIME are joined into one 14-digit string and parsed
                    // as a whole. Because of this, the date column and the time column hold the
                    // same full DateTime and differ only in their display format.
                    DateTime dtTime = DateTime.ParseExact(drOrg["DAKOKU_DATE"].ToString() + drOrg["DAKOKU_TIME"].ToString(), "yyyyMMddHHmmss", null);
                    if ((int)drOrg["DIV_WORK"] == 1)
                    {
                        dr["STRAT_DATE"] = dtTime;
                        dr["STRAT_TIME"] = dtTime;
                        dr["UPD_FG_S"] = drOrg["UPD_FG"];
                    }
                    else if ((int)drOrg["DIV_WORK"] == 2)
                    {
                        // An end stamp always closes the current row, even when that row has no
                        // start stamp.
                        dr["END_DATE"] = dtTime;
                        dr["END_TIME"] = dtTime;
                        dr["UPD_FG_E"] = drOrg["UPD_FG"];
                        a_objDatatable.Rows.Add(dr);
                        dr = a_objDatatable.NewRow();
                        this.setDefaultRowData(ref dr);
                    }
                    iStatus = (int)drOrg["DIV_WORK"];
                }

                //最後のデフォルトデータを入れる
                if (iStatus == 1)
                {
                    // A start stamp left open at the end of the list is kept as a row whose end
                    // cells are empty.
                    a_objDatatable.Rows.Add(dr);
                }
            }
            this.dgvDakokuList.DataSource = a_objDatatable;

            // The scroll bar is a disabled placeholder that fills the gap where the grid's own
            // scroll bar would sit. The header is 30 pixels high and each row is 30 pixels.
            // Fifteen rows need 480 pixels and fit in the grid's 505. Sixteen rows need 510, so
            // the real scroll bar appears and the placeholder is hidden.
            if (this.dgvDakokuList.RowCount >= 16)
            {
                this.vScrollBar.Visible = false;
            }
            else
            {
                this.vScrollBar.Visible = true;
            }
        }

        /// <summary>
        /// デフォルト行を作成する
        /// </summary>
        private void setDefaultRowData(ref DataRow dtRow)
        {
            // Empty cells are DBNull. The click and edit handlers test for DBNull to tell whether
            // a stamp exists. The button captions come from these values through DataPropertyName.
            dtRow["STRAT_DATE"] = DBNull.Value;
            dtRow["STRAT_TIME"] = DBNull.Value;
            dtRow["STRAT_BTN1"] = "終";
            dtRow["STRAT_BTN2"] = "×";

            dtRow["END_DATE"] = DBNull.Value;
            dtRow["END_TIME"] = DBNull.Value;
            dtRow["END_BTN1"] = "開";
            dtRow["END_BTN2"] = "×";

            dtRow["UPD_FG_S"] = false;
            dtRow["UPD_FG_E"] = false;
        }

        /// <summary>
        /// セルがクリックされたときに呼ばれる関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDakokuList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            CDakokuInfo objCheckDakoku = new CDakokuInfo();

            // The start-side buttons act only when the row has a start stamp. The end-side buttons
            // act only when it has an end stamp.
            DataGridView Target = (DataGridView)sender;
            bool blRefresh = false;
            if (Target.Columns[e.ColumnIndex].Name == "btnShuryo" || Target.Columns[e.ColumnIndex].Name == "btnKaishiDel")
            {
                if (Target.Rows[e.RowIndex].Cells["STRAT_DATE"].Value != DBNull.Value
                       && Target.Rows[e.RowIndex].Cells["STRAT_TIME"].Value != DBNull.Value)
                {
                    if (Target.Columns[e.ColumnIndex].Name == "btnShuryo")
                    {
                        // "終" turns this start stamp into an end stamp. It is offered only when
                        // the row above has no end stamp, so the converted stamp can become that
                        // row's end. Row 0 is excluded.
                        if (e.RowIndex != 0 && Target.Rows[e.RowIndex - 1].Cells["END_TIME"].Value == DBNull.Value)
                        {

                            this.changeWorkDiv(e.RowIndex, "STRAT_TIME");
                            blRefresh = true;
                        }
                    }
                    else if (Target.Columns[e.ColumnIndex].Name == "btnKaishiDel")
                    {
                        // Deletes the start stamp, found by its type (1) and its full timestamp.
                        this._ObjDakokuInfo.DelDakokuTime(this.userId, 1, (DateTime)Target.Rows[e.RowIndex].Cells["STRAT_TIME"].Value);
                        blRefresh = true;
                    }
                }
            }
            else if (Target.Columns[e.ColumnIndex].Name == "btnKaishi" || Target.Columns[e.ColumnIndex].Name == "btnShuryoDel")
            {
                if (Target.Rows[e.RowIndex].Cells["END_DATE"].Value != DBNull.Value
                    && Target.Rows[e.RowIndex].Cells["END_TIME"].Value != DBNull.Value)
                {
                    if (Target.Columns[e.ColumnIndex].Name == "btnKaishi")
                    {
                        // "開" turns this end stamp into a start stamp. This is allowed only when
                        // the row has no start stamp and is not row 0.
                        if (e.RowIndex != 0 && Target.Rows[e.RowIndex].Cells["STRAT_TIME"].Value == DBNull.Value)
                        {
                            this.changeWorkDiv(e.RowIndex, "END_TIME");
                            blRefresh = true;
                        }
                    }
                    else if (Target.Columns[e.ColumnIndex].Name == "btnShuryoDel")
                    {
                        // Deletes the end stamp, found by its type (2) and its full timestamp.
                        this._ObjDakokuInfo.DelDakokuTime(this.userId, 2, (DateTime)Target.Rows[e.RowIndex].Cells["END_TIME"].Value);
                        blRefresh = true;
                    }
                }
            }
            //日付と時間以外がクリックされたにもかかわらず、画面を再描画しなければならない場合(RowAdded,	RowDeleted)
            if (Target.Columns[e.ColumnIndex].Name != "STRAT_DATE" && Target.Columns[e.ColumnIndex].Name != "END_DATE" &&
                Target.Columns[e.ColumnIndex].Name != "STRAT_TIME" && Target.Columns[e.ColumnIndex].Name != "END_TIME" &&
                 blRefresh == true)
            {
                // DisplayList replaces the DataSource, so the clicked position is restored by index
                // only when the rebuilt list still has that many rows.
                this.DisplayList();
                // The check uses Target, which still refers to the same grid after rebinding.
                if (Target.RowCount > e.RowIndex)
                {
                    Target.FirstDisplayedScrollingRowIndex = e.RowIndex;
                    Target[e.ColumnIndex, e.RowIndex].Selected = true;
                }
            }
        }
        /// <summary>
        /// 出退勤業務を変更する
        /// </summary>
        private void changeWorkDiv(int RowIndex, string ColumnName)
        {
            // ColIndex alternates between the start and end time columns as the walk moves forward
            // through the stamps in order.
            int ColIndex = this.dgvDakokuList.Columns[ColumnName].Index;
            int iStartColIndex = this.dgvDakokuList.Columns["STRAT_TIME"].Index;
            int iEndColIndex = this.dgvDakokuList.Columns["END_TIME"].Index;

            bool bChgFg = false;
            // Each row takes at most two flips. Starting on a start cell flips the start, then the
            // row's end, and then moves on. Starting on an end cell flips only that end. iCnt = 2
            // ends the row early, so the next row begins at its start column. The walk stops at
            // the first empty cell.
            for (int i = RowIndex; i < this.dgvDakokuList.Rows.Count; i++)
            {
                for (int iCnt = 0; iCnt < 2; iCnt++)
                {
                    //値がNULLだったら、処理を終了する
                    if (this.dgvDakokuList.Rows[i].Cells[ColIndex].Value == DBNull.Value)
                    {
                        return;
                    }

                    // Flips the stamp's type in the database: a start becomes type 2 and an end
                    // becomes type 1. The red text marks what changed until the grid is rebuilt.
                    if (ColIndex == iStartColIndex)
                    {
                        this._ObjDakokuInfo.UpdDakokuWork(this.userId, 2, (DateTime)this.dgvDakokuList.Rows[i].Cells["STRAT_TIME"].Value);
                        this.dgvDakokuList.Rows[i].Cells[ColIndex].Style.ForeColor = Color.Red;

                        ColIndex = iEndColIndex;
                    }
                    else
                    {
                        this._ObjDakokuInfo.UpdDakokuWork(this.userId, 1, (DateTime) this.dgvDakokuList.Rows[i].Cells["END_TIME"].Value);
                        this.dgvDakokuList.Rows[i].Cells[ColIndex].Style.ForeColor = Color.Red;

                        ColIndex = iStartColIndex;
                        iCnt = 2;
                    }
                    // The question is asked once, after the first flip has already been written.
                    // Answering No keeps only that single swap. Answering Yes sets bChgFg, and
                    // every later stamp up to the first gap is flipped without asking again.
                    if (!bChgFg)
                    {
                        if (MessageBox.Show(this, "以降の打刻時間についても、出退勤を入れ替えますか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    bChgFg = true;
                }
            }
        }

        /// <summary>
        /// セルの値が変更されたら呼ばれる関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDakokuList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header and row-header indexes are negative and have no cell to read.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex < 0)
            {
                return;
            }

            DataGridView Target = (DataGridView)sender;

            // CellBeginEdit cancels edits on empty cells, so an edited cell always holds a
            // DateTime here.
            DateTime AfterTime = (DateTime)this.dgvDakokuList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

            // The stamp being changed is found by its old value, _BeforeTime. Date columns and
            // time columns call separate update methods.
            if (Target.Columns[e.ColumnIndex].Name == "STRAT_DATE" || Target.Columns[e.ColumnIndex].Name == "END_DATE")
            {
                this._ObjDakokuInfo.UpdDakokuDate(this.userId, this._BeforeTime, AfterTime);
            }
            else
            {
                this._ObjDakokuInfo.UpdDakokuTime(this.userId, this._BeforeTime, AfterTime);
            }
            // The grid is rebuilt after every edit because the change can move the stamp in the
            // order and change how the stamps pair up. It is rebuilt once the edit has ended:
            // rebinding the grid inside its own commit commits the cell again, without end.
            this.BeginInvoke(new MethodInvoker(this.DisplayList));
        }

        /// <summary>
        /// 登録ボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Clears the change flags that color edited cells red, then commits every change made
            // since Load.
            if (MessageBox.Show(this, "この処理は戻すことができません。よろしいですか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                this._ObjDakokuInfo.ClearDakokuUpdFg(this.userId);
                this._ObjDakokuInfo.Commit();
                MessageBox.Show(this, "登録しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes the form when it was shown with ShowDialog.
                // FormClosed then calls Rollback.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 終了ボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormDakokuEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the form closes. Any changes not committed by Save are discarded.
            this._ObjDakokuInfo.Rollback();
        }

        /// <summary>
        /// 編集前に値を保持する
        /// </summary>
        private void dgvDakokuList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView Target = (DataGridView)sender;
            // Cancelling here stops the user from typing a new stamp into an empty cell. It also
            // guarantees that CellValueChanged never casts a DBNull value.
            if (Target.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
            {
                e.Cancel = true;
                return;
            }
            // The whole DateTime is saved, so a date edit and a time edit can both find the
            // original stamp.
            this._BeforeTime = (DateTime)Target.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }

        /// <summary>
        /// 手動打刻ボタンクリック時の処理
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShudouDakoku_Click(object sender, EventArgs e)
        {
            //手動打刻
            FormShudou objForm = new FormShudou((int)DakokuCom.ScreenType.打刻修正管理画面_手動打刻);
            objForm.userId = this.userId;
            // With commit set to false, FormShudou is told not to commit its manual stamp itself.
            // The list is reloaded afterwards so any new stamp appears.
            objForm.commit = false;
            objForm.ShowDialog(this);
            objForm.Dispose();

            this.DisplayList();
        }

        /// <summary>
        /// セルを書き込む直前に呼ばれる処理
        /// </summary>
        private void dgvDakokuList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // The header row is painted with index -1 and has no flag cells to read.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridView Target = (DataGridView)sender;
            //変更された打刻の値を赤くする
            if (Target.Columns[e.ColumnIndex].Name == "STRAT_DATE" || Target.Columns[e.ColumnIndex].Name == "STRAT_TIME")
            {
                // The UPD_FG_S flag colors both start cells of the row red. The UPD_FG_E flag does
                // the same for both end cells. Rebuilding the grid creates new cells, so the color
                // comes only from the current flags.
                if ((bool)Target.Rows[e.RowIndex].Cells["UPD_FG_S"].Value)
                {
                    Target[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Red;
                }
            }
            else if (Target.Columns[e.ColumnIndex].Name == "END_DATE" || Target.Columns[e.ColumnIndex].Name == "END_TIME")
            {
                if ((bool)Target.Rows[e.RowIndex].Cells["UPD_FG_E"].Value)
                {
                    Target[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Red;
                }
            }

        }

#region "FormDispose"
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it is not null. The base
            // class is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endregion        
    }
}
