/*
 * Gives a DataGridView cell a DateTimePicker editor whose allowed range is tied to the stamps
 * around it. When editing starts, InitializeEditingControl sets the picker's display format from
 * the cell style's Format string. It then reads the overall date span from the database and
 * narrows the picker to the interval between the neighbouring stamps found by GetPrevData and
 * GetNextData. Those helpers treat the grid as a time-ordered list of rows, each with STRAT/END
 * date and time columns. They walk to the same or adjacent rows, using ChkRowData to skip DBNull
 * cells and GetRowData to read the values.
 */
using System;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.ExControl
{
    /// <summary>
    /// DataGridViewで使うDateTimePickerの機能
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// 追加日付最小値
        /// </summary>
        DateTime _min = DateTime.MinValue;
        /// <summary>
        /// 追加日付最大値
        /// </summary>
        DateTime _max = DateTime.MaxValue;

        /// <summary>
        /// 編集コントロールを設定し、書式を設定して値を挿入
        /// </summary>
        /// <param name="rowIndex">行Index</param>
        /// <param name="initialFormattedValue">初期値</param>
        /// <param name="dataGridViewCellStyle">スタイル</param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The base call must come first on .NET, where it sets up the grid's editing control
            // that is cast on the next line. Mono's base puts its own text box in instead.
            if (Type.GetType("Mono.Runtime") == null)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            }

            // The cast relies on EditType below, which makes the grid create a
            // CalendarEditingControl for this cell.
            CalendarEditingControl Editor = (CalendarEditingControl)this.DataGridView.EditingControl;

            //表示書式設定
            if (dataGridViewCellStyle.Format == "t")
            {
                // Format "t" gives a custom hours-and-minutes view with a spin box instead of a
                // calendar drop-down.
                Editor.Format = DateTimePickerFormat.Custom;
                Editor.CustomFormat = "HH：mm";
                Editor.ShowUpDown = true;
            }
            else if (dataGridViewCellStyle.Format == "T")
            {//時刻入力
                Editor.Format = DateTimePickerFormat.Time;
                Editor.ShowUpDown = true;
            }
            else
            {//年月日入力
                // Any other Format, including an empty one, falls back to a short date with the
                // calendar drop-down.
                Editor.Format = DateTimePickerFormat.Short;
                Editor.ShowUpDown = false;
            }

            CDbConfig _db = new CDbConfig();     //DB接続
            // Both fields are filled by reference; _min is also the lower bound that GetPrevData
            // returns for the first row.
            _db.GetDakokuDateSpan(ref _min, ref _max);

            //入力日付制御の追加
            _max = _max.AddHours((double)23);
            _max = _max.AddMinutes((double)59);
            _max = _max.AddSeconds((double)59);

            // The database span is applied first, and the neighbour bounds below then replace it.
            // The one-second offsets keep the edited stamp strictly between its neighbours: a
            // previous end of 12:00:00 and a next start of 13:00:00 allow 12:00:01 to 12:59:59.
            Editor.MaxDate = _max;
            Editor.MinDate = _min;
            Editor.MaxDate = this.GetNextData(this.RowIndex, this.ColumnIndex).AddSeconds(-1);
            Editor.MinDate = this.GetPrevData(this.RowIndex, this.ColumnIndex).AddSeconds(+1);

            //任意の値に設定
            Editor.Value = (DateTime)this.Value;
        }

        /// <summary>
        /// Finds the upper bound for the cell. The search order is the same row's end, then the
        /// next row's start, then the next row's end, and the current time when this is the last
        /// grid row.
        /// </summary>
        private DateTime GetNextData(int rowIndex, int columnIndex)
        {
            int _strat_time_col_no = this.DataGridView.Columns["STRAT_TIME"].Index;
            int _end_time_col_no = this.DataGridView.Columns["END_TIME"].Index;
            
            // Date columns are mapped onto their time columns, so a start date and a start time
            // share one search path.
            if (columnIndex == this.DataGridView.Columns["STRAT_DATE"].Index)
            {
                columnIndex = _strat_time_col_no;
            }
            else if (columnIndex == this.DataGridView.Columns["END_DATE"].Index)
            {
                columnIndex = _end_time_col_no;
            }
            
            
            // A start stamp is bounded first by its own row's end, because that end must come
            // after it.
            if (columnIndex == _strat_time_col_no)
            {
                if (this.ChkRowData(rowIndex, _end_time_col_no))
                {//同じレコードの終了項目がある
                    return this.GetRowData(rowIndex, _end_time_col_no);
                }
                else
                {//終了項目がない
                    if (rowIndex == (this.DataGridView.RowCount - 1))
                    {//DataGridViewが最終行の場合は現在日時
                        return DateTime.Now;
                    }
                    else
                    {//次のレコードがある
                        // The next row's start is preferred and its end is used only when the
                        // start is DBNull.
                        if (this.ChkRowData(rowIndex + 1, _strat_time_col_no))
                        {//次の開始がある
                            return this.GetRowData(rowIndex+1,_strat_time_col_no);
                        }
                        else
                        {//次の終了がある
                            return this.GetRowData(rowIndex + 1, _end_time_col_no);
                        }
                    }
                }
            }
            else
            {//終了日
                // An end stamp skips its own row and looks straight at the next row, or at the
                // current time for the last row.
                if (rowIndex == (this.DataGridView.RowCount - 1))
                {//DataGridViewが最終行の場合は現在日時
                    return DateTime.Now;
                }
                else
                {//次のレコードがある
                    if(this.ChkRowData(rowIndex + 1, _strat_time_col_no))
                    {//次の開始がある
                        return this.GetRowData(rowIndex + 1,  _strat_time_col_no);
                    }
                    else
                    {//次の終了がある
                        return this.GetRowData(rowIndex + 1,  _end_time_col_no);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the lower bound for the cell by mirroring GetNextData. It looks at the previous
        /// row's end, then its start, and uses _min for the first row. An end stamp is first
        /// bounded by its own row's start.
        /// </summary>
        private DateTime GetPrevData(int rowIndex, int columnIndex)
        {
            int _strat_time_col_no = this.DataGridView.Columns["STRAT_TIME"].Index;
            int _end_time_col_no = this.DataGridView.Columns["END_TIME"].Index;

            if (columnIndex == this.DataGridView.Columns["STRAT_DATE"].Index)
            {
                columnIndex = _strat_time_col_no;
            }
            else if (columnIndex == this.DataGridView.Columns["END_DATE"].Index)
            {
                columnIndex = _end_time_col_no;
            }

            if (columnIndex == _strat_time_col_no)
            {//開始日付
                if (rowIndex == 0)
                {//DataGridViewが最初行の場合は指定の最小値
                    return _min;
                }
                else
                {//前のレコードがある
                    if (this.ChkRowData(rowIndex - 1, _end_time_col_no))
                    {//前の終了項目がある
                        return this.GetRowData(rowIndex - 1,  _end_time_col_no);
                    }
                    else
                    {//前の開始項目がある
                        return this.GetRowData(rowIndex - 1,  _strat_time_col_no);
                    }
                }
            }
            else 
            {//終了日付
                // An end must follow its own row's start, so that value wins when it is present.
                if (this.ChkRowData(rowIndex, _strat_time_col_no))
                {//同一レコードの開始項目がある
                    return this.GetRowData(rowIndex, _strat_time_col_no);
                }
                else
                {//開始項目がない
                    if (rowIndex == 0)
                    {//DataGridViewが最初行の場合は指定の最小値
                        return _min;
                    }
                    else
                    {//前のレコードがある
                        if (this.ChkRowData(rowIndex - 1, _end_time_col_no))
                        {//前の終了項目がある
                            return this.GetRowData(rowIndex - 1, _end_time_col_no);
                        }
                        else
                        {//前の開始項目がある
                            return this.GetRowData(rowIndex - 1, _strat_time_col_no);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the cell as a DateTime; callers check with ChkRowData first where a value may be
        /// DBNull.
        /// </summary>
        private DateTime GetRowData(int rowIndex, int columnIndex)
        {
            return (DateTime)this.DataGridView.Rows[rowIndex].Cells[columnIndex].Value;
        }

        /// <summary>
        /// Returns false when this cell's own RowIndex is negative, when rowIndex is past the last
        /// row, or when the target value is DBNull. Note that the first test looks at the cell's
        /// RowIndex, not at the rowIndex argument.
        /// </summary>
        private bool ChkRowData(int rowIndex, int columnIndex)
        {
            if (this.RowIndex < 0)
            {
                return false;
            }

            if (rowIndex >= this.DataGridView.Rows.Count)
            {
                return false;
            }

            if (this.DataGridView.Rows[rowIndex].Cells[columnIndex].Value == System.DBNull.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 編集コントロールの型
        /// </summary>
        public override Type EditType
        {
            // The grid uses this type to create the editor that InitializeEditingControl casts.
            get
            {
                return typeof(CalendarEditingControl);
            }
        }

        /// <summary>
        /// Valueプロパティの値の型
        /// </summary>
        public override Type ValueType
        {
            // Declares DateTime so the grid parses and formats values as dates, which matches the
            // casts in GetRowData.
            get
            {
                return typeof(DateTime);
            }
        }
        
        /// <summary>
        /// 新しい行の値
        /// </summary>
        public override object DefaultNewRowValue
        {
            // A new row starts at the current time.
            get
            {
                return DateTime.Now;
            }
        }

    }
}
