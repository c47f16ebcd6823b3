/*
 * Migrates an older attendance database file to the layout the running program expects, after
 * first copying the live file to a backup. ShiftDataBase opens the old file, decides its
 * generation from the stored version row or, failing that, from which columns two tables have,
 * then closes it. A file of the current generation is copied over the live file and patched in
 * place by dbShift, which runs numbered resource queries in one transaction; an older generation
 * goes to a per-generation CDbShift subclass that fills a fresh copy of the master database, which
 * then replaces the live file or, on failure, is swapped for a clean master copy. The progress
 * helpers need m_objProg set before a migrator calls them.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Data;

using jp.dip.pellara.Data;
using jp.dip.pellara.Design;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Forms;

namespace jp.dip.pellara.Dakoku.Data {
    /// <summary>
    /// データベースのバージョンアップを行う
    /// </summary>
    ///
    /// ※外部リソースのdakoku.iniに　移行の為のクエリが格納されているためそちらを前提とする
    /// 1.0.0.*    11月23日
    /// 1.1.0.*    12月28日     お知らせ機能、都道府県マスター、勤怠分類マスター
    /// 1.1.0.*    12月28日     PC打刻くんのスキップ表示設定
    /// 1.1.0.*    12月30日     試用回数の変更            ⇒最新バージョンに移行するようにしたので無視する
    ///                         コメントの出退勤方式変更   ⇒1.1.0.0では検査しない
    /// 1.2.0.*                 屋外用打刻             ⇒1.2.0.0では検査しない
    /// 1.3.0.*                 自動休憩時間登録１１月～３月 ⇒1.3.0.0では検査しない
    /// 1.4.0.0      1月28日    締め日対応
    /// 1.4.0.1                 不具合修正
    /// 1.5.0.0      3月12日    時給っきー移行（部署の削除）
    /// 
    /// 1.1.0.0 -> 1.2.0.0   NEW
    /// 1.2.0.0 -> 1.3.0.0   OK
    /// 1.3.0.0 -> 1.4.0.0   OK
    /// 1.4.0.X -> 1.5.0.0   OK
    /// 1.5.0.X -> 1.5.0.0   OK
    /// 1.9.X.X -> 2.1.0.0   OK
    public class CDbShift {
        /// <summary>
        /// Outcome of ShiftDataBase: success, migration failure, or a file whose generation could
        /// not be determined.
        /// </summary>
        public enum SHIFT_RESULT {
            SHIFT_OK,
            SHIFT_NG_ERR,
            SHIFT_NG_UNKNOWN
        }

        /// <summary>
        /// 移行を担当するバージョンタイプ
        /// </summary>
        enum SHIFT_VERSION : byte
        {
            /// <summary>
            /// Starting value meaning no generation decided yet; if it survives every check the
            /// result is SHIFT_NG_UNKNOWN.
            /// </summary>
            SHIFT_INIT,
            /// <summary>
            /// Set when the stored version is readable but outside the supported range.
            /// </summary>
            SHIFT_UNKOWN,
            SHIFT_1_0,
            SHIFT_1_1,
            SHIFT_1_2,
            SHIFT_1_4,
            SHIFT_1_6,
            /// <summary>
            /// Same generation as the program: patch in place instead of migrating into a new file.
            /// </summary>
            SHIFT_NOW
        }

        /// <summary>
        /// Connection to the database being written: the live file in dbShift, or the fresh copy of
        /// the master file when a subclass migrates.
        /// </summary>
        protected IDataBase m_newIData;
        /// <summary>
        /// Connection to the file being migrated from; ShiftDataBase closes and clears its own
        /// before files are moved, and a subclass's is closed in the finally block.
        /// </summary>
        protected IDataBase m_oldIData;
        /// <summary>
        /// Shared with the subclass migrator so its progress calls reach the same form.
        /// </summary>
        private FormProgress m_objProg;

        /// <summary>
        /// Appended to the assembly name to form the resource base name holding connection settings
        /// and patch queries.
        /// </summary>
        private const string BASE_RESOURCE = ".RAccess";
        private const string DEFAULT_MASTER_DB_FILE = "/master.mdb";
        private const string DEFAULT_IKOU_DB_FILE = "/ikou.mdb";

        /// <summary>
        /// Template database, copied as the migration target and used to replace the live file when
        /// migration fails.
        /// </summary>
        private string DEFAULT_MASTER_DB_PATH {
            get {
                return DakokuCom.DAKOKU_DATA_PATH + DEFAULT_MASTER_DB_FILE;
            }
        }

        /// <summary>
        /// Working file the subclass migrators write into before it replaces the live database.
        /// </summary>
        private string DEFAULT_IKOU_DB_PATH {
            get {
                return DakokuCom.DAKOKU_DATA_PATH + DEFAULT_IKOU_DB_FILE;
            }
        }

        /// <summary>
        /// 打刻くんTimecodeのDBを移行する
        /// 多少まとまりの無い感じだけど今後の移行のためにこんな感じにしておく
        /// </summary>
        /// <param name="strPrev"></param>
        /// <returns></returns>
        public SHIFT_RESULT ShiftDataBase(string strPrev, object objProg) {
            // A non-null argument that is not a FormProgress throws here, before any file is
            // touched.
            m_objProg = (FormProgress)objProg;

            // データベースのバックアップ
            DateTime dtNow = DateTime.Now;
            // DB←時系列に入れ損ねた
            string strDate = dtNow.ToShortDateString().Replace("/", "") +
                dtNow.TimeOfDay.ToString().Substring(0, 8).Replace(":", "");

            // Backups go to a folder under the user's Documents folder, created on first use.
            string basePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                "\\FPS打刻くん_for_PaSoRi";

            if (!Directory.Exists(basePath)) {
                Directory.CreateDirectory(basePath);
            }

            FileInfo fileInfo = new FileInfo(DakokuCom.DAKOKU_DATABASE_FILE);
            // Name is ikou plus the short date with slashes removed plus the first eight
            // characters of the time of day without colons, e.g. 09:05:07.12 gives 090507; CopyTo
            // without overwrite throws if that name already exists.
            fileInfo.CopyTo(basePath + "\\ikou" + strDate + ".mdb");


            // 一般的なPC-DBデータベースは
            // [アプリケーションフォルダ]/asm 以下に格納されている
            Assembly executingAssemblies = Assembly.GetExecutingAssembly();

            // Each check below runs only while the value is still SHIFT_INIT, so the first
            // decision wins.
            SHIFT_VERSION iShiftType = SHIFT_VERSION.SHIFT_INIT;

            // ドットを区切りにバージョン情報を取りだす
            // [0] = major
            // [1] = minor
            // [2] = build
            // [3] = revison
            // 上リソースファイルにバージョン情報を格納
            CResourceManager2 objResManager = new CResourceManager2(
                executingAssemblies.GetName().Name + BASE_RESOURCE,
                executingAssemblies);
            // Overrides the resource's database file name so CDataBase.Create opens the file being
            // migrated, not the live one.
            objResManager.Add("DataBasefileName", strPrev);


            // A stored version whose first three parts match the program marks the file as current
            // right away.
            this.m_oldIData = CDataBase.Create(objResManager);

            // DBバージョンチェック
            if (CDbConfig.chkDbVersion(m_oldIData)) {
                iShiftType = SHIFT_VERSION.SHIFT_NOW;
            } else {
                // The version row is read again to judge how far behind the file is.
                string[] strPrev_split = CDbConfig.getDbVersion(m_oldIData);

                // Worked cases with a program at 3.1: a stored 3.1.x is current; 3.0.x is current
                // because its minor is lower; 2.9.x is current because its major is lower and 2.9
                // is accepted; 2.5.x and 1.x are unknown; 4.x is unknown; 3.2.x matches none of
                // these and falls through to the table checks below. A non-numeric part makes
                // int.Parse throw.
                if (strPrev_split != null && strPrev_split.Length == 4) {
                    // 端折る為↑で全てを検査せずに分割したものを新しいDBから取得する
                    string[] strNew_split = Application.ProductVersion.Split('.');

                    // ドットまで一緒の場合は最新
                    if (strPrev_split[0] == strNew_split[0] &&
                        strPrev_split[1] == strNew_split[1]) {
                        iShiftType = SHIFT_VERSION.SHIFT_NOW;
                    }

                    // バージョン情報が謎の場合
                    if (int.Parse(strPrev_split[0]) < 2 ||
                        int.Parse(strPrev_split[0]) > int.Parse(strNew_split[0])) {
                        // Majors below 2 or above the program's major are rejected, even if the
                        // line above marked the file current.
                        iShiftType = SHIFT_VERSION.SHIFT_UNKOWN;
                    } else if (int.Parse(strPrev_split[0]) == 2 &&
                        int.Parse(strPrev_split[1]) != 9) {
                        // Within major 2 only minor 9 can be migrated; any other 2.x is unknown.
                        iShiftType = SHIFT_VERSION.SHIFT_UNKOWN;
                    } else if ((int.Parse(strPrev_split[0]) >= 2 &&
                        int.Parse(strPrev_split[0]) < int.Parse(strNew_split[0])) ||
                        (int.Parse(strPrev_split[0]) == int.Parse(strNew_split[0]) &&
                        int.Parse(strPrev_split[1]) < int.Parse(strNew_split[1]))) {
                        // A lower major from 2 upward, or the same major with a lower minor, is
                        // patched in place.
                        iShiftType = SHIFT_VERSION.SHIFT_NOW;
                    }
                }

                // V2.9.X以下から確認を行う
                if (iShiftType == SHIFT_VERSION.SHIFT_INIT) {
                    // Only files without a usable version row, or those the version rules above
                    // left open, reach this; dakoku.exe in the application folder selects the 1.0
                    // migrator without looking at tables.
                    if (File.Exists(DakokuCom.DAKOKU_APP_PATH + "/dakoku.exe")) {
                        // 管理画面起動中の場合
                        iShiftType = SHIFT_VERSION.SHIFT_1_0;
                    }

                    // 対象テーブルを検査
                    DataColumnCollection dbKeys = null;

                    // 出退勤テーブルのカラム検査
                    if (iShiftType == SHIFT_VERSION.SHIFT_INIT) {
                        // Columns are read through m_oldIData, so these checks must come before
                        // the connection is closed below.
                        dbKeys = getTableColumn("出退勤テーブル");
                        if (dbKeys != null) {
                            // Missing データ送信 picks the 1.1 migrator, else missing del_fg picks 1.2;
                            // a table that has both leaves the decision to the T_GROUP check.
                            if (!dbKeys.Contains("データ送信")) {
                                // 1.1～1.3へ
                                iShiftType = SHIFT_VERSION.SHIFT_1_1;
                            } else if (!dbKeys.Contains("del_fg")) {
                                // 1.3～1.3へ
                                iShiftType = SHIFT_VERSION.SHIFT_1_2;
                            }
                        }
                    }

                    // Skipped when the first table could not be read, leaving SHIFT_INIT and an
                    // unknown result.
                    if (iShiftType == SHIFT_VERSION.SHIFT_INIT && dbKeys != null) {
                        // グループテーブルのカラム検査
                        dbKeys = getTableColumn("T_GROUP");
                        if (dbKeys != null) {
                            // A shime_day column picks the 1.4 migrator and its absence the 1.6
                            // one; a missing T_GROUP table leaves the version undecided.
                            if (dbKeys.Contains("shime_day")) {
                                // 1.4～1.6
                                iShiftType = SHIFT_VERSION.SHIFT_1_4;
                            } else {
                                // 1.5～1.6
                                iShiftType = SHIFT_VERSION.SHIFT_1_6;
                            }
                        }
                    }
                }
            }

            // 切断
            m_oldIData.disconnect();
            // Clearing the field after disconnect keeps the old connection from being used again
            // while files are replaced.
            m_oldIData = null;

            // Failure is the default, so the current-generation branch reports success only when
            // patching commits.
            SHIFT_RESULT iResult = SHIFT_RESULT.SHIFT_NG_ERR;
            CDbConfig configDb = new CDbConfig();
            // バージョンによって世代移行を行う
            switch (iShiftType) {
                case SHIFT_VERSION.SHIFT_INIT:
                    // 謎のキタが来たらなにしてくれよう
                    iResult = SHIFT_RESULT.SHIFT_NG_UNKNOWN;
                    break;
                // Unsupported versions share the SHIFT_INIT result rather than attempting any
                // migration.
                case SHIFT_VERSION.SHIFT_UNKOWN:
                    // 頻発しそうだ
                    goto case SHIFT_VERSION.SHIFT_INIT;
                case SHIFT_VERSION.SHIFT_NOW:

                    // データベースを上書きダメなら下書き
                    if (Path.GetFullPath(strPrev) != DakokuCom.DAKOKU_DATABASE_FILE) {
                        // When the chosen file is not the live file by full-path string, it
                        // overwrites the live file and loses its read-only flag so it can be
                        // patched.
                        FileInfo objInfo = new FileInfo(strPrev);
                        objInfo.CopyTo(DakokuCom.DAKOKU_DATABASE_FILE, true);
                        removeReadOnlyAttribute(DakokuCom.DAKOKU_DATABASE_FILE);
                    }

                    // 休憩区分の融合と表示統計変更と都道府県を登録する
                    if (dbShift(DakokuCom.DAKOKU_DATABASE_FILE)) {
                        // The version is stamped only after the patches committed.
                        configDb.setDbVersion();

                        iResult = SHIFT_RESULT.SHIFT_OK;
                    }
                    break;
                default:
                    // Every value that reaches this branch has a case below, so obj is always set
                    // before it is used.
                    CDbShift obj = null;
                    switch (iShiftType) {
                        // 打刻くん1.0 → 1.1
                        case SHIFT_VERSION.SHIFT_1_0:
                            obj = new CDbShift10();
                            break;
                        // 打刻くん1.1 → 1.2
                        case SHIFT_VERSION.SHIFT_1_1:
                            obj = new CDbShift11();
                            break;
                        // 打刻くん1.2 → 1.3
                        case SHIFT_VERSION.SHIFT_1_2:
                            obj = new CDbShift12();
                            break;
                        // 打刻くん1.4 → 1.5
                        case SHIFT_VERSION.SHIFT_1_4:
                            obj = new CDbShift14();
                            break;
                        // 打刻くん1.6 → 1.5
                        case SHIFT_VERSION.SHIFT_1_6:
                            obj = new CDbShift16();
                            break;
                    }
        
                    // 初期ファイルは削除
                    FileInfo objIkou = new FileInfo(DEFAULT_IKOU_DB_PATH);
                    // CopyTo below does not overwrite, so a leftover working file from an earlier
                    // run is deleted first.
                    if (objIkou.Exists) {
                        objIkou.Delete();
                    }

                    // 初期ファイルをコピー(タイムスタンプもコピーしているみたいで無視します)
                    FileInfo objMaster = new FileInfo(DEFAULT_MASTER_DB_PATH);
                    // A copy of a read-only file keeps that flag, so it is cleared on the working
                    // file before it is written.
                    objMaster.CopyTo(DEFAULT_IKOU_DB_PATH);
                    removeReadOnlyAttribute(DEFAULT_IKOU_DB_PATH);

                    CResourceManager2 ikouResource = new CResourceManager2(
                        executingAssemblies.GetName().Name + BASE_RESOURCE,
                        executingAssemblies);
                    ikouResource.Add("DataBasefileName", DEFAULT_IKOU_DB_PATH);

                    // The subclass writes through this connection into the working file and reads
                    // from strPrev, which it is given below.
                    obj.m_newIData = CDataBase.Create(ikouResource);
                    obj.m_objProg = m_objProg;
                    // データベースの移行を行う
                    try {
                        // The subclass override runs here, not the base patch runner.
                        if ( obj.dbShift(strPrev) ) {
                            iResult = SHIFT_RESULT.SHIFT_OK;
                        } else {
                            iResult = SHIFT_RESULT.SHIFT_NG_ERR;
                        }
                    } finally {
                        // 例外で抜けても旧データベースは閉じる
                        if (obj.m_oldIData != null) {
                            // Only a connection the subclass opened is closed; it stays null when
                            // none was opened.
                            obj.m_oldIData.disconnect();
                        }
                    }
                    obj.m_newIData.disconnect();


                    // 本ファイルを削除
                    FileInfo objBase = new FileInfo(DakokuCom.DAKOKU_DATABASE_FILE);
                    // The live file is deleted in both outcomes; on success the working file takes
                    // its name, otherwise the working file is dropped and a clean master copy
                    // takes its place. The version is stamped afterwards in both cases, unlike the
                    // current-generation branch.
                    objBase.Delete();

                    // 移行ファイルを名前を変更する
                    if (iResult == SHIFT_RESULT.SHIFT_OK) {
                        objIkou = new FileInfo(DEFAULT_IKOU_DB_PATH);
                        objIkou.MoveTo(DakokuCom.DAKOKU_DATABASE_FILE);
                    } else {
                        // マスターファイルを入れる 変数再利用
                        objIkou.Delete();
                        objIkou = new FileInfo(DEFAULT_MASTER_DB_PATH);
                        objIkou.CopyTo(DakokuCom.DAKOKU_DATABASE_FILE);
                        removeReadOnlyAttribute(DakokuCom.DAKOKU_DATABASE_FILE);
                    }

                    // プログラムバージョンを変更
                    configDb.setDbVersion();

                    break;
            }

            return iResult;
        }

        /// <summary>
        /// dbShiftpath.ini用
        /// </summary>
        /// <returns></returns>
        protected virtual bool dbShift(string dbName) {
            // 一般的なPC-DBデータベースは
            // [アプリケーションフォルダ]/asm 以下に格納されている
            Assembly executingAssemblies = Assembly.GetExecutingAssembly();
            // アプリケーションフォルダを取得
            // 1. asmフォルダを取得し
            CResourceManager2 ikouResource = new CResourceManager2(
                executingAssemblies.GetName().Name + BASE_RESOURCE,
                executingAssemblies);
            // Opens the given file itself, so this works on whichever path the caller passes.
            ikouResource.Add("DataBasefileName", dbName);

            m_newIData = CDataBase.Create(ikouResource);

            // The patch count and each patch query come from the resources; a missing or
            // non-numeric count makes int.Parse throw before the transaction starts.
            int iPatchCount = int.Parse(ikouResource.GetString("IKOU_PATCH_COUNT"));
            m_newIData.BeginTransaction();

            Hashtable paramIni = new Hashtable();
            int i = 1;
            // Patches run in order from IKOU_PATCH_1; the first negative result stops the loop,
            // leaving i at the failed patch number.
            for (; i <= iPatchCount; i++) {
                // 内容を直書きに変更(オブジェクトの文字数制限を回避するため)
                string strIni = ikouResource.GetString("IKOU_PATCH_" + i.ToString());

                // 失敗した場合移行中断
                if (m_newIData.update2(strIni, paramIni) < 0) {
                    break;
                }
            }

            // 終わる前に
            if (i <= iPatchCount) {
                // i not past the count means a patch failed: with three patches and patch 2
                // failing, i is 2 and the whole transaction is rolled back. A count of 0 commits
                // an empty transaction.
                m_newIData.rollback();
            } else {
                m_newIData.commit();
            }
            // データベースは保存
            m_newIData.disconnect();
            // false after a rollback, so that the version is not stamped
            return i > iPatchCount;
        }

        /// <summary>
        /// プログレスバー初期化
        /// </summary>
        /// <param name="iMax"></param>
        /// <param name="iMin"></param>
        protected void setRange(int iMax, int iMin) {
            // The bar always runs from 0 to iMax, and iMax is also shown as the total on the
            // label.
            m_objProg.setRange(iMax, 0);
            m_objProg.setLabelMax(iMax);
        }

        /// <summary>
        /// プログレスバーのラベル変更
        /// </summary>
        /// <param name="msg"></param>
        protected void setInfo(string msg) {
            m_objProg.setInfo(msg);
        }

        /// <summary>
        /// プログレスバーのリセット
        /// </summary>
        protected void resetBar() {
            m_objProg.resetBar();
        }

        /// <summary>
        /// プログレスバーの進行度や移行しているものを変更
        /// </summary>
        /// <param name="Cnt"></param>
        protected void AddValue(int Cnt) {
            // 1つアップ
            m_objProg.increment();
            // Advances the bar by one and shows Cnt as the current item number.
            m_objProg.setLabelNow(Cnt);
        }

        /// <summary>
        /// プログレスバーの進行度や移行しているものを変更
        /// </summary>
        protected void AddValue() {
            // 1つアップ
            m_objProg.increment();
            // Advances the bar by one without passing a number to the label.
            m_objProg.setLabelNow();
        }

        /// <summary>
        /// ファイルのリードオンリー属性を外す
        /// </summary>
        /// <param name="file"></param>
        private void removeReadOnlyAttribute(string file) {
            // The XOR clears the flag only because the check above ensures it is set; without the
            // check it would set the flag instead.
            if ((File.GetAttributes(file) & FileAttributes.ReadOnly)
                == FileAttributes.ReadOnly) {
                File.SetAttributes(
                    file, File.GetAttributes(file) ^ FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// テーブルのカラムを取得する
        /// </summary>
        /// <returns></returns>
        private DataColumnCollection getTableColumn(string tableName) {
            Hashtable param = new Hashtable();

            // The always-false condition returns no rows but still fills the column schema; a
            // closing bracket in the name is doubled so the name stays one bracketed identifier.
            string strSql = "select * from [" + tableName.Replace("]", "]]") + "] where 1=2";

            DataSet ds = new DataSet();
            // Runs on the old file's connection; a negative result, such as a missing table, gives
            // null.
            if (m_oldIData.select2(strSql, param, ref ds) >= 0) {
                if (ds.Tables.Count > 0) {
                    return ds.Tables[0].Columns;
                } else {
                    // A successful query that produced no table is also reported as null.
                    return null;
                }
            } else {
                return null;
            }
        }
    }
}
