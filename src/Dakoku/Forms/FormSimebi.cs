/*
 * Edits the closing-day setting, a day of month plus an on/off flag, for one target, or lets the
 * target use a setting from another level chosen in the target combo. Load shows the target's own
 * profile, or the initial profile when it has none. OK then either deletes the target's own record
 * or writes the day and flag. When commit is set, load begins a transaction that OK commits or
 * rolls back, and closing without saving rolls it back; when it is not set, no transaction calls
 * are made and the buttons read OK and Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.ExControl;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 締め日設定画面（全体・組織・個人）
    /// </summary>
    public class FormSimebi : SubFormBase
    {
        private UTargetLabel utlTarget;
        private UTargetCombo utcTarget;
        private Label lbl1;
        private NumericUpDown numShime;
        private Label lbl2;
        private Button btnOK;
        private Button btnClose;

        /// <summary>
        /// プロファイル（締め日）へのアクセス
        /// </summary>
        private CProfile m_objCProfile = new CProfile();

        /// <summary>
        /// 登録（または反映）を終えたか
        /// </summary>
        private bool _saved = false;

        /// <summary>
        /// 画面区分を指定して画面を作成する
        /// </summary>
        /// <param name="screenType">画面区分</param>
        public FormSimebi(int screenType) : base(screenType)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面ロード：対象の締め日を表示する
        /// </summary>
        private void FormSimebi_Load(object sender, EventArgs e)
        {
            if (commit)
            {
                m_objCProfile.BeginTransaction();
            }
            else
            {
                btnOK.Text = "OK";
                btnClose.Text = "キャンセル";
            }
            utlTarget.setTargetAndId(targetType, targetName);

            DakokuCom.PROFILE_TYPE defProfType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;
            // defProfType starts as the initial type and is passed by ref; the value it holds
            // after the call becomes the main selection.
            utcTarget.addComb(m_objCProfile.GetSelectTargetType(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, targetType, targetId, ref defProfType));
            utcTarget.changeCmbMainSelection(defProfType);

            DataSet data = new DataSet();
            // A count above zero means the target has its own record, so the new bit is cleared
            // and the update bit set, which OK checks before deleting. Otherwise the initial
            // profile supplies the defaults shown.
            if (m_objCProfile.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, targetType, targetId, ref data) > 0)
            {
                _ScreenType &= ~(int)SCR_TYPE.SCR_TYPE_NEW;
                _ScreenType |= (int)SCR_TYPE.SCR_TYPE_UPD;
            }
            else
            {
                m_objCProfile.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT, 0, ref data);
            }
            // Rows are name/value pairs held in param1 and param2. For example, shime_day with
            // "25" sets the day to 25, which must lie in 1 to 31 or NumericUpDown throws; yuko_fg
            // with "True" turns the setting on.
            foreach (DataRow dRow in data.Tables[0].Rows)
            {
                if (dRow["param1"].ToString() == "shime_day")
                {
                    numShime.Value = int.Parse(dRow["param2"].ToString());
                }
                else if (dRow["param1"].ToString() == "yuko_fg")
                {
                    utcTarget.changeCmbSubSelection(bool.Parse(dRow["param2"].ToString()));
                }
            }
        }

        /// <summary>
        /// 対象・使用の選択が変わった
        /// </summary>
        private void utcTarget_Changed(object sender, EventArgs e)
        {
            // OK starts disabled and any change of selection enables it. The day is editable only
            // when this form's own target type is selected and its setting is on.
            btnOK.Enabled = true;
            numShime.Enabled = utcTarget.getTargetSelectValue() == targetType && utcTarget.getSettingSelectValue();
        }

        /// <summary>
        /// 登録ボタン：締め日を登録する（上位の設定を使う場合は自分の設定を削除する）
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CLicenseInfo objCLI = new CLicenseInfo();
            if (objCLI.ChkLicense(DakokuCom.LICENSE_TYPE_SHIMEBI) <= 0)
            {
                objCLI.DispHelp(DakokuCom.LICENSE_TYPE_SHIMEBI, "締め日設定");
                return;
            }
            if (!new CDakokuInfo().ChkRegistDate())
            {
                MessageBox.Show(this, "このマシンの日付が不正です", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string sMsg = "反映";
            if (commit)
            {
                sMsg = "登録";
            }
            if (MessageBox.Show(this, "この設定を" + sMsg + "しますか？", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            bool bRet = true;
            // When another level is chosen, the own record is deleted only if load found one; with
            // no record, bRet stays true and nothing is written. When this target is chosen, the
            // flag and day are saved as strings such as { "True", "31" }, which load reads back
            // with bool.Parse and int.Parse.
            if (utcTarget.getTargetSelectValue() != targetType)
            {
                //上位の設定を使う場合は、自分の設定を削除する
                if (DakokuCom.chkType(_ScreenType, (int)SCR_TYPE.SCR_TYPE_UPD))
                {
                    bRet = m_objCProfile.DeleteYukoRec(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, targetType, targetId);
                }
            }
            else
            {
                string[] arrVal = new string[] { utcTarget.getSettingSelectValue().ToString(), numShime.Value.ToString() };
                bRet = m_objCProfile.UpdProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, targetType, targetId, arrVal);
            }

            if (bRet)
            {
                if (commit)
                {
                    m_objCProfile.Commit();
                }
                _saved = true;
                MessageBox.Show(this, sMsg + "しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                if (commit)
                {
                    m_objCProfile.Rollback();
                }
                _saved = true;
                MessageBox.Show(this, sMsg + "中に問題が発生したため操作を終了します。\r\nお手数ですが再度登録をお願い致します。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// 終了ボタン
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 登録せずに閉じたら取り消す
        /// </summary>
        private void FormSimebi_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including after OK; only a committing session that has not
            // saved is rolled back here.
            if (commit && !_saved)
            {
                m_objCProfile.Rollback();
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.utlTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetLabel();
            this.utcTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetCombo();
            this.lbl1 = new System.Windows.Forms.Label();
            this.numShime = new System.Windows.Forms.NumericUpDown();
            this.lbl2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numShime)).BeginInit();
            this.SuspendLayout();
            // 
            // utlTarget
            // 
            this.utlTarget.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.utlTarget.Location = new System.Drawing.Point(12, 12);
            this.utlTarget.Name = "utlTarget";
            this.utlTarget.Size = new System.Drawing.Size(400, 40);
            this.utlTarget.TabIndex = 0;
            // 
            // utcTarget
            // 
            this.utcTarget.Location = new System.Drawing.Point(12, 60);
            this.utcTarget.Name = "utcTarget";
            this.utcTarget.Size = new System.Drawing.Size(300, 33);
            this.utcTarget.TabIndex = 1;
            this.utcTarget.Changed += new jp.dip.pellara.Dakoku.ExControl.UTargetCombo.SelectChangeEventHandler(this.utcTarget_Changed);
            // 
            // lbl1
            // 
            this.lbl1.Location = new System.Drawing.Point(12, 106);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(60, 20);
            this.lbl1.TabIndex = 2;
            this.lbl1.Text = "毎月";
            // 
            // numShime
            // 
            this.numShime.Location = new System.Drawing.Point(72, 104);
            this.numShime.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.numShime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numShime.Name = "numShime";
            this.numShime.Size = new System.Drawing.Size(60, 23);
            this.numShime.TabIndex = 3;
            this.numShime.Value = new decimal(new int[] {
            31,
            0,
            0,
            0});
            // 
            // lbl2
            // 
            this.lbl2.Location = new System.Drawing.Point(138, 106);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(274, 20);
            this.lbl2.TabIndex = 4;
            this.lbl2.Text = "日締め（31日締めで末締め設定）";
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(212, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 30);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "登録";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(316, 140);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 30);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "終了";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormSimebi
            // 
            this.ClientSize = new System.Drawing.Size(424, 182);
            this.Controls.Add(this.utlTarget);
            this.Controls.Add(this.utcTarget);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.numShime);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Name = "FormSimebi";
            this.Text = "締め日設定";
            this.Load += new System.EventHandler(this.FormSimebi_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSimebi_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numShime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
