using System;
using System.Drawing;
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
        private Felica felica;
        private Label lblStatus;
        private Button btnCancel;

        public FormFelicaChk(int screenType) : base(screenType)
        {
            this.lblStatus = new Label() { Name = "lblStatus", Font = new Font("MS UI Gothic", 14F), Location = new Point(12, 12), Size = new Size(400, 70), Text = DakokuCom.MSG_FELICA_SET };
            this.btnCancel = new Button() { Name = "btnCancel", Text = "キャンセル", Location = new Point(312, 90), Size = new Size(100, 30), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { lblStatus, btnCancel });
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(424, 132);
            this.Text = DakokuCom.chkType(screenType, DakokuCom.SCREEN_TYPE_KANRI) ? "管理者カードの確認" : "カードの確認";
            if (DakokuCom.chkType(screenType, DakokuCom.SCREEN_TYPE_MAIN))
            {
                this.ShowInTaskbar = true;
                this.StartPosition = FormStartPosition.CenterScreen;
                AddSystemMenu();
            }

            felica = Felica.Instance;
            felica.FelicaCardChange += new EventDelegate(felicaChange);
            felica.FelicaPortErr += new ErrDelegate(felicaErr);
            felica.FelicaSystemReturn += new SysDelegate(felicaSystemReturn);
            felica.IsPolling = true;
            this.FormClosed += new FormClosedEventHandler(this.FormFelicaChk_FormClosed);
        }

        private void felicaChange(string idm)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate { CheckCard(idm); });
            }
        }

        private void felicaErr()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = DakokuCom.MSG_FELICA_ERR; });
            }
        }

        private void felicaSystemReturn()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = DakokuCom.MSG_FELICA_SET; });
            }
        }

        /// <summary>
        /// カードの持ち主を画面区分の権限で確認する
        /// </summary>
        public void CheckCard(string idm)
        {
            if (idm == "")
            {
                this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
                return;
            }
            int authority = DakokuCom.chkType(_ScreenType, DakokuCom.SCREEN_TYPE_KANRI) ? DakokuCom.AUTHORITY_TYPE_KANRI : DakokuCom.AUTHORITY_TYPE_USER;
            int id = new CUserInfo().GetUserId(idm, authority);
            if (id <= 0)
            {
                this.lblStatus.Text = DakokuCom.MSG_FELICA_NON;
                return;
            }
            this.lblStatus.Text = DakokuCom.MSG_FELICA_ON;
            this.userId = id;
            this.DialogResult = DialogResult.OK;
        }

        private void FormFelicaChk_FormClosed(object sender, FormClosedEventArgs e)
        {
            felica.IsPolling = false;
            felica.FelicaCardChange -= new EventDelegate(felicaChange);
            felica.FelicaPortErr -= new ErrDelegate(felicaErr);
            felica.FelicaSystemReturn -= new SysDelegate(felicaSystemReturn);
        }
    }
}
