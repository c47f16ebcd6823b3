/*
 * Reads and writes profile rows keyed by kind, target type and target id, with param1 as the
 * setting name and param2 as its value, through the inherited _iDataBase. UpdProfile and
 * AddProfile pick one of three fixed name lists by kind and pair it index by index with the
 * caller's value array, so callers must order their values to match. GetTargetType,
 * GetSelectTargetType and GetMaxType work on per-target yuko_fg rows to decide which target types
 * apply. GetProfileUser turns a user's rows into ProfileInfo values, and GetStringByInfo looks up
 * one setting among them.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;

namespace jp.dip.pellara.Dakoku.Data
{
    class CProfile : CDakokuData
    {
        /// <summary>
        /// One profile row; yuko_fg stays false when the column is null.
        /// </summary>
        public struct ProfileInfo
        {
            public Com.DakokuCom.PROFILE_KBN target_kbn;
            public Com.DakokuCom.PROFILE_TYPE target_type;
            public int target_id;
            public string param1;
            public string param2;
            public bool yuko_fg;
        }

        private string[] _arySoundP1;
        private string[] _aryShimebiP1;
        private string[] _arySyukeiP1;
        /// <summary>
        /// Holds the list chosen by the latest UpdProfile or AddProfile call; it is set there
        /// before each loop, not in the constructor.
        /// </summary>
        private string[] _Param1;

        public CProfile()
        {
            // Sound has 6 names, shime 2 and syukei 9; a value array passed to UpdProfile or
            // AddProfile must be at least that long and in this order.
            _arySoundP1 = new string[] { "yuko_fg", "msg_in_1st", "msg_in_2nd", "msg_out", "wave_in", "wave_out" };
            _aryShimebiP1 = new string[] { "yuko_fg", "shime_day" };
            _arySyukeiP1 = new string[] { "yuko_fg", "output_detail", 
                                  "round_kaishi_span", "round_kaishi_unit", "round_kaishi_type", 
                                  "round_syuryo_span", "round_syuryo_unit", "round_syuryo_type", 
                                  "output_kyukei"};
        }

        /// <summary>
        ///  プロファイル削除
        /// </summary>
        /// <param name="target_type">対象区分</param>
        /// <param name="target_id">対象ID</param>
        /// <returns>実行結果</returns>
        public int Delete(int target_type, int target_id)
        {
            // SQLパラメータリストを初期化
            Hashtable htSqlParam = new Hashtable();
            // Deletes by type and id only, so the target's rows of every kind are removed; the
            // count from delete is returned as is.
            htSqlParam.Clear();
            htSqlParam.Add("1@TARGET_TYPE", target_type);
            htSqlParam.Add("2@TARGET_ID", target_id);

            // プロファイル１件を削除
            return _iDataBase.delete("DEL_PROFILE_ALL", htSqlParam);
        }

        /// <summary>
        /// プロファイルを取得
        /// </summary>
        /// <param name="target_kbn">取得するプロファイルの対象区分（効果音、時刻締め日、日計表）</param>
        /// <param name="target_type">取得するプロファイルの対象種別</param>
        /// <param name="target_id">取得するプロファイルの対象ID </param>
        /// <param name="data">プロファイル(格納先)</param>
        /// <returns></returns>
        public int GetProfile(Com.DakokuCom.PROFILE_KBN target_kbn, Com.DakokuCom.PROFILE_TYPE target_type, int target_id, ref DataSet data)
        {
            // SQLパラメータリストを初期化
            Hashtable htSqlParam = new Hashtable();
            // Kind is passed as an int and type as an sbyte, the same as in UpdProfile and
            // DeleteYukoRec.
            htSqlParam.Add("1@TARGET_KBN", (int)target_kbn);
            htSqlParam.Add("2@TARGET_TYPE", (sbyte)target_type);
            htSqlParam.Add("3@TARGET_ID", target_id);

            // プロファイルを取得
            return _iDataBase.select("GET_PROFILE", htSqlParam, ref data);
        }

        public ProfileInfo[] GetProfileUser(Com.DakokuCom.PROFILE_KBN target_kbn, int user_id)
        {
            // SQLパラメータリストを初期化
            Hashtable htSqlParam = new Hashtable();
            htSqlParam.Add("1@TARGET_KBN", (int)target_kbn);
            htSqlParam.Add("2@USER_ID", user_id);

            DataSet ds = new DataSet();

            // プロファイルを取得
            _iDataBase.select("GET_PROFILE_USER", htSqlParam, ref ds);

            ArrayList profInfoArray = new ArrayList();

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ProfileInfo p;
                p = new ProfileInfo();
                p.target_kbn = (Com.DakokuCom.PROFILE_KBN)(byte)row["TARGET_KBN"];
                // TARGET_TYPE is read as a short and narrowed to byte, while TARGET_KBN is read
                // directly as a byte; a null YUKO_FG leaves the default false.
                p.target_type = (Com.DakokuCom.PROFILE_TYPE)(byte)(short)row["TARGET_TYPE"];
                p.target_id = (int)row["TARGET_ID"];
                p.param1 = (string)row["PARAM1"];
                p.param2 = (string)row["PARAM2"];
                if (row["YUKO_FG"] != System.DBNull.Value)
                {
                    p.yuko_fg = bool.Parse((string)row["YUKO_FG"]);
                }

                profInfoArray.Add(p);
            }

            return (ProfileInfo[])profInfoArray.ToArray(typeof(ProfileInfo));
        }

        public string GetStringByInfo(ProfileInfo[] pis, string param1)
        {
            foreach (ProfileInfo pi in pis)
            {
                // The first entry with a matching name wins; no match returns an empty string, and
                // a match whose param2 is null returns null.
                if (pi.param1 == param1) return pi.param2;
            }
            return "";
        }

        /// <summary>
        /// 有効フラグがTRUEを削除する
        /// </summary>
        /// <param name="target_kbn">対象区分</param>
        /// <param name="target_id">対象ID</param>
        /// <returns>True: 実行成功、False: 実行失敗</returns>
        public bool DeleteYukoRec(Com.DakokuCom.PROFILE_KBN target_kbn, Com.DakokuCom.PROFILE_TYPE target_type, int target_id)
        {
            // SQLパラメータリストを初期化
            Hashtable htSqlParam = new Hashtable();
            htSqlParam.Add("1@TARGET_KBN", (int)target_kbn);
            htSqlParam.Add("2@TARGET_TYPE", (sbyte)target_type);
            htSqlParam.Add("3@TARGET_ID", target_id);
            htSqlParam.Add("4@PARAM1", "yuko_fg");

            // SQL文を実行
            if (_iDataBase.delete("DEL_YUKO_RECORD", htSqlParam) < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 選択されたタイプより上本部は上位を取得する
        /// </summary>
        /// <param name="targetKBN">タイプ区分</param>
        /// <param name="targetID">ID</param>
        /// <returns>選択されたタイプより上本部は上位のテーブル</returns>
        public Com.DakokuCom.PROFILE_TYPE[] GetSelectTargetType(Com.DakokuCom.PROFILE_KBN target_kbn,
                                         Com.DakokuCom.PROFILE_TYPE target_type,
                                         int target_id,
                                         ref Com.DakokuCom.PROFILE_TYPE select_type)
        {
            // Returns an empty array and select_type INIT when target_type is INIT. Otherwise
            // GetTargetType rows are scanned in order: a row of target_type sets select_type and
            // is skipped. The first row of another type stops the scan; unless it is INIT, it is
            // added and becomes select_type if none was set. target_type is appended last.
            // Example: target PERSONAL with rows GROUP, INIT gives [GROUP, PERSONAL] and
            // select_type GROUP, while rows PERSONAL, GROUP give the same array but select_type
            // PERSONAL.
            select_type = Com.DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;
            System.Collections.ArrayList types = new ArrayList();
            if (target_type != Com.DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT)
            {
                DataSet ds = new DataSet();
                GetTargetType((byte)target_kbn, target_id, target_type, ref ds);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Com.DakokuCom.PROFILE_TYPE type = (Com.DakokuCom.PROFILE_TYPE)(byte)int.Parse(dr["target_type"].ToString());
                    if (type == target_type)
                    {
                        select_type = target_type;
                        continue;
                    }
                    else
                    {
                        if (type == Com.DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT)
                            break;
                        types.Add((Com.DakokuCom.PROFILE_TYPE)(byte)int.Parse(dr["target_type"].ToString()));
                        if (select_type == Com.DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT)
                        {
                            select_type = (Com.DakokuCom.PROFILE_TYPE)(byte)int.Parse(dr["target_type"].ToString());
                        }
                        break;
                    }
                }
                types.Add(target_type);
            }

            return (Com.DakokuCom.PROFILE_TYPE[])types.ToArray(typeof(Com.DakokuCom.PROFILE_TYPE));
        }

        /// <summary>
        /// 対象毎の有効フラグを取得
        /// </summary>
        /// <param name="targetKBN">取得対象区分</param>
        /// <param name="targetType">取得対象種別</param>
        /// <param name="targetID">取得対象ID</param>
        /// <param name="data">データ格納先</param>
        /// <returns>実行結果</returns>
        public int GetTargetType(int targetKBN, int targetID, Com.DakokuCom.PROFILE_TYPE typeMode, ref DataSet data)
        {
            Hashtable htSqlParam = new Hashtable();
            string strSQLInfo = "";

            // For INIT the query gets both 0 and targetID as target ids; GROUP queries by group
            // number, and any other type queries by user id.
            if ((byte)typeMode == (byte)Com.DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT)
            {
                htSqlParam.Add("1@TARGET_KBN", targetKBN);
                htSqlParam.Add("2@TARGET_ID", 0);
                htSqlParam.Add("3@TARGET_ID", targetID);
                strSQLInfo = "GET_TARGET_BY_ALL";
            }
            else if (typeMode == Com.DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP)
            {
                htSqlParam.Add("1@GROUP_NO", targetID);
                htSqlParam.Add("2@TARGET_KBN", targetKBN);
                strSQLInfo = "GET_TARGET_BY_GROUP";
            }
            else
            {
                htSqlParam.Add("1@USER_ID", targetID);
                htSqlParam.Add("2@TARGET_KBN", targetKBN);
                strSQLInfo = "GET_TARGET_BY_USER";
            }

            // 対象毎の有効フラグを取得
            return _iDataBase.select(strSQLInfo, htSqlParam, ref data);
        }

        /// <summary>
        /// 対象毎に一番上の対象の有効フラグを取得
        /// </summary>
        /// <param name="data">データレードセット</param>
        /// <returns>有効フラグ</returns>
        public Hashtable GetMaxType(ref DataSet data)
        {
            Hashtable hashtableArray = new Hashtable();

            // Keeps the first yuko_fg found for each target_type, so the query's row order decides
            // which one counts; keys are ints and values are the flag as text.
            foreach (DataRow dr in data.Tables[0].Rows)
            {
                if (hashtableArray.Contains(int.Parse(dr["target_type"].ToString())) == false)
                {
                    hashtableArray.Add(int.Parse(dr["target_type"].ToString()), dr["yuko_fg"].ToString());
                }
            }

            return hashtableArray;
        }

        /// <summary>
        /// プロファイル更新
        /// </summary>
        /// <param name="targetKBN">更新するプロファイルの対象区分（効果音、時刻締め日、日計表）</param>
        /// <param name="targetType">更新するプロファイルの対象種別</param>
        /// <param name="targetID">更新するプロファイルの対象ID</param>
        /// <param name="array">プロファイルの値</param>
        /// <returns>True:実行成功、False：実行失敗</returns>
        public bool UpdProfile(Com.DakokuCom.PROFILE_KBN targetKBN, Com.DakokuCom.PROFILE_TYPE targetType, int targetID, string[] array)
        {
            // SQLパラメータリストを初期化
            Hashtable htSqlParam = new Hashtable();
            // SOUND and SHIME pick their own lists, and any other kind uses the nine-name syukei
            // list; ary_index walks the caller's array in step with that list.
            int ary_index = 0;

            // 更新対象区分に対するプロファイルの総数を取得
            if ((byte)targetKBN == (byte)Com.DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND)
            {
                _Param1 = _arySoundP1; // 効果音
            }
            else if (targetKBN == Com.DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME)
            {
                _Param1 = _aryShimebiP1; // 締め日
            }
            else
            {
                _Param1 = _arySyukeiP1; // 日計表
            }

            // SQLパラメータリストを作成
            foreach (string param1 in _Param1)
            {
                htSqlParam.Clear();

                // プロファイルの値が?(空白)場合は、nullがセットされます。
                if (array[ary_index] == "")
                {
                    // An empty value is written as null in the update.
                    htSqlParam.Add("1@PARAM2", System.DBNull.Value);
                }
                else
                {
                    htSqlParam.Add("1@PARAM2", array[ary_index]);
                }
                htSqlParam.Add("2@TARGET_KBN", (int)targetKBN);
                htSqlParam.Add("3@TARGET_TYPE", (sbyte)targetType);
                htSqlParam.Add("4@TARGET_ID", targetID);
                htSqlParam.Add("5@PARAM1", param1);

                // SQLを実行
                int num = _iDataBase.insert("UPDATE_PROFILE", htSqlParam);
                // The update runs through insert, and a negative count is a failure.
                if (num < 0)
                {
                    return false;
                }
                else if(num == 0)
                {
                    // A count of zero means no row exists yet for this name, so ADD_PROFILE
                    // inserts one with the raw value, in which an empty string is not turned into
                    // null.
                    htSqlParam.Clear();
                    htSqlParam.Add("1@TARGET_KBN", (int)targetKBN);
                    htSqlParam.Add("2@TARGET_TYPE", (sbyte)targetType);
                    htSqlParam.Add("3@TARGET_ID", targetID);
                    htSqlParam.Add("4@PARAM1", param1);
                    htSqlParam.Add("5@PARAM2", array[ary_index]);

                    // SQLを実行
                    if (_iDataBase.insert("ADD_PROFILE", htSqlParam) < 0)
                    {
                        return false;
                    }
                }
                ary_index++;
            }
            return true;
        }

        /// <summary>
        /// プロファイル登録
        /// </summary>
        /// <param name="targetKBN">登録するプロファイルの対象種別</param>
        /// <param name="targetType">登録するプロファイルの対象種別</param>
        /// <param name="targetID">登録するプロファイルの対象ID</param>
        /// <param name="array">登録するプロファイルの値</param>
        /// <returns>True: 実行成功、False：実行失敗</returns>
        public bool AddProfile(int targetKBN, int targetType, int targetID, string[] array)
        {
            // SQLパラメータリストを初期化
            Hashtable htSqlParam = new Hashtable();
            // Chooses the name list the same way as UpdProfile, but an insert that affects no row
            // counts as failure here, and rows inserted before a failure stay in place.
            int ary_index = 0;

            // 更新対象区分に対するプロファイルの総数を取得
            if (targetKBN == (int)Com.DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND)
            {
                _Param1 = _arySoundP1;
            }
            else if (targetKBN == (int)Com.DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME)
            {
                _Param1 = _aryShimebiP1;
            }
            else
            {
                _Param1 = _arySyukeiP1;
            }

            // SQLパラメータリストを作成
            foreach (string param1 in _Param1)
            {
                htSqlParam.Clear();
                htSqlParam.Add("1@TARGET_KBN", targetKBN);
                htSqlParam.Add("2@TARGET_TYPE", targetType);
                htSqlParam.Add("3@TARGET_ID", targetID);
                htSqlParam.Add("4@PARAM1", param1);

                // A null value skips that name, while ary_index still advances so the later values
                // stay aligned with their names.
                if (array[ary_index] != null)
                {
                    htSqlParam.Add("5@PARAM2", array[ary_index]);

                    // SQLを実行
                    if (_iDataBase.insert("ADD_PROFILE", htSqlParam) <= 0)
                    {
                        return false;
                    }
                }
                ary_index++;
            }
            return true;
        }
    }
}
