/*
 * Loads, validates and saves one target's aggregation profile: on load it fills the combo boxes,
 * lists the selectable targets and copies either the target's stored profile or the initial
 * profile into the controls. The profile object and data set created by the screenType constructor
 * are shared by every handler. When commit is set, Load opens a transaction on that profile object
 * that the OK handler commits or rolls back. Choosing in utcTarget enables the OK button and the
 * input controls. OK then runs license, date and interval checks and a confirmation before it
 * writes nine values or deletes the stored record.
 */
using System;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 集計設定画面
    /// </summary>
    public partial class FormSyukeiSetting : SubFormBase
    {
        private const DakokuCom.PROFILE_KBN m_targetKBN = DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI;

        private CProfile m_objCProfile;     //	プロファイルオブジェクト
        private System.Data.DataSet m_data; //  データ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public FormSyukeiSetting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormSyukeiSetting(int screenType) : base(screenType)
        {
            InitializeComponent();
            // Only this constructor creates the profile object and the data set; Load, setData,
            // btnOK_Click and OnFormClosed all use them.
            m_objCProfile = new CProfile();
            m_data = new System.Data.DataSet();
        }
        /// <summary>
        /// ボタンクリック（終了）
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // When commit is set, closing the form calls Rollback on the profile object.
            if (commit)
                m_objCProfile.Rollback();
            base.OnFormClosed(e);
        }
        /// <summary>
        /// 画面ロード
        /// </summary>
        private void FormSyukeiSetting_Load(object sender, EventArgs e)
        {
            //登録有り
            if(commit)
            {
                // The transaction opened here is ended by Commit or Rollback in btnOK_Click, or
                // rolled back when the dialog closes without a save.
                m_objCProfile.BeginTransaction();
            }
            else
            {
                btnOK.Text = "OK";
                btnClose.Text = "キャンセル";
            }

            // The target label shows the targetType and targetName that this form already holds.
            utlTarget.setTargetAndId(targetType, targetName);

            //コンボボックスセット
            cmbUnit1.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUKEI_UNIT);
            // Both pairs of combos get their items here, before setData runs, so the SelectedValue
            // values assigned there can match existing items.
            cmbUnit2.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUKEI_UNIT);
            cmbMarume1.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUKEI_TYPE);
            cmbMarume2.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUKEI_TYPE);
            //対象セットボックスセット

            DakokuCom.PROFILE_TYPE defProfType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;
            // defProfType starts as PROFILE_TYPE_INIT and is passed by ref, so GetSelectTargetType
            // can replace it with the type to preselect.
            DakokuCom.PROFILE_TYPE[] comBData = m_objCProfile.GetSelectTargetType(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, targetType, targetId, ref defProfType);
            // The options go into the combo first, then the default is selected among them.
            utcTarget.addComb(comBData);
            utcTarget.changeCmbMainSelection(defProfType);

            // A positive count means rows for this target were loaded into m_data.
            if((m_objCProfile.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, targetType, targetId, ref m_data)) > 0)
            {
                // A stored profile exists for this target, so the screen turns from new into
                // update: the new bit is cleared whether it was set or not.
                _ScreenType &= ~(int)SCR_TYPE.SCR_TYPE_NEW;
                _ScreenType |= (int)SCR_TYPE.SCR_TYPE_UPD;
            }
            else
            {
                // With no stored rows, the PROFILE_TYPE_INIT profile with id 0 fills m_data
                // instead, so the controls still receive a full set of values.
                m_objCProfile.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT, 0, ref m_data);
            }

            setData(ref m_data);
        }
        /// <summary>
        /// 設定チェック
        /// </summary>
        private bool chkSetting()
        {
            // Each interval must divide evenly into its unit's cycle. Because the up-down controls
            // have a minimum of 1, the modulo never divides by zero. Unit texts other than 時, 分
            // and 秒 are not checked.
            string sText = cmbUnit1.Text;
            if (sText == "時")
            {
                // Example: 5 hours gives 24 % 5 = 4 and is rejected, while 6 hours gives 0 and
                // passes.
                decimal d = 24 % numUD1.Value;
                if (d != 0)
                {
                    MessageBox.Show(this, "設定時間（時）は、\r\n24の約数となる数値を指定してください", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else if (sText == "分" || sText == "秒")
            {
                // Example: 7 gives 60 % 7 = 4 and is rejected, while 15 gives 0 and passes.
                decimal d = 60 % numUD1.Value;
                if (d != 0)
                {
                    MessageBox.Show(this, "設定時間（分/秒）は、\r\n60の約数となる数値を指定してください", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            // The end-time pair goes through the same checks as the start-time pair.
            sText = cmbUnit2.Text;
            if (sText == "時")
            {
                decimal d = 24 % numUD2.Value;
                if (d != 0)
                {
                    MessageBox.Show(this, "設定時間（時）は、\r\n24の約数となる数値を指定してください", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else if (sText == "分" || sText == "秒")
            {
                decimal d = 60 % numUD2.Value;
                if (d != 0)
                {
                    MessageBox.Show(this, "設定時間（分/秒）は、\r\n60の約数となる数値を指定してください", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }


            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // ライセンスの確認
            CLicenseInfo objCLI = new CLicenseInfo();
            // A result of zero or less shows help for this screen and stops before any validation
            // or write.
            if (objCLI.ChkLicense("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg") <= 0)
            {
                objCLI.DispHelp("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg", "集計設定");
                return;
            }

            //日付を確認
            CDakokuInfo objCDI = new CDakokuInfo();
            // If the machine's date fails the check, nothing is saved.
            if (!objCDI.ChkRegistDate())
            {
                MessageBox.Show(this, "このマシンの日付が不正です", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //入力データが正しいか確認
            if (!chkSetting())
                return;

            string sMsg = "登録";
            // The same verb is reused in the confirmation, success and error messages.
            if (!commit)
                sMsg = "反映";

            if (MessageBox.Show(this, "この設定を" + sMsg + "しますか？", Text,
                               MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            bool bRet = true;
            string[] arrVal = new string[9];
            // If the user picked a different target, nothing is saved. On an update screen the
            // stored record is deleted; otherwise bRet stays true and the success path still runs.
            if (utcTarget.getTargetSelectValue() != targetType)
            {
                //対象が変更可能で、対象を変えた場合は、選択した対象のの設定は削除だけ行う
                if (DakokuCom.chkType(_ScreenType, (int)SCR_TYPE.SCR_TYPE_UPD))
                    bRet = m_objCProfile.DeleteYukoRec(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, targetType, targetId);
            }
            else
            {
                // The values go in a fixed order: the setting flag, the detail flag, the start
                // span, unit and rounding, the end span, unit and rounding, and finally the break
                // flag.
                arrVal[0] = utcTarget.getSettingSelectValue().ToString();
                arrVal[1] = chkDetail.Checked.ToString();
                arrVal[2] = numUD1.Value.ToString();
                arrVal[3] = cmbUnit1.SelectedValue.ToString();
                arrVal[4] = cmbMarume1.SelectedValue.ToString();
                arrVal[5] = numUD2.Value.ToString();
                arrVal[6] = cmbUnit2.SelectedValue.ToString();
                arrVal[7] = cmbMarume2.SelectedValue.ToString();
                arrVal[8] = chkKyukei.Checked.ToString();

                bRet = m_objCProfile.UpdProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, targetType, targetId, arrVal);
            }

            // On success the transaction is committed when commit is set, and DialogResult becomes
            // OK. On failure it is rolled back and DialogResult becomes Abort.
            if (bRet)
            {
                if (commit)
                    m_objCProfile.Commit();

                MessageBox.Show(this, sMsg + "しました。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                if (commit)
                    m_objCProfile.Rollback();

                MessageBox.Show(this, sMsg + "中に問題が発生したため操作を終了します。\r\nお手数ですが再度登録をお願い致します。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
        }
        /// <summary>
        /// コントロールにデータをセットする
        /// </summary>
        /// <param name="data"></param>
        private void setData(ref System.Data.DataSet data)
        {
            // Only the first table is read. Each row's param1 key chooses a control and its param2
            // text is parsed into that control. Rows with unknown keys are ignored. Parse throws
            // on malformed text.
            foreach (System.Data.DataRow dRow in data.Tables[0].Rows)
            {
                if (dRow["param1"].ToString() == "output_detail")
                {
                    chkDetail.Checked = Boolean.Parse(dRow["param2"].ToString());
                }
                else if (dRow["param1"].ToString() == "round_kaishi_span")
                {
                    // A stored span outside the control's range of 1 to 30 makes the NumericUpDown
                    // throw.
                    numUD1.Value = int.Parse(dRow["param2"].ToString());
                }
                else if (dRow["param1"].ToString() == "round_kaishi_unit")
                {
                    cmbUnit1.SelectedValue = int.Parse(dRow["param2"].ToString());
                }
                else if (dRow["param1"].ToString() == "round_kaishi_type")
                {
                    cmbMarume1.SelectedValue = int.Parse(dRow["param2"].ToString());
                }
                else if (dRow["param1"].ToString() == "round_syuryo_span")
                {
                    numUD2.Value = int.Parse(dRow["param2"].ToString());
                }
                else if (dRow["param1"].ToString() == "round_syuryo_unit")
                {
                    cmbUnit2.SelectedValue = int.Parse(dRow["param2"].ToString());
                }
                else if (dRow["param1"].ToString() == "round_syuryo_type")
                {
                    cmbMarume2.SelectedValue = int.Parse(dRow["param2"].ToString());
                }
                else if (dRow["param1"].ToString() == "yuko_fg")
                {
                    // The yuko_fg flag sets the sub selection of the target combo rather than a
                    // check box.
                    utcTarget.changeCmbSubSelection(Boolean.Parse(dRow["param2"].ToString()));
                }
                else if (dRow["param1"].ToString() == "output_kyukei")
                {
                    chkKyukei.Checked = Boolean.Parse(dRow["param2"].ToString());
                }
            }
        }

        private void utcTarget_Changed(object sender, EventArgs e)
        {
            // Any change of selection enables saving, including switching to another target, which
            // btnOK_Click treats as a delete.
            btnOK.Enabled = true;

            if (utcTarget.getTargetSelectValue() == targetType)
            {
                // The inputs are editable only while the form's own target is chosen and its
                // setting value is true.
                chkKyukei.Enabled = utcTarget.getSettingSelectValue() ? true : false;
                groupBox1.Enabled = utcTarget.getSettingSelectValue() ? true : false;
                chkDetail.Enabled = utcTarget.getSettingSelectValue() ? true : false;
            }
            else
            {
                // For any other target all inputs are disabled, because OK then saves no values.
                chkKyukei.Enabled = false;
                groupBox1.Enabled = false;
                chkDetail.Enabled = false;
            }
        }
    }
}
