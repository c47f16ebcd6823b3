using System;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// データ移行（バージョンアップ・リストア）の進捗画面
    /// </summary>
    public class FormProgress : Form
    {
        private string _path;
        private Label lblInfo;
        private Label lblCount;
        private ProgressBar prgBar;
        private int _max = 0;

        public FormProgress(string path)
        {
            _path = path;
            this.lblInfo = new Label() { Name = "lblInfo", Location = new Point(12, 12), Size = new Size(360, 20), Text = "データを移行しています。" };
            this.prgBar = new ProgressBar() { Name = "prgBar", Location = new Point(12, 40), Size = new Size(360, 24) };
            this.lblCount = new Label() { Name = "lblCount", Location = new Point(12, 70), Size = new Size(360, 20), TextAlign = ContentAlignment.MiddleRight };
            this.Controls.AddRange(new Control[] { lblInfo, prgBar, lblCount });
            this.ClientSize = new Size(384, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "データ移行";
            this.Shown += new EventHandler(this.FormProgress_Shown);
        }

        private void FormProgress_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            CDbShift.SHIFT_RESULT result = new CDbShift().ShiftDataBase(_path, this);
            if (result == CDbShift.SHIFT_RESULT.SHIFT_NG_UNKNOWN)
            {
                MessageBox.Show(this, "データベースのバージョンが不明なため、移行できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (result == CDbShift.SHIFT_RESULT.SHIFT_NG_ERR)
            {
                MessageBox.Show(this, "データの移行に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }

        public void setRange(int max, int min)
        {
            prgBar.Minimum = min;
            prgBar.Maximum = max;
            prgBar.Value = min;
        }

        public void setLabelMax(int max)
        {
            _max = max;
            setLabelNow();
        }

        public void setInfo(string msg)
        {
            lblInfo.Text = msg;
            this.Refresh();
        }

        public void resetBar()
        {
            prgBar.Value = prgBar.Minimum;
        }

        public void increment()
        {
            if (prgBar.Value < prgBar.Maximum)
            {
                prgBar.Value++;
            }
        }

        public void setLabelNow()
        {
            setLabelNow(prgBar.Value);
        }

        public void setLabelNow(int now)
        {
            lblCount.Text = now + " / " + _max;
            this.Refresh();
        }
    }
}
