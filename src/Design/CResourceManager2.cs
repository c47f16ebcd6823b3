/*
 * Layers a table of runtime string overrides on top of the embedded resources. GetString answers
 * from entries stored by Add before falling back to the base ResourceManager, except for the
 * connection-string key, which GetConnectStr always rebuilds. GetConnectStr fills the "%P"
 * placeholder of the stored connection template with either an added database-file value or the
 * startup path joined to the resource's database file name. Entries stay until delete clears them,
 * after which every key resolves from the resources again.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections;
using jp.dip.pellara.FeLiCa;

namespace jp.dip.pellara.Design
{
	/// <summary>
	/// リソースマネージャー
	/// </summary>
	public class CResourceManager2 : ResourceManager
	{
        /// <summary>
        /// 操作用ハッシュテーブル
        /// </summary>
        private Hashtable m_hsResource;

        /// <summary>
        /// DB名キー
        /// </summary>
        private const string DB_NAME = "DataBasefileName";

        /// <summary>
        /// リソースキー
        /// </summary>
        private const string CONNECT = "ConnectString";

        /// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="resName">リソース名</param>
		/// <param name="asm">アセンブリ</param>
		public CResourceManager2(string resName, Assembly asm) : base(resName, asm)
        {
			// Holds the overrides keyed by resource name; it is empty until Add is called.
			this.m_hsResource = new Hashtable();
        }

        /// <summary>
		/// 指定したキーの文字列を返す
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public override string GetString(string key)
        {
            // 接続文の場合
            if (key == CONNECT)
            {
                 // The connection key bypasses the override table, so an added ConnectString entry
                 // never changes what is returned here.
                 return this.GetConnectStr();
            }

            if (this.m_hsResource.Contains(key))
            {
                return (string)this.m_hsResource[key];
            }
            else
            {
                return base.GetString(key);
            }
        }

        /// <summary>
        /// データベースの接続文字列を返却します。
        /// </summary>
        /// <returns></returns>
        public string GetConnectStr()
        {
            string returnStr;

            if (this.m_hsResource.Contains(DB_NAME))
            {
                // リソースをチェック
                returnStr = base.GetString(CONNECT).Replace("%P", this.m_hsResource[DB_NAME].ToString());
            }
            else
            {
                // Goes through the overriding GetString, so a "StartupPath" entry added earlier
                // wins over the resource value; it is prepended directly, with no separator
                // inserted.
                string startupPath = this.GetString("StartupPath");
                returnStr = base.GetString(CONNECT).Replace("%P", startupPath + base.GetString(DB_NAME));
                            
            }

            return returnStr;
        }

        /// <summary>
        /// リソースを追加する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, string value)
        {
            // Removing first lets a repeated key replace its value instead of making Hashtable.Add
            // throw.
            if (this.m_hsResource.Contains(key))
            {
                // キーが重複していれば、削除する
                this.m_hsResource.Remove(key);
            }

            this.m_hsResource.Add(key, value);
        }

        /// <summary>
        /// 全リソースを破棄する
        /// </summary>
        public void delete()
        {
            this.m_hsResource.Clear();
        }
	}
}
