/*
 * Shows the progress of a database migration from a given source path. When the form is first
 * shown, it runs CDbShift.ShiftDataBase synchronously and passes itself in, so the migration
 * drives the bar and labels through the public setters. Every setter that changes visible text
 * calls Refresh, because the UI thread is busy with the migration and would not repaint otherwise.
 * The form closes itself on any result and reports only the unknown-version and error results.
 */
using System;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// データ移行（バージョンアップ・リストア）の進捗画面
    /// </summary>
    public class FormProgress : Form
    {
        private Label lblInfo;
        private ProgressBar prgBar;
        private Label lblCount;

        /// <summary>
        /// 移行元のデータベース
        /// </summary>
        private string _path;

        /// <summary>
        /// 移行する件数
        /// </summary>
        private int _max = 0;

        /// <summary>
        /// 移行元のデータベースを指定して画面を作成する
        /// </summary>
        /// <param name="path">移行元のデータベース</param>
        public FormProgress(string path)
        {
            InitializeComponent();
            _path = path;
        }

        /// <summary>
        /// 表示されたら移行を行い、終われば閉じる
        /// </summary>
        private void FormProgress_Shown(object sender, EventArgs e)
        {
            // Paints the initial text before the blocking migration starts.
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

        /// <summary>
        /// プログレスバーの範囲を設定する
        /// </summary>
        public void setRange(int max, int min)
        {
            // The parameters come as max then min. The value is reset to min, so the bar starts
            // empty.
            prgBar.Minimum = min;
            prgBar.Maximum = max;
            prgBar.Value = min;
        }

        /// <summary>
        /// 件数表示の分母を設定する
        /// </summary>
        public void setLabelMax(int max)
        {
            _max = max;
            setLabelNow();
        }

        /// <summary>
        /// 処理中の内容を表示する
        /// </summary>
        public void setInfo(string msg)
        {
            lblInfo.Text = msg;
            this.Refresh();
        }

        /// <summary>
        /// プログレスバーを最初に戻す
        /// </summary>
        public void resetBar()
        {
            prgBar.Value = prgBar.Minimum;
        }

        /// <summary>
        /// プログレスバーを一つ進める
        /// </summary>
        public void increment()
        {
            // Clamped so extra increments stay at the maximum instead of throwing.
            if (prgBar.Value < prgBar.Maximum)
            {
                prgBar.Value++;
            }
        }

        /// <summary>
        /// プログレスバーの値を件数として表示する
        /// </summary>
        public void setLabelNow()
        {
            setLabelNow(prgBar.Value);
        }

        /// <summary>
        /// 指定の件数を表示する
        /// </summary>
        public void setLabelNow(int now)
        {
            // Shows, for example, "3 / 10" for a value of 3 with _max 10; until setLabelMax is
            // called the denominator is 0.
            lblCount.Text = now + " / " + _max;
            this.Refresh();
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.lblCount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(360, 20);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "データを移行しています。";
            // 
            // prgBar
            // 
            this.prgBar.Location = new System.Drawing.Point(12, 40);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(360, 24);
            this.prgBar.TabIndex = 1;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(12, 70);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(360, 20);
            this.lblCount.TabIndex = 2;
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormProgress
            // 
            this.ClientSize = new System.Drawing.Size(384, 100);
            this.ControlBox = false;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.prgBar);
            this.Controls.Add(this.lblCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "データ移行";
            this.Shown += new System.EventHandler(this.FormProgress_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
