/*
 * Reads and maintains group records through named statements: lookup by name or number, adding a
 * group at the end of the display order, renaming, reordering, and deleting a group after moving
 * its users to DEFAULT_GROUP_ID. Each method fills a Hashtable of parameters, runs one or more
 * statements and turns the row counts into a bool, a name, a number or -1. Some methods create a
 * CDataBase through CreateInstance, while others use the inherited _iDataBase. AddGroup reads the
 * current highest order, inserts, then reads the new identity, and it relies on that order of
 * calls.
 */
using System.Collections;
using System.Data;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Data;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// 組織情報クラス
    /// </summary>
    public class CSoshikiInfo : CDakokuData
    {
        #region 変数
        /// <summary>使用当初からのグループ管理ID</summary>
        public const int DEFAULT_GROUP_ID = 1;
        #endregion


        #region コンストラクタ
        /// <summary>
        /// constructor
        /// </summary>
        public CSoshikiInfo()
        {


        }
        #endregion

        #region 組織情報を取得する
        /// <summary>
        /// 設定されたグループの情報を取得する
        /// </summary>
        /// <param name="GroupName">グループ名</param>
        /// <param name="obj">出力データ格納</param>
        /// <returns>取得成功:true 取得失敗:false</returns>
        public bool GetGroup(string GroupName, ref SoshikiInfo obj)
        {
            // GetGroup uses its own CDataBase from CreateInstance rather than the inherited
            // _iDataBase.
            CDataBase cDataBase = CDataBase.CreateInstance();

            var ht = new Hashtable();
            ht.Add("@GROUP_NAME", GroupName);
            DataSet ds = new DataSet();

            //SQL実行
            if (cDataBase.select("GET_GROUP_INFO", ht, ref ds) > 0)
            {
                // Any count above zero counts as a hit and only the first row is read, so if
                // several groups share a name, whichever row comes first wins.
                DataTable dt = ds.Tables[0];
                
                obj.group_name = dt.Rows[0]["GROUP_NAME"].ToString();
                // The cast expects GROUP_NO boxed as int; another numeric type or DBNull throws
                // InvalidCastException instead of returning false.
                obj.group_no = (int)dt.Rows[0]["GROUP_NO"];
                return true;
            }

            // obj is left as the caller passed it when nothing is found, so read it only after a
            // true result.
            return false;
        }
        #endregion

        #region グループに対する操作
        #region  グループの登録
        /// <summary>
        /// グループを登録する
        /// </summary>
        /// <param name="GroupName">グループ名</param>
        /// <param name="ID">登録したグループNo</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool AddGroup(string GroupName, ref int ID)
        {
            var ht = new Hashtable();
            var ds = new DataSet();
            // The highest current order is read first and the new group is placed after it; for
            // example, MAX_ID 4 gives ORDERID 5.
            int iRet = _iDataBase.select("GET_GROUP_MAXORDER", ht, ref ds);

            DataTable dt;

            int iMax = 0;

            if (iRet > 0)
            {
                dt = ds.Tables[0];
                iMax = (int)dt.Rows[0]["MAX_ID"];
            }
            else
            {
                // Without a row for the maximum, nothing has been inserted yet and the method
                // stops here.
                return false;
            }

            ht.Clear();

            //入力された値をhashtabelにセット（GROUP_NAME）
            ht.Add("1@GROUP_NAME", GroupName);
            ht.Add("2@ORDERID", iMax + 1);

            //SQLの実行
            if (_iDataBase.insert("ADD_GROUP", ht) <= 0)
            {
                return false;
            }

            ht.Clear();
            // ds is cleared so that the identity query's rows do not mix with the rows of the
            // earlier maximum-order query.
            ds.Clear();

            //現在登録したグループNOを取得する
            if (_iDataBase.select("GET_GROUP_IDENTITY", ht, ref ds) <= 0)
            {
                // By this point the group row is already inserted, so a false result here still
                // leaves the new group in the table, and ID keeps its incoming value.
                return false;
            }

            dt.Clear();
            dt = ds.Tables["GET_GROUP_IDENTITY"];

            //出力データに変換
            ID = (int)dt.Rows[0]["ID"];

            return true;
        }
        #endregion

        /// <summary>
        /// 現在登録してあるグループの一覧を取得する
        /// </summary>
        /// <param name="data">取得したグループリストの出力データ格納用</param> 
        /// <returns>True;成功 false:失敗</returns>
        public bool GetAllGroup(ref DataSet data)
        {
            // data is filled in place, and a count of zero is reported as false, so an empty group
            // table looks the same to callers as a failed query.
            var ht = new Hashtable();
            int iCnt;

            //SQL実行
            if ((iCnt = _iDataBase.select("GET_ALL_GROUP", ht, ref data)) <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// グループの表示順を更新する
        /// </summary>
        /// <param name="arySoshiki">表示順が変更されたグループのリスト</param>
        /// <returns>True;成功 false:失敗</returns>
        public bool UpdGroupOrder(ArrayList arySoshiki)
        {
            // All order updates share one transaction. The first update that touches no row rolls
            // back every earlier update in the list, and only a full pass commits. An empty list
            // commits at once and returns true.
            _iDataBase.BeginTransaction();

            var ht = new Hashtable();

            // foreach casts every element to SoshikiInfo, so the list must hold only that type.
            foreach (SoshikiInfo obj in arySoshiki)
            {
                ht.Clear();
                // Hashtable keeps no insertion order, so the order of these Add calls carries no
                // meaning.
                ht.Add("2@GROUP_NO", obj.group_no);
                ht.Add("1@ORDERID", obj.group_order);

                //SQL実行
                if (_iDataBase.update("UPDATE_GROUPORDER", ht) <= 0)
                {
                    _iDataBase.rollback();
                    return false;
                }
            }

            _iDataBase.commit();

            return true;
        }

        /// <summary>
        /// グループを削除する
        /// </summary>
        /// <param name="GroupNo">削除するグループNO</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool DelGroup(int GroupNo)
        {
            // Moving the users and deleting the group are two separate statements, with no
            // transaction around them.
            CDataBase cDataBase = CDataBase.CreateInstance();
            var ht = new Hashtable();

            //削除対象が存在しているかチェック
            ht.Add("1@GROUP_NO", GroupNo);
            DataSet ds = new DataSet();

            //SQL実行
            if (cDataBase.select("GET_DELGROUPUSER", ht, ref ds) > 0 && ds.Tables.Count > 0)
            {
                // This branch runs only when the group still has users. For example, deleting
                // group 3 with members first sets their group to 1, and then group 3 is removed.
                ht.Clear();

                //入力された値をhashtabelにセット（DEL_FG）
                ht.Add("1@GROUP_NO", DEFAULT_GROUP_ID);
                ht.Add("2@DELGROUP_NO", GroupNo);

                //SQL実行
                if (cDataBase.update("UPDATE_USERS_GROUPINFO", ht) <= 0)
                {
                    // If no user row changes, the group is kept and false is returned.
                    return false;
                }
            }

            ht.Clear();

            //入力された値をhashtabelにセット（GROUP_NO）
            ht.Add("1@GROUP_NO", GroupNo);

            //SQL実行
            if (cDataBase.delete("DELETE_GROUP", ht) < 0)
            {
                // Only a negative count fails, so deleting a group number that matches no row (0
                // affected) still returns true.
                return false;
            }

            return true;
        }
        #endregion
        #region グループの編集
        /// <summary>
        /// グループを編集する
        /// </summary>
        /// <param name="groupName">グループ名</param>
        /// <param name="groupNo">編集するグループNO</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool UpdGroupName(string groupName, int groupNo)
        {
            // A count of zero, such as from an unknown groupNo, returns false even if the name was
            // already the same.
            CDataBase cDataBase = CDataBase.CreateInstance();

            var ht = new Hashtable();

            //入力された値をhashtabelにセット（GROUP_NAME）
            ht.Add("1@GROUP_NAME", groupName);


            //入力された値をhashtabelにセット（GROUP_NO）
            ht.Add("2@GROUP_NO", groupNo);

            //SQL実行
            if (cDataBase.update("UPDATE_GROUP_NAME", ht) <= 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// グループ名を取得する
        /// </summary>
        /// <param name="groupNo">取得したいグループNO</param>
        /// <returns>取得したグループ名</returns>
        public string GetGroupName(int groupNo)
        {
            DataSet ds = new DataSet();

            var ht = new Hashtable();
            ht.Add("1@GROUP_NO", groupNo);

            int iCnt = _iDataBase.select("GET_GROUPNAME", ht, ref ds);

            // An empty string means not found, so callers cannot tell a missing group from a group
            // whose name is empty.
            if (iCnt <= 0)
                return "";


            return ds.Tables["GET_GROUPNAME"].Rows[0]["GROUP_NAME"].ToString();
        }
        /// <summary>
        /// グループNOを取得する
        /// </summary>
        /// <param name="groupName">グループ名</param>
        /// <returns>グループNO</returns>
        public int GetGroupNo(string groupName)
        {
            DataSet ds = new DataSet();

            var ht = new Hashtable();
            ht.Add("1@GROUP_NAME", groupName);

            int iCnt = _iDataBase.select("GET_GROUPNO", ht, ref ds);

            // -1 means that no group with this name was returned; otherwise the first row's number
            // is cast to int.
            if (iCnt <= 0)
                return -1;

        	return (int)ds.Tables["GET_GROUPNO"].Rows[0]["GROUP_NO"];
        }
    }
}
