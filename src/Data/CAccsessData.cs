/*
 * Runs resource-named or literal SQL through one lazily opened OleDb connection. Reads fill a
 * DataSet, and writes return affected row counts. The connection and an optional outer transaction
 * are shared by every call. When no outer transaction is open, each write starts its own
 * transaction, and ExecuteSQL commits it on success or rolls it back on failure. When
 * BeginTransaction has opened an outer transaction, writes join it and only commit or rollback
 * ends it. setResource must run first, because every path reads the resource manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Resources;

namespace jp.dip.pellara.Data {
	public class CAccsessData : IDataBase {
		/// <summary>
		/// Supplies SQL text keyed by targetID, plus "ConnectString", "StartupPath" and the
		/// database file names.
		/// </summary>
		private ResourceManager m_res = null;
		private OleDbConnection m_OleDbCon = null;
		/// <summary>
		/// Outer transaction from BeginTransaction, or null. While it is set, every command is
		/// bound to it and ExecuteSQL neither commits nor rolls back. It is cleared by commit,
		/// rollback and disconnect.
		/// </summary>
		private OleDbTransaction m_OleTransac = null;

		// ***リソースファイルの設定 ***
		public void setResource(ResourceManager res) {
			this.m_res = res;
		}

		// ***データベースからデータを取得する ***
		public int select(string targetID, Hashtable info, ref DataSet data) {
			if (m_OleDbCon == null) {
				this.connect(); // 接続されていないなら接続
			}
			// targetID is a resource key whose value is the SQL text. select2 takes the SQL itself
			// instead.
			OleDbCommand dbCmd = new OleDbCommand(m_res.GetString(targetID), m_OleDbCon);
			SetParam(info, ref dbCmd);
			OleDbDataAdapter myAdapter = new OleDbDataAdapter(dbCmd);
			// OleDb refuses a command on a connection that has a pending transaction unless the
			// command carries that transaction, so the outer one (or null) is assigned here.
			dbCmd.Transaction = m_OleTransac;

			int index = 0;
			try {
				String startTime = DateTime.Now.ToString("HH:mm:ss.fff");
				// Fill returns the number of rows added to the table named after targetID. An
				// OleDbException returns 0, which cannot be told apart from an empty result.
				index = myAdapter.Fill(data, targetID);
				LogOutPut2(startTime, targetID);
			} catch (OleDbException e) {
				LogOutPut(e, dbCmd.CommandText, DateTime.Now.ToLongTimeString());
				dbCmd.Dispose();
				return 0;
			}
			dbCmd.Dispose();
			return index;
		}

		// ***データベースにデータを挿入する ***
		public int insert(string targetID, Hashtable info) {
			if (m_OleDbCon == null) {
				this.connect(); // 接続されていないなら接続
			}
			OleDbTransaction MyTransac = null;
			// A private transaction is started only when no outer one exists. ExecuteSQL finishes
			// it.
			if (m_OleTransac == null) {
				// ***トランザクション処理 ***
				MyTransac = m_OleDbCon.BeginTransaction();
			}

			OleDbCommand DbCmd = new OleDbCommand(m_res.GetString(targetID), m_OleDbCon);

			return this.ExecuteSQL(MyTransac, info, targetID, ref DbCmd);
		}

		// ***データベースのデータを更新する ***
		public int update(string targetID, Hashtable info) {
			if (m_OleDbCon == null) {
				this.connect(); // 接続されていないなら接続
			}
			OleDbTransaction MyTransac = null;
			if (m_OleTransac == null) {
				// ***トランザクション処理 ***
				MyTransac = m_OleDbCon.BeginTransaction();
			}
			OleDbCommand dbCmd = new OleDbCommand(m_res.GetString(targetID), m_OleDbCon);
			return this.ExecuteSQL(MyTransac, info, targetID, ref dbCmd);
		}

		// ***データベースからレコードを削除する ***
		public int delete(string targetID, Hashtable info) {
			if (m_OleDbCon == null) {
				this.connect(); // 接続されていないなら接続
			}

			OleDbTransaction MyTransac = null;
			if (m_OleTransac == null) {
				// ***トランザクション処理 ***
				MyTransac = m_OleDbCon.BeginTransaction();
			}

			OleDbCommand DbCmd = new OleDbCommand(m_res.GetString(targetID), m_OleDbCon);

			return this.ExecuteSQL(MyTransac, info, targetID, ref DbCmd);
		}

		public int select2(string strSQL, Hashtable info, ref DataSet data) {
			if (m_OleDbCon == null) {
				this.connect(); // 接続されていないなら接続
			}
			OleDbCommand dbCmd = new OleDbCommand(strSQL, m_OleDbCon);
			SetParam(info, ref dbCmd);
			OleDbDataAdapter myAdapter = new OleDbDataAdapter(dbCmd);
			dbCmd.Transaction = m_OleTransac;

			int index = 0;
			try {
				String startTime = DateTime.Now.ToString("HH:mm:ss.fff");
				// Every literal-SQL read fills a table named "ACCESS", so repeated calls on the
				// same DataSet add rows to that one table.
				index = myAdapter.Fill(data, "ACCESS");
				LogOutPut2(startTime, strSQL);
			} catch (OleDbException e) {
				LogOutPut(e, dbCmd.CommandText, DateTime.Now.ToLongTimeString());
				dbCmd.Dispose();
				return 0;
			}
			dbCmd.Dispose();
			return index;
		}

		public int insert2(string strSQL, Hashtable info) {
			if (m_OleDbCon == null) {
				this.connect(); // 接続されていないなら接続
			}
			OleDbTransaction MyTransac = null;
			if (m_OleTransac == null) {
				// ***トランザクション処理 ***
				MyTransac = m_OleDbCon.BeginTransaction();
			}
			OleDbCommand DbCmd = new OleDbCommand(strSQL, m_OleDbCon);

			return this.ExecuteSQL(MyTransac, info, strSQL, ref DbCmd);
		}

		public int update2(string strSQL, Hashtable info) {
			if (m_OleDbCon == null) {
				this.connect(); // 接続されていないなら接続
			}
			OleDbTransaction MyTransac = null;
			if (m_OleTransac == null) {
				// ***トランザクション処理 ***
				MyTransac = m_OleDbCon.BeginTransaction();
			}

			OleDbCommand DbCmd = new OleDbCommand(strSQL, m_OleDbCon);

			return this.ExecuteSQL(MyTransac, info, strSQL, ref DbCmd);
		}

		public int delete2(string strSQL, Hashtable info) {
			if (m_OleDbCon == null) {
				this.connect(); // 接続されていないなら接続
			}

			OleDbTransaction MyTransac = null;
			if (m_OleTransac == null) {
				// ***トランザクション処理 ***
				MyTransac = m_OleDbCon.BeginTransaction();
			}

			OleDbCommand DbCmd = new OleDbCommand(strSQL, m_OleDbCon);

			return this.ExecuteSQL(MyTransac, info, strSQL, ref DbCmd);
		}

		private void SetParam(Hashtable info, ref OleDbCommand DbCmd) {
			// OleDb binds parameters by position, so the sorted key order sets the binding order.
			// Keys "2@id" and "1@name" sort to "1@name", "2@id" and are added as "@name", then
			// "@id". Each key must contain "@": IndexOf returns -1 otherwise and Remove(0, -1)
			// throws.
			ArrayList list = new ArrayList(info.Keys);
			list.Sort();
			foreach (string key in list) {
				int index = key.IndexOf("@");
				string paramName = key.Remove(0, index);
				DbCmd.Parameters.AddWithValue(paramName, info[key]);
			}
		}

		/// <summary>
		/// Returns ExecuteNonQuery's affected row count, or -1 on OleDbException. MyTransac is null
		/// whenever an outer transaction exists, so commit and rollback below touch only the
		/// private one, and the outer one is left to the caller.
		/// </summary>
		private int ExecuteSQL(OleDbTransaction MyTransac, Hashtable info, string strSQL, ref OleDbCommand DbCmd) {
			if (m_OleTransac != null) {
				DbCmd.Transaction = m_OleTransac;
			}
			else {
				DbCmd.Transaction = MyTransac;
			}

			ArrayList list = new ArrayList(info.Keys);
			list.Sort();

			foreach (string key in list) {
				int index = key.IndexOf("@");
				string paramName = key.Remove(0, index);
				DbCmd.Parameters.AddWithValue(paramName, info[key]);
			}

			int ret = 0;
			try {
				String startTime = DateTime.Now.ToString("HH:mm:ss.fff");
				// A command gets ten seconds before it fails with an OleDbException, which rolls
				// back the private transaction.
				DbCmd.CommandTimeout = 10;
				ret = DbCmd.ExecuteNonQuery();
				LogOutPut2(startTime, strSQL);
			} catch (OleDbException e) {
				LogOutPut(e, DbCmd.CommandText, DateTime.Now.ToLongTimeString());
				if (MyTransac != null) {
					MyTransac.Rollback();
				}
				DbCmd.Dispose();
				return -1;
			}

			// ***異常が起きなかった場合、コミットする ***
			if (MyTransac != null) {
				MyTransac.Commit();
			}

			DbCmd.Dispose();

			return ret;
		}

		public void connect() {
			// ***コネクションから接続する ***
			if (m_OleDbCon == null) {
				// Opens only when no connection exists, so repeated calls reuse the same
				// connection.
				m_OleDbCon = new OleDbConnection(m_res.GetString("ConnectString"));
				m_OleDbCon.Open();
			}
		}

		public void disconnect() {
			// ***コネクションを閉じる ***
			if (m_OleDbCon != null) {
				m_OleDbCon.Close();
				m_OleDbCon = null;
				// 接続と共にトランザクションも終わる
				m_OleTransac = null;
			}
		}

		/// <summary>
		/// Returns false and changes nothing when the database file exists and delete is false.
		/// Otherwise the file is replaced by a copy of the master file. Paths are joined by plain
		/// concatenation, so "StartupPath" must end with a separator.
		/// </summary>
		public bool InitializeDB(bool delete) {
			// ***データベースの初期化 ***
			string strStartupPath = m_res.GetString("StartupPath");
			if (System.IO.File.Exists(strStartupPath + m_res.GetString("DataBasefileName"))) {
				if (delete) {
					System.IO.File.Delete(strStartupPath + m_res.GetString("DataBasefileName"));
				}
				else {
					return false;
				}
			}
			System.IO.File.Copy(strStartupPath + m_res.GetString("MasterfileName"), strStartupPath + m_res.GetString("DataBasefileName"));
			// ***読み込み専用を解除する --- 2022/03/23 ---
			if ((File.GetAttributes(strStartupPath + m_res.GetString("DataBasefileName")) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly) {
				System.IO.File.SetAttributes(strStartupPath + m_res.GetString("DataBasefileName"),
					File.GetAttributes(strStartupPath + m_res.GetString("DataBasefileName")) ^ System.IO.FileAttributes.ReadOnly);

			}

			return true;
		}

		// ***トランザクション処理を開始します ***
		public void BeginTransaction() {
			this.connect(); // 接続されていないなら接続
			// A second call while a transaction is open does nothing, so transactions do not nest.
			if ((m_OleTransac == null) && (m_OleDbCon != null)) {
				m_OleTransac = m_OleDbCon.BeginTransaction();
			}
		}

		// ***ロールバック処理が可能ならロールバックを行います ***
		public void rollback() {
			if (m_OleTransac != null) {
				m_OleTransac.Rollback();
				m_OleTransac = null;
			}
		}

		// ***コミット処理が可能ならコミットを行います ***
		public void commit() {
			if (m_OleTransac != null) {
				m_OleTransac.Commit();
				m_OleTransac = null;
			}
		}

		private void LogOutPut(OleDbException e, string strSQL, string strTime) {
		}

		private void LogOutPut2(string startTime, string targetSQL) {
		}
	}
}
