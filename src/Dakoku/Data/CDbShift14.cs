/*
 * Extends the version 12 migration with closing-day profiles and licence data. The old database,
 * found through the resource ending ".RIkou14", is copied in order: settings, groups, users,
 * punches, then licences, and the old connection is closed on every exit. Each check hook first
 * runs the base version, then takes any shime_day value and stores it as a closing-day profile at
 * the matching level: default (id 0), group (new group key) or personal (new user key). The
 * licence pass copies each old licence row through UPDATE_LICENSE and works out a warning date
 * from the start date, the term and the number of warning days.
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
    /// DB更新クラス バージョン14.0版
    /// </summary>
    class CDbShift14 : CDbShift12
    {   
        /// <summary>
        /// DB更新メソッド
        /// </summary>
        protected override bool dbShift(string dbName)
        {
            //旧データベース関連の取得
            openOldDb(dbName, ".RIkou14");

            //諸設定情報を設定
            if (dbShiftForDefault() == false)
            {
                m_oldIData.disconnect();
                return false;
            }

            //組織情報を更新
            if (dbShiftForGroup() == false)
            {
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

            //ライセンス情報を更新
            if (dbShiftForLicense() == false)
            {
                // Licences come last; a failure here still leaves all the earlier passes written.
                m_oldIData.disconnect();
                return false;
            }

            m_oldIData.disconnect();
            return true;
        }

        protected override bool checkShiftForDefault(ref Hashtable hash)
        {
            // The base runs first, so the sound keys are already removed and no closing-day
            // profile is written if it fails.
            if (base.checkShiftForDefault(ref hash) == false) return false;

            //締め日チェック
            string[,] key_value = {
                                      {null,"yuko_fg"}
                                      ,{"shime_day","shime_day"}
                                  };

            Hashtable hs = new Hashtable();
            hs.Add("yuko_fg", bool.TrueString);

            bool itisShime = false;
            // Only row 1 is looped over; row 0 is covered by the yuko_fg entry added above.
            for (int i = 1; i < 2; i++)
            {
                if (hash.Contains(key_value[i, 0]))
                {
                    string wk = (string)hash[key_value[i, 0]];
                    hs.Add(key_value[i, 1], wk);
                    // Removing shime_day keeps it out of the plain settings rows, which are
                    // written after this hook returns.
                    hash.Remove(key_value[i, 0]);
                    itisShime = true;
                }
            }

            if (itisShime)
            {
                // The default value is kept as the setting's string, while the group and user
                // versions read an int and convert it.
                if (addProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT,
                0, hs) == false)
                {
                    return false;
                }
            }

            return true;
        }

        protected override bool checkShiftForGroup(int group_no, DataRow dr)
        {
            if (base.checkShiftForGroup(group_no, dr) == false) return false;

            string[,] key_value = {
                                      {null,"yuko_fg"}
                                      ,{"shime_day","shime_day"}
                                  };

            Hashtable hs = new Hashtable();
            hs.Add("yuko_fg", bool.TrueString);

            bool itisShime = false;
            for (int i = 1; i < 2; i++)
            {
                if (dr.Table.Columns.Contains(key_value[i, 0])
                    &&
                    dr[key_value[i, 0]] != DBNull.Value)
                {
                    // The column is cast to int and stored as text, e.g. 20 becomes "20"; a column
                    // of another type throws InvalidCastException.
                    int wk = (int)dr[key_value[i, 0]];
                    hs.Add(key_value[i, 1], wk.ToString());
                    itisShime = true;
                }
            }

            if (itisShime)
            {
                if (addProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, 
                    DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP,
                group_no, hs) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds a personal closing-day profile under the new user key; dbShiftForUser calls this
        /// after ADD_USER.
        /// </summary>
        protected override bool checkShiftForUser(int user_id, DataRow dr)
        {
            if (base.checkShiftForUser(user_id, dr) == false) return false;

            string[,] key_value = {
                                      {null,"yuko_fg"}
                                      ,{"shime_day","shime_day"}
                                  };

            Hashtable hs = new Hashtable();
            hs.Add("yuko_fg", bool.TrueString);

            bool itisShime = false;
            for (int i = 1; i < 2; i++)
            {
                if (dr.Table.Columns.Contains(key_value[i, 0]) &&
                    dr[key_value[i, 0]] != DBNull.Value)
                {
                    int wk = (int)dr[key_value[i, 0]];
                    hs.Add(key_value[i, 1], wk.ToString());
                    itisShime = true;
                }
            }

            if (itisShime)
            {
                if (addProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, 
                    DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL,
                user_id, hs) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs after the punches. Each old licence row becomes one UPDATE_LICENSE call, and any
        /// non-positive result aborts. The progress bar is not reset here.
        /// </summary>
        protected virtual bool dbShiftForLicense()
        {   
            Hashtable hash=new Hashtable ();
                
                DataSet ds = new DataSet();

                m_oldIData.select("GET_LICENSE", hash, 
                    ref ds);
                
                setRange(ds.Tables[0].Rows.Count, 0);
                setInfo("ライセンス情報");

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    hash.Clear();
                    hash.Add("1@REGIST_DATE",dr["ライセンス登録日"] );
                    hash.Add("2@START_DATE", dr["開始日付"]);

                    // No warning date is stored when the licence is already registered or has no
                    // start date; only unregistered licences with a start date get one.
                    if (dr["ライセンス登録日"] != DBNull.Value ||
                        dr["開始日付"] == DBNull.Value)
                    {
                        hash.Add("3@KEIKOKU_DATE", DBNull.Value);
                    }
                    else
                    {
                        string start_date = (string)dr["開始日付"];
                        // Both the term and the warning days are cast to int, so a null in either
                        // throws.
                        int license_kigen = (int)dr["ライセンス期限"];
                        int keikoku_date=(int)dr["警告日数"];

                        DateTime dt_keikoku=DateTime.ParseExact(start_date,"yyyyMMdd", null);

                        // Warning date = start + term − warning days, e.g. term 30 and warning 7
                        // gives start + 23 days.
                        dt_keikoku=dt_keikoku.AddDays (license_kigen-keikoku_date);
                        
                        // A warning date already reached is replaced by today, so the stored date
                        // is never earlier than the migration day.
                        if (dt_keikoku <= DateTime.Now)
                        {
                            hash.Add("3@KEIKOKU_DATE", string.Format("{0:yyyyMMdd}",
                                DateTime.Now));
                        }
                        else
                        {
                            hash.Add("3@KEIKOKU_DATE", string.Format("{0:yyyyMMdd}", dt_keikoku));
                        }
                    }

                    // The old licence type column goes into LICENSE_KEY.
                    hash.Add("4@LICENSE_KEY", dr["ライセンス種別"]);

                    if (m_newIData.insert("UPDATE_LICENSE", hash) <= 0)
                    {
                        return false;
                    }
                    
                    AddValue();
                }

            return true;
        }
    }
}
