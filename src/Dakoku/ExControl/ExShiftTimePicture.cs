/*
 * Extends the chart base into an interactive editor of timed bars. ChangedUserInfo rebuilds one
 * ExShiftTimeLabel child per shift, row by row from the data list; ChangedViewport repositions the
 * existing labels; and the Paint handler draws row lines, the hour grid and the bar being dragged.
 * A drag starts in MouseDown, which rejects some overlapping clicks, stores movement bounds from
 * GetLowerShift and GetUpperShift in _select_lower and _select_upper, and records the start pixel.
 * MouseMove clamps the end through checkPointRange and repaints, and MouseUp converts both pixels
 * to times and adds a label. _select_row is -1 whenever no drag is in progress.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.ExControl
{
    public class ExShiftTimePicture : ExShiftBasePicture
    {
        /// <summary>
        /// Bars and hour lines start one pixel in from the left edge. The value is passed to
        /// setStartOffset and subtracted before every pixel-to-time conversion.
        /// </summary>
        private const int _StartLeft = 1;
        private Data.CShift _objShift = new Data.CShift();

        // 選択行の選択状態
        private int _select_row = -1;
        /// <summary>
        /// Drag endpoints in client pixels including _StartLeft. They are always set through
        /// checkPointRange, or copied from such a value.
        /// </summary>
        private int _select_start;
        private int _select_end;

        // 移動下限/上限
        private int _select_lower;
        /// <summary>
        /// Bounds that checkPointRange clamps to, in the same pixel coordinates. MouseDown
        /// recalculates them, and updLimit and updLabelLimit narrow them.
        /// </summary>
        private int _select_upper;

        // 時刻表示用オブジェクト
        private Label _objToolHint;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExShiftTimePicture()
        {
            InitializeComponent();

            // 開始位置のオフセットを指定
            setStartOffset(_StartLeft);
        }

        /// <summary>
        /// 移動下限計算
        /// </summary>
        /// <param name="target_type">配置対象者の分類</param>
        /// <param name="target_id">配置対象者のID</param>
        /// <param name="tm">登録日時</param>
        /// <remarks>登録日時の時刻が移動下限を超えているかをチェックし、最終的な移動下限を返します。</remarks>
        /// <returns>移動下限(単位:px)</returns>
        public int getLowerLimit(DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime tm)
        {
            // Uses the kind last set through setKinmuKbn.
            return getLowerLimit(target_type, target_id, tm, _kinmu_kbn);
        }
        public int getLowerLimit(DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime tm, DakokuCom.KINMU_KBN kinmu_kbn)
        {
            _select_lower = 0;     // 下限は左端なので、余っている分は全て可能
            // Only the first element of the returned array is used, and its end time becomes the
            // bound.
            Data.ShiftInfo[] info = _objShift.GetLowerShift(target_type, target_id, tm);
            if (info.Length != 0)
            {
                Int64 wrk = 0;
                // A same-kind neighbour pushes the bound one minute further, which RT_CEIL turns
                // into a full unit. At MAGNIFY_24, a neighbour ending 540 minutes after
                // _start_date gives 541, then 570 min, then 228 px, instead of 216 px, leaving a
                // one-unit gap.
                if (info[0].kinmu_kbn == kinmu_kbn) wrk = 1;

                DateTime min = info[0].dt_syuryo_datetime;
                // convertTimeToPoint ignores the start offset; the increment below supplies the
                // one pixel of _StartLeft, so the bound compares directly with checkPointRange
                // results.
                _select_lower = convertTimeToPoint(ROUND_TYPE.RT_CEIL, (Int64)((min - _start_date).TotalMinutes) + wrk);
                _select_lower++;    // 表示上は終了時刻が含まれていない予定（開始時刻はOK）
            }
            return _select_lower;
        }

        /// <summary>
        /// 移動上限計算
        /// </summary>
        /// <param name="target_type">配置対象者の分類</param>
        /// <param name="target_id">配置対象者のID</param>
        /// <param name="tm">登録日時</param>
        /// <remarks>登録日時の時刻が移動上限を超えているかをチェックし、最終的な移動上限を返します。</remarks>
        /// <returns>移動上限(単位:px)</returns>
        public int getUpperLimit(DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime tm)
        {
            return getUpperLimit(target_type, target_id, tm, _kinmu_kbn);
        }
        public int getUpperLimit(DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime tm, DakokuCom.KINMU_KBN kinmu_kbn)
        {
            // With no later shift returned, the drag may reach the right edge of the control.
            _select_upper = this.Width; // 上限なので計算開始は右端
            Data.ShiftInfo[] info = _objShift.GetUpperShift(target_type, target_id, tm);
            if (info.Length != 0)
            {
                Int64 wrk = 0;
                if (info[0].kinmu_kbn == kinmu_kbn) wrk = 1;

                DateTime max = info[0].dt_kaishi_datetime;
                // Uses the first returned shift's start time. For a same-kind neighbour it is one
                // minute earlier and floored, which is a full unit earlier when that start lies on
                // a unit boundary.
                _select_upper = convertTimeToPoint(ROUND_TYPE.RT_FLOOR, (Int64)((max - _start_date).TotalMinutes) - wrk);
                _select_upper++;    // 表示上は終了時刻が含まれていない予定（開始時刻はOK）
            }
            return _select_upper;
        }

        /// <summary>
        /// 上下限の補正
        /// </summary>
        /// <param name="mode">補正対象</param>
        /// <param name="left">左端位置</param>
        /// <param name="right">右端位置</param>
        /// <remarks>ラベルの移動/時間変更の場合に、画面範囲の上下限を補正する場合に使用します、
        /// リサイズで下限/上限を超えた場合は単にラベルを再描画して事前にずれた分を再設定します。</remarks>
        /// <returns>なし</returns>
        public void updLabelLimit(int mode, int left, int right)
        {
            right--;    // ラベルのサイズが+1ドットされているため調整

            // Modes other than 0, 1 and 2 change nothing beyond the decrement above.
            switch (mode)
            {
                // Mode 2 caps _select_upper at one day past left through updLimit. The lower bound
                // that updLimit sets is replaced on the next line with left rounded up plus one
                // pixel: at MAGNIFY_24, left 50 gives 60 + 1 = 61.
                case 2:     // ラベル変更タイプ
                    // 指定した左右位置を使用して下限・上限の計算
                    updLimit(left);

                    // 下限は左端なので、余っている分は全て可能（開始位置なので時刻境界を見る）
                    _select_lower = makeRoundPoint(ROUND_TYPE.RT_CEIL, left - 1 + 1) + 1;

                    // 上限は右端なので、余っている分は全て可能（終了位置なので時刻境界を見る）
                    //  _select_upper は更新しない（左右はサイズ変更しないため更新の必要はない）
                    break;
                // Mode 1 reduces the upper bound by the label width measured from the decremented
                // right edge.
                case 1:     // ラベル位置変更タイプ
                    // 上限をラベルの初期サイズ分移動するだけでOK
                    _select_upper -= (right - left);
                    break;
                // Mode 0 calls updLimit on right, then sets the upper bound to right − 2 rounded
                // down plus one. At MAGNIFY_24, right 101 becomes 100, then 98, then 96, then 97.
                case 0:     // ラベル時間変更タイプ
                    // 指定した左右位置を使用して下限・上限の計算
                    updLimit(right);

                    // 上限は右端なので、余っている分は全て可能（終了位置なので時刻境界を見る）
                    _select_upper = makeRoundPoint(ROUND_TYPE.RT_FLOOR, right - 1 - 1) + 1;
                    break;
            }
        }

        /// <summary>
        /// 選択位置の範囲チェック
        /// </summary>
        /// <param name="pos">X座標値</param>
        /// <remarks>指定したX座標値を丸め、移動下限/上限の範囲内に補正します。</remarks>
        /// <returns>補正後の座標値</returns>
        public int checkPointRange(int pos)
        {
            // The offset is removed before snapping and added back, so the grid is aligned to
            // _StartLeft. At MAGNIFY_24, pos 20 gives 19, then 24, then 25.
            int ret = makeRoundPoint(ROUND_TYPE.RT_ROUND, pos - _StartLeft) + _StartLeft;
            // The lower bound is tested first, so if the bounds cross, the result is
            // _select_lower.
            if (ret < _select_lower)
            {
                ret = _select_lower;
            }
            else if (_select_upper < ret)
            {
                ret = _select_upper;
            }
            return ret;
        }

        /// <summary>
        /// 派生クラスからのオーバーライドメソッド
        /// </summary>
        /// <remarks>表示対象者の再配置処理を行います</remarks>
        /// <returns>なし</returns>
        protected override void ChangedUserInfo()
        {
            // Nothing is rebuilt until a data list has been set.
            if (_aryData == null)
                return;

            // 全てのラベル情報を再配置する
            foreach (ExShiftTimeLabel label in this.Controls.OfType<ExShiftTimeLabel>().ToArray())
            {
                // The labels are copied to an array first, so disposing one does not alter the
                // collection being enumerated.
                label.Dispose();
            }
            // Clear also removes the hint label, which is re-added below if it already exists.
            this.Controls.Clear();

            // ツールヒント表示用ラベル
            if (_objToolHint != null)
            {
                this.SuspendLayout();
                this.Controls.Add(_objToolHint);
                this.ResumeLayout(false);
            }

            // 再読み込みして配置
            int row = 0;
            // Each entry must be a Hashtable with target_type and target_id keys. Rows are
            // numbered by position in the full list, not the visible window, and each label
            // receives _vscr_pos to place itself.
            foreach (Hashtable user in _aryData)
            {
                DakokuCom.PROFILE_TYPE target_type = (DakokuCom.PROFILE_TYPE)user["target_type"];
                int target_id = (int)user["target_id"];
                // One label per ShiftInfo returned for the displayed span.
                foreach (Data.ShiftInfo si in _objShift.GetShift(target_type, target_id, _start_date, _end_date))
                {
                    addLabel(si, row, _vscr_pos);
                }
                row++;
            }
        }

        /// <summary>
        /// 派生クラスからのオーバーライドメソッド
        /// </summary>
        /// <remarks>全てのラベルの再配置処理を行います</remarks>
        /// <returns>なし</returns>
        protected override void ChangedViewport()
        {
            // 全てのラベル情報を再表示する
            foreach (Control label in this.Controls)
            {
                // Only children whose runtime type is exactly ExShiftTimeLabel are updated; the
                // hint Label and any subclass instances are skipped. Labels are kept and only
                // given the new scroll position.
                if (label.GetType() == typeof(ExShiftTimeLabel))
                {
                    ((ExShiftTimeLabel)label).SetData(_vscr_pos);
                }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ExShiftTimePicture
            // 
            this.MouseLeave += new System.EventHandler(this.ExShiftTimePicture_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ExShiftTimePicture_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ExShiftTimePicture_MouseDown);
            this.MouseHover += new System.EventHandler(this.ExShiftTimePicture_MouseHover);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ExShiftTimePicture_Paint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ExShiftTimePicture_MouseUp);
            this.MouseEnter += new System.EventHandler(this.ExShiftTimePicture_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 描画イベント

        /// <summary>
        /// tsPictureControl_Paintイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExShiftTimePicture_Paint(object sender, PaintEventArgs e)
        {
            // Without data, not even the grid is drawn.
            if (_aryData == null)
                return;

            Graphics g = e.Graphics;
            // 罫線の描画
            int row = 1;
            // One grey line under each entry of the list, at 20 px per row, without regard to
            // vertical scroll.
            foreach (Object user in _aryData)
            {
                // 横罫線
                g.DrawLine(_GrayPen, 0, _LineHeight * row, this.Width, _LineHeight * row);
                row++;
            }

            // n covers every hour boundary of the view including both ends, so MAGNIFY_24 gives 25
            // positions.
            for (int n = 0; n <= _TimeTable[_time_magnify]; n++)
            {
                // hour is the hour count from _start_date, including the scroll, reduced modulo
                // 24.
                int hour = n + _hscr_pos;
                if (hour > 23) hour %= 24;

                // 時間刻みと罫線位置をセット
                int left = n * _TimeSpan[_time_magnify] + _StartLeft;
                // Each case draws at x = n × pixels per hour + _StartLeft, so n = 3 at MAGNIFY_12
                // gives 145.
                switch ((MAGNIFY)_time_magnify)
                {
                    // At the three widest zooms, individual hours get no line. Grey lines mark
                    // every 12, 6 or 3 hours, and hour 0 is left to the black line drawn after the
                    // switch.
                    case MAGNIFY.MAGNIFY_168:
                        if ( (hour % 12) == 0 && hour != 0)
                        {   // 12時間ごとに罫線を引く
                            g.DrawLine(_GrayPen, left, 0, left, this.Height);
                        }
                        break;
                    case MAGNIFY.MAGNIFY_96:
                        if ((hour % 6) == 0 && hour != 0)
                        {   // 6時間ごとに罫線を引く
                            g.DrawLine(_GrayPen, left, 0, left, this.Height);
                        }
                        break;
                    case MAGNIFY.MAGNIFY_48:
                        if ((hour % 3) == 0 && hour != 0)
                        {   // 3時間ごとに罫線を引く
                            g.DrawLine(_GrayPen, left, 0, left, this.Height);
                        }
                        break;
                    case MAGNIFY.MAGNIFY_24:
                    case MAGNIFY.MAGNIFY_12:
                    case MAGNIFY.MAGNIFY_6:
                    case MAGNIFY.MAGNIFY_3:
                        // 補助罫線設定
                        int step = 0;
                        if (_time_magnify == (int)MAGNIFY.MAGNIFY_24 || _time_magnify == (int)MAGNIFY.MAGNIFY_12 )
                        {  // 15分...30分ごと
                            // At MAGNIFY_24 and MAGNIFY_12 the step is half an hour (12 or 24 px),
                            // giving one dashed line inside each hour.
                            step = _TimeSpan[_time_magnify] / 2;
                            for (int m = step; m < _TimeSpan[_time_magnify]; m += step)
                            {
                                g.DrawLine(_DashPen, left + m, 0, left + m, this.Height);
                            }
                        }
                        else if (_time_magnify == (int)MAGNIFY.MAGNIFY_6)
                        {   // 5分が表示単位
                            // At MAGNIFY_6 the step is 24 px (15 min): dotted lines fall at 15, 30
                            // and 45 minutes, and the 30-minute line is dashed over the dotted
                            // one.
                            step = _TimeSpan[_time_magnify] / 4;
                            for (int m = step; m < _TimeSpan[_time_magnify]; m += step)
                            {
                                g.DrawLine(_DotPen, left + m, 0, left + m, this.Height);
                                if ((m % (step * 2)) == 0)
                                {
                                    g.DrawLine(_DashPen, left + m, 0, left + m, this.Height);
                                }
                            }
                        }
                        else if (_time_magnify == (int)MAGNIFY.MAGNIFY_3)
                        {   // 1分が表示単位
                            // At MAGNIFY_3 the step is 16 px (5 min): a dotted line every 5
                            // minutes, also dashed where m is a multiple of 48 px, i.e. at 15, 30
                            // and 45 minutes.
                            step = _TimeSpan[_time_magnify] / 12;
                            for (int m = step; m < _TimeSpan[_time_magnify]; m += step)
                            {
                                g.DrawLine(_DotPen, left + m, 0, left + m, this.Height);
                                if ((m % (step * 3)) == 0)
                                {
                                    g.DrawLine(_DashPen, left + m, 0, left + m, this.Height);
                                }
                            }
                        }
                        // 主罫線は表示位置を無効にしない
                        g.DrawLine(_GrayPen, left, 0, left, this.Height);
                        break;
                }
                // 0時の罫線は黒色
                if (hour == 0) g.DrawLine(_BlackPen, left, 0, left, this.Height);
            }

            // 作成中のラベルを描画
            if (_select_row != -1)
            {
                // The three int arguments select the pixel overload of calcLabel. _select_row is a
                // visible row, so the bar appears in the row where the drag began.
                Rectangle rc = calcLabel(_select_row, _select_start, _select_end);
                // The kind's integer value indexes KINMU_COLOR, which has eight entries. The brush
                // is disposed right after filling.
                Brush brush = new SolidBrush(KINMU_COLOR[(int)_kinmu_kbn]);
                g.FillRectangle(brush, rc);
                brush.Dispose();
                g.DrawRectangle(Pens.Black, rc);
            }
        }
        #endregion

        #region マウスイベント
        #region マウスダウンイベント
        /// <summary>
        /// マウスが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExShiftTimePicture_MouseDown(object sender, MouseEventArgs e)
        {
            // Visible row under the pointer. Adding _vscr_pos gives the data-list index, and
            // clicks below the last row are ignored.
            int row = (e.Y / _LineHeight);
            if (row + _vscr_pos >= _aryData.Count)
                return;

            // Snapped time at the click, used for the overlap and bound queries.
            DateTime st_time = convertPointToDateTime(e.X);
            Hashtable user = (Hashtable)_aryData[row + _vscr_pos];
            DakokuCom.PROFILE_TYPE target_type = (DakokuCom.PROFILE_TYPE)user["target_type"];
            int target_id = (int)user["target_id"];

            // クリックが開始位置の前後どちらかで重複している場合は動作しない
            Data.ShiftInfo[] info = _objShift.GetDuplicateShift(target_type, target_id, st_time);
            // An overlapping shift of the same kind blocks the click. One of a different kind
            // blocks it unless the click time equals that shift's start or end exactly, so a bar
            // may begin on its boundary.
            if (info.Length != 0)
            {
                if (info[0].kinmu_kbn == _kinmu_kbn)
                    return;
                if (info[0].dt_kaishi_datetime != st_time && info[0].dt_syuryo_datetime != st_time)
                    return;
            }
            // Both calls store into _select_lower and _select_upper; their return values are not
            // needed here.
            getLowerLimit(target_type, target_id, st_time);
            getUpperLimit(target_type, target_id, st_time);
            // Equal bounds leave no room for a bar.
            if (_select_upper == _select_lower)   // 完全に重複している場合は作成不可
                return;

            // 情報初期化
            _select_row = row;
            // The start is snapped and clamped, and the end equals it until the pointer moves.
            // updLimit then keeps the drag within just under a day of the start.
            _select_start = checkPointRange(e.X);
            _select_end = _select_start;
            updLimit(_select_start);
            Refresh();
        }
        #endregion

        #region マウスムーブイベント
        /// <summary>
        /// マウスが移動したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExShiftTimePicture_MouseMove(object sender, MouseEventArgs e)
        {
            // The hint is shown only over rows that hold data, and relies on MouseEnter having
            // created _objToolHint.
            if (_aryData != null && (e.Y / _LineHeight) + _vscr_pos < _aryData.Count)
            {
                // Time under the pointer rounded to the zoom unit, including the horizontal scroll
                // that convertPointToTime adds.
                DateTime tt = _start_date.AddMinutes(convertPointToTime(ROUND_TYPE.RT_ROUND, e.X - _StartLeft));
                // Placed 10 px right of the cursor and raised above the bar labels.
                _objToolHint.Left = e.X + 10;
                _objToolHint.Top = e.Y;
                _objToolHint.Text = tt.ToShortDateString() + " " + tt.ToShortTimeString();
                _objToolHint.BringToFront();
                _objToolHint.Visible = true;
            }

            // Apart from the hint, moves matter only during a drag.
            if (_select_row == -1)
                return;
            _select_end = checkPointRange(e.X);
            Refresh();
        }
        #endregion

        #region マウスアップイベント
        /// <summary>
        /// マウスが離れたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExShiftTimePicture_MouseUp(object sender, MouseEventArgs e)
        {
            if (_select_row == -1)
                return;
            // The release point is clamped like every move, so the final end respects the bounds.
            _select_end = checkPointRange(e.X);
            Refresh();

            // ラベル作成
            ShiftInfo shift = new ShiftInfo();
            // _StartLeft is removed before converting, and the result counts minutes from
            // _start_date including the scroll offset.
            DateTime st_tm = _start_date.AddMinutes(convertPointToTime(ROUND_TYPE.RT_ROUND, _select_start - _StartLeft));
            shift.dt_kaishi_datetime = st_tm;
            DateTime en_tm = _start_date.AddMinutes(convertPointToTime(ROUND_TYPE.RT_ROUND, _select_end - _StartLeft));
            shift.dt_syuryo_datetime = en_tm;
            // A click without a drag gives equal times and only clears the selection.
            if (st_tm == en_tm)     // 作成だけが目的のクリックは無視する
            {
                _select_row = -1;
                Refresh();
                return;
            }
            // 逆転時刻チェック
            if (st_tm > en_tm)
            {
                // A leftward drag is stored with the two times swapped, so the start is the
                // earlier one.
                shift.dt_kaishi_datetime = en_tm;
                shift.dt_syuryo_datetime = st_tm;
            }
            shift.kinmu_kbn = _kinmu_kbn;

            // ラベル作成部分を呼び出す
            ExShiftTimeLabel stl = addLabel(shift, _select_row + _vscr_pos, _vscr_pos);
            Hashtable user = (Hashtable)_aryData[_select_row + _vscr_pos];
            // InitData receives the owner of the row in which the bar was drawn.
            stl.InitData((DakokuCom.PROFILE_TYPE)user["target_type"], (int)user["target_id"]);

            // Clearing the row removes the temporary bar on the next paint.
            _select_row = -1;
            Refresh();
        }
        #endregion
        #endregion

        /// <summary>
        /// ラベルの作成処理
        /// </summary>
        /// <param name="si">シフト情報</param>
        /// <param name="row">行位置</param>
        /// <param name="pos">表示位置</param>
        /// <remarks>指定した情報からラベルを作成し、ラベルのクラスインターフェイスを
        /// 返します。</remarks>
        /// <returns>作成したラベルのクラスインターフェイス</returns>
        private ExShiftTimeLabel addLabel(ShiftInfo si, int row, int pos)
        {
            ExShiftTimeLabel stl = new ExShiftTimeLabel();
            // ShiftContainer is set to this control before SetData runs.
            stl.ShiftContainer = this;
            stl.BorderStyle = BorderStyle.FixedSingle;
            // SetData receives the shift, its data-list row and the current vertical scroll.
            stl.SetData(si, row, pos);
            this.SuspendLayout();
            this.Controls.Add(stl);
            this.ResumeLayout(false);
            return stl;
        }

        /// <summary>
        /// X座標値から時刻値に丸め計算
        /// </summary>
        /// <param name="pos">X座標値</param>
        /// <remarks>指定したX座標値を丸めて時刻値を取得します。</remarks>
        /// <returns>検算した時刻値</returns>
        private DateTime convertPointToDateTime(int pos)
        {
            // The pixel without _StartLeft is snapped here and rounded again inside
            // convertPixelToTime. The minutes count from _start_date plus the horizontal scroll.
            int ret = makeRoundPoint(ROUND_TYPE.RT_ROUND, pos - _StartLeft);
            Int64 wk = convertPointToTime(ROUND_TYPE.RT_ROUND, ret);
            return _start_date.AddMinutes(wk);
        }

        /// <summary>
        /// 移動下限/上限計算
        /// </summary>
        /// <param name="pos">基準位置</param>
        /// <remarks>指定した左右位置を使用して下限・上限の計算を行います。
        /// 基本的に境界の一つ手前の位置で下限・上限計算を行います。</remarks>
        /// <returns>なし</returns>
        private void updLimit(int pos)
        {
            // 1日分が何ドットかを求める
            int off = convertTimeToPixel(ROUND_TYPE.RT_FLOOR, 1439);  // 1440分前の位置（時刻境界を超えないように -1 する）

            // 下限は左上でラベルの終了位置がこの終了位置を超えない位置にできる
            // ポイントと上下限では内容が異なることに注意が必要
            if (pos - off > _select_lower)
            {
                // off is the width of 1439 minutes floored to the zoom unit, e.g. 1410 min, which
                // is 564 px at MAGNIFY_24. The lower bound is raised to pos − off when that is
                // higher, so no point more than off pixels left of pos stays reachable.
                _select_lower = pos - off;
            }
            // 上限は左上の位置がこの終了位置を超えない位置にできる
            if (pos + off < _select_upper)
            {
                // Likewise, the upper bound only falls, to pos + off, so a bar drawn from pos
                // stays under one day long.
                _select_upper = pos + off;
            }
        }

        #region マウス看板イベント
        private void ExShiftTimePicture_MouseEnter(object sender, EventArgs e)
        {
            // Created once, on the first entry, and added hidden as a child. ChangedUserInfo
            // re-adds it after clearing the children.
            if (_objToolHint == null)
            {
                _objToolHint = new Label();
                _objToolHint.Visible = false;
                _objToolHint.BackColor = Color.LemonChiffon;
                _objToolHint.BorderStyle = BorderStyle.FixedSingle;
                _objToolHint.AutoSize = true;
                this.SuspendLayout();
                this.Controls.Add(_objToolHint);
                this.ResumeLayout(false);
            }
        }

        private void ExShiftTimePicture_MouseHover(object sender, EventArgs e)
        {
        }

        private void ExShiftTimePicture_MouseLeave(object sender, EventArgs e)
        {
            // Relies on MouseEnter having already created the hint label.
            _objToolHint.Visible = false;
        }
        #endregion
    }
}
