/*
 * Records, corrects and reads time stamps per user, each keyed by user, a yyyyMMdd date string and
 * an HHmmss time string, and keeps a separate per-user summary row in step with them. Every
 * operation builds a Hashtable of parameters under keys of the form number@NAME, then runs a named
 * query through _iDataBase's select, insert, update or delete and reads back the returned count or
 * the filled DataSet. The SetDakoku overloads check for a live duplicate, erase a flagged twin and
 * only then insert. GetSummaryDakokuList pairs stored stamps into start/end spans, and
 * GetKyukeiTime picks a day type before asking CSchedule for break rows.
 */
namespace jp.dip.pellara.Dakoku.Data
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Runtime.InteropServices;
    using jp.dip.pellara.Dakoku.Com;

    internal class CDakokuInfo : CDakokuData
    {
        public CDakokuInfo()
        {
        }

        /// <summary>
        /// Returns false only when a span was found and its latest date lies after now; the parsed
        /// maxdate is midnight of that day, so a latest date of today still passes once the day has
        /// begun. No rows or a null column also give true.
        /// </summary>
        public bool ChkRegistDate()
        {
            DateTime minDate = DateTime.MinValue;
            DateTime MAXDATE = DateTime.MaxValue;
            // The two locals start at DateTime.MinValue and DateTime.MaxValue, but
            // short-circuiting means MAXDATE is compared only after getDakokuTimeSpan has
            // succeeded and overwritten it.
            if ((this.getDakokuTimeSpan(ref minDate, ref MAXDATE) && (MAXDATE > DateTime.Now)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when GET_DAKOKU_TIME returns a positive count for this user and this exact second
        /// with the given flag. The DataSet is filled but never read.
        /// </summary>
        public bool ChkDakokuTime(int user_id, DateTime dakokuTime, bool del_fg)
        {
            Hashtable table = new Hashtable();
            table.Add("1@USER_ID", user_id);
            table.Add("2@DAKOKU_DATE", string.Format("{0:yyyyMMdd}", dakokuTime));
            table.Add("3@DAKOKU_TIME", string.Format("{0:HHmmss}", dakokuTime));
            table.Add("4@DEL_FG", del_fg);
            DataSet set = new DataSet();
            if (this._iDataBase.select("GET_DAKOKU_TIME", table, ref set) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the stamp as separate date and time strings, so the stored precision is one
        /// second. Returns the insert's count, which callers treat as success only when positive.
        /// </summary>
        private int AddDakoku(int user_id, DateTime dakokuTime, int div_work, bool send_data, bool del_fg, bool upd_fg)
        {
            Hashtable table = new Hashtable();
            table.Clear();
            table.Add("1@USER_ID", user_id);
            table.Add("2@DAKOKU_DATE", string.Format("{0:yyyyMMdd}", dakokuTime));
            table.Add("3@DAKOKU_TIME", string.Format("{0:HHmmss}", dakokuTime));
            table.Add("4@DIV_WORK", div_work);
            table.Add("5@SEND_DATA", send_data);
            table.Add("6@DEL_FG", del_fg);
            table.Add("7@UPDL_FG", upd_fg);
            return this._iDataBase.insert("ADD_DAKOKU", table);
        }

        /// <summary>
        /// False means either a live stamp already exists at that second or the insert reported no
        /// rows. A matching row with the deleted flag set is erased first, and only then is the new
        /// row inserted.
        /// </summary>
        public bool SetDakoku(int user_id, int divWork, DateTime dakokuTime)
        {
            if (this.ChkDakokuTime(user_id, dakokuTime, false))
            {
                return false;
            }
            if (this.ChkDakokuTime(user_id, dakokuTime, true))
            {
                this.EraseDakoku(user_id, dakokuTime);
            }
            if (this.AddDakoku(user_id, dakokuTime, divWork, false, false, false) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same sequence as SetDakoku, except that the inserted row carries the update flag set to
        /// true.
        /// </summary>
        public bool SetDakokuWithUpdFg(int user_id, int divWork, DateTime dakokuTime)
        {
            if (this.ChkDakokuTime(user_id, dakokuTime, false))
            {
                return false;
            }
            if (this.ChkDakokuTime(user_id, dakokuTime, true))
            {
                this.EraseDakoku(user_id, dakokuTime);
            }
            if (this.AddDakoku(user_id, dakokuTime, divWork, false, false, true) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the work division itself by alternating from the user's last stamp: last 1 gives
        /// 2, last 2 gives 1, no stamp gives 1. A last value of 3 leaves div_work at 0, and that
        /// row is inserted with 0 and 0 is returned. A live duplicate also returns 0, and a failed
        /// insert returns -1.
        /// </summary>
        public int SetDakoku(int user_id, DateTime dakokuTime)
        {
            if (this.ChkDakokuTime(user_id, dakokuTime, false))
            {
                return 0;
            }
            if (this.ChkDakokuTime(user_id, dakokuTime, true))
            {
                this.EraseDakoku(user_id, dakokuTime);
            }
            Hashtable table = new Hashtable();
            table.Add("1@USER_ID", user_id);
            DataSet set = new DataSet("GET_LAST_DAKOKU");
            int num = this._iDataBase.select("GET_LAST_DAKOKU", table, ref set);
            int div_work = 0;
            if (num > 0)
            {
                // Only the first row of the result is read. int.Parse throws if DIV_WORK is null
                // or not numeric.
                DataTable table2 = set.Tables["GET_LAST_DAKOKU"];
                table2.Rows[0]["MAX_DAKOKU_DATE"].ToString();
                if (int.Parse(table2.Rows[0]["DIV_WORK"].ToString()) == 1)
                {
                    div_work = 2;
                }
                else if (int.Parse(table2.Rows[0]["DIV_WORK"].ToString()) == 2)
                {
                    div_work = 1;
                }
            }
            else
            {
                div_work = 1;
            }
            if (this.AddDakoku(user_id, dakokuTime, div_work, false, false, false) <= 0)
            {
                div_work = -1;
            }
            return div_work;
        }

        /// <summary>
        /// Divisions 1 and 3 run the same code, and MEISYO_ID is always given the divWork value.
        /// Any other divWork runs no update and returns true.
        /// </summary>
        public bool SetKintaiList(int user_id, int divWork, DateTime dakokuTime, bool blFirst)
        {
            Hashtable table = new Hashtable();
            table.Clear();
            if (divWork == 1)
            {
                // The first stamp sets both SYUKIN_TIME and SYUKIN_MAX_TIME; later ones move only
                // SYUKIN_MAX_TIME. A stamp at 08:30:05 gives DISP_SYUKIN "08:30:05" and time
                // strings ending in "083005".
                if (blFirst)
                {
                    table.Add("1@DISP_SYUKIN", string.Format("{0:HH:mm:ss}", dakokuTime));
                    table.Add("2@DISP_TAIKIN", DBNull.Value);
                    table.Add("3@DIV_WORK", divWork);
                    table.Add("4@MEISYO_ID", divWork);
                    table.Add("5@SYUKIN_TIME", string.Format("{0:yyyyMMddHHmmss}", dakokuTime));
                    table.Add("6@SYUKIN_MAX_TIME", string.Format("{0:yyyyMMddHHmmss}", dakokuTime));
                    table.Add("7@USER_ID", user_id);
                    if (this._iDataBase.update("UPDATE_KINTAI_SYUKIN_FIRST", table) <= 0)
                    {
                        return false;
                    }
                }
                else
                {
                    table.Add("1@DISP_TAIKIN", DBNull.Value);
                    table.Add("2@DIV_WORK", divWork);
                    table.Add("3@MEISYO_ID", divWork);
                    table.Add("4@SYUKIN_MAX_TIME", string.Format("{0:yyyyMMddHHmmss}", dakokuTime));
                    table.Add("5@USER_ID", user_id);
                    if (this._iDataBase.update("UPDATE_KINTAI_SYUKIN_SECOND", table) <= 0)
                    {
                        return false;
                    }
                }
            }
            else if (divWork == 2)
            {
                // The leave stamp fills DISP_TAIKIN and TAIKIN_TIME and leaves the arrival columns
                // untouched.
                table.Add("1@DISP_TAIKIN", string.Format("{0:HH:mm:ss}", dakokuTime));
                table.Add("2@DIV_WORK", divWork);
                table.Add("3@MEISYO_ID", divWork);
                table.Add("4@TAIKIN_TIME", string.Format("{0:yyyyMMddHHmmss}", dakokuTime));
                table.Add("5@USER_ID", user_id);
                if (this._iDataBase.update("UPDATE_KINTAI_TAIKIN", table) <= 0)
                {
                    return false;
                }
            }
            else if (divWork == 3)
            {
                // Division 3 repeats the division 1 first/second handling with its own value.
                if (blFirst)
                {
                    table.Add("1@DISP_SYUKIN", string.Format("{0:HH:mm:ss}", dakokuTime));
                    table.Add("2@DISP_TAIKIN", DBNull.Value);
                    table.Add("3@DIV_WORK", divWork);
                    table.Add("4@MEISYO_ID", divWork);
                    table.Add("5@SYUKIN_TIME", string.Format("{0:yyyyMMddHHmmss}", dakokuTime));
                    table.Add("6@SYUKIN_MAX_TIME", string.Format("{0:yyyyMMddHHmmss}", dakokuTime));
                    table.Add("7@USER_ID", user_id);
                    if (this._iDataBase.update("UPDATE_KINTAI_SYUKIN_FIRST", table) <= 0)
                    {
                        return false;
                    }
                }
                else
                {
                    table.Add("1@DISP_TAIKIN", DBNull.Value);
                    table.Add("2@DIV_WORK", divWork);
                    table.Add("3@MEISYO_ID", divWork);
                    table.Add("4@SYUKIN_MAX_TIME", string.Format("{0:yyyyMMddHHmmss}", dakokuTime));
                    table.Add("5@USER_ID", user_id);
                    if (this._iDataBase.update("UPDATE_KINTAI_SYUKIN_SECOND", table) <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Starting sets DIV_WORK to 3; ending sets it back to 1. True only when the update touches
        /// at least one row.
        /// </summary>
        public bool SetKyukeiDivWork(int user_id, bool blStart)
        {
            Hashtable table = new Hashtable();
            if (blStart)
            {
                table.Add("1@DIV_WORK", 3);
            }
            else
            {
                table.Add("1@DIV_WORK", 1);
            }
            table.Add("2@USER_ID", user_id);
            if (this._iDataBase.update("UPDATE_KINTAI_KYUKEI", table) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the caller's DataSet in place and returns select's result unchanged.
        /// </summary>
        public int GetDakokuList(int user_id, ref DataSet ds)
        {
            Hashtable table = new Hashtable();
            table.Add("1@USER_ID", user_id);
            return this._iDataBase.select("GET_DAKOKU_LIST", table, ref ds);
        }

        /// <summary>
        /// Relies on rows arriving grouped by USER_ID, since a new group starts whenever the id
        /// changes; a user whose rows are split yields separate groups. select's return value is
        /// ignored, so no rows give an empty array. The columns must come back as int and string,
        /// because a DBNull or other type fails the casts.
        /// </summary>
        public DakokuListInfo[] GetSummaryDakokuList(DateTime start, DateTime end)
        {
            Hashtable table = new Hashtable();
            table.Add("1@START_DATE", string.Format("{0:yyyyMMdd}", start));
            table.Add("2@END_DATE", string.Format("{0:yyyyMMdd}", end));
            DataSet set = new DataSet();
            this._iDataBase.select("GET_DAKOKU_LIST_SPAN", table, ref set);
            ArrayList list = new ArrayList();
            int num = -1;
            // The starting entry has user_id 0, and the checks on user_id keep this empty
            // placeholder out of the list.
            DakokuListInfo info = new DakokuListInfo();
            foreach (DataRow row in set.Tables[0].Rows)
            {
                int num2 = (int)row["USER_ID"];
                if (num != num2)
                {
                    if (info.user_id != 0)
                    {
                        list.Add(info);
                    }
                    info = new DakokuListInfo();
                    info.user_id = num2;
                    num = num2;
                }
                int num3 = (int)row["DIV_WORK"];
                string val = (string)row["DAKOKU_DATE"];
                string str2 = (string)row["DAKOKU_TIME"];
                // DIV_WORK 1 opens a span and any other value closes one. For a user with rows
                // 1,2,1,1,2 the result is {s1,e1}, {s2,null}, {s3,e3}. An end with no prior start
                // yields an entry with a null start_datetime.
                if (num3 == 1)
                {
                    if ((info.end_datetime != null) || (info.start_datetime != null))
                    {
                        list.Add(info);
                        info = new DakokuListInfo();
                        info.user_id = num2;
                    }
                    // The value is the stored date and time strings joined together, e.g. 14
                    // digits for rows written by AddDakoku.
                    info.start_datetime = val + str2;
                }
                else
                {
                    if (info.end_datetime != null)
                    {
                        list.Add(info);
                        info = new DakokuListInfo();
                        info.user_id = num2;
                    }
                    info.end_datetime = val + str2;
                }
            }
            // Flushes the last open entry, which no later row could close.
            if (info.user_id != 0)
            {
                list.Add(info);
            }
            return (DakokuListInfo[])list.ToArray(typeof(DakokuListInfo));
        }

        /// <summary>
        /// Sends no parameters, so the span covers every stored stamp. The ref arguments are
        /// changed only when true is returned. ParseExact with a null provider uses the current
        /// culture and throws FormatException if a value is not exactly yyyyMMdd.
        /// </summary>
        public bool getDakokuTimeSpan(ref DateTime minDate, ref DateTime maxDate)
        {
            Hashtable table = new Hashtable();
            DataSet set = new DataSet();
            if (this._iDataBase.select("GET_DAKOKU_SPAN", table, ref set) > 0)
            {
                DataRow row = set.Tables[0].Rows[0];
                if ((row["mindate"] == DBNull.Value) || (row["maxdate"] == DBNull.Value))
                {
                    return false;
                }
                string val = (string)row["mindate"];
                string str2 = (string)row["maxdate"];
                minDate = DateTime.ParseExact(val, "yyyyMMdd", null);
                maxDate = DateTime.ParseExact(str2, "yyyyMMdd", null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes only the date: the new date comes from After and the time from Before. So a
        /// stamp on one day at 09:00:00 moved to another After day keeps 09:00:00.
        /// </summary>
        public int UpdDakokuDate(int user_id, DateTime Before, DateTime After)
        {
            return this.UpdDakokuTime(user_id, Before, Before, After, Before);
        }

        /// <summary>
        /// Changes only the time: the date stays that of Before and the new time comes from After.
        /// </summary>
        public int UpdDakokuTime(int user_id, DateTime Before, DateTime After)
        {
            return this.UpdDakokuTime(user_id, Before, Before, Before, After);
        }

        /// <summary>
        /// Only the date part of the date arguments and the time part of the time arguments are
        /// used. The Before pair selects the row and the After pair gives its new values.
        /// </summary>
        public int UpdDakokuTime(int user_id, DateTime BeforeDate, DateTime BeforeTime, DateTime AfterDate, DateTime AfterTime)
        {
            Hashtable table = new Hashtable();
            table.Add("1@DAKOKU_DATE1", string.Format("{0:yyyyMMdd}", AfterDate));
            table.Add("2@DAKOKU_TIME1", string.Format("{0:HHmmss}", AfterTime));
            table.Add("3@USER_ID", user_id);
            table.Add("4@DAKOKU_DATE2", string.Format("{0:yyyyMMdd}", BeforeDate));
            table.Add("5@DAKOKU_TIME2", string.Format("{0:HHmmss}", BeforeTime));
            return this._iDataBase.update("UPDATE_DAKOKU_TIME", table);
        }

        /// <summary>
        /// Flags the row as updated, not deleted, and rewrites its work division.
        /// </summary>
        public int UpdDakokuWork(int user_id, int divWork, DateTime dakoku_time)
        {
            return this.UpdateDakokuState(user_id, divWork, false, true, dakoku_time);
        }

        /// <summary>
        /// Marks the stamp deleted by flag rather than removing it. ChkDakokuTime with del_fg true
        /// finds these rows, and EraseDakoku removes them.
        /// </summary>
        public int DelDakokuTime(int user_id, int divWork, DateTime dakoku_time)
        {
            return this.UpdateDakokuState(user_id, divWork, true, false, dakoku_time);
        }

        /// <summary>
        /// Identifies the row by user, date and second and sets the division and both flags in one
        /// update.
        /// </summary>
        private int UpdateDakokuState(int user_id, int div_work, bool del_flg, bool upd_flg, DateTime dakoku_time)
        {
            Hashtable table = new Hashtable();
            table.Add("1@DIV_WORK", div_work);
            table.Add("2@DEL_FG", del_flg);
            table.Add("3@UPD_FG", upd_flg);
            table.Add("4@USER_ID", user_id);
            table.Add("5@DAKOKU_DATE", string.Format("{0:yyyyMMdd}", dakoku_time));
            table.Add("6@DAKOKU_TIME", string.Format("{0:HHmmss}", dakoku_time));
            return this._iDataBase.update("UPDATE_DAKOKU", table);
        }

        public int ClearDakokuUpdFg(int user_id)
        {
            Hashtable table = new Hashtable();
            table.Add("1@USER_ID", user_id);
            return this._iDataBase.update("CLEAR_DAKOKU_UPD_FG", table);
        }

        /// <summary>
        /// Passes only the user id to DEL_DAKOKU and returns its count.
        /// </summary>
        public int EraseDakokuAll(int user_id)
        {
            Hashtable table = new Hashtable();
            table.Add("1@USER_ID", user_id);
            return this._iDataBase.delete("DEL_DAKOKU", table);
        }

        /// <summary>
        /// Removes the row outright, whatever its deleted flag; SetDakoku calls this before
        /// re-inserting a flagged stamp.
        /// </summary>
        public int EraseDakoku(int user_id, DateTime dakokuTime)
        {
            Hashtable table = new Hashtable();
            table.Add("1@USER_ID", user_id);
            table.Add("2@DAKOKU_DATE", string.Format("{0:yyyyMMdd}", dakokuTime));
            table.Add("3@DAKOKU_TIME", string.Format("{0:HHmmss}", dakokuTime));
            return this._iDataBase.delete("DEL_DAKOKU_TIME", table);
        }

        /// <summary>
        /// Works out a day type for today and passes it to the break lookups, which fill tb. A
        /// national holiday gives 1. Otherwise the week-holiday check tries personal, then group,
        /// then default profiles, and the first result other than -1 is used; if all give -1 the
        /// type is 0. For example, personal -1 and group 2 give 2.
        /// </summary>
        public void GetKyukeiTime(int group_no, int user_id, ref DataTable tb)
        {
            int num = 0;
            int num2 = 0;
            DateTime today = DateTime.Now.Date;
            CNationalHoliday holiday = new CNationalHoliday();
            if (holiday.IsNationalHoliday(today))
            {
                num = 1;
            }
            else
            {
                CWeekHoliday holiday2 = new CWeekHoliday();
                num2 = holiday2.IsWeekHoliday(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, user_id, today);
                if (num2 == -1)
                {
                    num2 = holiday2.IsWeekHoliday(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP, group_no, today);
                    if (num2 == -1)
                    {
                        num2 = holiday2.IsWeekHoliday(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0, today);
                        if (num2 == -1)
                        {
                            num = 0;
                        }
                        else
                        {
                            num = num2;
                        }
                    }
                    else
                    {
                        num = num2;
                    }
                }
                else
                {
                    num = num2;
                }
            }
            // The lookups fall back in the same order: a result of 0 moves on to the group lookup
            // and then the default one, while -1 stops the chain. The final result is not
            // returned; only tb carries the outcome.
            CSchedule schedule = new CSchedule();
            num2 = schedule.GetPersonalKyukei(user_id, num, ref tb);
            if (num2 != -1)
            {
                if (num2 == 0)
                {
                    num2 = schedule.GetGroupKyukei(group_no, num, ref tb);
                    if (num2 != -1)
                    {
                        if (num2 == 0)
                        {
                            num2 = schedule.GetDefaultKyukei(num, ref tb);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Being a struct, each list.Add stores a boxed copy, so later changes to a local info
        /// never reach the stored entry. A null start or end string means that half of the span was
        /// not seen.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DakokuListInfo
        {
            public int user_id;
            public string start_datetime;
            public string end_datetime;
            public override string ToString()
            {
                return ("{user_id=" + this.user_id + ",start_datetime=" + this.start_datetime + ",end_dateime=" + this.end_datetime + "}");
            }
        }

        /// <summary>
        /// Byte-backed flag values, where 0 means no update and 1 means updating.
        /// </summary>
        public enum UPD_FG : byte
        {
            NOUPDATE = 0,
            UPDATEING = 1
        }
    }
}
