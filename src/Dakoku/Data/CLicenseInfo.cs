/*
 * Reads and updates license records through named queries, and each method creates its own
 * CDataBase instance. LicenseInfo carries one license's name and date strings, which
 * UpdWarningDate uses to move the warning date of each license. ChkLicense, GetDispMsg and
 * GetLicenseMsg first call InitLicenseInfo, so its reset happens before the check or the message
 * query. DispLicenseInfo feeds GetLicenseMsg results into up to two modal FormLicense dialogs, and
 * DispHelp turns a license's help text into a FormHelp dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using jp.dip.pellara.Data;
using jp.dip.pellara.Dakoku.Forms;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// clear sets every field to an empty string, whereas a default-constructed value leaves them
    /// null.
    /// </summary>
    public struct LicenseInfo
    {
        public string strLicenseName;
        public string strRegistDt;
        public string strStartDt;
        public string strLimitDt;
        public string strWarningDt;
        public string strNextWarningDt;

        public void clear()
        {
            strLicenseName = string.Empty;
            strRegistDt = string.Empty;
            strStartDt = string.Empty;
            strLimitDt = string.Empty;
            strWarningDt = string.Empty;
            strNextWarningDt = string.Empty;
        }
    }

    /// <summary>
    /// ライセンス情報テーブルの操作を操るクラス
    /// </summary>
    public class CLicenseInfo
    {
        //ライセンス有効チェック
        public int ChkLicense(string target)
        {
            InitLicenseInfo();

            CDataBase iData = CDataBase.CreateInstance();

            Hashtable htSqlParam = new Hashtable();
            htSqlParam.Add("1@LICENSE_KEY", target);

            DataSet ds = new DataSet();
            // A status of 0 or below is returned unchanged; otherwise only the first row's REGIST
            // decides the result, with 0 giving 1 and anything else giving 2.
            int status = iData.select("GET_ENABLE_LICENSE", htSqlParam, ref ds);
            if (status > 0)
            {

                //enableならば、0
                if ((int)ds.Tables["GET_ENABLE_LICENSE"].Rows[0]["REGIST"] == 0)
                {
                    status = 1;
                }
                else { status = 2; }//未登録
            }
            return status;
        }

        /// <summary>
        /// プログラム初期化時に機能画面を表示させるメッセージを取得
        /// </summary>
        /// <returns></returns>
        public ArrayList GetDispMsg()
        {
            InitLicenseInfo();

            CDataBase iData = CDataBase.CreateInstance();

            DataSet ds = new DataSet();
            Hashtable htSqlParam = new Hashtable();
            ArrayList aryMsg = new ArrayList();

            //フリー機能のメッセージを取得
            if (iData.select("GET_FREE_LICENSE", htSqlParam, ref ds) > 0)
            {
                DataTable tbl = ds.Tables["GET_FREE_LICENSE"];
                int rows = tbl.Rows.Count;
                int row = 0;

                ArrayList aryMsg2 = new ArrayList();

                for (row = 0; row < rows; row++)
                {
                    string strMsg = tbl.Rows[row]["HELP"].ToString();
                    aryMsg2.Add(strMsg);
                }

                // The header line is added only when at least one HELP text was read, so a query
                // with no rows returns an empty list.
                if (aryMsg2.Count > 0)
                {
                    aryMsg.Add("下記の機能をお試し中です");
                    foreach (string msg in aryMsg2)
                    {
                        aryMsg.Add(msg);
                    }
                }
            }
            return aryMsg;
        }

        //ライセンス期間に関するメッセージの取得
        public bool GetLicenseMsg(int mode, ref DataSet data)
        {
            InitLicenseInfo();

            CDataBase iData = CDataBase.CreateInstance();
            string sqlInfo = string.Empty;

            //現在の日付を取得
            DateTime nowDate = DateTime.Now.Date;
            string strNowDate = nowDate.ToShortDateString();

            Hashtable htSqlParam = new Hashtable();

            // Mode 1 picks the free-license query, 2 the warning query and 3 the query for all
            // licenses; the rows land in the caller's DataSet, and true means at least one row.
            switch (mode)
            {
                case 1:// フリー
                    sqlInfo = "GET_FREE_LICENSE_MSG";
                    break;
                case 2:// 有償
                    sqlInfo = "GET_WARNING_LICENSE_MSG";
                    break;
                case 3:
                    sqlInfo = "GET_ALL_LICENSE_MSG";
                    break;
            }

            if (iData.select(sqlInfo, htSqlParam, ref data) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 警告日をメッセージ表示後更新
        /// </summary>
        /// <param name="aryLicense"></param>
        /// <returns></returns>
        public bool UpdWarningDate(ArrayList aryLicense)
        {
            // All updates run in one transaction: each LicenseInfo's strNextWarningDt is written
            // to the license matched by name, and an update that touches no row rolls back all
            // earlier updates and returns false. An empty list commits and returns true. Every
            // item must be a LicenseInfo, or the foreach cast throws.
            CDataBase iData = CDataBase.CreateInstance();
            iData.BeginTransaction();
            Hashtable htSqlParam = new Hashtable();
            foreach (LicenseInfo info in aryLicense)
            {
                htSqlParam.Clear();
                htSqlParam.Add("1@WARNING_DATE", info.strNextWarningDt);
                htSqlParam.Add("2@HELP", info.strLicenseName);
                if (iData.update("UPDATE_WARNING_DATE", htSqlParam) <= 0)
                {
                    iData.rollback();
                    return false;
                }
            }

            iData.commit();
            return true;
        }

        /// <summary>
        /// 未登録のレコードで最新の開始日が登録済みの場合、０に初期化
        /// </summary>
        /// <returns></returns>
        public int InitLicenseInfo()
        {
            // Returns 0 when GET_NOSTART_LICENSE finds no row, 1 after a successful
            // UPDATE_INIT_LICENSE, and -1 when that update touches no row.
            CDataBase iData = CDataBase.CreateInstance();
            Hashtable htSqlParam = new Hashtable();
            DataSet ds = new DataSet();

            if (iData.select("GET_NOSTART_LICENSE", htSqlParam, ref ds) > 0)
            {
                string strNowDate = DateTime.Now.ToShortDateString().Replace("/", "");
                htSqlParam.Clear();
                if (iData.update("UPDATE_INIT_LICENSE", htSqlParam) <= 0)
                {
                    return -1;
                }

                return 1;

            }
            return 0;
        }

        /// <summary>
        /// ヘルパーメッセージの表示を行う
        /// </summary>
        /// <param name="LicenseType"></param>
        public void DispHelp(string LicenseType, string strSubFunc)
        {
            CDataBase iData = CDataBase.CreateInstance();

            DataSet ds = new DataSet();
            Hashtable htSqlParm = new Hashtable();
            htSqlParm.Add("1@LICENSE_KEY", LicenseType);

            // Nothing is shown when no row is found, and only the first row's HELP, DETAIL_INFO
            // and DETAIL_INFO2 are used.
            int status = iData.select("GET_LICENSE_HELPINFO", htSqlParm, ref ds);

            if (status > 0)
            {
                string strFunc = string.Empty;
                strFunc = ds.Tables["GET_LICENSE_HELPINFO"].Rows[0]["HELP"].ToString();
                // Drops everything up to and including the first '.', so "2.ABC" becomes "ABC";
                // without a '.', IndexOf gives -1, nothing is removed and the text stays whole.
                strFunc = strFunc.Remove(0, strFunc.IndexOf(".") + 1);
                StringBuilder sb = new StringBuilder();
                // An empty strSubFunc names the function itself as paid; otherwise strSubFunc is
                // named as part of that paid function.
                if (strSubFunc == string.Empty)
                {
                    sb.Append("「").Append(strFunc).Append("」は、\r\n有償機能となります。");
                }
                else
                {
                    sb.Append("「").Append(strSubFunc).Append("」は、\r\n").Append("有償機能「").Append(strFunc).Append("」の一部となります。");
                }
                sb.Append("\r\n\r\n弊社ホームページより、銀行振り込みの上、IDを取得し、").Append("\r\n")
                .Append("管理者画面のアドイン登録より、IDを登録することで").Append("\r\n")
                .Append("利用できるようになります。\r\n(クレジット・コンビニの場合は、ベクター様のご利用になります。)");

                // The dialog is modal and is disposed once it closes.
                FormHelp frm = new FormHelp(sb.ToString(), ds.Tables["GET_LICENSE_HELPINFO"].Rows[0]["DETAIL_INFO"].ToString(), ds.Tables["GET_LICENSE_HELPINFO"].Rows[0]["DETAIL_INFO2"].ToString());
                frm.ShowDialog();
                frm.Dispose();

            }

        }

        //未登録のライセンス情報を取得
        public bool GetNoRegLicense(ref DataTable table)
        {
            CDataBase iData = CDataBase.CreateInstance();

            DataSet ds = new DataSet();
            Hashtable htSqlParm = new Hashtable();

            int status = iData.select("GET_NOREG_LICENSE", htSqlParm, ref ds);

            if (status > 0)
            {
                // table is assigned only when rows were found; on false the caller's table is left
                // as it was.
                table = ds.Tables["GET_NOREG_LICENSE"];

                return true;
            }
            return false;
        }

        //登録する
        public bool RegistLicense(string LicenseKey)
        {
            CDataBase iData = CDataBase.CreateInstance();

            Hashtable htSqlParam = new Hashtable();
            htSqlParam.Add("1@LICENSE_KEY", LicenseKey);

            // A key that matches no row counts as failure.
            if (iData.update("UPDATE_REGIST_LICENSE", htSqlParam) <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ライセンス情報の表示を行う
        /// </summary>
        /// <param name="blotameshi">お試し機能のメッセージ表示をするかどうか</param>
        /// <param name="Parentform">メッセージフォームの呼び元親フォーム</param>
        public void DispLicenseInfo(bool blotameshi, Form Parentform)
        {
            CDataBase iData = CDataBase.CreateInstance();

            FormLicense dlg;

            DataSet ds = new DataSet();
            Hashtable htSqlParam = new Hashtable();

            // With blotameshi set, the free-trial dialog is shown first, centred on screen.
            if (blotameshi)
            {
                //フリーメッセージ
                if (GetLicenseMsg(1, ref ds))
                {
                    dlg = new FormLicense(1, 4096);
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.DataSource = ds;
                    dlg.ShowDialog(Parentform);

                    dlg.Dispose();
                }
            }

            //ライセンス確認メッセージ
            ds.Tables.Clear();
            // The tables are cleared before this query, so the warning query fills an empty
            // DataSet instead of adding to the free-trial result. The warning dialog is centred
            // only when blotameshi is set; otherwise it keeps FormLicense's own start position.
            if (GetLicenseMsg(2, ref ds))
            {
                dlg = new FormLicense(2, 4096);
                if (blotameshi)
                {
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                }
                dlg.DataSource = ds;
                dlg.ShowDialog((System.Windows.Forms.IWin32Window)Parentform);

                dlg.Dispose();

                ds.Tables.Clear();
            }
        }
    }
}
