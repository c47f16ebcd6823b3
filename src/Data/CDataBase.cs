/*
 * Singleton facade that picks its storage backend at run time. The first data call creates the
 * backend from the class name stored under "ClassName" in the resources. It passes the same
 * resources to the backend, then forwards every call to it. setResource must come before the first
 * call that creates the backend. commit and rollback do nothing until a backend exists.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Resources;
using jp.dip.pellara.Design;

namespace jp.dip.pellara.Data {
	public class CDataBase : CSingleton {
		/// <summary>
		/// Created lazily by Create() and reused for the life of the singleton.
		/// </summary>
		private IDataBase m_pIDataBase;
		private ResourceManager m_res;

		protected CDataBase() {}

		/// <summary>
		/// On finalization, any connection the backend still holds is closed.
		/// </summary>
		~CDataBase() {
			if (this.m_pIDataBase != null) {
				this.m_pIDataBase.disconnect();
			}
		}

		// ***クローズ処理を行います ***
		public void close() {
			if (this.m_pIDataBase != null) {
				this.m_pIDataBase.disconnect();
			}
		}

		// ***リソースファイルの設定
		public void setResource(ResourceManager rmObj) {
			this.m_res = rmObj;
		}

		// リソース情報からインスタンス化する
		public IDataBase Create() {
			// Only the first call builds the backend. Later calls return the cached one even if
			// setResource has since changed m_res.
			if (this.m_pIDataBase == null) {
				this.m_pIDataBase = CDataBase.Create(m_res);
			}
			return this.m_pIDataBase;
		}

		// *** データベースの作成　***
		static public IDataBase Create(ResourceManager rm) {
			// The class must live in this assembly, and the name match is case-sensitive. If no
			// type matches, CreateInstance yields null and the setResource call below fails.
			IDataBase pIDataBase = (IDataBase)Assembly.GetExecutingAssembly()
				.CreateInstance(rm.GetString("ClassName"),	// リソースからクラスを作成する
								false,						// 大文字と小文字を区別する
								BindingFlags.CreateInstance,
								null,
								null,
								null,
								null);
			pIDataBase.setResource(rm); // リソースを設定

			return pIDataBase;
		}


		// *** データベースの機能を使う ***

		// ***データベースからデータを取得する ***
		public int select(string targetID, Hashtable info, ref DataSet data) {
			this.Create();
			return this.m_pIDataBase.select(targetID, info, ref data);
		}

		// *** データベースからデータを取得する ***
		public int select2(string strSQL, Hashtable info, ref DataSet data) {
			this.Create();
			return this.m_pIDataBase.select2(strSQL, info, ref data);
		}

		// *** データベースにデータを挿入する ***
		public int insert(string targetID, Hashtable info) {
			this.Create();
			return this.m_pIDataBase.insert(targetID, info);
		}

		// *** データベースにデータを挿入する ***
		public int insert2(string strSQL, Hashtable info) {
			this.Create();
			return this.m_pIDataBase.insert2(strSQL, info);
		}

		// *** データベースのデータを更新する ***
		public int update(string targetID, Hashtable info) {
			this.Create();
			return this.m_pIDataBase.update(targetID, info);
		}

		// *** データベースのデータを更新する ***
		public int update2(string strSQL, Hashtable info) {
			this.Create();
			return this.m_pIDataBase.update2(strSQL, info);
		}

		// *** データベースのレコードを削除する ***
		public int delete(string targetID, Hashtable where) {
			this.Create();
			return this.m_pIDataBase.delete(targetID, where);
		}

		// *** データベースのレコードを削除する ***
		public int delete2(string strSQL, Hashtable where) {
			this.Create();
			return this.m_pIDataBase.delete2(strSQL, where);
		}

		// *** データベースを作成初期化する ***
		public bool InitDataBase(Boolean delete) {
			// The connection is closed before InitializeDB, so the database file is not held open
			// while it is deleted and recopied. It is closed again afterwards, and the next data
			// call reconnects.
			this.Create();
			this.m_pIDataBase.disconnect();
			Boolean ret = this.m_pIDataBase.InitializeDB(delete);
			this.m_pIDataBase.disconnect();
			return ret;
		}
		
		// *** シンングルトンの生成 ***
		static public CDataBase CreateInstance() {
			// The instance comes from CSingleton's stored slot. A CDataBase is created and stored
			// only when that slot is empty.
			CSingleton Inst = CSingleton.GetInstance();
			// インスタンスが作られていなければ、インスタンスを作成する
			if (Inst == null) {
				Inst = new CDataBase();
				CSingleton.setInstance(ref Inst);
			}
			return (CDataBase)Inst;
		}

		// *** トランザクション処理を開始します ***
		public void BeginTransaction() {
			this.Create();
			this.m_pIDataBase.BeginTransaction();
		}

		// *** ロールバック処理が可能ならロールバックを行います ***
		public void rollback() {
			// No Create here: with no backend there is no transaction to end.
			if (this.m_pIDataBase != null) {
				this.m_pIDataBase.rollback();
			}
		}

		// *** コミット処理が可能ならコミットを行います ***
		public void commit() {
			if (this.m_pIDataBase != null) {
				this.m_pIDataBase.commit();
			}
		}

		// リソースから指定された文字列を取得
		public string GetStringFromResource(String key) {
			// Requires setResource to have run. Otherwise m_res is null.
			return this.m_res.GetString(key);
		}

	}
}
