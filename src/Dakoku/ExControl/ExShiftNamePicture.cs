/*
 * Paints the name column. The first _vscr_pos entries of _aryData are skipped, then each remaining
 * entry's "target_name" is drawn in 20-pixel rows with a gray separator under each.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.ExControl {
    public class ExShiftNamePicture : ExShiftBasePicture {

        public ExShiftNamePicture() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ExShiftNamePicture_Paint);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private void ExShiftNamePicture_Paint(object sender, PaintEventArgs e) {
            // Nothing is painted until data is set.
            if (_aryData == null) {
                return;
            }
            Graphics g = e.Graphics;
            int org_pos = 0;
            int count = 0;
            foreach (Hashtable a in _aryData) {
                if (org_pos < _vscr_pos) {
                    org_pos++;
                    continue;
                }
                string drawString = (string)a["target_name"];
                // The text sits 5 pixels into its row, and after counting, row n's separator falls
                // at y 20 * (n + 1).
                g.DrawString(drawString, this.Font, Brushes.Black, 0,
                    20 * count + 5, StringFormat.GenericDefault);
                count++;
                g.DrawLine(_GrayPen, 0, 20 * count, this.Width,
                    20 * count);
            }
        }
    }
}
