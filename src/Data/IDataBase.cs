using System.Collections;
using System.Data;
using System.Resources;

namespace jp.dip.pellara.Data {
	// interface
	public interface IDataBase {
		// ***リソースファイルの設定 ***
		void setResource(ResourceManager res);

		// ***データベースからデータを取得する ***
		int select(string targetID, Hashtable info, ref DataSet data);

		// *** データベースからデータを取得する ***
		int select2(string strSQL, Hashtable info, ref DataSet data);

		// ***データベースにデータを挿入する ***
		int insert(string targetID, Hashtable info);

		// *** データベースにデータを挿入する ***
		int insert2(string strSQL, Hashtable info);

		// ***データベースのデータを更新する ***
		int update(string targetID, Hashtable info);

		// *** データベースのデータを更新する ***
		int update2(string strSQL, Hashtable info);

		// ***データベースのレコードを削除する ***
		int delete(string targetID, Hashtable where);

		// *** データベースのレコードを削除する ***
		int delete2(string strSQL, Hashtable info);

		// ***コネクション文字列から接続する ***
		void connect();

		// ***コネクションを閉じる ***
		void disconnect();

		// ***データベースの初期化 ***
		bool InitializeDB(bool delete);

		// ***トランザクション処理を開始します ***
		void BeginTransaction();

		// ***ロールバック処理が可能ならロールバックを行います ***
		void rollback();

		// ***コミット処理が可能ならコミットを行います ***
		void commit();
	}
}
