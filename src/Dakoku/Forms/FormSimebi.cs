using System;
using System.Data;
using System.Drawing;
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
        private CProfile m_objCProfile = new CProfile();
        private UTargetLabel utlTarget;
        private UTargetCombo utcTarget;
        private NumericUpDown numShime;
        private Button btnOK;
        private Button btnClose;
        private bool _saved = false;

        public FormSimebi(int screenType) : base(screenType)
        {
            this.utlTarget = new UTargetLabel() { Name = "utlTarget", Location = new Point(12, 12), Size = new Size(400, 40), Font = new Font("MS UI Gothic", 14.25F) };
            this.utcTarget = new UTargetCombo() { Name = "utcTarget", Location = new Point(12, 60), Size = new Size(300, 33) };
            Label lbl1 = new Label() { Name = "lbl1", Location = new Point(12, 106), Size = new Size(60, 20), Text = "毎月" };
            this.numShime = new NumericUpDown() { Name = "numShime", Location = new Point(72, 104), Size = new Size(60, 23), Minimum = 1, Maximum = 31, Value = 31 };
            Label lbl2 = new Label() { Name = "lbl2", Location = new Point(138, 106), Size = new Size(274, 20), Text = "日締め（31日締めで末締め設定）" };
            this.btnOK = new Button() { Name = "btnOK", Text = "登録", Location = new Point(212, 140), Size = new Size(96, 30), Enabled = false };
            this.btnClose = new Button() { Name = "btnClose", Text = "終了", Location = new Point(316, 140), Size = new Size(96, 30) };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Click += delegate { Close(); };
            this.utcTarget.Changed += new UTargetCombo.SelectChangeEventHandler(this.utcTarget_Changed);
            this.Controls.AddRange(new Control[] { utlTarget, utcTarget, lbl1, numShime, lbl2, btnOK, btnClose });
            this.ClientSize = new Size(424, 182);
            this.Text = "締め日設定";
            this.Load += new EventHandler(this.FormSimebi_Load);
            this.FormClosed += new FormClosedEventHandler(this.FormSimebi_FormClosed);
        }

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
            utcTarget.addComb(m_objCProfile.GetSelectTargetType(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, targetType, targetId, ref defProfType));
            utcTarget.changeCmbMainSelection(defProfType);

            DataSet data = new DataSet();
            if (m_objCProfile.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, targetType, targetId, ref data) > 0)
            {
                _ScreenType ^= (int)SCR_TYPE.SCR_TYPE_NEW;
                _ScreenType |= (int)SCR_TYPE.SCR_TYPE_UPD;
            }
            else
            {
                m_objCProfile.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT, 0, ref data);
            }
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

        private void utcTarget_Changed(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
            numShime.Enabled = utcTarget.getTragetSelectValue() == targetType && utcTarget.getSettingSelectValue();
        }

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
            string sMsg = commit ? "登録" : "反映";
            if (MessageBox.Show(this, "この設定を" + sMsg + "しますか？", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            bool bRet = true;
            if (utcTarget.getTragetSelectValue() != targetType)
            {
                //上位の設定を使う場合は、自分の設定を削除する
                if (DakokuCom.chkType(_ScreenType, (int)SCR_TYPE.SCR_TYPE_UPD))
                    bRet = m_objCProfile.DeleteYukoRec(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, targetType, targetId);
            }
            else
            {
                string[] arrVal = new string[] { utcTarget.getSettingSelectValue().ToString(), numShime.Value.ToString() };
                bRet = m_objCProfile.UpdProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, targetType, targetId, arrVal);
            }

            if (bRet)
            {
                if (commit)
                    m_objCProfile.Commit();
                _saved = true;
                MessageBox.Show(this, sMsg + "しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                if (commit)
                    m_objCProfile.Rollback();
                _saved = true;
                MessageBox.Show(this, sMsg + "中に問題が発生したため操作を終了します。\r\nお手数ですが再度登録をお願い致します。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
        }

        private void FormSimebi_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (commit && !_saved)
            {
                m_objCProfile.Rollback();
            }
        }
    }
}
