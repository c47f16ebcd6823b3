/*
 * Copies data from an old database, opened through the resource whose name ends in ".RIkou10",
 * into the new database in m_newIData, in three passes that must run in order: admins, users, then
 * punch records. The admin and user passes insert each person with ADD_USER, read back the new key
 * with GET_IDENTITY, and store it in _hsFelica2User under the card ID with an authority digit
 * appended, 9 for admins and 1 for users. The punch pass walks that map, so it can only run after
 * both user passes. Each pass sets the progress range and label, resets the bar and advances it
 * per item. After every pass succeeds, the old conf and user folders, dakoku.exe and template.xls
 * are moved into a new timestamped folder under the user's Personal folder. A failed insert or
 * identity lookup returns false before anything is moved.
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
    /// DB更新クラス バージョン10.0版
    /// </summary>
    class CDbShift10 : CDbShift
    {
        //FeliCaのIDをユーザーNoから取るためのハッシュ
        private Hashtable _hsFelica2User = new Hashtable();

        /// <summary>
        /// DB更新メソッド
        /// </summary>
        protected override bool dbShift(string dbName)
        {
            //旧データベース関連の取得
            openOldDb(dbName, ".RIkou10");
            
            
            //管理者情報を更新
            if (dbShiftForAdmin() == false)
            {
                // Returning here skips the user and punch passes and leaves the old files where
                // they are.
                return false;
            }

            //ユーザー情報を更新
            if (dbShiftForUser() == false)
            {
                return false;
            }

            //打刻情報を更新
            if (dbShiftForDakoku() == false)
            {
                return false;
            }

            //ファイル移動
            DateTime dt = DateTime.Now;
        // Time to the second, e.g. a run at 14:05:09 gives a name ending in 140509, so each run
        // gets its own backup subfolder.
        　　string strDt = string.Format("{0:yyyyMMddHHmmss}", dt);
            // The base folder sits under the Personal special folder and is created when missing,
            // so that the timestamped subfolder can be created inside it.
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\FPS打刻くん_for_PaSoRi";
            if (Directory.Exists(folderPath) == false)
            {
                Directory.CreateDirectory(folderPath);
            }
            // The base path uses a backslash and the subfolder a forward slash; Windows path calls
            // accept both separators.
            folderPath = folderPath + @"/" + strDt;
            if (Directory.Exists(folderPath) == false)
            {
                Directory.CreateDirectory(folderPath);
            }

            // Directory.Move and File.Move throw when a source is missing or the target already
            // exists. Nothing here catches that, so such an error ends the call with an exception
            // instead of false, and any items moved before it stay moved.
            Directory.Move(DakokuCom.DAKOKU_APP_PATH + "/conf", folderPath + "/conf");
            Directory.Move(DakokuCom.DAKOKU_APP_PATH + "/user", folderPath + "/user");
            File.Move(DakokuCom.DAKOKU_APP_PATH + "/dakoku.exe", folderPath + "/dakoku.exe");
            File.Move(DakokuCom.DAKOKU_APP_PATH + "/template.xls", folderPath + "/template.xls");

            return true;
        }

        /// <summary>
        /// Builds a resource manager from the embedded resource named after the executing assembly
        /// plus resName, adds DefaultAppPath pointing at the application folder, and lets
        /// CDataBase.Create build the old-data accessor from it into m_oldIData.
        /// </summary>
        protected void openOldDb(string dbName, string resName)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            CResourceManager2 stringManager = new CResourceManager2(myAssembly.GetName().Name + resName, myAssembly);

            stringManager.Add("DefaultAppPath", DakokuCom.DAKOKU_APP_PATH);

            m_oldIData = CDataBase.Create(stringManager);
        }

        /// <summary>
        /// Turns every row of the old admin table into a new user with authority 9, group 1 and the
        /// not-deleted flag, and records each new key for later lookup.
        /// </summary>
        protected bool dbShiftForAdmin()
        {
            Hashtable hash = new Hashtable();
            DataSet ds = new DataSet();

            m_oldIData.select("admin", hash, ref ds);
            // One progress step per admin row; the AddValue at the end of the loop advances it.
            setRange(ds.Tables[0].Rows.Count, 0);
            setInfo("管理者情報");
            resetBar();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The same Hashtable is reused for every row, so it is cleared first;
                // Hashtable.Add throws on a duplicate key.
                hash.Clear();
                hash.Add("1@USER_NAME", (string)dr["name"]);
                hash.Add("2@AUTHORITY", 9);
                hash.Add("3@FELICA_ID", (string)dr["card_id"]);
                hash.Add("4@GROUP_NO",1);
                hash.Add("5@DEL_FG",DakokuCom.DEL_FG.NODELETE);

                int user_id=0;
                // A result above 0 means success. Zero or less, from either the insert or the
                // identity select, aborts the whole migration with false.
                if (m_newIData.insert("ADD_USER", hash) > 0)
                {
                    DataSet ds2 = new DataSet();
                    if (m_newIData.select("GET_IDENTITY", hash, ref ds2) > 0)
                    {
                        // The first cell of the identity result is cast to int and taken as the
                        // new user's key.
                        user_id = (int)ds2.Tables[0].Rows[0][0];
                        // The key is the card ID plus "9", e.g. card "ABC" becomes "ABC9".
                        // dbShiftForDakoku uses the trailing 9 to skip admins. The same admin card
                        // appearing twice makes Add throw.
                        _hsFelica2User.Add((string)dr["card_id"] + 9.ToString(), user_id);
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

                AddValue();
            }

            return true;
        }

        /// <summary>
        /// Reads the old user list, then runs a second query per card ID to fetch that user's
        /// details, and inserts each one as a user with authority 1 and group 1.
        /// </summary>
        protected bool dbShiftForUser()
        {
            Hashtable hash=new Hashtable ();
                DataSet ds = new DataSet();

                m_oldIData.select("userlist", hash, 
                    ref ds);
                setRange(ds.Tables[0].Rows.Count, 0);
                setInfo("ユーザ－情報");
                resetBar();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string file=(string)dr["card_id"];

                    hash.Clear();
                    // The card ID is passed as the {@file} parameter of the userinfo query.
                    hash.Add("{@file}",file );
                    DataSet ds1 = new DataSet();

                    m_oldIData.select("userinfo", hash, 
                        ref ds1);

                    // Only the first detail row is used; an empty result makes Rows[0] throw.
                    DataRow dr1 = ds1.Tables[0].Rows[0];

                    //インサート
                    hash.Clear();
                    hash.Add("1@USER_NAME", (string)dr1["name"]);
                    hash.Add("2@AUTHORITY",1);
                    hash.Add("3@FELICA_ID", file);
                    hash.Add("4@GROUP_NO", 1);
                    hash.Add("5@DEL_FG", DakokuCom.DEL_FG.NODELETE);

                    int user_id = 0;
                    if (m_newIData.insert("ADD_USER", hash) > 0)
                    {
                        DataSet ds2 = new DataSet();
                        if (m_newIData.select("GET_IDENTITY", hash, ref ds2) > 0)
                        {
                            user_id = (int)ds2.Tables[0].Rows[0][0];
                            // The suffix "1" gives e.g. "ABC1", so a card that is also an admin
                            // ("ABC9") keeps a separate map entry.
                            _hsFelica2User.Add(file + 1.ToString(), user_id);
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

                    AddValue();
                }

            return true;
        }

        /// <summary>
        /// Walks every map entry built by the two user passes. Hashtable key order is undefined, so
        /// users are handled in no fixed order. Admin entries count toward progress but are
        /// skipped; for each user, the old punch rows are read by card ID and each punch is
        /// inserted unless it already exists.
        /// </summary>
        protected bool dbShiftForDakoku()
        {
            setRange(_hsFelica2User.Count, 0);
            setInfo("打刻情報");
            resetBar();
            foreach (string key in _hsFelica2User.Keys)
            {
                //管理者権限を取る
                if (key.Substring(key.Length - 1, 1) == 9.ToString())
                {
                    AddValue();
                    continue;
                }

                int user_id = (int)_hsFelica2User[key];
                // Drops the one-character authority suffix, e.g. "ABC1" gives "ABC", to recover
                // the card ID for the old query.
                string file = key.Substring(0, key.Length - 1);

                Hashtable hash=new Hashtable ();
                hash.Add ("{@file}", file);
                
                DataSet ds = new DataSet();
                m_oldIData.select("dakoku", hash,ref  ds);

                // Each old row holds one day: column 0 is the date and each later column is one
                // punch time.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string dakoku_date = (string)dr[0];
                    // e.g. "YYYY/MM/DD" becomes "YYYYMMDD".
                    dakoku_date = dakoku_date.Replace ("/","");

                    // Starts at 1 for each day and flips between 1 and 2 after each non-empty
                    // time, so the punches in a row alternate 1, 2, 1, 2. Null cells and blank
                    // times do not flip it.
                    int wk_div = 1;
                    for (int i = 1; i < ds.Tables[0].Columns.Count; i++)
                    {
                        if (dr[i] != DBNull.Value)
                        {

                            string dakoku_time = (string)dr[i];
                            dakoku_time = dakoku_time.Trim();
                            // e.g. " 09:30 " becomes "0930".
                            dakoku_time = dakoku_time.Replace(":", "");
                            
                            //インサート
                            if (dakoku_time.Length == 0) continue;

                            hash.Clear();
                            hash.Add("1@USER_ID", user_id);
                            hash.Add("2@DAKOKU_DATE",dakoku_date );
                            hash.Add("3@DAKOKU_TIME", dakoku_time);

                            //存在チェック
                            DataSet ds1=new DataSet();

                            // Zero rows means the punch is absent, so it is inserted. A positive
                            // count means this user already has that date and time, so the insert
                            // is skipped but wk_div still flips. A negative result aborts.
                            int iret = m_newIData.select("GET_DAKOKU", hash, ref   ds1);
                            if (iret == 0)
                            {
                                hash.Clear();
                                hash.Add("1@USER_ID", user_id);
                                hash.Add("2@DAKOKU_DATE", dakoku_date);
                                hash.Add("3@DAKOKU_TIME", dakoku_time);
                                hash.Add("4@DIV_WORK", wk_div);
                                // The send field is stored as a database null.
                                hash.Add("5@SEND_DATA", DBNull.Value);
                                hash.Add("6@DEL_FG", DakokuCom.DEL_FG.NODELETE);
                                hash.Add("7@UPDL_FG", CDakokuInfo.UPD_FG.NOUPDATE);

                                if (m_newIData.insert("ADD_DAKOKU",  hash) <= 0)
                                {
                                    return false;
                                }
                            }
                            else if (iret < 0)
                            {
                                return false;
                            }

                            //出退区分を履き替える
                            if (wk_div == 1)
                            {
                                wk_div = 2;
                            }
                            else
                            {
                                wk_div = 1;
                            }
                        }
                    }
                }

                // Progress advances once per user, after all of that user's days.
                AddValue();
            }

            return true;
        }

    }
}
