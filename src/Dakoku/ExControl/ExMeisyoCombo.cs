/*
 * Fills a ComboBox from the name master for one category; the list shows each row's MEISYO, and
 * SelectedValue gives its MEISYO_ID.
 */
using System.Data;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.ExControl
{
    /// <summary>
    /// 名称マスター選択コンボボックス。値は名称ID
    /// </summary>
    public class ExMeisyoCombo : ComboBox
    {
        /// <summary>
        /// 指定区分の名称一覧をセットする
        /// </summary>
        /// <param name="kbn">名称区分</param>
        public void setContents(DakokuCom.MEISYO_KBN kbn)
        {
            DataSet ds = new DataSet();
            new CDbConfig().GetMeisyo(kbn, ref ds);
            // 値は int で取り出されるため、DataSource より先に項目を指定する
            this.DisplayMember = "MEISYO";
            this.ValueMember = "MEISYO_ID";
            // If the DataSet has no GET_MEISYO table, the indexer returns null, and the combo is
            // left with no items.
            this.DataSource = ds.Tables["GET_MEISYO"];
        }
    }
}
