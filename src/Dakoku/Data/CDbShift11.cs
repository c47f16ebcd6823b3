/*
 * Copies an older database, found through the resource ending ".RIkou11" with its file name set to
 * dbName, in two ordered passes, users then punches, and closes the old connection on every exit.
 * The user pass reads the FeliCa master, inserts each user with their own authority, and stores
 * the new key in _hsFelica2User under the card ID plus the authority. The virtual hooks
 * prevShiftForUser, called before the insert, and checkShiftForUser, called after it with the new
 * key, let derived classes change the parameters or add per-user data. The punch pass looks each
 * card up with authority 1 and, when no such user exists, creates a deleted placeholder user so
 * the punches are still kept.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Collections;
using System.Data;

using jp.dip.pellara.Data;
using jp.dip.pellara.Design;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// DB更新クラス バージョン11.0版
    /// </summary>
    class CDbShift11 : CDbShift
    {
        //ユーザ－移し替え用ハッシュ
        private Hashtable _hsFelica2User = new Hashtable();

        //削除ユーザー名称
        private const string DEL_USER_NAME = "(削除ユーザー)";

        /// <summary>
        /// DB更新メソッド
        /// </summary>
        protected override bool dbShift(string dbName)
        {
            //旧データベース関連の取得
            openOldDb(dbName, ".RIkou11");

            //ユーザー情報を更新
            if (dbShiftForUser() == false)
            {
                // The old connection is closed before returning on the failure paths and on
                // success alike.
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

        protected void openOldDb(string dbName, string resName)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            CResourceManager2 stringManager = new CResourceManager2(myAssembly.GetName().Name + resName, myAssembly);

            // The old database is located through the DataBasefileName entry, set to dbName.
            stringManager.Add("DataBasefileName", dbName);

            m_oldIData = CDataBase.Create(stringManager);
        }

        protected bool dbShiftForUser()
        {

            Hashtable hash=new Hashtable ();
                DataSet ds = new DataSet();

                m_oldIData.select("GET_FELICA_MASTER", hash, 
                    ref ds);
                setRange(ds.Tables[0].Rows.Count, 0);
                setInfo("ユーザー情報");
                resetBar();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    //インサート
                    hash.Clear();
                    hash.Add("1@USER_NAME", (string)dr["名前"]);
                    // Authority comes from the old row, so each user keeps their level; the cast
                    // needs an int column.
                    hash.Add("2@AUTHORITY", (int)dr["権限"]);
                    hash.Add("3@FELICA_ID", (string)dr["FeLiCaID"]);
                    hash.Add("4@GROUP_NO", 1);
                    hash.Add("5@DEL_FG", DakokuCom.DEL_FG.NODELETE);

                    // Runs after the default parameters are filled and before ADD_USER, so an
                    // override can replace values such as the group. Returning false aborts the
                    // migration.
                    if (prevShiftForUser(dr, hash) == false) return false;

                    int user_id = 0;
                    if (m_newIData.insert("ADD_USER", hash) > 0)
                    {
                        DataSet ds2 = new DataSet();
                        if (m_newIData.select("GET_IDENTITY", hash, ref ds2) > 0)
                        {
                            user_id = (int)ds2.Tables[0].Rows[0][0];
                            // Key is the FeLiCaID plus the authority, e.g. "ABC" with authority 9
                            // gives "ABC9". The same card with two authorities yields two entries,
                            // but the same card and authority twice makes Hashtable.Add throw.
                            _hsFelica2User.Add((string)dr["FeLiCaID"] + ((int)dr["権限"]).ToString(), user_id);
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

                    // Called once the new user key is known, so an override can store data against
                    // it.
                    if (checkShiftForUser(user_id, dr) == false) return false;

                    AddValue();
                }
            return true;
        }

        /// <summary>
        /// The default does nothing and succeeds; CDbShift12 overrides it to set the group.
        /// </summary>
        protected virtual bool prevShiftForUser(DataRow dr , Hashtable hash)
        {
            return true;
        }

        protected virtual bool checkShiftForUser(int user_id, DataRow dr)
        {
            return true;
        }

        protected bool dbShiftForDakoku()
        {
            Hashtable hash=new Hashtable ();
                DataSet ds = new DataSet();

                // The query name "GET_DAKOU" has to match the entry in the old-database resource.
                m_oldIData.select("GET_DAKOU", hash, 
                    ref ds);
                setRange(ds.Tables[0].Rows.Count, 0);
                setInfo("打刻情報");
                resetBar();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string card_id = (string)dr["FeLiCaID"];
                    // The lookup uses authority 1 only, so a card registered only as an admin is
                    // not found here and gets a deleted placeholder user.
                    int user_id = changeFelica2User(card_id, 1);

                    if (user_id == 0)
                    {
                        //削除ユーザー追加
                        user_id = addDeleteUser(card_id);
                        if (user_id == 0)
                        {
                            return false;
                        }
                    }

                    // The date must be exactly yyyyMMdd; ParseExact throws on anything else, which
                    // ends the migration with an exception instead of false.
                    DateTime dakoku_datetime = DateTime.ParseExact((string)dr["日付"], "yyyyMMdd", null);
                    // The time must start with six digits HHmmss, e.g. "093015" adds 9 h, 30 min
                    // and 15 s. Adding the parts to a DateTime means an hour such as "25" rolls
                    // into the next day. Fewer than six characters makes Substring throw.
                    string wk_time = (string)dr["時間"];
                    dakoku_datetime = dakoku_datetime.AddHours(double.Parse(wk_time.Substring(0, 2)));
                    dakoku_datetime = dakoku_datetime.AddMinutes(double.Parse(wk_time.Substring(2, 2)));
                    dakoku_datetime = dakoku_datetime.AddSeconds(double.Parse(wk_time.Substring(4, 2)));
                    
                    //インサート
                    hash.Clear();
                    hash.Add("1@USER_ID", user_id);
                    // Date and time are written back from the combined DateTime as "yyyyMMdd" and
                    // "HHmmss".
                    hash.Add("2@DAKOKU_DATE", string.Format("{0:yyyyMMdd}",dakoku_datetime));
                    hash.Add("3@DAKOKU_TIME", string.Format("{0:HHmmss}", dakoku_datetime));

                    //存在チェック
                    DataSet ds1=new DataSet();
                    int iret = m_newIData.select("GET_DAKOKU",
                        hash, ref    ds1);
                    // Zero rows inserts the punch, a positive count skips it as already present,
                    // and a negative result aborts.
                    if (iret == 0)
                    {
                        hash.Clear();
                        hash.Add("1@USER_ID", user_id);
                        hash.Add("2@DAKOKU_DATE", string.Format("{0:yyyyMMdd}",dakoku_datetime));
                        hash.Add("3@DAKOKU_TIME",string.Format("{0:HHmmss}",dakoku_datetime));
                        // The in/out division is copied from the old row, not derived from order.
                        hash.Add("4@DIV_WORK", (int)dr["出退区分"]);
                        hash.Add("5@SEND_DATA", DBNull.Value);
                        hash.Add("6@DEL_FG", DakokuCom.DEL_FG.NODELETE);
                        hash.Add("7@UPDL_FG", CDakokuInfo.UPD_FG.NOUPDATE);

                        if (m_newIData.insert("ADD_DAKOKU",
                            hash
                            ) <= 0)
                        {
                            return false;
                        }
                    }
                    else if (iret < 0)
                    {
                        return false;
                    }
                    
                    AddValue();
                }
                
            return true;
        }

        /// <summary>
        /// Inserts a user named DEL_USER_NAME with authority 1 and the deleted flag, and returns
        /// its new key, or 0 if the insert or the identity lookup fails.
        /// </summary>
        private int addDeleteUser(string card_id)
        {
            Hashtable hash = new Hashtable();
            hash.Add("1@USER_NAME", DEL_USER_NAME);
            hash.Add("2@AUTHORITY", 1);
            hash.Add("3@FELICA_ID", card_id);
            hash.Add("4@GROUP_NO", 1);
            hash.Add("5@DEL_FG", DakokuCom.DEL_FG.DELETED);

            int user_id=0;
            if (m_newIData.insert("ADD_USER",
                hash) > 0)
            {
                DataSet ds2 = new DataSet();
                if (m_newIData.select("GET_IDENTITY",
                    hash, ref ds2) > 0)
                {
                    user_id = (int)ds2.Tables[0].Rows[0][0];
                    // Registering under card plus "1" means the next changeFelica2User call for
                    // this card finds this user, so each card gets at most one placeholder.
                    _hsFelica2User.Add(card_id + 1.ToString(), user_id);
                    return user_id;
                }
            }

            // The caller treats 0 as failure and aborts.
            return 0;
        }

        /// <summary>
        /// FeLiCaIDからユーザID取得メソッド
        /// </summary>
        /// <param name="card_id">FeLiCaID</param>
        /// <param name="authority">権限</param>
        /// <returns>ユーザID（0：存在しない場合）</returns>
        protected int changeFelica2User(string card_id,int authority)
        {
            // Builds the key the same way as dbShiftForUser, e.g. ("ABC", 1) gives "ABC1"; 0 is
            // returned when there is no entry.
            int user_id = 0;
            if (_hsFelica2User.Contains(card_id + authority.ToString()))
            {
                user_id = (int)_hsFelica2User[card_id + authority.ToString()];
            }

            return user_id;
        }
    }
}
