namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// 勤務情報テーブル
    /// </summary>
    public struct KinmuInfo
    {
        /// <summary>
        /// 削除フラグ(0:有効、1:削除)
        /// </summary>
        public bool del_flg;    // 削除フラグ

        /// <summary>
        /// 無効フラグ (0:有効、1:無効)
        /// </summary>
        public bool muko_flg;   // 無効フラグ

        /// <summary>
        /// clear() sets both flags to true, meaning deleted and disabled, not zero.
        /// </summary>
        public void clear()
        {
            del_flg = true;
            muko_flg = true;
        }
    }
}
