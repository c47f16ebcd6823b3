/*
 * Builds read-only views of attendance data: a list from a named query, a list of message strings,
 * and arrays of work entries per user and date. Every GetYukoKinmuAndShift overload ends in the
 * three-argument form. That form refills two date work tables for the range, runs one select, and
 * walks the rows, starting a new KinmuShiftInfo whenever the user or the date changes and
 * attaching the KinmuDetailInfo rows collected for it. The grouping relies on rows of the same
 * user and date being adjacent. A user id of -1 keeps every user, and the shorter overloads pass
 * one day, or today, as both bounds. Each method creates its own CDataBase through CreateInstance.
 */
using System;
using System.Data;
using System.Collections;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Data;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// 表示用情報クラス
    /// </summary>
    class CViewInfo
    {
        /// <summary>
        /// 出勤者一覧を取得する
        /// </summary>
        /// <param name="ds">データセット</param>
        /// <returns>取得データ数</returns>
        public int GetKintaiList(ref DataSet ds)
        {
            CDataBase cDataBase = CDataBase.CreateInstance();

            var ht = new Hashtable();

            ht.Clear();

            // ds is filled in place, and the select count is returned unchanged.
            return cDataBase.select("GET_USER_KINTA_LIST", ht, ref ds);
        }

        /// <summary>
        /// データベース上の統計情報を集計した結果を返します
        /// </summary>
        /// <returns>配列にはメッセージが登録されています</returns>
        public ArrayList GetToukeiMsg()
        {
            CDataBase cDataBase = CDataBase.CreateInstance();

            var ht = new Hashtable();

            ht.Clear();

            DataSet ds = new DataSet();

            // The count is not checked; the loop below reads the table under the statement's name,
            // so that table must exist in ds.
            cDataBase.select("GET_TOUKEI_MSG", ht, ref ds);

            ArrayList al = new ArrayList();

            foreach (DataRow dr in ds.Tables["GET_TOUKEI_MSG"].Rows)
            {
                // A DBNull message becomes an empty string through ToString and is still added to
                // the list.
                string s = dr["message"].ToString();

                al.Add(s);
            }

            return al;
        }

        /// <summary>
        /// 指定した期間の勤務と応援情報のうち、「有効」な情報を返します
        /// </summary>
        /// <param name="start">開始日</param>
        /// <param name="end">終了日</param>
        /// <returns>指定した日付で現在有効な勤怠情報</returns>
        public KinmuShiftInfo[] GetYukoKinmuAndShift(DateTime start, DateTime end)
        {
            // -1 means all users; the filter below keeps every row when user_id is -1.
            return GetYukoKinmuAndShift(-1, start, end);
        }

        /// <summary>
        /// 指定した勤務と応援情報のうち、「有効」な情報を返します
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <param name="start">開始日</param>
        /// <param name="end">終了日</param>
        /// <returns>指定した日付で現在有効な勤怠情報</returns>
        public KinmuShiftInfo[] GetYukoKinmuAndShift(int user_id, DateTime start, DateTime end)
        {
            var ht = new Hashtable();
            CDataBase cDataBase = CDataBase.CreateInstance();

            // Both work tables are emptied first, so dates from an earlier call do not mix into
            // this range. The two inserts then refill them in order before the select runs.
            cDataBase.delete("DEL_HIZUKE_WORK_1", ht);
            cDataBase.delete("DEL_HIZUKE_WORK_2", ht);


            ht.Clear();
            // The lower bound is one day before start, so entries that began the previous day are
            // fetched; the time check further down keeps only those that end at or after start's
            // midnight.
            ht.Add("1@START_DATE", string.Format("{0:yyyyMMdd}", start.AddDays(-1)));
            ht.Add("2@END_DATE", string.Format("{0:yyyyMMdd}", end));
            cDataBase.insert("ADD_HIZUKE_WORK_1", ht);

            ht.Clear();
            cDataBase.insert("ADD_HIZUKE_WORK_2", ht);

            ht.Clear();
            ht.Add("1@USER_ID", user_id);

            DataSet ds = new DataSet();
            ArrayList al = new ArrayList();

            cDataBase.select("GET_YUKO_KINMU_SHIFT", ht, ref ds);


            // -1 and the empty string match no real row, so the first row that passes the filter
            // always starts a new group.
            int inuserID = -1; // 現在立ち入っているユーザーID
            string inHizuke = string.Empty; //現在立ち入っている年月日
            KinmuShiftInfo kmSi = new KinmuShiftInfo(); //勤務応援情報

            ArrayList inal = new ArrayList();

            //License認証情報取得
            CLicenseInfo licenseInfo = new CLicenseInfo();
            // Two ChkLicense results decide which target-type ranges below are kept; a value above
            // zero lets that range through.
            int inPages = licenseInfo.ChkLicense("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg");
            int inLogView = licenseInfo.ChkLicense("OTg5M2JiMDFlNTExMGE3ZjNiNDNmZDc0Y2M1MzA0ZmY");

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                int tmpUserID = (int)dr["USER_ID"];

                //以下に絞込の条件を追加(ユーザーIDより絞り込み)
                if ((user_id == -1) || tmpUserID == user_id)
                {
                    string tmphizuke = (string)dr["HIZUKE_DATE2"];

                    //ユーザーIDが変更したか、または年月日が変更したか
                    if (tmpUserID != inuserID || tmphizuke != inHizuke)
                    {
                        //ユーザーID変更に伴って(初めてのときは除く)ユーザーIDと年月日を設定
                        if (kmSi.user_id != 0)
                        {
                            // kmSi.user_id of 0 marks the empty initial struct, so nothing is
                            // emitted before the first group. A user and date whose rows were all
                            // filtered out still yields an entry with an empty info array.
                            kmSi.info = (KinmuDetailInfo[])inal.ToArray(typeof(KinmuDetailInfo));
                            al.Add(kmSi);
                            inal.Clear();
                        }

                        //新しくユーザーIDと年月日を設定
                        kmSi = new KinmuShiftInfo();
                        kmSi.user_id = tmpUserID;
                        kmSi.target_date = tmphizuke;

                        //値を再セット
                        inuserID = tmpUserID;
                        inHizuke = tmphizuke;
                    }

                    //勤務情報のオブジェクトを確保
                    KinmuDetailInfo kdi = new KinmuDetailInfo();
                    // Each cast expects the column's stored type exactly, so a DBNull time or kind
                    // throws InvalidCastException.
                    kdi.target_type = (int)dr["TARGET_TYPE"];
                    kdi.target_id = (int)dr["TARGET_ID"];
                    kdi.kaishi_time = (string)dr["KAISHI_DATETIME"];
                    kdi.syuryo_time = (string)dr["SYURYO_DATETIME"];
                    kdi.kinmu_kbn = (int)dr["KINMU_KBN"];
                    kdi.round_kbn = (int)dr["ROUND_KBN"];

                    //開始または終了時間が指定した日付より大きかった場合(指定した日付から始まった場合カウントする)
                    if (kdi.kaishi_time.CompareTo(String.Format("{0:yyyyMMdd}0000", start)) >= 0 || kdi.syuryo_time.CompareTo(String.Format("{0:yyyyMMdd}0000", start)) >= 0)
                    {

                        //取得された値がワンマン用の勤務データの場合
                        if ((kdi.target_type >= 0 && kdi.target_type <= 2) && inPages > 0)
                        {
                            // An entry is kept when its start or end, compared as fixed-width
                            // yyyyMMddHHmm text, is at or after start's day at 0000. For day D, an
                            // entry from 23:00 on D-1 to 07:00 on D passes through its end, while
                            // one ending at 22:00 on D-1 is dropped.
                            inal.Add(kdi);
                        }

                        //取得された値がツーマン用の勤務データの場合
                        if ((kdi.target_type >= 3 && kdi.target_type <= 5) && inLogView > 0)
                        {
                            // Types 0 to 2 need the first check and types 3 to 5 the second; any
                            // other target type is never added.
                            inal.Add(kdi);
                        }

                    }


                }
            }

            //最後のデータを追加
            if (kmSi.user_id != 0)
            {
                // The loop emits a group only when the next one starts, so the last group is added
                // here.
                kmSi.info = (KinmuDetailInfo[])inal.ToArray(typeof(KinmuDetailInfo));
                al.Add(kmSi);
            }

            return (KinmuShiftInfo[])al.ToArray(typeof(KinmuShiftInfo));
        }

        /// <summary>
        /// 指定した勤務と応援情報のうち、「有効」な情報を返します
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <param name="tm">日付</param>
        /// <returns>指定した日付で現在有効な勤怠情報</returns>
        public KinmuShiftInfo[] GetYukoKinmuAndShift(int user_id, DateTime tm)
        {
            // Using tm as both start and end limits the result to that one day, plus the day
            // before as fetched above.
            return GetYukoKinmuAndShift(user_id, tm, tm);
        }

        /// <summary>
        /// ユーザーIDが指定されていた場合、ユーザーIDに関する有効な勤怠情報を返します。
        /// ユーザーIDを指定しなかった場合は、現在出勤中の人の有効な勤怠情報を返します
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <returns>指定した日付で現在有効な勤怠情報</returns>
        public KinmuShiftInfo[] GetYukoKinmuAndShift(int user_id)
        {
            // The current local date becomes both bounds; user_id -1 still means all users.
            return GetYukoKinmuAndShift(user_id, DateTime.Now);
        }

        /// <summary>
        /// constructor
        /// </summary>
        public CViewInfo()
        {

        }

        #region  構造体情報

        /// <summary>
        /// 勤務応援情報
        /// </summary>
        public struct KinmuShiftInfo
        {
            /// <summary>ユーザー管理ID</summary>
            public int user_id;
            /// <summary>対象日付</summary>
            public string target_date;

            /// <summary>勤務情報</summary>
            public KinmuDetailInfo[] info;
        }

        #endregion  構造体情報

    }
}
