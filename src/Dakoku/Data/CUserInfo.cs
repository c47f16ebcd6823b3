/*
 * Looks up, adds, updates and removes users. A user is found either by numeric user id or by
 * FeliCa card id (idm) together with an authority level. Each method builds a Hashtable of
 * parameters, runs one named statement on the inherited _iDataBase, and turns the row count into a
 * bool, an id, a count, or an empty-string or -1 sentinel. UserInfo carries one user's fields:
 * GetUserFromFelicaID and GetUserFromUserID fill it, and GetUserId, GetFelicaId and ChkFelicaId
 * build on those two. Deletion is either logical, through a delete flag that ReturnUser clears
 * again, or physical.
 */
using System.Data;
using System.Collections;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Data;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// ユーザー情報構造体
    /// </summary>
    public struct UserInfo
    {
        /// <summary>FeliCaID</summary>
        public string idm;
        /// <summary>ユーザーID</summary>
        public int user_id;
        /// <summary>ユーザー名</summary>
        public string user_name;
        /// <summary>所属番号</summary>
        public int shozoku;
        /// <summary>権限</summary>
        public int authority;
        /// <summary>表示順</summary>
        public int order_id;

        /// <summary>
        /// idm and user_name become empty strings rather than the nulls a default struct holds, and
        /// every int becomes 0.
        /// </summary>
        public void clear()
        {
            idm = "";
            user_id = 0;
            user_name = "";
            shozoku = 0;
            authority = 0;
            order_id = 0;
        }
    }

    /// <summary>
    /// ユーザー情報クラス
    /// </summary>
    public class CUserInfo : CDakokuData
    {
        #region コンストラクタ
        /// <summary>
        /// constructor
        /// </summary>
        public CUserInfo()
        {

        }
        #endregion

        #region ユーザー情報取得
        /// <summary>
        /// ユーザーIDの取得
        /// </summary>
        /// <param name="idm">FelicaID</param>
        /// <param name="authority">取得権限</param>
        /// <returns>取得成功時：ユーザーID 取得失敗時：-1</returns>
        public int GetUserId(string idm, int authority)
        {
            UserInfo obj = new UserInfo();
            obj.clear();

            // Only user_id is read from the filled struct, and only when the lookup succeeds;
            // otherwise -1 is returned.
            if (GetUserFromFelicaID(idm, authority, ref obj))
            {
                return obj.user_id;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// FelicaIDの取得
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <returns>取得成功時：FelicaID 取得失敗時：空文字</returns>
        public string GetFelicaId(int user_id)
        {
            UserInfo obj = new UserInfo();
            obj.clear();

            if (GetUserFromUserID(user_id, ref obj))
            {
                return obj.idm;
            }
            else
            {
                // An empty string stands for both an unknown user id and a user whose stored
                // FeliCa id is empty.
                return "";
            }
        }

        /// <summary>
        /// 表示順が１の管理者のユーザーIDを取得
        /// </summary>
        /// <returns>存在した場合：ユーザーID、存在しない場合:0</returns>
        public int GetAdminUserId()
        {
            DataSet ds = new DataSet();

            // Asks for authority 9 without deleted users and takes whichever row GET_USER_LIST
            // returns first; the result is 0 when no such user is found.
            int cnt = GetUserList(9, false, ref ds);

            int iID = 0;

            if (cnt > 0)
            {
                // The cast expects USER_ID boxed as int.
                iID = (int)ds.Tables[0].Rows[0]["USER_ID"];
            }

            return iID;
        }

        /// <summary>
        /// 管理者ユーザー一覧取得
        /// </summary>
        /// <param name="authority">権限レベル</param>
        /// <param name="del_user">削除済みも含むかどうか</param>
        /// <param name="ds">取得したデータを格納する変数</param>
        /// <returns>取得した件数</returns>
        public int GetUserList(int authority, bool del_user, ref DataSet ds)
        {
            var ht = new Hashtable();

            // authority is bound twice under two names. DEL_FG1 is fixed to false, while DEL_FG2
            // follows del_user.
            ht.Add("1@AUTHORITY1", authority);
            ht.Add("2@DEL_FG1", false);
            ht.Add("3@AUTHORITY2", authority);

            if (del_user)
            {
                ht.Add("4@DEL_FG2", true);
            }
            else
            {
                ht.Add("4@DEL_FG2", false);
            }

            // The select count is returned unchanged, so a zero or negative result reaches the
            // caller as is.
            return _iDataBase.select("GET_USER_LIST", ht, ref ds);
        }

        /// <summary>
        /// ユーザー一覧を取得
        /// </summary>
        /// <param name="group_no">選択中のグループ番号</param>
        /// <param name="ds">取得したデータを格納する変数</param>
        /// <param name="table_name">取得したデータより生成されたテーブル名</param>
        /// <returns>取得した件数</returns>
        public int GetUserList(int group_no, ref DataSet ds, ref string table_name)
        {
            int count = 0;

            var ht = new Hashtable();

            ht.Add("1@AUTHORITY", 1);
            // group_no 0 asks for users of every group, and any other value asks for that one
            // group; authority is fixed to 1 in both branches. table_name tells the caller which
            // table in ds holds the rows, because results are read under the statement's name.
            if (group_no == 0)
            {
                count = _iDataBase.select("GET_USER_LIST_ALL", ht, ref ds);
                table_name = "GET_USER_LIST_ALL";
            }
            else
            {
                ht.Add("2@GROUP_NO", group_no);
                count = _iDataBase.select("GET_USER_LIST_GROUP", ht, ref ds);
                table_name = "GET_USER_LIST_GROUP";
            }
            return count;
        }

        /// <summary>
        /// 指定された権限のユーザー数を取得する
        /// </summary>
        /// <param name="authority">権限定数</param>
        /// <returns>指定された権限のユーザー数</returns>
        public int GetUserCount(int authority)
        {
            var ht = new Hashtable();
            ht.Clear();

            ht.Add("1@AUTHORITY", authority);

            DataSet ds = new DataSet();

            if (_iDataBase.select("GET_USER_COUNT", ht, ref ds) <= 0)
            {
                // 0 is returned both when no user has this authority and when the query returns
                // nothing.
                return 0;
            }
            else
            {
                // The cast expects ID_CNT boxed as int.
                return (int)ds.Tables["GET_USER_COUNT"].Rows[0]["ID_CNT"];
            }
        }

        /// <summary>
        /// ユーザーの権限チェック
        /// </summary>
        /// <param name="authority">権限レベル</param>
        /// <param name="id">ユーザーID</param>
        /// <returns>該当する場合：FelicaID 該当しない場合：空文字</returns>
        public string ChkAdmin(int authority, int id)
        {
            var ht = new Hashtable();
            ht.Clear();

            ht.Add("1@AUTHORITY", authority);
            ht.Add("2@USER_ID", id);

            DataSet ds = new DataSet();

            // The FeliCa id is returned only when a row matches both the authority and the user
            // id; otherwise the result is an empty string.
            if (_iDataBase.select("CHK_ADMINDATA", ht, ref ds) <= 0)
            {
                return "";
            }

            return ds.Tables["CHK_ADMINDATA"].Rows[0]["FELICA_ID"].ToString();
        }

        /// <summary>
        /// FelicaIDよりユーザー情報を取得する
        /// </summary>
        /// <param name="felica_id">FelicaID</param>
        /// <param name="authority">取得権限</param>
        /// <param name="obj">出力データ格納用</param>
        /// <returns>取得成功:true 取得失敗:false</returns>
        public bool GetUserFromFelicaID(string felica_id, int authority, ref UserInfo obj)
        {
            var ht = new Hashtable();


            ht.Add("1@FELICA_ID", felica_id);
            ht.Add("2@AUTHORITY", authority);

            DataSet ds = new DataSet();

            // Only the first matching row is read when several users share the card id and
            // authority.
            if (_iDataBase.select("GET_USER_INFO_IDM", ht, ref ds) > 0)
            {
                DataTable dt = ds.Tables["GET_USER_INFO_IDM"];

                obj.idm = dt.Rows[0]["FELICA_ID"].ToString();
                // Parsing ToString output accepts any integral column type, but a DBNull value
                // becomes an empty string, and int.Parse then throws FormatException.
                obj.user_id = int.Parse(dt.Rows[0]["USER_ID"].ToString());
                obj.user_name = dt.Rows[0]["USER_NAME"].ToString();
                // authority and order_id are not filled here and keep their previous values.
                obj.shozoku = int.Parse(dt.Rows[0]["GROUP_NO"].ToString());

                return true;
            }

            return false;
        }

        /// <summary>
        /// FelicaIDの有無チェック
        /// </summary>
        /// <param name="felica_id">FelicaID</param>
        /// <param name="authority">取得権限</param>
        /// <returns>取得成功:true 取得失敗:false</returns>
        public bool ChkUserFromFelicaID(string felica_id, int authority)
        {
            Hashtable ht = new Hashtable();


            ht.Add("1@FELICA_ID", felica_id);
            ht.Add("2@AUTHORITY", authority);

            DataSet ds = new DataSet();

            // Uses the _ALL statement, unlike GetUserFromFelicaID, and reads no columns; any
            // returned row counts as the card id being present.
            if (_iDataBase.select("GET_USER_INFO_IDM_ALL", ht, ref ds) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ユーザーIDよりユーザー情報を取得する
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <param name="obj">出力データ格納用</param>
        /// <returns>取得成功:true 取得失敗:false</returns>
        public bool GetUserFromUserID(int user_id, ref UserInfo obj)
        {
            var ht = new Hashtable();

            ht.Add("1@USER_ID", user_id);

            DataSet ds = new DataSet();

            if (_iDataBase.select("GET_USER_INFO_UID", ht, ref ds) > 0)
            {
                DataTable dt = ds.Tables["GET_USER_INFO_UID"];

                // Fills the same four fields as the FeliCa lookup; authority and order_id keep
                // whatever the caller passed in.
                obj.idm = dt.Rows[0]["FELICA_ID"].ToString();
                obj.user_id = int.Parse(dt.Rows[0]["USER_ID"].ToString());
                obj.user_name = dt.Rows[0]["USER_NAME"].ToString();
                obj.shozoku = int.Parse(dt.Rows[0]["GROUP_NO"].ToString());

                return true;
            }

            return false;
        }
        #endregion ユーザー情報取得

        #region ユーザー情報設定
        /// <summary>
        /// ユーザー情報を新規登録する
        /// </summary>
        /// <param name="obj">登録データ格納構造体</param>
        /// <returns>成功：登録したユーザーID　失敗：０</returns>
        public int AddUser(UserInfo obj)
        {
            var ht = new Hashtable();

            ht.Clear();

            // order_id is not sent, and DEL_FG 0 stores the new user as not deleted.
            ht.Add("1@USER_NAME", obj.user_name);
            ht.Add("2@AUTHORITY", obj.authority);
            ht.Add("3@FELICA_ID", obj.idm);
            ht.Add("4@GROUP_NO", obj.shozoku);
            ht.Add("5@DEL_FG", 0);

            if (_iDataBase.insert("ADD_USER", ht) > 0)
            {
                DataSet ds = new DataSet();

                // The identity is read with the same Hashtable, so the insert's five parameters
                // are also passed to GET_IDENTITY.
                if (_iDataBase.select("GET_IDENTITY", ht, ref ds) > 0)
                {
                    // The id is the first column of the first row, cast to int.
                    return (int)ds.Tables["GET_IDENTITY"].Rows[0][0];
                }
                else
                {
                    // Returning 0 here means that the user row was already inserted but its new id
                    // could not be read.
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// ユーザー情報を更新する
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <param name="user_name">ユーザー名</param>
        /// <param name="felica_id">FelicaID</param>
        /// <param name="group_no">グループNO</param>
        /// <returns>成功:true　失敗:false</returns>
        public bool UpdUser(int user_id, string user_name, string felica_id, int group_no)
        {
            var ht = new Hashtable();

            ht.Clear();

            // Authority and display order are not part of this update; a count of zero, such as
            // from an unknown user_id, returns false.
            ht.Add("1@USER_NAME", user_name);
            ht.Add("2@FELICA_ID", felica_id);
            ht.Add("3@GROUP_NO", group_no);
            ht.Add("4@USER_ID", user_id);

            if (_iDataBase.update("UPDATE_USER", ht) <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ユーザーの表示順を更新する
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <param name="order_id">表示順</param>
        /// <returns>成功:true　失敗:false</returns>
        public bool UpdUserOrderID(int user_id, int order_id)
        {
            var ht = new Hashtable();

            ht.Clear();

            // A count of zero, such as from an unknown user_id, returns false.
            ht.Add("1@ORDERID", order_id);
            ht.Add("2@USER_ID", user_id);

            if (_iDataBase.update("UPDATE_USER_ORDERID", ht) <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ユーザー情報を削除する
        /// </summary>
        /// <remarks>物理削除の場合退職ユーザーでも削除するので注意すること</remarks>
        /// <param name="user_id">ユーザーID</param>
        /// <param name="logical">true:論理削除 false:物理削除</param>
        /// <returns>成功：true　失敗：false</returns>
        public bool DelUser(int user_id, bool logical)
        {

            Hashtable ht = new Hashtable();
            int iRowCnt;

            ht.Clear();


            // Logical deletion sets DEL_FG to 1 and keeps the row, which ReturnUser can undo;
            // physical deletion removes the row. Both paths go through the delete call, and its
            // row count decides the result.
            if (logical)
            {
                // 削除フラグを立てる
                ht.Add("1@DEL_FG", 1);
                ht.Add("2@USER_ID", user_id);

                //削除フラグの更新で論理削除
                iRowCnt = _iDataBase.delete("UPDATE_USER_DEL_FG", ht);
            }
            else
            {
                // 削除対象のユーザーIDを設定
                ht.Add("1@USER_ID", user_id);

                //デリートで物理削除
                iRowCnt = _iDataBase.delete("DELETE_USER2", ht);
            }


            // Zero rows affected, such as from an unknown user_id, is reported as false.
            if (iRowCnt <= 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 指定したFelicaIDが登録されているか検査する
        /// </summary>
        /// <param name="felica_id">変更するFelicaID</param>
        /// <param name="authority">検査するユーザーの権限レベル</param>
        /// <returns>取得成功:true 取得失敗:false</returns>
        public bool ChkFelicaId(string felica_id, int authority)
        {
            // The filled UserInfo is discarded; only whether a row matched matters.
            UserInfo obj = new UserInfo();
            return GetUserFromFelicaID(felica_id, authority, ref obj);
        }

        /// <summary>
        /// グループNO0で登録したユーザー（退職ユーザ）リストを取得する
        /// </summary>
        /// <param name="startInd">編集画面に表示する一番上に登録されているID</param>
        /// <param name="ds">ユーザーリストの格納する場所</param>
        /// <returns>取得成功：true　失敗：false</returns>
        public bool GetGroupList(int startInd, ref DataSet ds)
        {
            var ht = new Hashtable();

            // 退職ユーザーを表示設定に見立てて、データベースに登録されているグループNOを変更し引き出してきました。
            ht.Add("1@GROUP_NO", startInd);

            // startInd is bound as the GROUP_NO parameter, and ds is filled in place; zero rows
            // returns false.
            if (_iDataBase.select("GET_GROUP_LIST", ht, ref ds) <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ユーザーを運営管理画面から利用者管理画面へ戻す
        /// </summary>
        /// <param name="user_id">戻すユーザー</param>
        /// <returns>true:成功　false:失敗</returns>
        public bool ReturnUser(int user_id)
        {
            var ht = new Hashtable();


            ht.Clear();
            // Sets DEL_FG back to 0 through the same statement that a logical DelUser uses to set
            // it to 1.
            ht.Add("1@DEL_FG", 0);
            ht.Add("2@USER_ID", user_id);

            if (_iDataBase.delete("UPDATE_USER_DEL_FG", ht) <= 0)
            {
                return false;
            }

            return true;
        }

    }
}
