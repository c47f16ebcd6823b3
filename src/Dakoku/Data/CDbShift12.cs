/*
 * Extends the version 11 migration to settings and organisations. The old database, found through
 * the resource ending ".RIkou12", is copied in order: settings, groups, users, then punches, and
 * the old connection is closed on every exit. Groups must come before users, because the group
 * pass fills _hsGroupOld2New, which the prevShiftForUser override uses to rewrite each user's
 * group. Sound settings are moved out of the plain settings and stored as profile rows through
 * addProfile, once as a default profile and once per group. The virtual check hooks let a later
 * version add more profile data.
 */
using System;
using System.Resources;
using System.Collections;
using System.Data;

using jp.dip.pellara.Data;
using jp.dip.pellara.Design;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// DB更新クラス バージョン12.0版
    /// </summary>
    class CDbShift12 : CDbShift11
    {   
        //組織を移し替えるためのハッシュ
        private Hashtable _hsGroupOld2New = new Hashtable();

        /// <summary>
        /// DB更新メソッド
        /// </summary>
        protected override bool dbShift(string dbName)
        {
            //旧データベース関連の取得
            openOldDb(dbName, ".RIkou12");

            //諸設定情報を設定
            if (dbShiftForDefault() == false)
            {
                m_oldIData.disconnect();
                return false;
            }

            //組織情報を更新
            if (dbShiftForGroup() == false)
            {
                // Must finish before the user pass, which reads _hsGroupOld2New.
                m_oldIData.disconnect();
                return false;
            }

            //ユーザー情報を更新
            if (dbShiftForUser() == false)
            {
                m_oldIData.disconnect();
                return false;
            }

            //打刻情報を更新
            if (dbShiftForDakoku() == false)
            {
                m_oldIData.disconnect();
                return false;
            }

            m_oldIData.disconnect();
            return true;
        }

        /// <summary>
        /// Gathers the old name/value settings into wk, leaving out null values, and passes it to
        /// checkShiftForDefault, which may remove or convert entries. Each key left afterwards is
        /// written with one ADD_DEFAULT.
        /// </summary>
        protected bool dbShiftForDefault()
        {
            Hashtable hash=new Hashtable ();
                DataSet ds = new DataSet();

                m_oldIData.select("GET_DEFAULT", hash, 
                    ref ds);
                setRange(ds.Tables[0].Rows.Count, 0);

                setInfo("諸設定情報");
                resetBar();

                Hashtable wk = new Hashtable();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["column_value"] != DBNull.Value)
                    {
                        // Hashtable.Add throws if a setting name appears twice.
                        wk.Add((string)dr["column_name"],
                        (string)dr["column_value"]);
                    }
                }

                // wk is passed by ref and edited in place; the loop below writes only the keys the
                // hook leaves.
                if (checkShiftForDefault(ref wk) == false) return false;

                foreach (string key in wk.Keys)
                {
                    //追加処理
                    if (addDefault(key, (string)wk[key]) == false)
                    {
                        return false;
                    }

                    AddValue();
                }
            return true;
        }

        /// <summary>
        /// Moves the old "all" sound settings out of the plain settings and saves them together as
        /// one default sound profile.
        /// </summary>
        protected virtual bool checkShiftForDefault(ref Hashtable hash)
        {
            //破る送信不要
            if (hash.Contains("hatarako_send_all"))
            {
                // This key is dropped, so it is not carried into the new settings.
                hash.Remove("hatarako_send_all");
            }

            //音声系チェック
            string[,] key_value = {
                                      {null,"yuko_fg"}
                                      ,{"msg_all_in_1st","msg_in_1st"}
                                      ,{"msg_all_in_2nd","msg_in_2nd"}
                                      ,{"msg_all_out","msg_out"}
                                      ,{"wave_all_in","wave_in"}
                                      ,{"wave_all_out","wave_out"}
                                  };

            // Row 0 of key_value is never looped over. yuko_fg is instead added here as
            // bool.TrueString ("True"), so every profile written from hs carries that flag.
            Hashtable hs = new Hashtable();
            hs.Add("yuko_fg", bool.TrueString);

            bool itisSound = false;
            // Indices 1 to 5 cover the five sound pairs: column 0 is the old setting name and
            // column 1 the profile key, e.g. msg_all_out is stored as msg_out.
            for (int i = 1; i < 6; i++)
            {
                if (hash.Contains (key_value [i,0]))
                {
                    string wk = (string)hash[key_value[i, 0]];
                    hs.Add(key_value[i, 1], wk);
                    // Removing the key keeps it out of the later ADD_DEFAULT writes.
                    hash.Remove(key_value[i, 0]);
                    itisSound = true;
                }
            }

            // A profile is written only when at least one sound setting existed, so a database
            // without them gets no profile rather than a lone yuko_fg row.
            if (itisSound)
            {
                // Default profiles use target id 0.
                if (addProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 
                0, hs) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts each old group with display order 1, 2, 3… in query order, and maps the old
        /// group_no to the new key.
        /// </summary>
        protected bool dbShiftForGroup()
        {
            Hashtable hash=new Hashtable ();
                
                DataSet ds = new DataSet();

                m_oldIData.select("GET_GROUP", hash, 
                    ref ds);
                setRange(ds.Tables[0].Rows.Count, 0);
                setInfo("組織情報");

                int i=0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    hash.Clear();
                    hash.Add("1@GROUP_NAME",dr["group_name"] );
                    hash.Add("2@ORDERID", ++i);

                    int new_group_no=0;
                    if (m_newIData.insert("ADD_GROUP", hash) > 0)
                    {
                        DataSet ds2 = new DataSet();
                        if (m_newIData.select("GET_IDENTITY", hash, ref ds2) > 0)
                        {
                            new_group_no = (int)ds2.Tables[0].Rows[0][0];
                            // Keyed by the old int group number; a repeated old number makes Add
                            // throw.
                            _hsGroupOld2New.Add((int)dr["group_no"], new_group_no);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                    // Runs after the new key is known, so any group profile rows point at the new
                    // group.
                    if (checkShiftForGroup(new_group_no, dr) == false) return false;

                    AddValue();
                }

            return true;
        }

        /// <summary>
        /// Same sound handling as the defaults but read from the group row's own columns, with
        /// names unchanged, and stored as a group profile under the new group key.
        /// </summary>
        protected virtual bool checkShiftForGroup(int group_no, DataRow dr)
        {   
            string[,] key_value = {
                                      {null,"yuko_fg"}
                                      ,{"msg_in_1st","msg_in_1st"}
                                      ,{"msg_in_2nd","msg_in_2nd"}
                                      ,{"msg_out","msg_out"}
                                      ,{"wave_in","wave_in"}
                                      ,{"wave_out","wave_out"}
                                  };

            Hashtable hs = new Hashtable();
            hs.Add("yuko_fg", bool.TrueString);

            bool itisSound = false;
            for (int i = 1; i < 6; i++)
            {
                // The column check lets older group tables lack a column; the short-circuit &&
                // skips reading a column that is absent.
                if (dr.Table.Columns.Contains(key_value[i, 0]) && 
                    dr[key_value[i, 0]] != DBNull.Value)
                {
                    string wk = (string)dr[key_value[i, 0]];
                    hs.Add(key_value[i, 1], wk);
                    itisSound = true;
                }
            }

            if (itisSound)
            {
                if (addProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP,
                group_no, hs) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Replaces the group 1 set by dbShiftForUser with the mapped new group; a null group stays
        /// 1.
        /// </summary>
        protected override bool prevShiftForUser(DataRow dr, Hashtable hash)
        {
            if (dr["group_no"] == DBNull.Value)
            {
                // The indexer overwrites the existing entry, where Add would throw.
                hash["4@GROUP_NO"] = 1;
            }
            else
            {
                int old_group_no=(int)dr["group_no"];
                hash["4@GROUP_NO"] = changeGroupOld2New(old_group_no);
            }

            return true;
        }

        /// <summary>
        /// Writes one setting row; zero or fewer affected rows is failure.
        /// </summary>
        protected bool addDefault(string key, string value)
        {
            Hashtable hash = new Hashtable();
            hash.Add("1@COLUMN_NAME",key );
            hash.Add("2@COLUMN_VALUE",value );

            if (m_newIData.insert("ADD_DEFAULT", hash) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 各種プロフィール情報の追加処理
        /// </summary>
        /// <param name="target_kbn">プロフィール</param>
        /// <param name="target_type">対象</param>
        /// <param name="target_id">対象ID</param>
        /// <param name="hsProf">値（Ｋｅｙ, 値）</param>
        /// <returns>処理状態</returns>
        protected bool addProfile(DakokuCom.PROFILE_KBN target_kbn,
            DakokuCom.PROFILE_TYPE target_type, int target_id, Hashtable hsProf)
        {
            // One ADD_PROFILE insert per entry in hsProf, each tagged with kind, target type and
            // target id. Values are cast to string. The first failure returns false and leaves
            // earlier rows inserted. Hashtable order is undefined, so rows may be written in any
            // order.
            foreach (string key in hsProf.Keys)
            {
                Hashtable hash = new Hashtable();
                hash.Clear();
                hash.Add("1@TARGET_KBN", (int)target_kbn);
                hash.Add("2@TARGET_TYPE", (int)target_type);
                hash.Add("3@TARGET_ID", target_id);
                hash.Add("4@PARAM1", key);
                hash.Add("5@PARAM2", (string)hsProf[key]);

                if (m_newIData.insert("ADD_PROFILE", hash) <= 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unknown old numbers fall back to group 1, the same default used for users without a
        /// group.
        /// </summary>
        protected int changeGroupOld2New(int old_no)
        {
            if (_hsGroupOld2New.Contains(old_no))
            {
                return (int)_hsGroupOld2New[old_no];
            }

            return 1;
        }
    }
}
