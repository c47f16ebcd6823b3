/*
 * Paints a time-axis header. A black rule is drawn at y 25, and one hour column is walked per
 * step, starting at the horizontal scroll offset. Hour labels sit above the rule, and a month/day
 * label sits at the top edge where the hour wraps to midnight. Which hours get a number depends on
 * the current magnify mode. The column x position comes from the span table for that mode plus a
 * fixed left offset.
 */
using System.Drawing;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.ExControl {
    public class ExShiftHeadPicture : ExShiftBasePicture {
        private const int _LineTopY = 25;
        private const int _TimeStart = 65;

        public ExShiftHeadPicture() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ExShiftHeadPicture_Paint);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private void ExShiftHeadPicture_Paint(
            object sender, PaintEventArgs e) {
            var g = e.Graphics;

            g.DrawLine(_BlackPen, 0, _LineTopY, this.Width, _LineTopY);
            // The bound is inclusive, so there are _TimeTable[_time_magnify] + 1 columns, each one
            // hour after the previous.
            for(int i = 0; i <= _TimeTable[_time_magnify]; ++i) {
                int t;
                string drawString;
                string day = "";
                var time = i + _hscr_pos;
                // The date comes from the unwrapped hour count, so with time 26 the date is the
                // start plus 26 hours while the label reads 2.
                var now = _start_date.AddHours(time);
                if(time > 23) {
                    // For example, 49 wraps to 1 and 48 wraps to 0, which triggers the date label.
                    time = time % 24;
                }
                if(time == 0) {
                    day = string.Format("{0}/{1}", now.Month, now.Day);
                }
                drawString = time.ToString();
                // With a span of 10, column i = 3 gives x = 3 * 10 + 65 = 95.
                t = i * _TimeSpan[_time_magnify] + _TimeStart;
                switch((MAGNIFY)_time_magnify) {
                    // The coarse modes label only multiples of 12, 6 or 3 and skip hour 0, so that
                    // midnight shows only the date.
                    case MAGNIFY.MAGNIFY_168:
                        if(time % 12 == 0 && time != 0) {
                            DrawTime(g, drawString, t);
                        }
                        break;
                    case MAGNIFY.MAGNIFY_96:
                        if(time % 6 == 0 && time != 0) {
                            DrawTime(g, drawString, t);
                        }
                        break;
                    case MAGNIFY.MAGNIFY_48:
                        if(time % 3 == 0 && time != 0) {
                            DrawTime(g, drawString, t);
                        }
                        break;
                    case MAGNIFY.MAGNIFY_24:
                    // These modes label every hour, including 0.
                    case MAGNIFY.MAGNIFY_12:
                    case MAGNIFY.MAGNIFY_6:
                    case MAGNIFY.MAGNIFY_3:
                        DrawTime(g, drawString, t);
                        break;
                }
                // The date label is drawn in every mode.
                if(time == 0) {
                    DrawMonth(g, day, t);
                }
            }
        }

        private void DrawMonth(Graphics g, string drawString, int X) {
            // The width is measured so the label can be centred horizontally on X, with its top at
            // y 1.
            var sz = TextRenderer.MeasureText(g, drawString, this.Font);
            g.DrawString(
                drawString, this.Font,
                Brushes.Black, X - sz.Width / 2,
                1, StringFormat.GenericDefault);
        }

        private void DrawTime(Graphics g, string drawString, int X) {
            // The label is centred on X, and its bottom edge sits on the rule at _LineTopY.
            var sz = TextRenderer.MeasureText(g, drawString, this.Font);
            g.DrawString(
                drawString, this.Font,
                Brushes.Black, X - sz.Width / 2,
                _LineTopY - sz.Height, StringFormat.GenericDefault);
        }
    }
}
