/*
 * Holds shifts as timed spans for a profile and reads and writes them through named queries.
 * ShiftInfo keeps start and end as yyyyMMddHHmm strings, the form sent to and read from the
 * database, with DateTime properties that parse and format them. CShift builds a numbered
 * Hashtable of parameters for each call, runs it on the inherited _iDataBase, and maps each row of
 * the first result table into a ShiftInfo with the same column casts in each reader. Adding a
 * shift follows the insert with an identity query to learn the new id.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// A new ShiftInfo has null datetime strings, so reading either DateTime property before its
    /// string is set throws ArgumentNullException.
    /// </summary>
    public struct ShiftInfo
    {
        public int shift_id {get; set;}
        public DakokuCom.PROFILE_TYPE target_type {get; set;}
        public int target_id {get; set;}
        public string kaishi_datetime {get; set;}
        public string syuryo_datetime {get; set;}
        public jp.dip.pellara.Dakoku.Com.DakokuCom.KYUKEI_ROUND_KBN round_kbn { get; set; }
        public jp.dip.pellara.Dakoku.Com.DakokuCom.KINMU_KBN kinmu_kbn {get; set;}
        /// <summary>
        /// The getter parses with the invariant culture and an exact twelve-digit pattern, so any
        /// other length or form throws FormatException. The setter keeps only minutes, so seconds
        /// are lost on a round trip.
        /// </summary>
        public DateTime dt_kaishi_datetime
        {
            get
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                return DateTime.ParseExact(this.kaishi_datetime, "yyyyMMddHHmm", ci);
            }
            set
            {
                this.kaishi_datetime = String.Format("{0:yyyyMMddHHmm}", value);
            }
        }
        /// <summary>
        /// Same string round trip as the start property, for the end of the shift.
        /// </summary>
        public DateTime dt_syuryo_datetime
        {
            get
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                return DateTime.ParseExact(this.syuryo_datetime, "yyyyMMddHHmm", ci);
            }
            set
            {
                this.syuryo_datetime = String.Format("{0:yyyyMMddHHmm}", value);
            }
        }
    }

    /// <summary>
    /// シフト用処理クラス
    /// </summary>
    internal class CShift : CDakokuData
    {
        /// <summary>
        /// シフト情報を取得する
        /// </summary>
        /// <param name="target_type">参照するプロフィールタイプ</param>
        /// <param name="target_id">プロフィール参照ID</param>
        /// <param name="start">開始日</param>
        /// <param name="end">終了日</param>
        /// <returns></returns>
        public ShiftInfo[] GetShift(DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime start, DateTime end)
        {
            // Covers whole days: start is sent as that day at 0000 and end as that day at 2359, so
            // any time part of either DateTime is ignored.
            Hashtable ht = new Hashtable();
            System.Data.DataSet ds = new System.Data.DataSet();

            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            // END_DATE is numbered before START_DATE, so the query takes the end bound first.
            ht.Add("3@END_DATE", String.Format("{0:yyyyMMdd}2359", end));
            ht.Add("4@START_DATE", String.Format("{0:yyyyMMdd}0000", start));

            // The select result is not checked; rows are read from the first table of ds.
            _iDataBase.select("GET_SHIFT", ht, ref ds);
            ArrayList ar = new ArrayList();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ShiftInfo info = new ShiftInfo();
                info.shift_id = (int)dr["SHIFT_ID"];
                // TARGET_TYPE unboxes as a short and is narrowed to byte before it becomes the
                // enum, while ROUND_KBN and KINMU_KBN unbox as int. The other readers below repeat
                // this mapping, so a column change needs the same edit in each of them.
                info.target_type = (DakokuCom.PROFILE_TYPE)(byte)(short)dr["TARGET_TYPE"];
                info.target_id = (int)dr["TARGET_ID"];
                info.kaishi_datetime = (string)dr["KAISHI_DATETIME"];
                info.syuryo_datetime = (string)dr["SYURYO_DATETIME"];
				info.round_kbn = (DakokuCom.KYUKEI_ROUND_KBN)(int)dr["ROUND_KBN"];
				info.kinmu_kbn = (DakokuCom.KINMU_KBN)(int)dr["KINMU_KBN"];

                ar.Add(info);
            }
            // ToArray with the element type gives a typed array, which is empty when no rows came
            // back.
            return (ShiftInfo[])ar.ToArray(typeof(ShiftInfo));
        }
        /// <summary>
        /// シフト情報を登録する
        /// </summary>
        /// <param name="si"></param>
        /// <returns>シフト登録ID</returns>
        public int AddShift(ShiftInfo si)
        {
            // Returns the new shift id read by GET_IDENTITY right after the insert, or 0 when
            // either the insert or that read returns zero or less, so 0 means no id was obtained.
            Hashtable ht = new Hashtable();
            System.Data.DataSet ds = new System.Data.DataSet();
            ht.Clear();
            ht.Add("1@TARGET_TYPE", (int)(byte)si.target_type);
            ht.Add("2@TARGET_ID", si.target_id);
            ht.Add("3@KAISHI_DATETIME", si.kaishi_datetime);
            ht.Add("4@SYURYO_DATETIME", si.syuryo_datetime);
            // kinmu_kbn and round_kbn are added as enum values, while target_type is converted to
            // int.
            ht.Add("5@KINMU_KBN", si.kinmu_kbn);
            ht.Add("6@ROUND_KBN", si.round_kbn);
            if (_iDataBase.insert("ADD_SHIFT", ht) > 0)
            {
                // The same parameter table is passed to the identity query, and the first cell of
                // its GET_IDENTITY table must unbox as int.
                if (_iDataBase.select("GET_IDENTITY", ht, ref ds) > 0)
                {
                    return (int)ds.Tables["GET_IDENTITY"].Rows[0][0];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// シフト情報を更新する
        /// </summary>
        /// <param name="si"></param>
        /// <returns></returns>
        public bool UpdShift(ShiftInfo si)
        {
            // Returns true only when update reports more than zero; the shift is picked by
            // shift_id, and its times and categories are overwritten.
            Hashtable ht = new Hashtable();
            ht.Clear();
            ht.Add("1@KAISHI_DATETIME", si.kaishi_datetime);
            ht.Add("2@SYURYO_DATETIME", si.syuryo_datetime);
            ht.Add("3@KINMU_KBN", si.kinmu_kbn);
		    ht.Add("4@ROUND_KBN", si.round_kbn);
            ht.Add("4@SHIFT_ID", si.shift_id);
            if (_iDataBase.update("UPDATE_SHIFT", ht) <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 指定日にかぶっているシフト情報を取得する
        /// </summary>
        /// <param name="target_type">プロフィールタイプ</param>
        /// <param name="target_id">プロフィールID</param>
        /// <param name="tm"></param>
        /// <returns></returns>
        public ShiftInfo[] GetDuplicateShift(DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime tm)
        {
            // tm is sent to the minute, and every returned row is mapped, so the array may hold
            // several shifts or none.
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@TARGET_DT", String.Format("{0:yyyyMMddHHmm}", tm));

            System.Data.DataSet ds = new System.Data.DataSet();
            _iDataBase.select("GET_SHIFT_BY_DATETIME", ht, ref ds);
            ArrayList ar = new ArrayList();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ShiftInfo si = new ShiftInfo();
                si.shift_id = (int)dr["SHIFT_ID"];
                si.target_type = (DakokuCom.PROFILE_TYPE)(byte)(short)dr["TARGET_TYPE"];
                si.target_id = (int)dr["TARGET_ID"];
                si.kaishi_datetime = (string)dr["KAISHI_DATETIME"];
                si.syuryo_datetime = (string)dr["SYURYO_DATETIME"];
				si.round_kbn = (DakokuCom.KYUKEI_ROUND_KBN )dr["ROUND_KBN"];
                si.kinmu_kbn = (DakokuCom.KINMU_KBN)(int)dr["KINMU_KBN"];

                ar.Add(si);
            }
            return (ShiftInfo[])ar.ToArray(typeof(ShiftInfo));
        }
        /// <summary>
        /// 指定スパンと重複しているシフト情報を取得する
        /// </summary>
        /// <param name="si"></param>
        /// <returns></returns>
        public ShiftInfo[] GetDuplicateShift(ShiftInfo si)
        {
            // The work category and both ends are sent twice under separate numbered keys so the
            // query can compare the span in two places. The strings go as stored in si, with no
            // reformatting.
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)si.target_type);
            ht.Add("2@TARGET_ID", si.target_id);
            ht.Add("3@KINMU_KBN1", si.kinmu_kbn);
            ht.Add("4@END_DATE1", si.syuryo_datetime);
            ht.Add("5@START_DATE1", si.kaishi_datetime);
            ht.Add("6@KINMU_KBN2", si.kinmu_kbn);
            ht.Add("7@END_DATE2", si.syuryo_datetime);
            ht.Add("8@START_DATE2", si.kaishi_datetime);

            System.Data.DataSet ds = new System.Data.DataSet();
            _iDataBase.select("GET_SHIFT_BY_DUPLICATE", ht, ref ds);
            ArrayList ar = new ArrayList();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ShiftInfo info = new ShiftInfo();
                info.shift_id = (int)dr["SHIFT_ID"];
                info.target_type = (DakokuCom.PROFILE_TYPE)(byte)(short)dr["TARGET_TYPE"];
                info.target_id = (int)dr["TARGET_ID"];
                info.kaishi_datetime = (string)dr["KAISHI_DATETIME"];
                info.syuryo_datetime = (string)dr["SYURYO_DATETIME"];
                info.round_kbn = (DakokuCom.KYUKEI_ROUND_KBN)dr["ROUND_KBN"];
                info.kinmu_kbn = (DakokuCom.KINMU_KBN)(int)dr["KINMU_KBN"];

                ar.Add(info);
            }
            return (ShiftInfo[])ar.ToArray(typeof(ShiftInfo));
        }

        /// <summary>
        /// 指定日にかぶっているシフト情報を取得する
        /// </summary>
        /// <param name="target_type"></param>
        /// <param name="target_id"></param>
        /// <param name="tm"></param>
        /// <returns></returns>
        public ShiftInfo[] GetLowerShift(DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime tm)
        {
            // Sends the same parameters as the moment-based GetDuplicateShift, but to
            // GET_SHIFT_LOWER.
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@TARGET_DT", String.Format("{0:yyyyMMddHHmm}", tm));

            System.Data.DataSet ds = new System.Data.DataSet();
            _iDataBase.select("GET_SHIFT_LOWER", ht, ref ds);
            ArrayList ar = new ArrayList();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ShiftInfo si = new ShiftInfo();
                si.shift_id = (int)dr["SHIFT_ID"];
                si.target_type = (DakokuCom.PROFILE_TYPE)(byte)(short)dr["TARGET_TYPE"];
                si.target_id = (int)dr["TARGET_ID"];
                si.kaishi_datetime = (string)dr["KAISHI_DATETIME"];
                si.syuryo_datetime = (string)dr["SYURYO_DATETIME"];
				si.round_kbn = (DakokuCom.KYUKEI_ROUND_KBN)(int)dr["ROUND_KBN"];
                si.kinmu_kbn = (DakokuCom.KINMU_KBN)(int)dr["KINMU_KBN"];

                ar.Add(si);
                // Stops after the first row, so the array holds at most one shift, the first in
                // the query's order.
                break;
            }
            return (ShiftInfo[])ar.ToArray(typeof(ShiftInfo));
        }
        /// <summary>
        /// Mirrors GetLowerShift using GET_SHIFT_UPPER: tm is sent to the minute, and at most one
        /// shift comes back.
        /// </summary>
        public ShiftInfo[] GetUpperShift(DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime tm)
        {
            Hashtable ht = new Hashtable();
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            ht.Add("3@TARGET_DT", String.Format("{0:yyyyMMddHHmm}", tm));

            System.Data.DataSet ds = new System.Data.DataSet();
            _iDataBase.select("GET_SHIFT_UPPER", ht, ref ds);
            ArrayList ar = new ArrayList();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ShiftInfo si = new ShiftInfo();
                si.shift_id = (int)dr["SHIFT_ID"];
                si.target_type = (DakokuCom.PROFILE_TYPE)(byte)(short)dr["TARGET_TYPE"];
                si.target_id = (int)dr["TARGET_ID"];
                si.kaishi_datetime = (string)dr["KAISHI_DATETIME"];
                si.syuryo_datetime = (string)dr["SYURYO_DATETIME"];
				si.round_kbn = (DakokuCom.KYUKEI_ROUND_KBN)(int)dr["ROUND_KBN"];
                si.kinmu_kbn = (DakokuCom.KINMU_KBN)(int)dr["KINMU_KBN"];

                ar.Add(si);
                // Only the first row is kept, as in GetLowerShift.
                break;
            }
            return (ShiftInfo[])ar.ToArray(typeof(ShiftInfo));
        }

        /// <summary>
        /// シフト情報を削除する
        /// </summary>
        /// <param name="si"></param>
        /// <returns></returns>
        public int DeleteShift(ShiftInfo si)
        {
            Hashtable ht = new Hashtable();
            ht.Clear();
            // Deletes by shift_id alone; the other fields of si are ignored.
            ht.Add("1@SHIFT_ID", si.shift_id);
            return _iDataBase.delete("DEL_SHIFT", ht);
        }
        /// <summary>
        /// 指定の個人、組織IDのシフトを全て削除する
        /// </summary>
        /// <param name="target_type"></param>
        /// <param name="target_id"></param>
        /// <returns></returns>
        public int DeleteAll(DakokuCom.PROFILE_TYPE target_type, int target_id)
        {
            Hashtable ht = new Hashtable();
            ht.Clear();
            // Removes the shifts of one profile and returns delete's result.
            ht.Add("1@TARGET_TYPE", (int)(byte)target_type);
            ht.Add("2@TARGET_ID", target_id);
            return _iDataBase.delete("DEL_SHIFT_ALL", ht);
        }
        /// <summary>
        /// 指定した期間にかかっているシフト情報を削除する
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public int DeleteSpan(DateTime start, DateTime end)
        {
            Hashtable ht = new Hashtable();
            ht.Clear();
            // No profile is passed, so the parameters do not limit the delete to one profile. The
            // span is whole days, starting at 0000 and ending at 2359. Here START_DATE is numbered
            // before END_DATE, the reverse of GetShift.
            ht.Add("1@START_DATE", String.Format("{0:yyyyMMdd}0000", start));
            ht.Add("2@END_DATE", String.Format("{0:yyyyMMdd}2359", end));
            return _iDataBase.delete("DEL_SHIFT_SPAN", ht);
        }
    }

}
