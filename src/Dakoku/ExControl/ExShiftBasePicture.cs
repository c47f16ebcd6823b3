/*
 * Provides a PictureBox base for a time-axis chart in which each row is 20 pixels high and the
 * horizontal axis maps minutes to pixels at one of seven zoom levels. The zoom level in
 * _time_magnify indexes two tables, _TimeSpan (pixels per hour) and _TimeTable (hours shown), and
 * selects the snapping unit used by makeRoundPoint and makeRoundTime. The setters store the span,
 * scroll positions, start offset and kind. The data, span and scroll setters then call the virtual
 * ChangedUserInfo or ChangedViewport hook and repaint, so subclasses can recompute before drawing.
 * The conversion methods translate between minutes since _start_date and pixel positions, shifted
 * by the horizontal scroll in hours, and calcLabel builds the rectangle for a bar in a given row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.ExControl
{
    public class ExShiftBasePicture : PictureBox
    {
        // 行の高さ
        protected const int _LineHeight = 20;
        // ラベルの高さ
        protected const int _LabelHeight = 16;
        // 罫線設定
        protected Pen _BlackPen;
        protected Pen _GrayPen;
        protected Pen _DashPen;
        protected Pen _DotPen;
        // 勤務区分色定義
        public Color[] KINMU_COLOR = { Color.Lime, Color.DeepSkyBlue, Color.DeepPink, Color.Gold, 
                                       Color.LemonChiffon, Color.Cyan, Color.Coral, Color.Violet };
        // ユーザ情報格納バッファ
        protected System.Collections.ArrayList _aryData;

        // 表示区分設定値
        protected enum MAGNIFY
        {
            /// <summary>
            /// Each value is an index into _TimeSpan and _TimeTable: MAGNIFY_168 (1) gives 3 px per
            /// hour over 192 hours, MAGNIFY_24 (4) gives 24 px per hour over 24 hours, and
            /// MAGNIFY_3 (7) gives 192 px per hour over 3 hours. Index 0 of both tables is zero, so
            /// every conversion needs a value from 1 to 7, and values above 7 make the table
            /// lookups throw IndexOutOfRangeException.
            /// </summary>
            MAGNIFY_168 = 1,    // 7日
            MAGNIFY_96,         // 4日
            MAGNIFY_48,         // 2日
            MAGNIFY_24,         // 1日
            MAGNIFY_12,         // 12時間
            MAGNIFY_6,          // 6時間
            MAGNIFY_3           // 3時間
        };
        // 丸め指示
        public enum ROUND_TYPE
        {
            /// <summary>
            /// RT_FLOOR and RT_CEIL round the magnitude, so for negative input they move toward and
            /// away from zero rather than down and up.
            /// </summary>
            RT_FLOOR = 1,       // 切り捨て
            RT_ROUND,           // 四捨五入
            RT_CEIL             // 切り上げ
        };
        // 表示区分
        protected int _time_magnify;
        // 表示利率
        protected int[] _TimeSpan = { 0, 3, 6, 12, 24, 48, 96, 192 };
        // 時刻刻み
        protected int[] _TimeTable = { 0, 192, 96, 48, 24, 12, 6, 3 };
        // 表示期間
        protected DateTime _start_date;
        /// <summary>
        /// Only the subclass reads this: its ChangedUserInfo passes it to the shift query. No
        /// conversion here uses it.
        /// </summary>
        protected DateTime _end_date;
        // 時刻縦方向スクロール位置
        protected int _vscr_pos;
        // 時刻横方向スクロール位置
        protected int _hscr_pos;
        // 開始位置オフセット
        protected int _start_offset;
        // 勤務区分
        protected DakokuCom.KINMU_KBN _kinmu_kbn;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExShiftBasePicture()
        {
            // 罫線の作成
            _BlackPen = new Pen(Color.Black, 2);
            _GrayPen = new Pen(Color.Gray, 1);
            _DashPen = new Pen(Color.Gray, 1);
            // The dashed and dotted pens share colour and width with _GrayPen and differ only in
            // DashStyle, while _BlackPen is 2 px wide.
            _DashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            _DotPen = new Pen(Color.Gray, 1);
            _DotPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }

        /// <summary>
        /// 罫線の破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Pens are released only on explicit disposal. When disposing is false, only the base
            // cleanup runs.
            if (disposing)
            {
                _BlackPen.Dispose();
                _GrayPen.Dispose();
                _DashPen.Dispose();
                _DotPen.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ユーザ情報変更
        /// </summary>
        /// <remarks>ユーザ情報を更新したときに必要な再計算を行います</remarks>
        /// <returns>なし</returns>
        protected virtual void ChangedUserInfo()
        {
        }

        /// <summary>
        /// 表示範囲変更
        /// </summary>
        /// <remarks>表示範囲を更新したときに必要な再計算を行います</remarks>
        /// <returns>なし</returns>
        protected virtual void ChangedViewport()
        {
        }

        /*----------------------------------------------------------
         * 公開メソッド
         *--------------------------------------------------------*/
        /// <summary>
        /// 表示対象者情報設定
        /// </summary>
        /// <param name="ary">対象者情報</param>
        /// <remarks>表示対象者情報を設定する為呼び出します。
        /// なお、設定時にChangedUserInfo()による再計算を行います。</remarks>
        /// <returns>なし</returns>
        public void setAryData(System.Collections.ArrayList ary)
        {
            // The list reference is stored as given. ChangedUserInfo runs before Refresh so the
            // repaint sees the rebuilt child controls.
            _aryData = ary;
            ChangedUserInfo();
            Refresh();
        }

        /// <summary>
        /// 表示区分設定
        /// </summary>
        /// <param name="magnify">表示区分</param>
        /// <remarks>表示区分を設定する際に呼び出します。
        /// なお、再表示は行われません。</remarks>
        /// <returns>なし</returns>
        public void setMagnify(int magnify)
        {
            // Nothing is recomputed or repainted here, so existing bars keep their old geometry
            // until a later call triggers ChangedViewport or ChangedUserInfo.
            _time_magnify = magnify;
        }

        /// <summary>
        /// 表示期間設定
        /// </summary>
        /// <param name="start">開始時間</param>
        /// <param name="end">終了時間</param>
        /// <remarks>開始/終了時間を設定する為呼び出します。
        /// なお、設定時にChangedViewport()による再計算を行います。</remarks>
        /// <returns>なし</returns>
        public void setSpan(DateTime start, DateTime end)
        {
            _start_date = start;
            _end_date = end;
            // _start_date is the zero point of every minute value, so the hook runs only after
            // both dates are stored.
            ChangedViewport();
            Refresh();
        }

        /// <summary>
        /// 縦方向表示位置設定
        /// </summary>
        /// <param name="pos">表示位置</param>
        /// <remarks>縦方向の表示位置を設定する際に呼び出します。
        /// なお、設定時にChangedViewport()による再計算を行います。</remarks>
        /// <returns>なし</returns>
        public void setVScrPos(int pos)
        {
            // _vscr_pos is added to a visible row index to get the index into the data list, as
            // the subclass mouse handlers do.
            _vscr_pos = pos;
            ChangedViewport();
            Refresh();
        }

        /// <summary>
        /// 横方向表示位置設定
        /// </summary>
        /// <param name="pos">表示位置</param>
        /// <param name="init">再表示指示</param>
        /// <remarks>横方向の表示位置を設定を設定する際に呼び出します。
        /// なお、init=falseの場合には、設定時にChangedViewport()による再計算を行います。</remarks>
        /// <returns>なし</returns>
        public void setHScrPos(int pos, bool init)
        {
            // _hscr_pos counts whole hours: convertPointToTime adds 60 minutes per unit and
            // convertTimeToPoint subtracts one hour's pixel width per unit.
            _hscr_pos = pos;
            // With init true the value is only stored, with no hook and no repaint, so the new
            // position shows only after a later refresh.
            if (init == false)
            {
                ChangedViewport();
                Refresh();
            }
        }

        /// <summary>
        /// 開始位置オフセット設定
        /// </summary>
        /// <param name="pos">オフセット値</param>
        /// <remarks>開始位置オフセットを設定する際に呼び出します。
        /// なお、再表示は行われません。</remarks>
        /// <returns>なし</returns>
        public void setStartOffset(int pos)
        {
            // Pixel offset that calcLabel adds to both edges of every bar. The time/pixel
            // conversions themselves ignore it.
            _start_offset = pos;
        }

        /// <summary>
        /// 勤務区分設定
        /// </summary>
        /// <param name="kbn">勤務区分</param>
        /// <remarks>勤務区分を設定する際に呼び出します。
        /// なお、再表示は行われません。</remarks>
        /// <returns>なし</returns>
        public void setKinmuKbn(DakokuCom.KINMU_KBN kbn)
        {
            _kinmu_kbn = kbn;
        }

        /// <summary>
        /// 表示日数取得
        /// </summary>
        /// <param name="magnify">表示区分</param>
        /// <remarks>指定した表示区分での表示日数を取得します。
        /// </remarks>
        /// <returns>表示日数</returns>
        public int getDispDays(int magnify)
        {
            // Rounds hours up to whole days: MAGNIFY_168 (index 1) gives (192+23)/24 = 8, and
            // every zoom of 24 hours or less gives 1.
            return (_TimeTable[magnify] + 23) / 24;
        }

        /// <summary>
        /// 表示時間取得
        /// </summary>
        /// <remarks>現在の表示区分での表示時間を取得します。
        /// </remarks>
        /// <returns>表示時間</returns>
        public int getDispHours()
        {
            return _TimeTable[_time_magnify];
        }

        /// <summary>
        /// 座標を時間に変換
        /// </summary>
        /// <param name="type">丸め指示</param>
        /// <param name="point">位置</param>
        /// <remarks>座標を時間に変換します。丸め指示にRT_ROUNDを指定した場合には、
        /// 条件によっては一つ前の時間になってしまう可能性がありますので、注意してください。</remarks>
        /// <returns>時間[単位:分]</returns>
        public Int64 convertPointToTime(ROUND_TYPE type, int point)
        {
            // The pixel is converted first, then the scroll position is added as minutes, so the
            // result counts from _start_date rather than from the visible left edge.
            return convertPixelToTime(type, point) + (Int64)(_hscr_pos * 60);
        }

        /// <summary>
        /// pixelを時間に変換
        /// </summary>
        /// <param name="type">丸め指示</param>
        /// <param name="pixel">座標値</param>
        /// <remarks>座標値を時間に変換します。丸め指示にRT_ROUNDを指定した場合には、
        /// 条件によっては一つ前の時間になってしまう可能性がありますので、注意してください。</remarks>
        /// <returns>時間[単位:分]</returns>
        public Int64 convertPixelToTime(ROUND_TYPE type, int pixel)
        {
            // The pixel is snapped to the zoom's unit first, so the minutes come from a grid
            // position.
            pixel = makeRoundPoint(type, pixel);

            Int64 ret = 0;
            // At MAGNIFY_3 one minute is 3.2 px, so each 16-px block counts as 5 minutes and the
            // remainder in 3-px steps. For example, 35 px gives 2 blocks (10 min) plus 3/3 = 1,
            // i.e. 11 minutes.
            if (_time_magnify == (int)MAGNIFY.MAGNIFY_3)
            {
                int w = pixel / _LabelHeight;
                int s = pixel % _LabelHeight;
                s /= 3;
                ret = w * 5 + s;
            }
            else
            {
                // mul is pixels per minute. At MAGNIFY_24 it is 24/60 = 0.4, so 100 px becomes 250
                // minutes, truncated toward zero by the cast.
                double mul = (double)_TimeSpan[_time_magnify] / 60;
                ret = (Int64)((double)pixel / mul);
            }
            return ret;
        }

        /*----------------------------------------------------------
         * 保護/非保護メソッド
         *--------------------------------------------------------*/
        /// <summary>
        /// 時刻値を座標位置に変換
        /// </summary>
        /// <param name="type">丸め指示</param>
        /// <param name="minute">時刻(単位[分])</param>
        /// <remarks>指定した時刻を座標位置に変換します。
        /// 丸め指示にRT_ROUNDを指定した場合には、条件によっては一つ前の時刻になってしまう
        /// 可能性がありますので、注意してください。</remarks>
        /// <returns>座標位置</returns>
        protected int convertTimeToPoint(ROUND_TYPE type, Int64 minute)
        {
            // Subtracts the scroll position as hours times pixels per hour, so times before the
            // visible start give negative coordinates.
            return convertTimeToPixel(type, minute) - _TimeSpan[_time_magnify] * _hscr_pos;
        }

        /// <summary>
        /// 時刻値を座標位置に変換
        /// </summary>
        /// <param name="type">丸め指示</param>
        /// <param name="minute">時刻(単位[分])</param>
        /// <remarks>指定した時刻を座標位置に変換します。
        /// 丸め指示にRT_ROUNDを指定した場合には、条件によっては一つ前の時刻になってしまう
        /// 可能性がありますので、注意してください。</remarks>
        /// <returns>座標位置</returns>
        protected int convertTimeToPixel(ROUND_TYPE type, Int64 minute)
        {
            // The time is snapped first, then scaled and truncated to int. At MAGNIFY_12 (48 px/h,
            // 15-min unit), 52 minutes rounds to 45 and maps to 36 px.
            minute = makeRoundTime(type, minute);
            double mul = (double)_TimeSpan[_time_magnify] / 60;
            return (int)(minute * mul);
        }

        /// <summary>
        /// 座標位置を丸め計算
        /// </summary>
        /// <param name="type">丸め指示</param>
        /// <param name="X">位置</param>
        /// <remarks>指定した位置で指定した丸め方で丸め計算を行います。</remarks>
        /// <returns>丸めた後の座標位置</returns>
        protected int makeRoundPoint(ROUND_TYPE type, int X)
        {
            // rnd is the unit width in pixels: one hour at the three widest zooms, 12 px (30 min)
            // at MAGNIFY_24, 12 px (15 min) at MAGNIFY_12 and 8 px (5 min) at MAGNIFY_6. A value
            // outside the enum keeps 1, which means no snapping.
            int rnd = 1;
            switch ((MAGNIFY)_time_magnify)
            {
                case MAGNIFY.MAGNIFY_168:
                case MAGNIFY.MAGNIFY_96:
                case MAGNIFY.MAGNIFY_48:
                    rnd = _TimeSpan[_time_magnify];
                    break;
                case MAGNIFY.MAGNIFY_24:    // 30分
                    rnd = _TimeSpan[_time_magnify] / 2;
                    break;
                case MAGNIFY.MAGNIFY_12:    // 15分
                    rnd = _TimeSpan[_time_magnify] / 4;
                    break;
                case MAGNIFY.MAGNIFY_6:     // ５分
                    rnd = _TimeSpan[_time_magnify] / 12;
                    break;
                case MAGNIFY.MAGNIFY_3:     // １分
                    // At MAGNIFY_3 a minute is 3.2 px, so the unit is expressed as 32 tenths of a
                    // pixel.
                    rnd = _TimeSpan[_time_magnify] * 10 / 60;
                    break;
            }
            int work = X;
            // Scaling by 10 here and dividing by 10 at the end keeps the 3.2-px unit in integer
            // arithmetic, and the final division truncates. With RT_ROUND, 7 px becomes 70, then
            // 86, then 64, then 6 px.
            if (_time_magnify == (int)MAGNIFY.MAGNIFY_3) work *= 10;
            // マイナス位置チェック
            bool mnsFlg = false;
            // The magnitude is rounded and the sign restored afterwards, so rounding is symmetric
            // about zero.
            if (work < 0)
            {
                mnsFlg = true;
                work *= -1;
            }
            switch (type)
            {
                case ROUND_TYPE.RT_ROUND:
                    // Example at MAGNIFY_24 (rnd 12) for X = 17: ROUND gives 17+6 = 23, which
                    // becomes 12; CEIL gives 17+11 = 28, which becomes 24; FLOOR gives 12.
                    work += rnd / 2;
                    break;
                case ROUND_TYPE.RT_CEIL:
                    work += rnd - 1;    // 右側は１ドット手前であることから -1 する
                    break;
                case ROUND_TYPE.RT_FLOOR:
                    break;
            }
            // Integer division followed by multiplication truncates to a multiple of rnd.
            work /= rnd;
            work *= rnd;
            if (mnsFlg == true)
            {
                work *= -1;
            }
            if (_time_magnify == (int)MAGNIFY.MAGNIFY_3) work /= 10;
            return work;
        }

        /// <summary>
        /// 時刻値を丸め計算
        /// </summary>
        /// <param name="type">丸め指示</param>
        /// <param name="X">時刻(単位[分])</param>
        /// <remarks>指定した時刻値を指定した丸め方で丸め計算を行います。</remarks>
        /// <returns>丸めた後の時刻</returns>
        protected Int64 makeRoundTime(ROUND_TYPE type, Int64 X)
        {
            // rnd is the same unit in minutes: 60, 30, 15, 5 or 1 depending on zoom, and 1 (no
            // snapping) for values outside the enum. With rnd 1, RT_ROUND adds 1/2 = 0.
            int rnd = 1;
            switch ((MAGNIFY)_time_magnify)
            {
                case MAGNIFY.MAGNIFY_168:
                case MAGNIFY.MAGNIFY_96:
                case MAGNIFY.MAGNIFY_48:
                    rnd = 60;
                    break;
                case MAGNIFY.MAGNIFY_24:    // 30分
                    rnd = 30;
                    break;
                case MAGNIFY.MAGNIFY_12:    // 15分
                    rnd = 15;
                    break;
                case MAGNIFY.MAGNIFY_6:     // ５分
                    rnd = 5;
                    break;
                case MAGNIFY.MAGNIFY_3:     // １分
                    rnd = 1;
                    break;
            }
            Int64 work = X;

            // マイナス位置チェック
            bool mnsFlg = false;
            if (work < 0)
            {
                mnsFlg = true;
                work *= -1;
            }
            switch (type)
            {
                // Example at MAGNIFY_12 (15 min) for 52: ROUND gives 52+7 = 59, which becomes 45;
                // CEIL gives 52+14 = 66, which becomes 60; FLOOR gives 45.
                case ROUND_TYPE.RT_ROUND:
                    work += rnd / 2;
                    break;
                case ROUND_TYPE.RT_CEIL:
                    work += rnd - 1;    // 右側は１ドット手前であることから -1 する
                    break;
                case ROUND_TYPE.RT_FLOOR:
                    break;
            }
            work /= rnd;
            work *= rnd;
            if (mnsFlg == true)
            {
                work *= -1;
            }
            return work;
        }

        /// <summary>
        /// ラベルの位置を計算(時刻指示)
        /// </summary>
        /// <param name="posy">行位置</param>
        /// <param name="st_tm">開始時刻</param>
        /// <param name="en_tm">終了時刻</param>
        /// <remarks>開始/終了時刻で指定した位置から計算してラベルの位置を計算します。</remarks>
        /// <returns>ラベルの表示位置(Rectangle)</returns>
        public Rectangle calcLabel(int posy, DateTime st_tm, DateTime en_tm)
        {
            // Minutes since _start_date; the cast truncates toward zero, so seconds are dropped.
            Int64 st_minute = (Int64)((st_tm - _start_date).TotalMinutes);
            Int64 en_minute = (Int64)((en_tm - _start_date).TotalMinutes);
            return calcLabel(posy, st_minute, en_minute);
        }

        /// <summary>
        /// ラベルの位置を計算(分指示)
        /// </summary>
        /// <param name="posy">行位置</param>
        /// <param name="st_minute">開始時刻（単位:分）</param>
        /// <param name="en_minute">終了時刻（単位:分）</param>
        /// <remarks>開始/終了時刻で指定した位置から計算してラベルの位置を計算します。
        /// なお時刻の単位は「分」で指示してください。</remarks>
        /// <returns>ラベルの表示位置(Rectangle)</returns>
        public Rectangle calcLabel(int posy, Int64 st_minute, Int64 en_minute)
        {
            // The start is snapped to the nearest unit here, so the FLOOR conversion below leaves
            // it on the same grid point.
            st_minute = makeRoundTime(ROUND_TYPE.RT_ROUND, st_minute);
            // 開始位置のポイント取得
            int st_pos = convertTimeToPoint(ROUND_TYPE.RT_FLOOR, st_minute);
            st_pos += _start_offset;

            // 終了位置のポイント取得
            int en_pos;
            // When the end lies a full day or more after the start, the bar is cut to one minute
            // short of 24 hours and floored. For start 0 and end 2000 at MAGNIFY_24, 1439 floors
            // to 1410 min, which is 564 px.
            if (st_minute < en_minute && en_minute - st_minute >= 1440)
            {   // 逆転日跨ぎ表示
                en_pos = convertTimeToPoint(ROUND_TYPE.RT_FLOOR, st_minute + 1440 - 1);
            }
            else if (st_minute > en_minute && st_minute - en_minute >= 1440)
            {   // 正転日跨ぎ表示
                // Mirror case for an end a day or more before the start: the bar reaches leftward
                // to 1439 minutes before the start, rounded up to a unit.
                en_pos = convertTimeToPoint(ROUND_TYPE.RT_CEIL, st_minute - 1440 + 1);
            }
            else
            {   // 通常日
                // Ordinary case: the end is rounded to the nearest unit independently of the
                // start.
                en_pos = convertTimeToPoint(ROUND_TYPE.RT_ROUND, en_minute);
            }
            en_pos += _start_offset;

            // st_pos and en_pos are int, so this call resolves to the pixel overload rather than
            // to this minute overload.
            return calcLabel(posy, st_pos, en_pos);
        }

        /// <summary>
        /// ラベルの位置を計算(位置指示)
        /// </summary>
        /// <param name="posy">行位置</param>
        /// <param name="st_pos">開始位置（単位：ピクセル）</param>
        /// <param name="en_pos">終了位置（単位:ピクセル）</param>
        /// <remarks>開始/終了位置で指定した位置から計算してラベルの位置を計算します。
        /// なお位置の単位は「ピクセル」で指示してください。</remarks>
        /// <returns>ラベルの表示位置(Rectangle)</returns>
        public Rectangle calcLabel(int posy, int st_pos, int en_pos)
        {
            int st_wk = st_pos - _start_offset;
            int en_wk = en_pos - _start_offset;
            // The edges are swapped when reversed, so the rectangle width is never negative and
            // callers may pass a drag end left of its start.
            if (st_wk > en_wk)
            {
                int wk = st_wk;
                st_wk = en_wk;
                en_wk = wk;
            }
            st_pos = st_wk + _start_offset;
            en_pos = en_wk + _start_offset;

            // Each row is 20 px high and the 16-px bar sits 3 px below the row's top, so row 2
            // gives y = 43.
            int px = posy * _LineHeight + 3;
            int wd = en_pos - st_pos;
            return new Rectangle(st_pos, px, wd, _LabelHeight);
        }
    }
}
