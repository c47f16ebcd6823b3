/*
 * Reads and writes the settings side of the attendance database through the inherited _iDataBase
 * connection: name master rows, the displayed statistics list, key/value default rows (program
 * version, backup, restore, reset and sort settings), the date table, and a rebuild of the
 * attendance list. Each method packs its arguments into a Hashtable under numbered keys and hands
 * it with a named query to select, insert, update or delete, then turns the returned count into a
 * bool, int, array or string. The version helpers are static so a migration can run them on a
 * connection it opened itself, and setDbVersion is called from InitDataBase only when the base
 * initialization reports success.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using jp.dip.pellara.Data;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Data {
    /// <summary>
    /// DBとのやり取りを担当する。
    /// （マスター、個別設定）
    /// </summary>
    internal class CDbConfig : CDakokuData {

        // -------------------------------------------------------------------------
        // 定数定義

        /// <summary>
        /// バージョン情報格納文字
        /// </summary>
        private const string VERSION_STRING = "Version";

        // -------------------------------------------------------------------------
        // コンストラクタ

        public CDbConfig() {
        }

        /// <summary>
        /// データベースの初期化
        /// </summary>
        /// <param name="delete">初期化の場合:TRUE なし:FALSE</param>
        public new void InitDataBase(bool delete) {
            // データベース初期化
            if (base.InitDataBase(delete)) {
                // バージョン情報を書き込む
                setDbVersion();
            }
        }

        /// <summary>
        /// 日付情報よりMAX、MIN日付け情報を取得
        /// </summary>
        /// <param name="min_date">中で登録される</param>
        /// <param name="max_date">中で登録される</param>
        /// <returns></returns>
        public bool GetDakokuDateSpan(ref DateTime min_date, ref DateTime max_date) {
            // No query parameters are needed; the min and max dates come back as MIN_DATE and
            // MAX_DATE in the first row of the first table, and the ref arguments keep their old
            // values when no row is returned.
            Hashtable htParam = new Hashtable();
            DataSet data = new DataSet();
            if (_iDataBase.select("GET_SYSTEM_MINMAX_DATE", htParam, ref data) > 0) {
                DataRow dr = data.Tables[0].Rows[0];
                min_date = (DateTime)dr["MIN_DATE"];
                // The casts throw if either column holds DBNull, so the query is expected to
                // return real dates whenever it returns a row.
                max_date = (DateTime)dr["MAX_DATE"];
                // daywork対応
                if (DateTime.Now.CompareTo(max_date) > 0) {
                    // Reached only when the current time (time of day included) is past max_date;
                    // the date table is then extended one day at a time from the day after
                    // max_date.
                    max_date = max_date.AddDays(1);
                    Hashtable param = new Hashtable();

                    param.Add("1@HIZUKE", max_date);
                    // The loop runs while the current year is at or above max_date's year, so rows
                    // are added through the last day of the current year: if max_date was the 10th
                    // of March of this year, days from the 11th of March to 31 December are
                    // inserted. If max_date lies in an earlier year, every day up to the end of
                    // this year is added.
                    while (DateTime.Now.Year >= max_date.Year) {
                        param["1@HIZUKE"] = max_date;
                        _iDataBase.insert("ADD_HIZUKE", param);
                        max_date = max_date.AddDays(1);
                    }
                    // The loop leaves max_date one day past the last inserted row, so one day is
                    // taken back to report the real maximum.
                    max_date = max_date.AddDays(-1);
                }
                // True means the span was found, whether or not rows were added; insert results
                // inside the loop are not checked.
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// データベースのバージョン情報を確認し
        /// 現在のプログラムのバージョンと一緒だったら
        /// TRUE(ほか、初めから含みFALSE)を返す
        /// </summary>
        /// <returns></returns>
        public bool chkDbVersion() {
            // Instance form of the static check, run against this object's own connection.
            return chkDbVersion(_iDataBase);
        }

        /// <summary>
        /// データベースのバージョンを追加する
        /// ※初期化されていることが前提
        /// </summary>
        public void setDbVersion() {
            // Deleting first keeps a single Version row; a negative result from the delete is
            // ignored and the insert still runs.
            DelDefaultInfo(VERSION_STRING);

            Hashtable param = new Hashtable();
            // Key numbers here (name 1, value 2) match the ADD_DEFAULT order also used by
            // AddSortEnable's insert.
            param.Add("1@COLUMN_NAME", VERSION_STRING);
            // Stores the whole four-part program version; chkDbVersion later compares only its
            // first three parts.
            param.Add("2@COLUMN_VALUE", Application.ProductVersion);

            _iDataBase.insert("ADD_DEFAULT", param);
        }

        /// <summary>
        /// データベースのバージョンを更新する
        /// </summary>
        public void updDbVersion() {
            // UPDATE_DEFAULT takes the new value as parameter 1 and the row name as parameter 2,
            // the reverse of ADD_DEFAULT.
            Hashtable param = new Hashtable();
            param.Add("1@COLUMN_VALUE", Application.ProductVersion);
            param.Add("2@COLUMN_NAME", VERSION_STRING);

            // Only rewrites an existing Version row; setDbVersion is the call that creates it.
            _iDataBase.update("UPDATE_DEFAULT", param);
        }
        /// <summary>
        /// 名称情報
        /// </summary>
        public class MeisyoInfo {
            /// <summary>
            /// 名称区分
            /// </summary>
            public virtual DakokuCom.MEISYO_KBN meisyo_kbn {get;set;}
            /// <summary>
            /// 名称ID
            /// </summary>
            public virtual int meisyo_id {get;set;}
            /// <summary>
            /// 名称
            /// </summary>
            public virtual string meisyo {get;set;}
            /// <summary>
            /// 略称
            /// </summary>
            public virtual string ryakusyo {get;set;}
            /// <summary>
            /// 表示順
            /// </summary>
            public virtual int orderid {get;set;}
        }

        /// <summary>
        /// 名称マスタ情報を取得する
        /// </summary>
        /// <param name="meisyo_kbn">区分</param>
        /// <returns></returns>
        public MeisyoInfo[] GetMeisyo(DakokuCom.MEISYO_KBN meisyo_kbn) {
            DataSet ds = new DataSet();
            // The DataSet overload does the query; this overload only maps its rows to MeisyoInfo
            // objects.
            int iRet = GetMeisyo(meisyo_kbn, ref ds);

            // Stays empty when the query returns no rows, so callers get an empty array rather
            // than null.
            ArrayList arr = new ArrayList();
            if (iRet > 0) {
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    MeisyoInfo mInfo = new MeisyoInfo();
                    // MEISYO_KBN and MEISYO_ID are cast without a null check, so those columns
                    // must always hold values.
                    mInfo.meisyo_kbn = (DakokuCom.MEISYO_KBN)dr["MEISYO_KBN"];
                    mInfo.meisyo_id = (int)dr["MEISYO_ID"];
                    // Nullable columns are skipped when DBNull, leaving meisyo and ryakusyo null
                    // and orderid 0.
                    if (dr["MEISYO"] != DBNull.Value) {
                        mInfo.meisyo = (string)dr["MEISYO"];
                    }
                    if (dr["RYAKUSYO"] != DBNull.Value) {
                        mInfo.ryakusyo = (string)dr["RYAKUSYO"];
                    }
                    if (dr["ORDERID"] != DBNull.Value) {
                        mInfo.orderid = (int)dr["ORDERID"];
                    }
                    arr.Add(mInfo);
                }
            }

            // Rows keep the order the query returned them in.
            return (MeisyoInfo[])arr.ToArray(typeof(MeisyoInfo));
        }

        /// <summary>
        /// 名称マスタ情報を取得する
        /// </summary>
        /// <param name="meisyo_kbn">区分</param>
        /// <returns></returns>
        public int GetMeisyo(DakokuCom.MEISYO_KBN meisyo_kbn, ref DataSet ds) {
            Hashtable ht = new Hashtable();
            // The enum is passed as its int value, since the query filters on a numeric column.
            ht.Add("1@MEISYO_KBN", (int)meisyo_kbn);

            return _iDataBase.select("GET_MEISYO", ht, ref ds);
        }

        /// <summary>
        /// 指定した統計を取得する
        /// </summary>
        /// <param name="target_id">0は全てを対象とする他、グループNOもしくは
        /// ユーザーs_noをいれる</param>
        /// <param name="toukei_type">統計TYPEを指定する</param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public int GetToukei(int target_id, int toukei_type, ref DataSet ds) {
            // target_id 0 means all targets and maps to TARGET_TYPE 0; any other id, group number
            // or user number alike, maps to TARGET_TYPE 1.
            int target_type = 0;
            if (target_id != 0) {
                target_type = 1;
            }

            Hashtable param = new Hashtable();
            param.Add("1@TARGET_TYPE", target_type);
            param.Add("2@TARGET_ID", target_id);
            param.Add("3@TOUKEI_TYPE", toukei_type);

            // Returns the row count from select; callers read the rows from ds.
            return _iDataBase.select("GET_TOUKEI", param, ref ds);
        }


        /// <summary>
        /// 表示統計一覧を取得する
        /// </summary>
        public int GetToukeiLst(ref DataSet ds) {
            // No filter: the whole display list is returned.
            Hashtable param = new Hashtable();

            return _iDataBase.select("GET_TOUKEI_LST", param, ref ds);
        }

        /// <summary>
        /// 統計を表示テーブルにを追加する
        /// </summary>
        /// <param name="target_id">登録するID</param>
        /// <param name="toukei_type">登録する統計区分</param>
        /// <param name="order_id">登録する順番</param>
        /// <returns></returns>
        public int SetToukeiLst(int target_id, int toukei_type, int order_id) {
            // Same 0-or-1 TARGET_TYPE rule as GetToukei, so rows written here are found by the
            // same target_id there.
            int target_type = 0;
            if (target_id != 0) {
                target_type = 1;
            }

            Hashtable param = new Hashtable();
            param.Add("1@TARGET_TYPE", target_type);
            param.Add("2@TARGET_ID", target_id);
            param.Add("3@TOUKEI_TYPE", toukei_type);
            // New entries always start with the display flag on; UpdToukeiLst is the way to turn
            // it off.
            param.Add("4@YUKO_FG", true);
            param.Add("5@ORDERID", order_id);
            // Returns the insert's result count unchanged.
            return _iDataBase.insert("ADD_TOUKEI", param);
        }

        /// <summary>
        /// 表示統計テーブルを更新する
        /// </summary>
        /// <param name="set_target_id">セットするID</param>
        /// <param name="set_toukei_type">セットする統計区分</param>
        /// <param name="set_dsp_flg">表示フラグ</param>
        /// <param name="set_order_id">セットする順番</param>
        /// <param name="where_target_id">検索条件TARGET_ID</param>
        /// <param name="where_toukei_type">検索条件TOUKEI_KBN</param>
        /// <returns></returns>
        public int UpdToukeiLst(
            int set_target_id,
            int set_toukei_type,
            bool set_dsp_flg,
            int set_order_id,
            int where_target_id,
            int where_toukei_type) {

            // Keys 1 to 5 are the new values and keys 6 to 8 the filter, so the set values and the
            // row being matched can differ, e.g. moving an entry to another target.
            Hashtable param = new Hashtable();

            // set部
            int target_type = 0;
            // TARGET_TYPE is derived separately for the new values and for the filter, because a
            // row can move between target_id 0 and a specific id.
            if (set_target_id != 0) {
                target_type = 1;
            }
            param.Add("1@TARGET_TYPE", target_type);
            param.Add("2@TARGET_ID", set_target_id);
            param.Add("3@TOUKEI_TYPE", set_toukei_type);
            param.Add("4@YUKO_FG", set_dsp_flg);
            param.Add("5@ORDERID", set_order_id);

            // where部
            int target_type2 = 0;
            // Filter side of the same rule: where_target_id 0 matches rows of type 0.
            if (where_target_id != 0) {
                target_type2 = 1;
            }
            param.Add("6@TARGET_TYPE2", target_type2);
            param.Add("7@TARGET_ID2", where_target_id);
            param.Add("8@TOUKEI_TYPE2", where_toukei_type);
            return _iDataBase.update("UPDATE_TOUKEI", param);
        }

        /// <summary>
        /// 該当する統計を削除する
        /// </summary>
        public int DelToukei(int target_id, int toukei_type) {
            // TYPEは別にする
            int target_type = 0;
            // The type is derived from the id here too, so callers pass only target_id and
            // toukei_type.
            if (target_id != 0) {
                target_type = 1;
            }

            Hashtable param = new Hashtable();
            param.Add("1@TARGET_TYPE", target_type);
            param.Add("2@TARGET_ID", target_id);
            param.Add("3@TOUKEI_TYPE", toukei_type);

            // Returns the delete's row count.
            return _iDataBase.delete("DEL_TOUKEI", param);
        }

        /// <summary>
        /// 勤怠リストの再作成
        /// </summary>
        public bool CreateKintaiList() {
            Hashtable param = new Hashtable();

            // Both list queries run on the connection after this call.
            CDataBase.CreateInstance();
            // The old list is cleared before CREATE_T_KINTAI_LIST inserts it again, so repeated
            // calls do not pile up rows.
            _iDataBase.delete("DEL_KINTAI_LIST", param);
            _iDataBase.insert("CREATE_T_KINTAI_LIST", param);

            DateTime dtNow = DateTime.Now;
            // Fixed-width yyyyMMddHHmmss, so an ordinal string comparison against times in the
            // same format follows time order.
            string strNow = dtNow.ToString("yyyyMMddHHmmss");

            CViewInfo viewInfo = new CViewInfo();
            CLicenseInfo licInfo = new CLicenseInfo();
            // The automatic break step runs only when the list has rows and at least one of the
            // two license checks returns a positive value.
            DataSet data = new DataSet();

            // 休憩自動設定　ライセンスがなければ実行しない
            if(viewInfo.GetKintaiList(ref data) > 0) {
                if (licInfo.ChkLicense("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg") <= 0
                    && licInfo.ChkLicense("OTg5M2JiMDFlNTExMGE3ZjNiNDNmZDc0Y2M1MzA0ZmY") <= 0) {
                    // Without either license the list is still rebuilt and true is returned, but
                    // no break flags are set.
                    return true;
                }

                // Users come from the GET_USER_KINTA_LIST table in the data filled by
                // GetKintaiList.
                CDakokuInfo dakokuInfo = new CDakokuInfo();
                // ここで後悔区分を見直しを行う
                // UTCでは正確に判断できないため 勤怠情報より判断する
                foreach (DataRow dr in data.Tables["GET_USER_KINTA_LIST"].Rows) {
                    int user_id = (int)dr["USER_ID"];
                    int iGroupId = (int)dr["GROUP_NO"];

                    CViewInfo.KinmuShiftInfo[] kinmuShiftInfo = viewInfo.GetYukoKinmuAndShift(user_id);

                    // Only users whose DIV_WORK is 1 get the automatic break; others are skipped
                    // before their shift details are looked at.
                    int iDivWork = (int)dr["DIV_WORK"];

                    // 自動休憩にするユーザーだけ
                    if (iDivWork != 1) {
                        continue;
                    }

                    // Each detail with kinmu_kbn 0 whose start time is at or before now and whose
                    // end time is after now marks the user with SetKyukeiDivWork; for a detail
                    // from 0900 to 1800 today and a current time of 1200, the user is marked.
                    foreach (CViewInfo.KinmuShiftInfo kinmuSingle in kinmuShiftInfo) {
                        foreach (KinmuDetailInfo kinmu in kinmuSingle.info) {
                            if (kinmu.kinmu_kbn == 0) {
                                if (kinmu.kaishi_time.CompareTo(strNow) <= 0
                                    && kinmu.syuryo_time.CompareTo(strNow) > 0) {
                                    dakokuInfo.SetKyukeiDivWork(user_id, true);
                                    // Leaves only the detail loop of the current shift entry;
                                    // later entries for the same user are still checked.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // True on every path that reaches here; delete and insert results are not checked.
            return true;
        }

        /// <summary>
        /// デフォルト情報取得
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        public bool GetDefaultInfo(string strParam, ref DataSet data) {
            // True only when at least one row exists for the name; the rows are left in data for
            // the caller.
            Hashtable param = new Hashtable();
            param.Add("1@COLUMN_NAME", strParam);
            if (_iDataBase.select("GET_DEFAULT", param, ref data) <= 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// DB自動バックアップテーブル内容
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool GetBackUpInfo(ref DataSet data) {
            Hashtable param = new Hashtable();
            // Backup settings live in the default table under the name dbbackup and are read with
            // GET_DEFAULT_INFO rather than GET_DEFAULT.
            param.Add("1@COLUMN_NAME", "dbbackup");
            if (_iDataBase.select("GET_DEFAULT_INFO", param, ref data) <= 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// デフォルト情報登録
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        public bool AddDefaultInfo(Dictionary<string, string> dict) {
            // All keys are inserted inside one transaction, so a failure on any key undoes the
            // earlier ones.
            _iDataBase.BeginTransaction();

            Hashtable param = new Hashtable();
            foreach (string key in dict.Keys) {
                // The same Hashtable is reused, so it is cleared before each key's two parameters
                // are added.
                param.Clear();
                param.Add("1@COLUMN_NAME", key);
                param.Add("2@COLUMN_VALUE", dict[key].ToString());

                // Only a negative result is a failure; after rollback the method returns false
                // without trying the remaining keys.
                if (_iDataBase.insert("ADD_DEFAULT", param) < 0) {
                    _iDataBase.rollback();
                    return false;
                }
            }

            // An empty dictionary commits an empty transaction and returns true.
            _iDataBase.commit();
            return true;
        }

        /// <summary>
        /// DBバックアップテーブル削除
        /// </summary>
        /// <returns></returns>
        public bool DelBackUpInfo() {
            Hashtable param = new Hashtable();

            // Removes the dbbackup row from the default table; zero rows removed still returns
            // true.
            param.Add("1@COLMUN_NAME", "dbbackup");
            if (_iDataBase.delete("DEL_DEFAULT_INFO", param) < 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// デフォルト情報更新
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        public bool UpdDefaultInfo(Dictionary<string, string> dict) {
            // One transaction around all keys, undone as a whole when any key fails.
            _iDataBase.BeginTransaction();

            Hashtable param = new Hashtable();
            foreach (string key in dict.Keys) {
                param.Clear();
                // Value comes first and name second, the same order updDbVersion uses for
                // UPDATE_DEFAULT.
                param.Add("1@COLUMN_VALUE", dict[key].ToString());
                param.Add("2@COLUMN_NAME", key);

                // A negative result rolls back and stops at that key.
                if (_iDataBase.insert("UPDATE_DEFAULT", param) < 0) {
                    _iDataBase.rollback();
                    return false;
                }
            }

            _iDataBase.commit();
            return true;
        }

        /// <summary>
        /// DB自動バックアップ
        /// </summary>
        /// <param name="strOutPath"></param>
        /// <returns></returns>
        public bool StartBackUp(string strOutPath) {
            // Any exception, such as a failing copy or a root that DriveInfo rejects, is caught
            // and reported as false.
            try {
                // 出力先がなければ終了
                if (!Directory.Exists(strOutPath)) {
                    return false;
                }

                // 日付時刻
                string strDate = DateTime.Now.ToString("yyyyMMddHHmmss");
                // DB位置
                string strFile = DakokuCom.DAKOKU_DATABASE_FILE;
                // DB切断
                _iDataBase.disconnect();

                // ドライブより対象ドライブの空き容量を取得
                string strRoot = Path.GetPathRoot(strOutPath);

                //ドライブ情報を作成する
                FileInfo fileInfo = new FileInfo(strFile);
                // The root comes from the output path, so the free-space check is made on the
                // drive that receives the copy.
                DriveInfo drive = new DriveInfo(strRoot);
                //ドライブが有効かどうかを調べる
                if (drive.IsReady) {
                    // 空き領域より大きいかどうか
                    if (drive.AvailableFreeSpace <= fileInfo.Length) {
                        // Free space equal to the file size also fails, since the test uses
                        // less-or-equal.
                        return false;
                    }
                } else {
                    // A drive that is not ready counts as a failure.
                    return false;
                }

                // ファイルをコピー
                fileInfo.CopyTo(strOutPath + "\\backup" + strDate + ".mdb", true);
                // The database file is copied after disconnect so it is closed while copied; the
                // name is backup plus yyyyMMddHHmmss plus .mdb, and an existing file of that name
                // is overwritten. The connection is not reopened here.
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// データベースのバージョン情報を確認し
        /// 現在のプログラムのバージョンと一緒だったら
        /// TRUE(ほか、初めから含みFALSE)を返す
        /// </summary>
        /// <returns></returns>
        public static bool chkDbVersion(IDataBase idata) {
            // 管理画面起動中の場合
            if (File.Exists(DakokuCom.DAKOKU_APP_PATH + "/dakoku.exe")) {
                // While dakoku.exe exists in the application folder the check returns false
                // without querying the database.
                return false;
            }

            // Needs exactly four version parts; null or any other count returns false.
            string[] strVer_split = getDbVersion(idata);
            if (strVer_split != null && strVer_split.Length == 4) {
                // バージョンを確認
                string[] strApp_split = Application.ProductVersion.Split('.');

                if (strVer_split[0] == strApp_split[0] && strVer_split[1] == strApp_split[1] &&
                    strVer_split[2] == strApp_split[2]) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// データベースのバージョン情報を確認し返す
        /// </summary>
        /// <returns></returns>
        public static string[] getDbVersion(IDataBase idata) {
            // 管理画面起動中の場合
            if (File.Exists(DakokuCom.DAKOKU_APP_PATH + "/dakoku.exe")) {
                // Same dakoku.exe test as chkDbVersion, so both report no usable version in that
                // case.
                return null;
            }

            Hashtable param = new Hashtable();
            param.Add("1@COLUMN_NAME", VERSION_STRING);
            DataSet ds = new DataSet();
            // Reads the Version row written by setDbVersion.
            int iRet = idata.select("GET_DEFAULT", param, ref ds);

            string[] strVer_split = null;
            if (iRet > 0) {
                // Only the first row is used; the split array has as many parts as the stored
                // string has dots plus one.
                strVer_split =
                    ds.Tables[0].Rows[0]["COLUMN_VALUE"].ToString().Split('.');
            }

            // Null when no Version row exists; callers must check for null.
            return strVer_split;
        }

        /// <summary>
        /// 初期化しているかどうか
        /// </summary>
        public int chkInit() {
            Hashtable params1 = new Hashtable();
            DataSet dstTmp = new DataSet();

            params1.Add("1@COLUMN_NAME", "reset_fg");

            // Returns the row count for reset_fg rather than a bool, so callers test it for a
            // positive value.
            return _iDataBase.select("GET_DEFAULT", params1, ref dstTmp);
        }

        /// <summary>
        /// リストア情報を取得
        /// </summary>
        /// <returns></returns>
        public string chkReStore() {
            Hashtable params1 = new Hashtable();
            DataSet dstTmp = new DataSet();
            // Empty string is the result when no restore_path row exists.
            string strRes = "";

            params1.Add("1@COLUMN_NAME", "restore_path");

            if (_iDataBase.select("GET_DEFAULT", params1, ref dstTmp) > 0) {
                // The value is read from the table named GET_DEFAULT in the returned DataSet.
                strRes = dstTmp.Tables["GET_DEFAULT"].Rows[0]["column_value"].ToString();
            }

            return strRes;
        }

        /// <summary>
        /// デフォルト情報削除
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        public bool DelDefaultInfo(string strParam) {
            Hashtable param = new Hashtable();

            // Deletes every row with the given name; zero rows removed still returns true.
            param.Add("1@COLMUN_NAME", strParam);
            if (_iDataBase.delete("DEL_DEFAULT_INFO", param) < 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 打刻の並び替え設定を登録する
        /// </summary>
        /// <param name="blEnable"></param>
        /// <returns></returns>
        public bool AddSortEnable(bool blEnable) {
            // Tries an update first and inserts only when no row was changed, so the dakoku_sort
            // row is created on first use and rewritten afterwards.
            Hashtable param = new Hashtable();
            param.Add("2@COLUMN_NAME", "dakoku_sort");
            // bool.ToString gives True or False, which bool.Parse in chkSort reads back.
            param.Add("1@COLUMN_VALUE", blEnable.ToString());

            int ret = _iDataBase.update("UPDATE_DEFAULT", param);
            // A negative count is an error; zero means no existing row.
            if (ret < 0) {
                return false;
            }

            // 変更なしの場合
            if (ret == 0) {
                param.Clear();
                // Numbers are swapped for ADD_DEFAULT, which takes name as 1 and value as 2,
                // unlike UPDATE_DEFAULT.
                param.Add("2@COLUMN_VALUE", blEnable.ToString());
                param.Add("1@COLUMN_NAME", "dakoku_sort");

                if (_iDataBase.insert("ADD_DEFAULT", param) < 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 打刻の並び替えが有効かどうか
        /// </summary>
        /// <returns></returns>
        public bool chkSort() {
            DataSet data = new DataSet();
            // A missing dakoku_sort row means sorting is off.
            if (!GetDefaultInfo("dakoku_sort", ref data)) {
                return false;
            }

            // Parses the first row's value; text other than a true or false string makes
            // bool.Parse throw.
            if (bool.Parse(
                data.Tables[0].Rows[0]["column_value"].ToString())) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 休憩情報
    /// </summary>
    public struct KyukeiInfo {
        /// <summary>
        /// Start, end and rounding are kept both as strings and as the int fields below.
        /// </summary>
        public string startTime;
        public string EndTime;
        public string RoundKB;
        public int iStartTime;
        public int iEndTime;
        public int iRoundKb;
        /// <summary>
        /// Marks a break that covers the whole day.
        /// </summary>
        public bool blAllday;

        /// <summary>
        /// 初期化
        /// </summary>
        public void init() {
            // Only blAllday is reset; the time and rounding fields keep whatever they held.
            blAllday = false;
        }
    }
}
