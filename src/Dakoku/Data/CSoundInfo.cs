/*
 * Plays wave files for clock-in, clock-out and break events, and stores per-user sound and message
 * settings in SoundInfo. PlaySound, PlayGroupSound and PlayDefaultSound each map event type 1, 2
 * or 3 to a column name, look up the configured file through a named statement, and pass it to
 * Play. Play resolves bare file names against the Windows Media folder and plays only existing
 * .wav files. The class also lists the Media folder's wave files, renames event states, reads a
 * user's profile rows into SoundInfo, and saves the default break sound by updating first and
 * inserting if no row was updated. m_windir is read once and shared by every instance.
 */
using System;
using System.Data;
using System.Collections;
using System.Media;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// 効果音・日報設定内容情報クラス
    /// </summary>
    public struct SoundInfo
    {
        public string strMsg_in_1st;
        public string strMsg_in_2nd;
        public string strMsg_out;
        public string strWave_in;
        public string strWave_out;
        public string strWave_kyukei;
        public string strMsg_kyukei;

        /// <summary>
        /// Resets all seven fields to empty strings, whereas a default-constructed struct holds
        /// nulls.
        /// </summary>
        public void clear()
        {
            strMsg_in_1st = "";
            strMsg_in_2nd = "";
            strMsg_out = "";
            strWave_in = "";
            strWave_out = "";
            strWave_kyukei = "";
            strMsg_kyukei = "";
        }
    }

    /// <summary>
    /// 効果音情報クラス
    /// </summary>
    public class CSoundInfo : CDakokuData
    {
        // メディアディレクトリ変数の初期化
        static string m_windir = Environment.GetEnvironmentVariable("windir");

        /// <summary>
        /// Created in the constructor and used only by PlayRestSound to read the default break
        /// sound.
        /// </summary>
        CDbConfig m_objDbCon = null;

        /// <summary>
        /// These are the param1 keys that GetAllMySoundInfo matches against profile rows; the
        /// trailing comments give each index. Only indexes 0 to 4 are tested there.
        /// </summary>
        string[] m_aryParam1 = {"msg_in_1st",		//0
								"msg_in_2nd",		//1
								"msg_out",			//2
								"wave_in",			//3
								"wave_out",			//4
								"yuko_fg"};			//5
        /// <summary>
        /// 状態の名称ID（名称マスター区分3）
        /// </summary>
        public enum MEISYO_NO
        {
            /// <summary>
            /// Each member takes its value from a DakokuCom state constant, so casting it to int
            /// gives the same code as that constant.
            /// </summary>
            MEISYO_NO_SYUKIN = DakokuCom.KINTAI_SHUKIN,
            MEISYO_NO_TAIKIN = DakokuCom.KINTAI_TAIKIN,
            MEISYO_NO_KYUKEI = DakokuCom.KINTAI_KYUKEI,
        }

        #region  Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public CSoundInfo()
		{
            m_objDbCon = new CDbConfig();
		}

        #endregion Constructor

        #region  Static Method

        /// <summary>
        /// フォーカスのあったWAVEファイルを再生する
        /// </summary>
        /// <param name="FilePath"></param>
        public void Play(string FilePath)
        {
            // Only the empty string gives the console beep; a configured but missing file ends
            // silently further down.
            if (FilePath == "")
            {
                // WAVEファイルが見つからない場合
                Console.Beep();
                return;
            }

            // A bare name such as chimes.wav becomes windir + "\Media\chimes.wav", for example
            // C:\Windows\Media\chimes.wav when windir is C:\Windows.
            if (!System.IO.Path.IsPathRooted(FilePath))
            {
                // フルパスでない場合、Mediaにフルパスをとばす
                FilePath = m_windir + "\\Media\\" + FilePath;
            }

            // A missing file or another extension ends without any sound. The extension test
            // ignores case, so .WAV also plays.
            if (System.IO.File.Exists(FilePath))
            {
                // 拡張子チェック
                if (string.Compare(System.IO.Path.GetExtension(FilePath), ".wav", true) == 0)
                {
                    try
                    {
                        SoundPlayer player = new SoundPlayer(FilePath);
                        // SoundPlayer.Play plays asynchronously, so the method returns while the
                        // sound is still running; load or format errors are swallowed by the
                        // catch.
                        player.Play();
                    }
                    catch (Exception)
                    {
                        // 処理なし
                    }
                }
            }
        }

        /// <summary>
        /// メディアディレクトリにあるすべてのwavファイル一覧を返します
        /// </summary>
        /// <param name="waveList">取得したwavファイル一覧</param>
        public static void GetWaveFromMedia(ref ArrayList waveList)
        {
            string[] filePath;
            // Only file names without a folder are appended, the same bare form that Play later
            // expands back into the Media folder. The caller's list keeps any entries it already
            // held.
            filePath = System.IO.Directory.GetFiles(m_windir + "\\Media", "*.wav");

            foreach (string file in filePath)
            {
                waveList.Add(System.IO.Path.GetFileName(file));
            }
        }

        /// <summary>
        /// 打刻処理時の効果音再生（ユーザー、組織、全体）
        /// </summary>
        /// <param name="targetType">ユーザー :0 組織：1</param>
        /// <param name="targetID">ユーザーIDまたは組織ID</param>
        /// <param name="soundType">出勤:1  退勤：2 休憩：3</param>
        public void PlaySound(int targetType, int targetID, int soundType)
        {
            // A soundType outside 1 to 3 leaves the column name empty, and that empty name is
            // still passed to the query.
            string strDetailColumn = string.Empty;


            var ht = new Hashtable();
            ht.Add("1@TARGET_KBN", 0);
            ht.Add("2@TARGET_TYPE", targetType);
            ht.Add("3@TARGET_ID", targetID);

            switch (soundType)
            {
                case 1:
                    strDetailColumn = "wave_in";
                    break;
                case 2:
                    strDetailColumn = "wave_out";
                    break;
                case 3:
                    strDetailColumn = "wave_kyukei";
                    break;
            }

            ht.Add("4@PARAM1", strDetailColumn);

            DataSet dsTarget = new DataSet();

            // If no row is returned, nothing plays, not even a beep. A DBNull 設定音 becomes an empty
            // string through ToString and so produces Play's beep.
            if (_iDataBase.select("GET_PLAY_SOUND", ht, ref dsTarget) <= 0)
                return;

            Play(dsTarget.Tables["GET_PLAY_SOUND"].Rows[0]["設定音"].ToString());
        }

        /// <summary>
        /// グループと全体の効果音の設定を比較し再生する
        /// </summary>
        /// <param name="GroupNo">グループNo</param>
        /// <param name="soundType">出勤:1  退勤：2 休憩：3</param>
        public void PlayGroupSound(int GroupNo, int soundType)
        {
            string strDetailColumn = string.Empty;

            var ht = new Hashtable();
            // Same lookup as PlaySound, but keyed only by kind and group number, with no target
            // type.
            ht.Add("1@TARGET_KBN", (byte)0);
            ht.Add("2@TARGET_ID", GroupNo);

            switch (soundType)
            {
                case 1:
                    strDetailColumn = "wave_in";
                    break;
                case 2:
                    strDetailColumn = "wave_out";
                    break;
                case 3:
                    strDetailColumn = "wave_kyukei";
                    break;
            }

            ht.Add("3@PARAM1", strDetailColumn);


            DataSet ds = new DataSet();

            if (_iDataBase.select("GET_PLAY_GROUPSOUND", ht, ref ds) <= 0)
                return;

            Play(ds.Tables["GET_PLAY_GROUPSOUND"].Rows[0]["設定音"].ToString());
        }

        /// <summary>
        /// 利用者が打刻を行った際にグループ設定や利用者設定で音が鳴らなかった際の処理
        /// </summary>
        /// <param name="soundType">出勤:1  退勤：2 休憩：3</param>
        public void PlayDefaultSound(int soundType)
        {
            string strDetailColumn = string.Empty;

            var ht = new Hashtable();
            // Only the kind and the column name are bound; no user or group key narrows this
            // query.
            ht.Add("1@TARGET_KBN", (byte)0);

            switch (soundType)
            {
                case 1:
                    strDetailColumn = "wave_in";
                    break;
                case 2:
                    strDetailColumn = "wave_out";
                    break;
                case 3:
                    strDetailColumn = "wave_kyukei";
                    break;
            }

            ht.Add("2@PARAM1", strDetailColumn);

            DataSet ds = new DataSet();


            if (_iDataBase.select("GET_PLAY_DEFAULTSOUND", ht, ref ds) <= 0)
                return;

            Play(ds.Tables["GET_PLAY_DEFAULTSOUND"].Rows[0]["設定音"].ToString());
        }

        /// <summary>
        /// 名称を更新する（名称設定画面のUpdateボタン）
        /// </summary>
        /// <param name="hs">更新データ（Key：名称ID　Value　名称）</param>
        /// <returns>更新成功:true 更新失敗:false</returns>
        public bool UpdMeisyo(Hashtable hs)
        {
            // foreach casts each key of hs to int, so the keys must be boxed ints. Each entry is
            // written with ToString under 名称区分 3, one update per entry and with no transaction. A
            // failure midway returns false with earlier entries already changed, and which entries
            // those are depends on Hashtable order, which is unspecified.
            var ht = new Hashtable();

            foreach (int i in hs.Keys)
            {
                ht.Clear();

                ht.Add("1@MEISYO", hs[i].ToString());
                ht.Add("2@MEISYO_KBN", 3);
                ht.Add("3@MEISYO_ID", i);

                //SQL実行
                if (_iDataBase.update("UPDATE_MEISYO", ht) <= 0)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// ユーザーの効果音・メッセージ設定を取得する
        /// </summary>
        /// <param name="objUser">ユーザー情報</param>
        /// <param name="objSound">取得データ格納用</param>
        /// <returns>取得成功:true 取得失敗:false</returns>
        public bool GetAllMySoundInfo(ref UserInfo objUser, ref SoundInfo objSound)
        {
            var ht = new Hashtable();
            DataSet ds = new DataSet();

            ds.Clear();
            ht.Clear();

            // Profile rows are selected by the sound profile kind and the user's id; objUser is
            // passed by ref but only read.
            ht.Add("1@TARGET_KBN", DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND);
            ht.Add("2@TARGET_ID", objUser.user_id);



            if (_iDataBase.select("GET_PROFILE_USER", ht, ref ds) <= 0)
            {
                // On no rows, objSound is returned exactly as passed in.
                return false;
            }

            string param1 = "";
            string param2 = "";

            // Each row holds a key in param1 and a value in param2. A later row with the same key
            // overwrites an earlier one, and keys other than m_aryParam1[0..4] are ignored, so
            // strWave_kyukei and strMsg_kyukei keep their incoming values.
            foreach (DataRow dr in ds.Tables["GET_PROFILE_USER"].Rows)
            {
                param1 = dr["param1"].ToString();
                param2 = dr["param2"].ToString();

                // パラメータに応じて格納
                if (param1 == m_aryParam1[0])
                {
                    objSound.strMsg_in_1st = param2;
                }
                else if (param1 == m_aryParam1[1])
                {
                    objSound.strMsg_in_2nd = param2;
                }
                else if (param1 == m_aryParam1[2])
                {
                    objSound.strMsg_out = param2;
                }
                else if (param1 == m_aryParam1[3])
                {
                    objSound.strWave_in = param2;
                }
                else if (param1 == m_aryParam1[4])
                {
                    objSound.strWave_out = param2;
                }

            }

            return true;
        }

        /// <summary>
        /// 休憩(デフォルト)表設定を登録する
        /// </summary>
        /// <param name="strWave">休憩時に鳴らす効果音</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool AddKyukeiSound(string strWave)
        {
            // Saves the default break sound as an upsert: an update is tried first, and an insert
            // runs only when that update touched zero rows.
            var ht = new Hashtable();

            //入力された値をhashtableにセット（COLUMN_NAME）
            ht.Add("2@COLUMN_NAME", "wave_kyukei");
            // An empty name is stored as database NULL instead of an empty string, in both the
            // update and the insert.
            if (strWave == "")
            {
                ht.Add("1@COLUMN_VALUE", DBNull.Value);
            }
            else
            {
                ht.Add("1@COLUMN_VALUE", strWave);
            }

            //更新のケース
            int iRet1 = _iDataBase.update("UPDATE_DEFAULT", ht);
            // A negative count is treated as an error; zero means no default row exists yet.
            if (iRet1 < 0)
            {
                return false;
            }

            if (iRet1 == 0)
            {
                ht.Clear();

                //入力された値をhashtableにセット（COLUMN_VALUE）
                if (strWave == "")
                {
                    ht.Add("2@COLUMN_VALUE", DBNull.Value);
                }
                else
                {
                    ht.Add("2@COLUMN_VALUE", strWave);
                }

                ht.Add("1@COLUMN_NAME", "wave_kyukei");

                //登録のケース
                if (_iDataBase.insert("ADD_DEFAULT", ht) < 0)
                {
                    // Only a negative insert result fails, so an insert count of zero still
                    // returns true.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads wave_kyukei through CDbConfig instead of a named select and plays the first row's
        /// column_value. If the lookup fails, nothing plays, not even a beep.
        /// </summary>
        public void PlayRestSound()
        {
            DataSet obj = new DataSet();

            // 休憩効果音の情報（デフォルトテーブル）
            if (m_objDbCon.GetDefaultInfo("wave_kyukei", ref obj))
            {
                // 休憩効果音を再生します
                Play(obj.Tables[0].Rows[0]["column_value"].ToString());
            }
        }

        /// <summary>
        /// Returns the value cached at type load; this is null if the windir variable was not set.
        /// </summary>
        public static string GetWinDir()
        {
            return m_windir;
        }
        #endregion  Static Method
    }
}
