/*
 * Shows a card check dialog that listens to the reader from Felica.Instance, hands each event to
 * the UI thread and looks the card's IDm up with user or, on administrator screens, administrator
 * authority. A match stores the ID in the inherited userId and closes the dialog with OK;
 * otherwise the status label asks for another card. Polling starts in the constructor and is
 * stopped, with all three handlers detached, only in FormClosed.
 */
using System;
using System.Windows.Forms;
using jp.dip.pellara.FeLiCa;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// ＩＣカード確認画面
    /// 画面区分の権限（ユーザー・管理者）のカードがかざされたら userId をセットして OK を返す。
    /// </summary>
    public class FormFelicaChk : SubFormBase
    {
        private Label lblStatus;
        private Button btnCancel;

        /// <summary>
        /// カードリーダー
        /// </summary>
        private Felica felica;

        /// <summary>
        /// 画面区分を指定して画面を作成し、カードの読み取りを始める
        /// </summary>
        /// <param name="screenType">画面区分</param>
        public FormFelicaChk(int screenType) : base(screenType)
        {
            InitializeComponent();
            // Administrator screen types get their own title; every other type uses the generic
            // card prompt.
            if (DakokuCom.chkType(screenType, DakokuCom.SCREEN_TYPE_KANRI))
            {
                this.Text = "管理者カードの確認";
            }
            else
            {
                this.Text = "カードの確認";
            }
            // When opened as the main screen type, the dialog has a taskbar button, is centred on
            // screen and calls AddSystemMenu.
            if (DakokuCom.chkType(screenType, DakokuCom.SCREEN_TYPE_MAIN))
            {
                this.ShowInTaskbar = true;
                this.StartPosition = FormStartPosition.CenterScreen;
                AddSystemMenu();
            }

            felica = Felica.Instance;
            // The handlers are attached before polling is switched on, so events raised once
            // polling starts already have a handler.
            felica.FelicaCardChange += new EventDelegate(felicaChange);
            felica.FelicaPortErr += new ErrDelegate(felicaErr);
            felica.FelicaSystemReturn += new SysDelegate(felicaSystemReturn);
            felica.IsPolling = true;
        }

        /// <summary>
        /// カードが変わった（画面のスレッドで確認する）
        /// </summary>
        private void felicaChange(string idm)
        {
            // BeginInvoke needs a window handle, so events that arrive while no handle exists are
            // dropped; the call is queued and the caller does not wait for CheckCard.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new EventDelegate(CheckCard), idm);
            }
        }

        /// <summary>
        /// カードリーダーのエラー
        /// </summary>
        private void felicaErr()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(ShowFelicaErr));
            }
        }

        /// <summary>
        /// カードリーダーの復帰
        /// </summary>
        private void felicaSystemReturn()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(ShowFelicaSet));
            }
        }

        /// <summary>
        /// カードリーダーのエラーを表示する
        /// </summary>
        private void ShowFelicaErr()
        {
            this.lblStatus.Text = DakokuCom.MSG_FELICA_ERR;
        }

        /// <summary>
        /// カードを待っていることを表示する
        /// </summary>
        private void ShowFelicaSet()
        {
            this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
        }

        /// <summary>
        /// カードの持ち主を画面区分の権限で確認する
        /// </summary>
        public void CheckCard(string idm)
        {
            // An empty IDm restores the waiting message without a lookup.
            if (idm == "")
            {
                this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
                return;
            }
            int authority = DakokuCom.AUTHORITY_TYPE_USER;
            if (DakokuCom.chkType(_ScreenType, DakokuCom.SCREEN_TYPE_KANRI))
            {
                authority = DakokuCom.AUTHORITY_TYPE_KANRI;
            }
            // The lookup is given the required authority; a result of zero or less counts as no
            // match, and the dialog stays open for another card.
            int id = new CUserInfo().GetUserId(idm, authority);
            if (id <= 0)
            {
                this.lblStatus.Text = DakokuCom.MSG_FELICA_NON;
                return;
            }
            this.lblStatus.Text = DakokuCom.MSG_FELICA_ON;
            this.userId = id;
            // Setting DialogResult closes a modal form, which raises FormClosed and stops polling.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 閉じたらカードの読み取りをやめる
        /// </summary>
        private void FormFelicaChk_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Delegates compare equal by target and method, so these new instances remove the ones
            // added in the constructor, and later reader events no longer reach this form.
            felica.IsPolling = false;
            felica.FelicaCardChange -= new EventDelegate(felicaChange);
            felica.FelicaPortErr -= new ErrDelegate(felicaErr);
            felica.FelicaSystemReturn -= new SysDelegate(felicaSystemReturn);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(400, 70);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(312, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "キャンセル";
            // 
            // FormFelicaChk
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 132);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormFelicaChk";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFelicaChk_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
