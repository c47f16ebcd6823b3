/*
 * Lets an operator register a license key. On load the combo box is filled with the keys
 * GetNoRegLicense returns. Registering requires the typed key to equal the selected one before
 * RegistLicense is called. After a successful registration the list is rebuilt by rerunning the
 * load handler. The info button shows GetLicenseMsg output in a FormLicense dialog.
 */
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using System;
using System.Data;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// ライセンス登録画面
    /// </summary>
    public partial class FormAddIn : SubFormBase
    {
        public FormAddIn() : base(32)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ライセンス照会処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLicenseInfo_Click(object sender, EventArgs e)
        {
            CLicenseInfo objLic = new CLicenseInfo();
            DataSet ds = new DataSet();

            // GetLicenseMsg fills ds through the ref parameter, and the same 3 is also passed to
            // the FormLicense constructor below.
            objLic.GetLicenseMsg(3, ref ds);

            FormLicense frmLicense = new FormLicense(3, 4096);          //画面情報設定
            frmLicense.DataSource = ds;          //データを設定

            // The dialog and the DataSet are disposed only after the modal ShowDialog returns, so
            // ds stays alive while the dialog holds it as DataSource.
            frmLicense.ShowDialog(this);
            frmLicense.Dispose();
            ds.Dispose();
        }

        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 読込処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAddIn_Load(object sender, EventArgs e)
        {
            CLicenseInfo objLic = new CLicenseInfo();
            DataTable dt = new DataTable();

            dt.Clear();

            //未登録ライセンスキーを取得
            if (objLic.GetNoRegLicense(ref dt) == true)
            {
                // The list shows the HELP column text, while SelectedValue returns the matching
                // LICENSE_KEY, which btnRegist_Click compares with the typed key.
                this.cmbLicense.DataSource = dt;
                this.cmbLicense.DisplayMember = "HELP";       //表示はHELPカラム
                this.cmbLicense.ValueMember = "LICENSE_KEY";  //値はライセンスキーカラム
            }
            else
            {
                // When GetNoRegLicense returns false the button is disabled and the combo keeps
                // whatever DataSource it had. After a registration that source was set to null, so
                // the list is then left empty.
                this.btnRegist.Enabled = false;                 //登録ボタン非活性化
                dt.Dispose();
            }
        }

        /// <summary>
        /// 登録ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            string strKEY = string.Empty;

            if (this.cmbLicense.SelectedItem != null)
            {
                strKEY = this.cmbLicense.SelectedValue.ToString();

                //入力されたキーが選択したものであるかチェック（更新から入ってきた場合のため）
                if (this.txtKey.Text == string.Empty || this.txtKey.Text != strKEY)
                {
                    // The comparison is exact and ordinal, so an empty box, a difference in case
                    // or an extra space all reject the key.
                    MessageBox.Show(this, "ライセンスキーが違います。ご確認ください。", this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //登録処理
                CLicenseInfo objLic = new CLicenseInfo();

                if (objLic.RegistLicense(strKEY) == true)
                {
                    MessageBox.Show(this, "ライセンスのご購入ありがとうございます。\r\n" +
                                    "これからも弊社製品をよろしくお願い致します。", this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    //未登録リスト再表示
                    this.cmbLicense.DataSource = null;
                    // Rerunning the load handler reloads the list from GetNoRegLicense and, if
                    // that call returns false, disables the register button.
                    FormAddIn_Load(null, null);

                    this.txtKey.Clear();             //キー欄クリア

                    // OK tells the caller that a key was registered; when this form is shown with
                    // ShowDialog, assigning DialogResult also closes it.
                    this.DialogResult = DialogResult.OK;    //データを設定したのでOK
                }
                else
                {
                    MessageBox.Show(this, "登録に失敗しました。", this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
