/*
 * Shows a settings target as one sunken label that fills the control: the type's name from the
 * name master in brackets, followed by the given name.
 */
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

        /// <summary>
        /// コントロールを作成する
        /// </summary>
        public UTargetLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 対象をセットする
        /// </summary>
        /// <param name="type">対象区分</param>
        /// <param name="name">対象名</param>
        public void setTargetAndId(DakokuCom.PROFILE_TYPE type, string name)
        {
            // If the name master has no entry for the type, the brackets are empty, giving 【】
            // followed by the name.
            this.lblTarget.Text = "【" + UTargetCombo.GetTargetName(type) + "】 " + name;
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblTarget = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTarget
            // 
            this.lblTarget.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.TabIndex = 0;
            this.lblTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UTargetLabel
            // 
            this.Controls.Add(this.lblTarget);
            this.Name = "UTargetLabel";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
