/*
 * Lets the user enter an organization name and either register it as a new organization or update
 * an existing one, from a dialog that also opens the work-time, closing-day, public-holiday,
 * totals and sound/message settings for that organization. When bit 1 of the screen type is set,
 * Load creates a placeholder group under a reserved name, so the child settings forms have a group
 * number to write against before the real name is saved. The insert button checks the name,
 * renames that group and optionally commits. On close, the form rolls back if it owns the
 * transaction and deletes any placeholder group data still found by the reserved name.
 */
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using System;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Forms
{
    public partial class FormAddGroup : SubFormBase
    {
        /// <summary>
        /// Set true only after the group name is saved, and read by the caller through Result.
        /// </summary>
        private bool m_bResult;
        /// <summary>
        /// Shared by Load, insert and close, so BeginTransaction, Commit and Rollback all act on
        /// this one instance; only the screenType constructor creates it.
        /// </summary>
        private CSoshikiInfo m_objSoshiki;
        /// <summary>
        /// Name given to the placeholder group; FormClosed looks the group up by this name to
        /// remove its data.
        /// </summary>
        private const String VIRTUAL_GROUP = @"\:/*?<>";
        /// <summary>
        /// Passed as the first argument to the profile and work-schedule deletions in FormClosed.
        /// </summary>
        private const int DEL_TYPE = 1;

        //コンストラクタ
        public FormAddGroup()
        {
            InitializeComponent();
        }

        //コンストラクタ
        public FormAddGroup(int screenType)
            : base(screenType)
        {
            // The parameterless constructor does not create m_objSoshiki, so Load and close need
            // an instance built through this constructor.
            InitializeComponent();
            m_objSoshiki = new CSoshikiInfo();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            //自画面を閉じる
            Close();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            // Only the dialog titles depend on this; the same save path runs for both new and
            // existing organizations.
            var caption = "";
            //登録処理か更新処理か判定
            if (DakokuCom.chkType(this._ScreenType, 1))
            {
                caption = "新規組織登録";
            }
            else
            {
                caption = "既存組織更新";
            }

            //入力データチェック いづれかに引っかかるとfalse
            if (!(chkInputData(caption)))
            {
                return;
            }

            //処理内容を確認する。
            var strMsgType = "登録";

            //グループプロファイルを更新しない場合は「反映」というメッセージにする
            if (!this.commit)
            {
                // When commit is false, saving is left to the calling screen, so the wording says
                // "apply" rather than "register".
                strMsgType = "反映";
            }

            if (MessageBox.Show(this, "この設定を" + strMsgType + "しますか？", caption, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            //グループ名情報を設定する
            if (m_objSoshiki.UpdGroupName(this.txtGroup.Text, this.groupNo))
            {
                MessageBox.Show(this, strMsgType + "しました。", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                //呼出画面の結果を設定する。
                m_bResult = true;

                //変更タイプを設定
                this._ScreenType = this._ScreenType ^ 1;
                // Clears or toggles bit 1 with XOR and then sets bit 2, so a later press is
                // treated as an update; for example 1 becomes 0 and then 2, and 3 becomes 2 and
                // then 2.
                this._ScreenType = this._ScreenType | 2;

                //表示のためグループ名を設定する。
                this.groupName = this.txtGroup.Text;

                //確定処理が有効の場合はコミットする。
                if (this.commit)
                {
                    // Commit runs only after the rename succeeds; when commit is false, the
                    // caller's transaction keeps the change pending.
                    m_objSoshiki.Commit();
                }

                //表示のためグループ名を設定する。
                this.groupName = txtGroup.Text;

                // Setting DialogResult ends the modal dialog, which then raises FormClosed and its
                // cleanup.
                DialogResult = DialogResult.OK;
            }
            else
            {
                //ロールバックを呼ぶ
                if (this.commit)
                {
                    // Rolls back only when this form opened the transaction in Load.
                    m_objSoshiki.Rollback();
                }
                MessageBox.Show(this, strMsgType + "中に問題が発生したため操作を終了します。\r\n" + "お手数ですが再度登録をお願い致します。",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Abort tells the caller a database error occurred, matching how this form itself
                // treats Abort from its child forms.
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Each child settings form gets commit false, so its changes stay in the pending work, and
        /// it receives the unsaved text box name for display.
        /// </summary>
        private void btnSoundMsg_Click(object sender, EventArgs e)
        {
            //音・メッセージ設定画面をモーダルで表示&&戻り値を判定する
            var resFormSoundSetting = new FormSoundSetting(529)
            {
                groupNo = this.groupNo,
                groupName = this.txtGroup.Text,
                commit = false
            };

            //ＤＢエラーが発生している場合は終了させる
            if (resFormSoundSetting.ShowDialog(this) == DialogResult.Abort)
            {
                // Abort from the child is passed up, so the caller sees the same database-error
                // result.
                DialogResult = DialogResult.Abort;
                Close();
            }
            resFormSoundSetting.Dispose();
        }

        private void btnShime_Click(object sender, EventArgs e)
        {
            //締日設定画面をモーダルで表示 戻り値を判定する
            var resFormSimebi = new FormSimebi(529)
            {
                groupNo = this.groupNo,
                groupName = this.txtGroup.Text,
                commit = false
            };

            //ＤＢエラーが発生している場合は終了させる
            if (resFormSimebi.ShowDialog(this) == DialogResult.Abort)
            {
                DialogResult = DialogResult.Abort;
                Close();
            }
            resFormSimebi.Dispose();
        }

        private void btnSyukei_Click(object sender, EventArgs e)
        {
            //集計設定画面をモーダルで表示&戻り値を判定する
            var resFormSyukeiSetting = new FormSyukeiSetting(529)
            {
                groupNo = this.groupNo,
                groupName = this.txtGroup.Text,
                commit = false
            };

            if (resFormSyukeiSetting.ShowDialog(this) == DialogResult.Abort)
            {
                DialogResult = DialogResult.Abort;
                //ＤＢエラーが発生している場合は終了させる
                Close();
            }
            resFormSyukeiSetting.Dispose();
        }

        private void FormAddGroup_Load(object sender, EventArgs e)
        {
            // groupName is the caller's current name, or the caller's empty value for a new group;
            // chkInputData compares against it to skip the duplicate check when the name is
            // unchanged.
            this.txtGroup.Text = this.groupName;

            //グループ情報更新処理が有効の場合はグループ情報のトランザクションを開始する。
            if (commit)
            {
                // Only this form commits or rolls back this transaction, in the insert handler or
                // in FormClosed.
                m_objSoshiki.BeginTransaction();
            }
            else
            {
                //未確定処理の場合はボタンの名称をOKとキャンセルに変える
                btnInsert.Text = "OK";
                btnClose.Text = "キャンセル";
            }

            //コード割当対象の組織番号を取得する。
            if (DakokuCom.chkType(this._ScreenType, 1))
            {
                //仮のグループNOを割当てる
                var intGroupNo = 999999;
                // AddGroup receives the group number by ref; the value returned is stored in
                // groupNo so the child forms and UpdGroupName target the new placeholder.
                var strGroup = VIRTUAL_GROUP;

                //仮の組織情報を設定する
                m_objSoshiki.AddGroup(strGroup, ref intGroupNo);
                this.groupNo = intGroupNo;
            }

            //ライセンス情報クラスをインスタンス化
            var objLicenseInfo = new CLicenseInfo();
            objLicenseInfo.InitLicenseInfo();

            //ライセンスが有効な場合は”締日設定”ボタンを活性化させる
            if (objLicenseInfo.ChkLicense("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI") > 0)
            {
                // The closing-day button is enabled only when the license check returns a positive
                // value.
                btnShime.Enabled = true;
            }
        }

        #region プロパティ

        //結果取得プロパティ
        public bool Result
        {
            get { return m_bResult; }
            set { m_bResult = value; }
        }

        #endregion プロパティ

        #region イベントメソッド

        private void btnkyukei_Click(object sender, EventArgs e)
        {
            //勤務時間設定(組織)画面をモーダルで表示&戻り値を判定する
            var f = new FormTaiseiSet(DakokuCom.SCREEN_TYPE_SOSHIKI)
            {
                commit = false,
                targetName = this.txtGroup.Text,
                groupNo = this.groupNo
            };
            // The result is captured before Dispose, so the Abort check below does not touch the
            // disposed form.
            var rtn = f.ShowDialog(this);
            f.Dispose();

            //ＤＢエラーが発生している場合は終了させる
            if (DialogResult.Abort == rtn)
            {
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// 画面を閉じる直前に実行されるメソッド
        /// </summary>
        private void FormAddGroup_FormClosed(object sender, FormClosedEventArgs e)
        {
            //確定処理が有効の場合はロールバックを呼ぶ
            if (commit)
            {
                // If the insert handler has already committed, this call comes after that commit.
                m_objSoshiki.Rollback();
            }

            //GroupNoを取得する
            var intGroupNo = m_objSoshiki.GetGroupNo(VIRTUAL_GROUP);

            //仮のグループを削除する
            m_objSoshiki.DelGroup(intGroupNo);

            //PC共通設定情報テーブル 仮のデータを削除する
            var objProfile = new CProfile();
            // The cleanup is keyed by the number found under the placeholder name rather than by
            // groupNo, so a group that was already renamed is not targeted by this lookup.
            objProfile.Delete(DEL_TYPE, intGroupNo);

            //勤務時間テーブル 仮のデータを削除する
            var objSchedule = new CSchedule();
            objSchedule.DelKinmuBase(DEL_TYPE, intGroupNo);

            //シフト表（実態）テーブル 仮のデータを削除する
            var objShift = new CShift();
            // Shift and weekly-holiday rows are removed by group profile type, whereas the two
            // calls above use DEL_TYPE.
            objShift.DeleteAll(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP, intGroupNo);

            //週休テーブル 仮のデータを削除する
            var objWeekHoliday = new CWeekHoliday();
            objWeekHoliday.Delete(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP, intGroupNo);
        }

        /// <summary>
        /// 公休日設定ボタン押下時に実行されるメソッド
        /// </summary>
        private void btnKokyu_Click(object sender, EventArgs e)
        {
            //公休日設定(組織)画面をモーダルで表示&戻り値を判定する
            var f = new FormKokyu(513)
            {
                targetName = this.txtGroup.Text,
                groupNo = this.groupNo,
                commit = false
            };
            var rtn = f.ShowDialog(this);
            f.Dispose();

            //ＤＢエラーが発生している場合は終了させる
            if (DialogResult.Abort == rtn)
            {
                DialogResult = DialogResult.Abort;
            }
        }

        #endregion イベントメソッド

        #region 入力チェック

        private bool chkInputData(string caption)
        {
            //半角や全角スペースを除去する
            this.txtGroup.Text = this.txtGroup.Text.Trim(new[] { ' ', '　' });
            //組織名
            if (this.txtGroup.Text == string.Empty)
            {
                MessageBox.Show(this, "組織名が入力されていません。\n" + "(先頭および語尾のスペース（半角および全角）は無視されます)", caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!DakokuCom.chkInputString(this.txtGroup.Text, this.Text))
            {
                return false;
            }

            //グループ情報を取得する
            var objSoshikiInfo = new SoshikiInfo();
            objSoshikiInfo.clear();

            // The duplicate lookup runs only when the name differs from the initial one, so an
            // update that keeps its own name does not match itself.
            if (this.groupName != this.txtGroup.Text && m_objSoshiki.GetGroup(this.txtGroup.Text, ref objSoshikiInfo))
            {
                MessageBox.Show(this,
                    "同じ組織名が既に存在します。\n" + "(先頭および語尾のスペース（半角および全角）は無視されます)",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        #endregion 入力チェック
    }
}
