/*
 * Lets the user choose whose settings apply and, beside that choice, whether to use them. cmbMain
 * holds one TargetItem per target added through addComb, and the last one added is kept as
 * ownType. cmbSub offers use or don't use and is enabled only while ownType is the selected
 * target. Both combos share one handler, so a change in either raises Changed, whether it comes
 * from the user or from changeCmbMainSelection and changeCmbSubSelection. Targets must be added
 * before one is selected, since the selection searches only the items already present.
 */
using System;
using System.Data;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.ExControl
{
    /// <summary>
    /// どの対象（全体・組織・個人）の設定を使うか、その設定を使用するかの選択
    /// </summary>
    public class UTargetCombo : UserControl
    {
        /// <summary>
        /// 選択が変わったときのイベントハンドラ
        /// </summary>
        public delegate void SelectChangeEventHandler(object sender, EventArgs e);

        /// <summary>
        /// 選択が変わったとき（プログラムからの変更を含む）
        /// </summary>
        public event SelectChangeEventHandler Changed;

        private ComboBox cmbMain;
        private ComboBox cmbSub;

        /// <summary>
        /// 自分の対象（最後に追加した選択肢）
        /// </summary>
        private DakokuCom.PROFILE_TYPE ownType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;

        /// <summary>
        /// コントロールを作成する
        /// </summary>
        public UTargetCombo()
        {
            InitializeComponent();
            // This fires cmb_SelectedIndexChanged before any target exists. Nothing is selected,
            // so the target reads INIT, which equals the initial ownType, and cmbSub starts
            // enabled.
            this.cmbSub.SelectedIndex = 0;
        }

        /// <summary>
        /// 対象の選択肢
        /// </summary>
        private class TargetItem
        {
            /// <summary>
            /// 対象区分
            /// </summary>
            public DakokuCom.PROFILE_TYPE type;

            /// <summary>
            /// 表示する名前（「全体の設定」など）
            /// </summary>
            public override string ToString()
            {
                return GetTargetName(type) + "の設定";
            }
        }

        /// <summary>
        /// 対象区分の名称（名称マスター区分2）
        /// </summary>
        public static string GetTargetName(DakokuCom.PROFILE_TYPE type)
        {
            // Each call queries the name master again. A type with no matching MEISYO_ID gives an
            // empty string, so its item shows only の設定.
            foreach (CDbConfig.MeisyoInfo info in new CDbConfig().GetMeisyo(DakokuCom.MEISYO_KBN.MEISYO_KBN_TARGET))
            {
                if (info.meisyo_id == (int)type)
                {
                    return info.meisyo;
                }
            }
            return "";
        }

        /// <summary>
        /// 対象か使用の選択が変わった：自分の対象のときだけ使用を選べる
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbSub.Enabled = (getTargetSelectValue() == this.ownType);
            if (Changed != null)
            {
                Changed(this, e);
            }
        }

        /// <summary>
        /// 選択肢を追加する（最後に追加したものが自分の対象）
        /// </summary>
        public void addComb(DakokuCom.PROFILE_TYPE[] types)
        {
            // Each element overwrites ownType, so the last element becomes the own target; an
            // empty array changes nothing.
            foreach (DakokuCom.PROFILE_TYPE type in types)
            {
                addComb(type);
            }
        }

        /// <summary>
        /// 選択肢を一つ追加する（自分の対象になる）
        /// </summary>
        public void addComb(DakokuCom.PROFILE_TYPE type)
        {
            TargetItem item = new TargetItem();
            item.type = type;
            this.cmbMain.Items.Add(item);
            this.ownType = type;
        }

        /// <summary>
        /// 対象を選択する。選択肢にない対象なら自分の対象を選ぶ
        /// </summary>
        public void changeCmbMainSelection(DakokuCom.PROFILE_TYPE t)
        {
            // Starting at the last item means an unknown type falls back to the own target. The
            // loop does not stop at a match, so with duplicate types the last one wins. With no
            // items the index is -1, which clears the selection. Example: with items for types A,
            // B and C, t = B gives 1, and a type not in the list gives 2.
            int index = this.cmbMain.Items.Count - 1;
            for (int i = 0; i < this.cmbMain.Items.Count; i++)
            {
                if (((TargetItem)this.cmbMain.Items[i]).type == t)
                {
                    index = i;
                }
            }
            this.cmbMain.SelectedIndex = index;
        }

        /// <summary>
        /// 使用するかを選択する
        /// </summary>
        public void changeCmbSubSelection(bool inUse)
        {
            if (inUse)
            {
                this.cmbSub.SelectedIndex = 0;
            }
            else
            {
                this.cmbSub.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// 選択された対象。未選択なら INIT
        /// </summary>
        public DakokuCom.PROFILE_TYPE getTargetSelectValue()
        {
            if (this.cmbMain.SelectedItem == null)
            {
                return DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;
            }
            return ((TargetItem)this.cmbMain.SelectedItem).type;
        }

        /// <summary>
        /// 設定を使用するか
        /// </summary>
        public bool getSettingSelectValue()
        {
            // Index 0 is 使用する; with no selection (-1) this returns false.
            return this.cmbSub.SelectedIndex == 0;
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.cmbMain = new System.Windows.Forms.ComboBox();
            this.cmbSub = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbMain
            // 
            this.cmbMain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMain.Location = new System.Drawing.Point(0, 4);
            this.cmbMain.Name = "cmbMain";
            this.cmbMain.Size = new System.Drawing.Size(150, 24);
            this.cmbMain.TabIndex = 0;
            this.cmbMain.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbSub
            // 
            this.cmbSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSub.Items.AddRange(new object[] {
            "使用する",
            "使用しない"});
            this.cmbSub.Location = new System.Drawing.Point(156, 4);
            this.cmbSub.Name = "cmbSub";
            this.cmbSub.Size = new System.Drawing.Size(120, 24);
            this.cmbSub.TabIndex = 1;
            this.cmbSub.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // UTargetCombo
            // 
            this.Controls.Add(this.cmbMain);
            this.Controls.Add(this.cmbSub);
            this.Name = "UTargetCombo";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
