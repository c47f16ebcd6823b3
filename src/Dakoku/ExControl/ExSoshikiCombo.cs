/*
 * Fills a ComboBox with every group returned by CSoshikiInfo.GetAllGroup, showing GROUP_NAME and
 * giving GROUP_NO as SelectedValue.
 */
using System.Data;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.ExControl
{
    /// <summary>
    /// 組織（グループ）選択コンボボックス。値は組織番号
    /// </summary>
    public class ExSoshikiCombo : ComboBox
    {
        /// <summary>
        /// 組織一覧をセットする
        /// </summary>
        /// <param name="b">呼び出し側は常に true（一覧を読み直す）</param>
        public void setSoshiki(bool b)
        {
            DataSet ds = new DataSet();
            new CSoshikiInfo().GetAllGroup(ref ds);
            DataTable dt = ds.Tables["GET_ALL_GROUP"];
            // 値は int で取り出されるため、DataSource より先に項目を指定する
            this.DisplayMember = "GROUP_NAME";
            this.ValueMember = "GROUP_NO";
            // Each call queries again and rebinds, so the new list replaces the previous one
            // rather than adding to it.
            this.DataSource = dt;
        }
    }
}
