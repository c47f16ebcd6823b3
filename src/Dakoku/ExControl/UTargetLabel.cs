using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.ExControl
{
    /// <summary>
    /// 設定対象（全体・組織・個人とその名前）の表示
    /// </summary>
    public class UTargetLabel : UserControl
    {
        private Label lblTarget;

        public UTargetLabel()
        {
            this.lblTarget = new Label();
            this.lblTarget.Dock = DockStyle.Fill;
            this.lblTarget.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTarget.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.lblTarget);
        }

        /// <summary>
        /// 対象をセットする
        /// </summary>
        /// <param name="type">対象区分</param>
        /// <param name="name">対象名</param>
        public void setTargetAndId(DakokuCom.PROFILE_TYPE type, string name)
        {
            this.lblTarget.Text = "【" + UTargetCombo.GetTargetName(type) + "】 " + name;
        }
    }
}
