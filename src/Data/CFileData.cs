/*
 * Reads a delimited text file into a new DataTable as a read-only backend. The file path and
 * layout come from resources keyed "<targetID>_file" and "<targetID>_format". The layout can begin
 * with "rows terminated by" and "fields terminated by" clauses, then a parenthesised,
 * comma-separated column list. A trailing "..." in that list allows extra columns. The file is
 * read twice: the first pass creates columns from the widest line, and the second adds the rows.
 * Only select does work; the other operations return -1 or do nothing.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;

namespace jp.dip.pellara.Data {
	// CSVファイルからデータを取り出すをラッパークラスです。
	internal class CFileData : IDataBase {
		private System.Resources.ResourceManager m_res;

		/// <summary>
		/// Each pattern captures the quoted delimiter. Escapes such as \t written in the resource
		/// are turned into real characters below.
		/// </summary>
		private const string _row_ptn = "rows terminated by '(?<row_demi>.+)'";
		private const string _col_ptn = "fields terminated by '(?<col_demi>.+)'";

		public void setResource(ResourceManager res) {
			this.m_res = res;
		}

		public Int32 select(string targetID, Hashtable info, ref DataSet ds) {
			// A "{@file}" entry in info replaces the same placeholder in the resource path. If the
			// file does not exist, ds is left unchanged.
			string strFile = m_res.GetString("DefaultAppPath") + m_res.GetString(targetID + "_file");
			if (info.Contains("{@file}")) {
				strFile = strFile.Replace("{@file}", (string)info["{@file}"]);
			}
			if (System.IO.File.Exists(strFile)) {
				// ファイルのフォーマットを取得する
				string strFormat = m_res.GetString(targetID + "_format");
				// --- 行区切りパターンの取得 ---
				Regex rr = new Regex(_row_ptn);
				Match result = rr.Match(strFormat);
				// Defaults are CRLF between rows and a comma between fields.
				string rowDemi = "\r\n";
				if (result.Groups["row_demi"].Success) {
					// 行区切りが記述されている
					rowDemi = result.Groups["row_demi"].Value;
					rowDemi = rowDemi.Replace(@"\r", "\r");
					rowDemi = rowDemi.Replace(@"\n", "\n");
					rowDemi = rowDemi.Replace(@"\t", "\t");
					// This assumes the clause is the first line of the format. Everything up to
					// the first CRLF is dropped, so the fields clause, if present, must be on the
					// next line.
					int i = strFormat.IndexOf("\r\n");	// 区切り文字切り捨て
					if (i >= 0) {
						strFormat = strFormat.Substring(i + 2);
					}
				}
				// --- カラム区切りパターンの取得 ---
				Regex rc = new Regex(_col_ptn);
				result = rc.Match(strFormat);
				string colDemi = ",";
				if (result.Groups["col_demi"].Success) {
					// カラム区切りが記述されている
					colDemi = result.Groups["col_demi"].Value;
					colDemi = colDemi.Replace(@"\r", "\r");
					colDemi = colDemi.Replace(@"\n", "\n");
					colDemi = colDemi.Replace(@"\t", "\t");
					int i = strFormat.IndexOf("\r\n");	// 区切り文字切り捨て
					if (i >= 0) {
						strFormat = strFormat.Substring(i + 2);
					}
				}
				// --- カラム配列への変換
				strFormat = strFormat.Replace("\r\n", "");
				strFormat = strFormat.Replace("\r", "");
				strFormat = strFormat.Replace("\n", "");
				strFormat = strFormat.Trim();
				// The column list is unwrapped from its parentheses. All spaces, tabs and
				// full-width spaces are then removed, so names cannot contain spaces.
				if (strFormat.Substring(0, 1) == "(" && strFormat.Substring(strFormat.Length - 1, 1) == ")") {
					strFormat = strFormat.Substring(1, strFormat.Length - 2);
				}
				strFormat = strFormat.Replace(" ", "");
				strFormat = strFormat.Replace("\t", "");
				strFormat = strFormat.Replace("　", "");

				// カンマで分割
				string[] strList = strFormat.Split(',');

				//ファイルを開く	
				System.IO.StreamReader sr = new System.IO.StreamReader(strFile, System.Text.Encoding.Default);
				string fileData = sr.ReadToEnd();
				sr.Close();

				// Both delimiters can be several characters long, so they are replaced with NUL
				// and the text is split on that single character.
				fileData = fileData.Replace(rowDemi, "\0");
				string[] lineList = fileData.Split('\0');

				System.Data.DataTable dt = new System.Data.DataTable();

				// カラム設定
				foreach (string lineStr in lineList) {
					string lineData = lineStr.Replace(colDemi, "\0");
					lineData = lineData.Trim();
					if (lineData.Length != 0) {
						string[] data = lineData.Split('\0');
						for (int i = 0; i < data.Length; i++) {
							if (i >= dt.Columns.Count) {
								// カラムテンプレートにカラムを追加する
								if ((i < strList.Length) && (strList[i] != "...")) {
									dt.Columns.Add(strList[i]);
								}
								else if (strList[strList.Length - 1] == "...") {
									int num = i - strList.Length + 1;
									dt.Columns.Add("dmy" + num.ToString());
								}
							}
						}
					}
				}

				// ファイルを開く	
				sr = new System.IO.StreamReader(strFile, System.Text.Encoding.Default);
				fileData = sr.ReadToEnd();
				sr.Close();
				fileData = fileData.Replace(rowDemi, "\0");

				lineList = fileData.Split('\0');
				foreach (string lineStr in lineList) {
					string lineData = lineStr.Replace(colDemi, "\0");
					lineData = lineData.Trim();
					if (lineData.Length != 0) {
						string[] data = lineData.Split('\0');
						// Fields past the format's columns are dropped when the format has no "..." at the end.
						Array.Resize(ref data, Math.Min(data.Length, dt.Columns.Count));
						dt.Rows.Add(data);
					}
				}
				ds.Tables.Add(dt);
			}

			// Returns -1 even when rows were loaded, so callers must check ds rather than the
			// return value.
			return -1;
		}

		/// <summary>
		/// Writes, transactions and connections have no meaning for this backend. They return -1,
		/// or true for InitializeDB, without touching any file.
		/// </summary>
		public Int32 select2(string strSQL, Hashtable info, ref DataSet data) { return -1; }
		public Int32 insert(string targetID, Hashtable info) { return -1; }
		public Int32 insert2(string strSQL, Hashtable info) { return -1; }
		public Int32 update(string targetID, Hashtable info) { return -1; }
		public Int32 update2(string strSQL, Hashtable info) { return -1; }
		public Int32 delete(string targetID, Hashtable where) { return -1; }
		public Int32 delete2(string strSQL, Hashtable info) { return -1; }
		public void connect() { }
		public void disconnect() {	}
		public bool InitializeDB(bool delete) { return true; }
		public void BeginTransaction() { }
		public void rollback() { }
		public void commit() { }
	}
}
