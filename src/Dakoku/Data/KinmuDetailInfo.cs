namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// 勤務詳細テーブル
    /// </summary>
    public struct KinmuDetailInfo
    {
        /// <summary>
        /// 対象種別 (0:共通、1:ユーザー、2:グループ)
        /// </summary>
        public int target_type;

        /// <summary>
        /// 対象ID (target_type=0:0(共通)、target_type=1:user_id、target_type=2:group_id)
        /// </summary>
        public int target_id;

        /// <summary>
        /// 日付種別 (0:平日、1:土曜、2:日曜、3:祝日)
        /// </summary>
        public int date_type;

        /// <summary>
        /// 開始時刻 (24時間系で表記)
        /// </summary>
        public string kaishi_time;

        /// <summary>
        /// 終了時刻 (24時間系で表記)
        /// </summary>
        public string syuryo_time;

        /// <summary>
        /// 端数処理区分 (0:四捨五入、1:切り上げ、2:切り捨て)
        /// </summary>
        public int round_kbn;

        /// <summary>
        /// 勤務区分 (0:休憩時間、1:残業時間)
        /// </summary>
        public int kinmu_kbn;

        /// <summary>
        /// Resets to the common target (type 0, ID 0) on weekdays, with rounding 0, as a break
        /// period, and with empty times.
        /// </summary>
        public void clear()
        {
            target_type = 0;
            target_id = 0;
            date_type = 0;
            kaishi_time = "";
            syuryo_time = "";
            round_kbn = 0;
            kinmu_kbn = 0;
        }
    }
}
