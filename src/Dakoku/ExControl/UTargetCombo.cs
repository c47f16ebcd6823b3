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
        public delegate void SelectChangeEventHandler(object sender, EventArgs e);

        /// <summary>
        /// 選択が変わったとき（プログラムからの変更を含む）
        /// </summary>
        public event SelectChangeEventHandler Changed;

        private ComboBox cmbMain;
        private ComboBox cmbSub;

        public UTargetCombo()
        {
            this.cmbMain = new ComboBox() { Name = "cmbMain" };
            this.cmbSub = new ComboBox() { Name = "cmbSub" };
            this.cmbMain.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSub.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMain.SetBounds(0, 4, 150, 24);
            this.cmbSub.SetBounds(156, 4, 120, 24);
            this.cmbSub.Items.AddRange(new object[] { "使用する", "使用しない" });
            this.cmbSub.SelectedIndex = 0;
            this.cmbMain.SelectedIndexChanged += new EventHandler(this.cmb_SelectedIndexChanged);
            this.cmbSub.SelectedIndexChanged += new EventHandler(this.cmb_SelectedIndexChanged);
            this.Controls.Add(this.cmbMain);
            this.Controls.Add(this.cmbSub);
        }

        private class TargetItem
        {
            public DakokuCom.PROFILE_TYPE type;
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
            foreach (CDbConfig.MeisyoInfo info in new CDbConfig().GetMeisyo(DakokuCom.MEISYO_KBN.MEISYO_KBN_TARGET))
            {
                if (info.meisyo_id == (int)type)
                {
                    return info.meisyo;
                }
            }
            return "";
        }

        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbSub.Enabled = (getTragetSelectValue() == this.ownType);
            if (Changed != null)
            {
                Changed(this, e);
            }
        }

        private DakokuCom.PROFILE_TYPE ownType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;

        /// <summary>
        /// 選択肢を追加する（最後に追加したものが自分の対象）
        /// </summary>
        public void addComb(DakokuCom.PROFILE_TYPE[] types)
        {
            foreach (DakokuCom.PROFILE_TYPE type in types)
            {
                addComb(type);
            }
        }

        public void addComb(DakokuCom.PROFILE_TYPE type)
        {
            this.cmbMain.Items.Add(new TargetItem() { type = type });
            this.ownType = type;
        }

        /// <summary>
        /// 対象を選択する。選択肢にない対象なら自分の対象を選ぶ
        /// </summary>
        public void changeCmbMainSelection(DakokuCom.PROFILE_TYPE t)
        {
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

        public void changeCmbSubSelection(bool inUse)
        {
            this.cmbSub.SelectedIndex = inUse ? 0 : 1;
        }

        /// <summary>
        /// 選択された対象。未選択なら INIT
        /// </summary>
        public DakokuCom.PROFILE_TYPE getTragetSelectValue()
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
            return this.cmbSub.SelectedIndex == 0;
        }
    }
}
