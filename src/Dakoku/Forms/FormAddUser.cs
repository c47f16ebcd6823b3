/*
 * Registers or edits a user or a manager whose identity is a FeliCa card read through the shared
 * Felica instance. The constructors subscribe to the reader's card, error and recovery events and
 * open a transaction on _objCUserInfo. The load handler picks user or manager mode and register or
 * edit mode from _ScreenType, and in register mode it inserts a row at once so that userId exists.
 * Card events store the scanned ID in _felica_id, which btnAddUser_Click checks through
 * chkInputData before UpdUser and an optional Commit. Child setting dialogs receive userId with
 * commit false, and closing the form stops polling and rolls back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.FeLiCa;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// ユーザー登録画面
    /// </summary>
    public partial class FormAddUser : SubFormBase
    {
        //ＦｅＬｉＣａ管理
        private Felica felica;
        //ユーザー情報管理
        private CUserInfo _objCUserInfo;
        //権限
        private int _authority;
        //入力されたＩＣカード
        private string _felica_id = "";
        //更新対象ユーザーのＩＣカード
        private string _updUser_felica_id = "";
        //ユーザー種別
        private string _type = "";

        /// <summary>
        /// Both constructors run InitFelica before creating _objCUserInfo and calling
        /// BeginTransaction. The transaction stays open until btnAddUser_Click commits or
        /// FormAddUser_FormClosed rolls back.
        /// </summary>
        public FormAddUser(int screenType) : base(screenType)
        {
            this.InitializeComponent();
            InitFelica();
            _objCUserInfo = new CUserInfo();
            _objCUserInfo.BeginTransaction();
        }

        /// <summary>
        /// This does the same setup as the other constructor, except that type 1 also shows the
        /// window in the taskbar and adds the system menu.
        /// </summary>
        public FormAddUser(int type, int screenType) : base(screenType)
        {
            this.InitializeComponent();

            //パソコン起動時にだけ下で呼ばれる
            if (type == 1)
            {
                this.ShowInTaskbar = true;  //タスクバーにのせる。パソコン起動時対応
                AddSystemMenu();            //ｘボタン以外の.netのメニュー表示
            }

            //ＦｅＬｉＣａ管理情報
            InitFelica();

            //ユーザー情報管理クラスインスタンス化
            _objCUserInfo = new CUserInfo();
            //トランザクション開始
            _objCUserInfo.BeginTransaction();
        }

        /// <summary>
        /// ＦｅＬｉＣａ管理情報
        /// </summary>
        private void InitFelica()
        {
            //ＦｅＬｉＣａポート使用
            felica = jp.dip.pellara.FeLiCa.Felica.Instance;
            //ポーリングON
            felica.IsPolling = true;
            //ＦｅＬｉＣａカード変更通知ハンドラ
            felica.FelicaCardChange += new EventDelegate(felicaChange);
            //ＦｅＬｉＣａエラー通知ハンドラ
            felica.FelicaPortErr += new ErrDelegate(felicaErr);
            //ＦｅＬｉＣａ正常復帰通知ハンドラ
            felica.FelicaSystemReturn += new SysDelegate(felicaSystemReturn);
        }

        /// <summary>
        /// 画面ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAddUser_Load(object sender, EventArgs e)
        {
            //所属ｺﾝﾎﾞﾊﾞｰをｾｯﾄ
            this.ecboSoshiki.setSoshiki(true);
            //種別ごとのタイトルにする
            if (DakokuCom.chkType(this._ScreenType, 16))
            {
                // Text is reset and then gets the type word appended. The assignment expression
                // also stores that word in _type, which later messages and the manager check in
                // btnAddUser_Click use.
                this.Text = "";
                this.Text += _type = "ユーザー";
                // _authority is stored with the user and passed to the duplicate-card check, so
                // that check uses the same value for users and managers separately.
                _authority = 1;
            }
            else if (DakokuCom.chkType(_ScreenType, 32))
            {
                this.Text = "";
                this.Text += _type = "管理者";
                this.lblName.Text = "管理者氏名";
                _authority = 9;

                //管理者の場合は、所属と勤務時間設定はいらない
                this.ecboSoshiki.Visible     = false;
                this.lblShozoku.Visible      = false;
                this.btnShime.Visible        = false;
                this.btnSyukei.Visible       = false;
                this.btnkyukei.Visible       = false;
                this.btnAddShozoku.Visible   = false;
                this.btnKokyu.Visible        = false;

                //画面のクライアントサイズを変更
                Size clientsize = new Size(this.ClientSize.Width, 140);
                // Example: the designer size is 410 by 258, with the register and end buttons at
                // Top 213. The client height becomes 140, so both buttons move to Top 100 to stay
                // inside it.
                this.ClientSize = clientsize;

                //登録＆終了ボタンを上に移動
                btnAddUser.Top = 100;
                btnAddUserEnd.Top = 100;
            }

            UserInfo uInfo = new UserInfo();
            uInfo.clear();
            //タイトルを「登録」に
            if (DakokuCom.chkType(_ScreenType, 1))
            {
                this.Text += "登録";
                uInfo.shozoku = 1;
                uInfo.idm = "9999";
                uInfo.authority = _authority;

                // AddUser runs inside the open transaction with fixed shozoku 1 and idm "9999".
                // Its return value becomes userId, the key that the setting dialogs and UpdUser
                // use later. The real name, card and group are written by UpdUser.
                userId = _objCUserInfo.AddUser(uInfo);
            }
            //タイトルを「編集」に
            else if (DakokuCom.chkType(this._ScreenType, 2))
            {
                this.Text += "編集";

                //ユーザー情報取得
                _objCUserInfo.GetUserFromUserID(userId, ref uInfo);

                // groupNo and _updUser_felica_id keep the stored group and card, and the card is
                // the fallback when no new card is scanned.
                this.ecboSoshiki.SelectedValue = uInfo.shozoku;
                this.txtUserName.Text = uInfo.user_name;
                this.groupNo = uInfo.shozoku;
                _updUser_felica_id = uInfo.idm;
            }
        }

        /// <summary>
        /// ＦｅＬｉＣａからの入力時の処理
        /// </summary>
        /// <param name="idm"></param>
        private void felicaChange(string idm)
        {
            // Card events can arrive while no window handle exists. Invoke needs a handle, so such
            // events are dropped.
            if (!this.IsHandleCreated)
                return;

            // An empty idm clears _felica_id and any other value replaces it, so only the card
            // reported by the latest event counts.
            MethodInvoker mi = new MethodInvoker(() =>
            {
                //入力されたＩＣカードはここで保持
                if (idm != "")
                {
                    this._felica_id = idm;
                    this.lblFelica.Text = "カードを確認しました";
                }
                else
                {
                    this._felica_id = "";
                    this.lblFelica.Text = "カードをFeliCaにセットして下さい";
                }
            });

            // Invoke runs the update synchronously on the UI thread, blocking the calling thread
            // until it finishes; when already on the UI thread the update runs directly.
            if (this.InvokeRequired)
            {
                this.Invoke(mi);
            }
            else
            {
                mi();
            }

            return;
        }

        /// <summary>
        /// ＦｅＬｉＣａからのエラー通知
        /// </summary>
        private void felicaErr()
        {
            if (!this.IsHandleCreated)
                return;

            MethodInvoker mi = new MethodInvoker(() =>
            {
                // An error changes only the label; _felica_id keeps its last value.
                this.lblFelica.Text = "エラーが発生しています。\nﾊﾟｿﾘ再接続かｱﾌﾟﾘ再起動して下さい";
            });

            if (this.InvokeRequired)
            {
                this.Invoke(mi);
            }
            else
            {
                mi();
            }
            return;
        }

        /// <summary>
        /// ＦｅＬｉＣａからの正常復帰通知
        /// </summary>
        private void felicaSystemReturn()
        {
            if (!this.IsHandleCreated)
                return;

            MethodInvoker mi = new MethodInvoker(() =>
            {
                // Recovery resets only the label; _felica_id stays as it was until the next card
                // event.
                this.lblFelica.Text = "カードをFeliCaにセットして下さい";
            });

            if (this.InvokeRequired)
            {
                this.Invoke(mi);
            }
            else
            {
                mi();
            }
            return;
        }

        /// <summary>
        /// 画面クローズ時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAddUser_FormClosed(object sender, FormClosedEventArgs e)
        {
            //ICカードポーリング終了
            felica.IsPolling = false;
            //カード変更通知解除
            felica.FelicaCardChange -= new EventDelegate(felicaChange);
            // Removing with a new delegate works because delegates for the same method on the same
            // instance compare equal. Without these lines the shared Felica instance would keep
            // this form subscribed.
            felica.FelicaPortErr -= new ErrDelegate(felicaErr);
            // The Rollback after these lines discards whatever the transaction still holds,
            // including the row AddUser inserted in register mode when registration was never
            // completed.
            felica.FelicaSystemReturn -= new SysDelegate(felicaSystemReturn);
            //ロールバック
            _objCUserInfo.Rollback();
        }

        /// <summary>
        /// 終了ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddUserEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 登録/更新ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddUser_Click(object sender, EventArgs e)
        {
            // id is captured before chkInputData runs, so in edit mode a missing card is filled
            // from _updUser_felica_id by the check below, not by chkInputData.
            string id = this._felica_id;

            //管理者画面で、主ＩＣがない場合はエラー
            if (_type == "管理者" && id == "")
            {
                // Managers must scan a card in edit mode too, because this checks _felica_id and
                // not the stored card.
                MessageBox.Show(this, String.Format("管理者の登録/更新時はICカードが必須です。"), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (chkInputData() == false)
                return;


            //登録or更新しますか？
            if (MessageBox.Show(this, "この設定を" + _type + "として登録しますか？", this.Text,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            //もし入力ﾃﾞｰﾀのｶｰﾄﾞがなかったら、元々のidを設定する
            if (id == "")
            {
                // Example: when a user stored with card A is edited and nothing is scanned, A is
                // sent to UpdUser; when B is scanned, B is sent.
                id = _updUser_felica_id;
            }

            //ユーザー情報更新
            if (_objCUserInfo.UpdUser(userId, this.txtUserName.Text, id, (int)this.ecboSoshiki.SelectedValue))
            {
                // With commit false nothing is committed here, and FormAddUser_FormClosed rolls
                // the transaction back when the form closes.
                if (this.commit)
                    //コミット
                    _objCUserInfo.Commit();

                MessageBox.Show(this, "登録しました。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                if (this.commit)
                    //ロールバック
                    _objCUserInfo.Rollback();

                MessageBox.Show(this, "登録中に問題が発生したため操作を終了します。" +
                                                      "\r\nお手数ですが再度登録をお願い致します。", "締め日設定",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The handlers in this file treat Abort as an application error and answer it by
                // closing the form.
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// 入力ﾃﾞｰﾀチェック
        /// </summary>
        /// <returns></returns>
        private bool chkInputData()
        {
            // Both half-width and full-width spaces are trimmed, and the trimmed name is written
            // back to the box so that UpdUser saves it.
            char[] spc = new char[] { ' ', '　' };

            //前後の空白文字を除去
            this.txtUserName.Text = this.txtUserName.Text.Trim(spc);

            //入力チェック
            if (this.txtUserName.Text == string.Empty)
            {
                MessageBox.Show(this, 
                                "ユーザー氏名が入力されていません。\n(先頭および語尾のスペース（半角および全角）は無視されます)",
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //入力文字チェック
            if (DakokuCom.chkInputString(this.txtUserName.Text, this.Text) == false)
            {
                return false;
            }

            // Register mode needs a scanned card that is not already linked to an entry with the
            // same _authority.
            if (DakokuCom.chkType(_ScreenType, 1))
            {
                // Register mode has no stored card to fall back on, so a scan is required.
                if (_felica_id == "")
                {
                    MessageBox.Show(this, "カードをFeliCaにセットして下さい。", this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (_objCUserInfo.ChkUserFromFelicaID(_felica_id, _authority))
                {
                    MessageBox.Show(this, 
                                    "このICカードの" + _type + "はすでに存在しています。\r\n" +
                                    "一旦" + _type + "情報を削除してから登録して下さい。", this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else if (DakokuCom.chkType(this._ScreenType, 2))
            {
                //取得したカード情報と、登録画面カード情報が異なる時は、処理を行う
                if (_felica_id != "" && _updUser_felica_id != _felica_id)
                {
                    // Example: with stored card A, scanning B runs the duplicate check and asks
                    // for confirmation. Scanning A again skips both, because keeping the same card
                    // needs no check.
                    if (_objCUserInfo.ChkUserFromFelicaID(_felica_id, _authority))
                    {
                        MessageBox.Show(this,
                                        "このICカードの" + _type + "はすでに存在しています。\r\n" +
                                        "一旦" + _type + "情報を削除してから登録して下さい。", this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    //登録しますか？
                    if (MessageBox.Show(this, "ICカードが、変更されました。このICカードで登録しますか？", this.Text,
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        return false;
                }
                else if (_felica_id == "")
                {
                    // With no scan, _felica_id takes the stored card and stays set for any later
                    // click.
                    _felica_id = this._updUser_felica_id;
                }
            }

            return true;
        }

        /// <summary>
        /// 新規所属登録ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddShozoku_Click(object sender, EventArgs e)
        {
            //ICカードポーリング終了
            felica.IsPolling = false;
            //カード変更通知解除
            felica.FelicaCardChange -= new EventDelegate(felicaChange);

            // Each child dialog gets commit false. Card-change events are detached before it opens
            // and reattached after it closes, so a card scanned meanwhile does not replace
            // _felica_id. The error and recovery handlers stay attached throughout.
            FormAddGroup frmGroup = new FormAddGroup(17);
            frmGroup.commit = false;
            DialogResult result = frmGroup.ShowDialog(this);
            frmGroup.Dispose();

            //ICカードポーリング再開
            felica.IsPolling = true;
            //カード変更通知登録
            felica.FelicaCardChange += new EventDelegate(felicaChange);

            //アプリケーションエラー
            if (System.Windows.Forms.DialogResult.Abort == result)
            {
                // After Close on Abort the method keeps running, but Abort is not OK, so it
                // returns at the next check.
                this.Close();
            }

            //組織データが登録されていない場合は、何もしない
            if (System.Windows.Forms.DialogResult.OK != result)
            {
                return;
            }

            //●ｺﾝﾎﾞをリロード＋新規登録した組織を表示
            this.ecboSoshiki.setSoshiki(true);
            // FindString returns the index of the first item whose text starts with groupName, or
            // -1, which leaves nothing selected.
            this.ecboSoshiki.SelectedIndex = ecboSoshiki.FindString(frmGroup.groupName);

        }

        /// <summary>
        /// 締め日設定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShime_Click(object sender, EventArgs e)
        {
            //ICカードポーリング終了
            felica.IsPolling = false;
            //カード変更通知解除
            felica.FelicaCardChange -= new EventDelegate(felicaChange);

            FormSimebi frmSimebi = new FormSimebi(1025);
            frmSimebi.commit = false;
            frmSimebi.targetName = this.txtUserName.Text;
            // The child receives userId, which in register mode is the row AddUser inserted at
            // load.
            frmSimebi.userId = userId;
            DialogResult result = frmSimebi.ShowDialog(this);
            frmSimebi.Dispose();

            //ICカードポーリング再開
            felica.IsPolling = true;
            //カード変更通知登録
            felica.FelicaCardChange += new EventDelegate(felicaChange);

            //アプリケーションエラー
            if (System.Windows.Forms.DialogResult.Abort == result)
            {
                // Abort from the child closes this form, and its close handler then rolls back.
                this.Close();
            }

        }

        /// <summary>
        /// 集計設定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSyukei_Click(object sender, EventArgs e)
        {
            //ICカードポーリング終了
            felica.IsPolling = false;
            //カード変更通知解除
            felica.FelicaCardChange -= new EventDelegate(felicaChange);

            // This follows the same sequence as btnShime_Click, with a FormSyukeiSetting child.
            FormSyukeiSetting frmSetting = new FormSyukeiSetting(1025);
            frmSetting.commit = false;
            frmSetting.targetName = this.txtUserName.Text;
            frmSetting.userId = userId;
            DialogResult result = frmSetting.ShowDialog(this);
            frmSetting.Dispose();

            //ICカードポーリング再開
            felica.IsPolling = true;
            //カード変更通知登録
            felica.FelicaCardChange += new EventDelegate(felicaChange);

            //アプリケーションエラー
            if (System.Windows.Forms.DialogResult.Abort == result)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 勤務時間設定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnkyukei_Click(object sender, EventArgs e)
        {
            //ICカードポーリング終了
            felica.IsPolling = false;
            //カード変更通知解除
            felica.FelicaCardChange -= new EventDelegate(felicaChange);

            FormTaiseiSet frmSet = new FormTaiseiSet(DakokuCom.SCREEN_TYPE_KOJIN);
            frmSet.targetName = this.txtUserName.Text;
            frmSet.commit = false;
            // groupNo comes from the combo's current selection unboxed to int, so the child sees
            // the group chosen on screen even before it is saved.
            frmSet.groupNo = (int)ecboSoshiki.SelectedValue;
            frmSet.userId = userId;
            DialogResult result = frmSet.ShowDialog(this);
            frmSet.Dispose();

            //ICカードポーリング再開
            felica.IsPolling = true;
            //カード変更通知登録
            felica.FelicaCardChange += new EventDelegate(felicaChange);

            //アプリケーションエラー
            if (System.Windows.Forms.DialogResult.Abort == result)
            {
                this.Close();
            }

        }

        /// <summary>
        /// 公休日設定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKokyu_Click(object sender, EventArgs e)
        {
            //ICカードポーリング終了
            felica.IsPolling = false;
            //カード変更通知解除
            felica.FelicaCardChange -= new EventDelegate(felicaChange);

            FormKokyu frmSet = new FormKokyu(1025);
            frmSet.targetName = this.txtUserName.Text;
            frmSet.commit = false;
            // As in btnkyukei_Click, the child is given the on-screen group and the user's userId.
            frmSet.groupNo = (int)ecboSoshiki.SelectedValue;
            frmSet.userId = userId;
            DialogResult result = frmSet.ShowDialog(this);
            frmSet.Dispose();

            //ICカードポーリング再開
            felica.IsPolling = true;
            //カード変更通知登録
            felica.FelicaCardChange += new EventDelegate(felicaChange);

            //アプリケーションエラー
            if (System.Windows.Forms.DialogResult.Abort == result)
            {
                // Closing here runs FormAddUser_FormClosed, which stops polling, detaches the
                // handlers and rolls back.
                this.Close();
            }
        }
    }
}
