/*
 * Wraps named database queries for work schedules: a base row per profile with deleted and invalid
 * flags, detail rows of start and end times per date type, break lists, and bulk loads into
 * hashtables. CSetting sets up the database resource. Every CSchedule method packs its parameters
 * into a Hashtable and passes it with a query name to the inherited _iDataBase. Break lookups read
 * the base row's flags before fetching the list, and deleting a base removes its detail rows
 * first. The bulk loaders group rows into ArrayLists of KinmuDetailInfo under integer keys that
 * encode the profile and the date type.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jp.dip.pellara.Data;
using jp.dip.pellara.Design;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// 勤務表処理クラス
    /// </summary>
    internal class CSchedule : CDakokuData
    {
        /// <summary>
        /// 勤務ベース情報を取得する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="info">返却情報</param>
        /// <returns></returns>
        public int GetKinmuBase(DakokuCom.PROFILE_TYPE target_type, int target_id, ref KinmuInfo info)
        {
            // Reads the base row for one profile into the two flags of info. When several rows
            // come back, the last one's flags win. When select returns zero or less, info is left
            // as the caller passed it. The return value is select's result, which GetKyukei treats
            // as a found row when it is above zero.
            DataSet ds = new DataSet();
            Hashtable ht = new Hashtable();
            // The enum is narrowed to byte and widened to int so the query gets a plain number.
            // Keys carry a numeric prefix because a Hashtable keeps no order of its own, and every
            // method in this class uses the same scheme.
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            int rc = _iDataBase.select("GET_KINMU_BASE_ALL", ht, ref ds);
            if (rc > 0)
            {
                foreach (DataRow dr in ds.Tables["GET_KINMU_BASE_ALL"].Rows)
                {
                    // These are unboxing casts, so DEL_FG and MUKO_FG must come back as bool; a
                    // DBNull value throws InvalidCastException.
                    info.del_flg = (bool)dr["DEL_FG"];
                    info.muko_flg = (bool)dr["MUKO_FG"];
                }
            }
            return rc;
        }
        /// <summary>
        /// 勤務表情報を取得する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="del_flg">削除フラグ</param>
        /// <param name="muko_flg">無効フラグ</param>
        /// <returns></returns>
        public int GetKinmuBase(int target_type, int target_id, int del_flg, int muko_flg)
        {
            // This overload takes raw ints and uses both flags as filters. The rows it reads are
            // dropped, so callers get only select's return value, in effect a check for a matching
            // base row.
            DataSet ds = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@DEL_FG", del_flg);
            ht.Add("4@MUKO_FG", muko_flg);
            return _iDataBase.select("GET_KINMU_BASE", ht, ref ds);
        }
        /// <summary>
        /// 勤務表情報を登録する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="del_flg">削除フラグ</param>
        /// <param name="muko_flg">無効フラグ</param>
        /// <returns></returns>
        public int AddKinmuBase(DakokuCom.PROFILE_TYPE target_type, int target_id, int del_flg, int muko_flg)
        {
            // Adds a base row with the given flags and returns insert's result.
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@DEL_FG", del_flg);
            ht.Add("4@MUKO_FG", muko_flg);
            return _iDataBase.insert("ADD_KINMU_BASE", ht);
        }
        /// <summary>
        /// 勤務表情報を更新する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="del_flg">削除フラグ</param>
        /// <param name="muko_flg">無効フラグ</param>
        /// <returns></returns>
        public int UpdKinmuBase(DakokuCom.PROFILE_TYPE target_type, int target_id
                                    , int del_flg, int muko_flg)
        {
            // The numbering here puts the new flag values before the profile key, unlike the other
            // base methods, so any change must stay in step with UPDATE_KINMU_BASE's parameter
            // order.
            Hashtable ht = new Hashtable();
            ht.Add("1@DEL_FG", del_flg);
            ht.Add("2@MUKO_FG", muko_flg);
            ht.Add("3@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("4@TARGET_ID", target_id);
            return _iDataBase.update("UPDATE_KINMU_BASE", ht);
        }
        /// <summary>
        /// 勤務表情報を削除する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <returns>処理結果</returns>
        public int DelKinmuBase(int target_type, int target_id)
        {
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", target_type);
            ht.Add("2@TARGET_ID", target_id);
            // Detail rows for the profile are removed before the base row. The base delete runs
            // only when this returns zero or more, so on a negative result the base row stays and
            // that negative value is returned. Zero counts as success, so a profile with no detail
            // rows still loses its base row.
            int rc = _iDataBase.delete("DEL_KINMU_DETAIL_ALL", ht);
            if (rc >=0) {
                ht.Clear();
                ht.Add("1@TARGET_TYPE", target_type);
                ht.Add("2@TARGET_ID", target_id);
                rc = _iDataBase.delete("DEL_KINMU_BASE", ht);
            }
            return rc;
        }

        /// <summary>
        /// 勤務表詳細情報を取得する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="date_type">　検索条件</param>
        /// <param name="ds">返却情報</param>
        /// <returns></returns>
        public int GetKinmuDetailList(DakokuCom.PROFILE_TYPE target_type, int target_id,int date_type,ref DataSet ds)
        {
            // Fills the caller's ds with the detail rows for the profile and date type. Other
            // methods in this class read results back using the query name as the table name.
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@DATE_TYPE", date_type);
            return _iDataBase.select("GET_KINMU_DETAIL_LIST", ht, ref ds);
        }
        /// <summary>
        /// 勤務表詳細情報を取得する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="date_type">　検索条件</param>
        /// <param name="kaishi_time_base">勤務時間</param>
        /// <param name="sTime">　検索条件：開始時刻</param>
        /// <param name="eTime">　検索条件：終了時刻</param>
        /// <returns></returns>
        public int GetKinmuDetail(DakokuCom.PROFILE_TYPE target_type, int target_id
                                    , int date_type, string kaishi_time_base
                                    , string sTime, string eTime)
        {
            // Each time string gets one leading zero when it is not four characters long, so 930
            // becomes 0930. A string of any other length also gains just one zero.
            if (kaishi_time_base.Length != 4) {
                kaishi_time_base = kaishi_time_base.Insert(0, "0");
            }
            if (sTime.Length != 4) {
                sTime = sTime.Insert(0, "0");
            }
            if (eTime.Length != 4) {
                eTime = eTime.Insert(0, "0");
            }
            // Both queries fill this local DataSet, which is dropped at the end; only the summed
            // results reach the caller.
            DataSet ds = new DataSet();
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@DATE_TYPE", date_type);
            // The start and end times each appear twice under separate keys, so the query can use
            // each value in two places.
            ht.Add("4@KAISHI_TIME1", sTime);
            ht.Add("5@SYURYO_TIME1", eTime);
            ht.Add("6@KAISHI_TIME2", sTime);
            ht.Add("7@SYURYO_TIME2", eTime);

            int rc = _iDataBase.select("GET_KINMU_DETAIL1", ht, ref ds);

            // The second query gets the same values with the times numbered in a different order
            // (start, start, end, end) to match its own parameter positions.
            ht.Clear();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@DATE_TYPE", date_type);
            ht.Add("4@KAISHI_TIME1", sTime);
            ht.Add("5@KAISHI_TIME2", sTime);
            ht.Add("6@SYURYO_TIME1", eTime);
            ht.Add("7@SYURYO_TIME2", eTime);
            // The two results are added: 1 from the first query and 2 from the second give 3. A
            // caller testing for above zero sees a match when either query returns one.
            rc += _iDataBase.select("GET_KINMU_DETAIL2", ht, ref ds);
            return rc;
        }
        /// <summary>
        /// 勤務表詳細情報を取得する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="date_type">　検索条件</param>
        /// <param name="kinmu_kbn">　検索条件：勤務区分</param>
        /// <param name="time">　検索条件：時刻</param>
        /// <returns></returns>
        public int GetKinmuDetail(DakokuCom.PROFILE_TYPE target_type, int target_id, int date_type, int kinmu_kbn, string time)
        {
            // The single time value is bound to both the end key and the start key, after the work
            // category and date type. As with the other lookups, only select's return value comes
            // back.
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@KINMU_KBN", kinmu_kbn);
            ht.Add("4@DATE_TYPE", date_type);
            ht.Add("5@SYURYO_TIME", time);
            ht.Add("6@KAISHI_TIME", time);
            DataSet ds = new DataSet();
            int rc = _iDataBase.select("GET_KINMU_DETAIL3", ht, ref ds);
            return rc;
        }
        /// <summary>
        /// 勤務表詳細情報を登録する
        /// </summary>
        /// <param name="info">登録情報</param>
        /// <returns>処理結果</returns>
        public int AddKinmuDetail(KinmuDetailInfo info)
        {
            DataSet ds = new DataSet();
            Hashtable ht = new Hashtable();
            // target_type is taken as stored in info rather than from the enum, so it skips the
            // byte narrowing the other methods apply.
            ht.Add("1@TARGET_TYPE", info.target_type);
            ht.Add("2@TARGET_ID", info.target_id);
            ht.Add("3@DATE_TYPE", info.date_type);
            ht.Add("4@KAISHI_TIME", info.kaishi_time);
            ht.Add("5@SYURYO_TIME", info.syuryo_time);
            ht.Add("6@ROUND_KBN", info.round_kbn);
            ht.Add("7@KINMU_KBN", info.kinmu_kbn);
            return _iDataBase.insert("ADD_KINMU_DETAIL", ht);
        }
        /// <summary>
        /// 勤務表詳細情報を更新する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="date_type">検索条件：曜日コード</param>
        /// <param name="kaishi_time_base">勤務時間</param>
        /// <param name="info">更新情報</param>
        /// <returns></returns>
        public int UpdKinmuDetail(DakokuCom.PROFILE_TYPE target_type, int target_id
                                    , int date_type, string kaishi_time_base
                                    , KinmuDetailInfo info)
        {
            Hashtable ht = new Hashtable();
            // New values come first, and the last four keys pick the row, with kaishi_time_base
            // giving its current start time, so a row whose start time changes is still found by
            // the old one. Unlike in GetKinmuDetail, kaishi_time_base is not padded here, so
            // callers must pass it in the same form the rows hold.
            ht.Add("1@KAISHI_TIME", info.kaishi_time);
            ht.Add("2@SYURYO_TIME", info.syuryo_time);
            ht.Add("3@ROUND_KBN", info.round_kbn);
            ht.Add("4@KINMU_KBN", info.kinmu_kbn);
            ht.Add("5@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("6@TARGET_ID", target_id);
            ht.Add("7@DATE_TYPE", date_type);
            ht.Add("8@KAISHI_TIME_BASE", kaishi_time_base);
            return _iDataBase.update("UPDATE_KINMU_DETAIL", ht);
        }
        /// <summary>
        /// 勤務表詳細情報を削除する
        /// </summary>
        /// <param name="target_type">プロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="date_type">　検索条件：曜日コード</param>
        /// <param name="kaishi_time_base">勤務時間</param>
        /// <returns>処理結果</returns>
        public int DelKinmuDetail(DakokuCom.PROFILE_TYPE target_type, int target_id, int date_type
                                    , string kaishi_time_base)
        {
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@DATE_TYPE", date_type);
            // kaishi_time_base is bound to the KAISHI_TIME key, so a detail row is picked by
            // profile, date type and start time.
            ht.Add("4@KAISHI_TIME", kaishi_time_base);
            return _iDataBase.delete("DEL_KINMU_DETAIL", ht);
        }

        /// <summary>
        /// 休憩情報を取得する
        /// </summary>
        /// <param name="target_type">指定するプロフィール種別</param>
        /// <param name="target_id">プロフィール種別毎に指定するID</param>
        /// <param name="date_type">取得する日付タイプ</param>
        /// <param name="ds"></param>
        /// <returns></returns>
        private int GetKyukeiList(DakokuCom.PROFILE_TYPE target_type, int target_id, int date_type, ref DataSet ds)
        {
            // Called from GetKyukei after the base flags have been checked; the list lands in ds
            // under the query name.
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@DATE_TYPE", date_type);
            return _iDataBase.select("GET_KYUKEI_LIST", ht, ref ds);
        }
        /// <summary>
        /// 指定した個人の休憩を取得する
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="date_type"></param>
        /// <param name="tb"></param>
        /// <returns></returns>
        public int GetPersonalKyukei(int user_id, int date_type, ref DataTable tb)
        {
            // Uses the personal profile keyed by user_id; the return codes are those of GetKyukei.
            return GetKyukei(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, user_id, date_type, ref tb);
        }
        /// <summary>
        /// 指定したグループの休憩を取得する
        /// </summary>
        /// <param name="group_no"></param>
        /// <param name="date_type"></param>
        /// <param name="tb"></param>
        /// <returns></returns>
        public int GetGroupKyukei(int group_no, int date_type, ref DataTable tb )
        {
            // Uses the group profile keyed by group_no.
            return GetKyukei(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP, group_no, date_type, ref tb);
        }
        /// <summary>
        /// 組織の休憩を取得する
        /// </summary>
        /// <param name="date_type"></param>
        /// <param name="tb"></param>
        /// <returns></returns>
        public int GetDefaultKyukei(int date_type, ref System.Data.DataTable tb)
        {
            // The organization default uses target_id 0.
            return GetKyukei(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0, date_type, ref tb);
        }
        /// <summary>
        /// Returns -1 when the base row is marked deleted and 0 when it is marked invalid, leaving
        /// tb untouched in both cases. When no base row is found, it returns the base query's
        /// result and tb is also untouched. Otherwise tb is replaced by the break list table, and
        /// the return is still the base query's result, not the number of break rows.
        /// </summary>
        private int GetKyukei(DakokuCom.PROFILE_TYPE target_type, int target_id, int date_type, ref DataTable tb)
        {
            int rc = 0;

            KinmuInfo info = new KinmuInfo();
            info.clear();
            rc = GetKinmuBase(target_type, target_id, ref info);
            if (rc > 0)
            {
                // The deleted check comes before the invalid check, so a row with both flags set
                // gives -1.
                if (info.del_flg == true)
                {
                    return -1;
                }
                if (info.muko_flg == true)
                {
                    return 0;
                }
                DataSet ds = new DataSet();
                // The list query's own return value is not kept; tb takes the table of that name
                // from ds.
                GetKyukeiList(target_type, target_id, date_type, ref ds);
                tb = ds.Tables["GET_KYUKEI_LIST"];
            }

            return rc;
        }

        /// <summary>
        /// デフォルト勤務情報を一括取得する
        /// </summary>
        /// <param name="outHash">返却情報</param>
        public void GetKinmuForDefault(ref Hashtable outHash)
        {
            // Sends no parameters and groups each returned row by DATE_TYPE, so rows with date
            // type 1 go into one ArrayList under key 1. Lists already in outHash are appended to,
            // so calling twice with the same table adds each row twice.
            Hashtable ht = new Hashtable();
            DataSet ds = new DataSet();
            if (_iDataBase.select("GET_KINMU_DEFAULT", ht, ref ds) > 0)
            {
                // Reads the first table by index rather than by query name, unlike the break and
                // base lookups.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ArrayList ar;
                    int date_type = (int)dr["DATE_TYPE"];
                    // Keys are boxed ints, so Contains matches them by value.
                    if (outHash.Contains(date_type))
                    {
                        ar = (ArrayList)outHash[date_type];
                    }
                    else
                    {
                        ar = new ArrayList();
                        outHash.Add(date_type, ar);
                    }

                    KinmuDetailInfo kinmu = new KinmuDetailInfo();
                    CopyDateSetToWeekHolidayInfo(dr, ref kinmu);
                    ar.Add(kinmu);
                }
            }
        }
        /// <summary>
        /// グループ勤務情報を一括取得する
        /// </summary>
        /// <param name="outHash">返却情報</param>
        public void GetKinmuForGroup(ref Hashtable outHash)
        {
            Hashtable ht = new Hashtable();
            DataSet ds = new DataSet();
            if (_iDataBase.select("GET_KINMU_GROUP", ht, ref ds) > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    int group_no = (int)dr["GROUP_NO"];
                    int date_type = (int)dr["DATE_TYPE"];
                    // The key packs the group and date type: group 3 with date type 2 gives
                    // 3*100+10+2 = 312. The +10 here and the +20 in GetKinmuForUser keep group and
                    // user keys apart for the same number as long as date_type stays between 0 and
                    // 9.
                    int key = group_no * 100 + 10 + date_type;
                    ArrayList ar;
                    if (outHash.Contains(key))
                    {
                        ar = (ArrayList)outHash[key];
                    }
                    else
                    {
                        ar = new ArrayList();
                        outHash.Add(key, ar);
                    }

                    KinmuDetailInfo kinmu = new KinmuDetailInfo();
                    CopyDateSetToWeekHolidayInfo(dr, ref kinmu);
                    ar.Add(kinmu);
                }
            }
        }
        /// <summary>
        /// ユーザ勤務情報を一括取得する
        /// </summary>
        /// <param name="outHash">返却情報</param>
        public void GetKinmuForUser(ref Hashtable outHash)
        {
            Hashtable ht = new Hashtable();
            DataSet ds = new DataSet();
            if (_iDataBase.select("GET_KINMU_USER", ht, ref ds) > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    int user_id = (int)dr["USER_ID"];
                    int date_type = (int)dr["DATE_TYPE"];
                    // User 5 with date type 1 gives 5*100+20+1 = 521, while group 5 with the same
                    // date type would give 511.
                    int key = user_id * 100 + 20 + date_type;
                    ArrayList ar;
                    if (outHash.Contains(key))
                    {
                        ar = (ArrayList)outHash[key];
                    }
                    else
                    {
                        ar = new ArrayList();
                        outHash.Add(key, ar);
                    }

                    KinmuDetailInfo kinmu = new KinmuDetailInfo();
                    CopyDateSetToWeekHolidayInfo(dr, ref kinmu);
                    ar.Add(kinmu);
                }
            }
        }

        /// <summary>
        /// Copies one result row into kinmu for each of the three bulk loaders. Every cast unboxes,
        /// so TARGET_TYPE must arrive as exactly a short, the others as exactly int or string, and
        /// a DBNull value throws InvalidCastException.
        /// </summary>
        private void CopyDateSetToWeekHolidayInfo(DataRow dr, ref KinmuDetailInfo kinmu)
        {
            kinmu.target_type = (short)dr["TARGET_TYPE"];
            kinmu.target_id = (int)dr["TARGET_ID"];
            kinmu.date_type = (int)dr["DATE_TYPE"];
            kinmu.kaishi_time = (string)dr["KAISHI_TIME"];
            kinmu.syuryo_time = (string)dr["SYURYO_TIME"];
            kinmu.round_kbn = (int)dr["ROUND_KBN"];
            kinmu.kinmu_kbn = (int)dr["KINMU_KBN"];
        }
    }

    /// <summary>
    /// 設定値処理クラス
    /// </summary>
    public class CSetting
    {
        /// <summary>
        /// 初期化をする
        /// </summary>
        public void Init()
        {
            //データベースアクセス設定
            CDataBase i_db = CDataBase.CreateInstance();
            // Points the database layer at the resource named after this assembly with .RAccess
            // appended, so an assembly named A uses A.RAccess. The application's startup folder is
            // added under the key StartupPath before the resource is handed over with setResource,
            // and each call builds a new resource.
            Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            CResourceManager2 resource = new CResourceManager2(
                myAssembly.GetName().Name + ".RAccess", myAssembly);
            resource.Add("StartupPath", System.Windows.Forms.Application.StartupPath);
            i_db.setResource(resource);
        }
    }

}
