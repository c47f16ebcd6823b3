/*
 * Wraps one database helper for the calendar tables. Each method packs its arguments into a
 * Hashtable keyed "n@COLUMN" and runs a named insert, update, delete or select through _cDataBase.
 * Subclasses map their own info types onto CalendarBaseInfo and call the protected methods. Those
 * methods all work on the same calendar rows, keyed by year, month, day, week count, weekday, date
 * type and an optional kokyu_base_id. BeginTransaction, Commit and Rollback act on that same
 * helper instance.
 */
using System;
using System.Collections;
using System.Data;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Data
{
    internal class CCalendarBase
    {
        /// <summary>
        /// Created in the constructor; subclasses also call it directly for queries that have no
        /// wrapper here.
        /// </summary>
        public jp.dip.pellara.Data.CDataBase _cDataBase;

        public CCalendarBase()
        {
            _cDataBase = jp.dip.pellara.Data.CDataBase.CreateInstance();
        }

        public void BeginTransaction()
        {
            _cDataBase.BeginTransaction();
        }

        public void Commit()
        {
            _cDataBase.commit();
        }

        public void Rollback()
        {
            _cDataBase.rollback();
        }

        /// <summary>
        /// Inserts one calendar row and returns the helper's insert result. A kokyu_base_id of zero
        /// or below is stored as DBNull, so rows without a base carry a null there; national
        /// holidays always pass 0 and get this null.
        /// </summary>
        protected int AddCalendar(CalendarBaseInfo info)
        {
            DataSet ds = new DataSet();
            Hashtable values = new Hashtable();
            values.Add("1@CALENDAR_YEAR", info.calendar_year);
            values.Add("2@CALENDAR_MONTH", info.calendar_month);
            values.Add("3@CALENDAR_DAY", info.calendar_day);
            values.Add("4@WEEK_COUNT", info.week_count);
            values.Add("5@WEEK", info.week);
            values.Add("6@DATE_TYPE", info.date_type);
            values.Add("7@DATE_NAME", info.date_name);
            if (info.kokyu_base_id > 0)
            {
                values.Add("8@KOKYU_BASE_ID", info.kokyu_base_id);
            }
            else
            {
                values.Add("8@KOKYU_BASE_ID", DBNull.Value);
            }
            return _cDataBase.insert("ADD_CALENDAR", values);
        }

        /// <summary>
        /// Updates the row picked by calendar_id. kokyu_base_id is not among the values sent, so
        /// only the date fields, type and name reach the query.
        /// </summary>
        protected int UpdCalendar(CalendarBaseInfo info)
        {
            Hashtable values = new Hashtable();
            values.Add("1@CALENDAR_YEAR", info.calendar_year);
            values.Add("2@CALENDAR_MONTH", info.calendar_month);
            values.Add("3@CALENDAR_DAY", info.calendar_day);
            values.Add("4@WEEK_COUNT", info.week_count);
            values.Add("5@WEEK", info.week);
            values.Add("6@DATE_TYPE", info.date_type);
            values.Add("7@DATE_NAME", info.date_name);
            values.Add("8@CALENDAR_ID", info.calendar_id);
            return _cDataBase.update("UPDATE_CALENDAR", values);
        }

        protected int DelCalendar(int calendar_id)
        {
            Hashtable values = new Hashtable();
            values.Add("1@CALENDAR_ID", calendar_id);
            return _cDataBase.delete("DEL_CAKENDAR_BY_ID", values);
        }

        /// <summary>
        /// Deletes by kokyu_base_id rather than by a single calendar_id.
        /// </summary>
        protected int DelCalendarKokyu(int base_id)
        {
            Hashtable values = new Hashtable();
            values.Add("1@KOKYU_BASE_ID", base_id);
            return _cDataBase.delete("DEL_CALENDAR_KOKYU", values);
        }

        /// <summary>
        /// Reports whether a row other than this entry already matches the date fields, date type
        /// and base id, and gives false when no rows come back. Unlike AddCalendar, a zero
        /// kokyu_base_id is sent here as 0, not DBNull.
        /// </summary>
        protected bool ChkOverlapDay(CalendarBaseInfo info)
        {
            DataSet ds = new DataSet();
            Hashtable values = new Hashtable();
            values.Add("1@CALENDAR_YEAR", info.calendar_year);
            values.Add("2@CALENDAR_MONTH", info.calendar_month);
            values.Add("3@CALENDAR_DAY", info.calendar_day);
            values.Add("4@WEEK_COUNT", info.week_count);
            values.Add("5@WEEK", info.week);
            values.Add("6@DATE_TYPE", info.date_type);
            values.Add("7@KOKYU_BASE_ID", info.kokyu_base_id);

            _cDataBase.select("GET_CALENDAR_DETAIL", values, ref ds);
            bool overlapflag = false;
            foreach (DataRow dr in ds.Tables["GET_CALENDAR_DETAIL"].Rows)
            {
                // With calendar_id 5, rows {5} give false because the only hit is the entry
                // itself, as when editing it. Rows {5, 7} give true. With id 0, any row at all
                // gives true.
                if (info.calendar_id != 0)
                {//IDがゼロ以外の場合は、ＩＤの違いを見る。
                    if (info.calendar_id != (int)(dr["CALENDAR_ID"]))
                    {
                        overlapflag = true;
                    }
                }
                else
                {//IDがゼロの場合は、常に重複有りと判断
                    overlapflag = true;
                }
            }

            return overlapflag;
        }

        /// <summary>
        /// Returns the CALENDAR_ID of the first row found, or 0 when the select reports none, so 0
        /// also means "not found".
        /// </summary>
        protected int GetCalendarID(CalendarBaseInfo info)
        {
            int calendar_id = 0;
            DataSet ds = new DataSet();
            Hashtable values = new Hashtable();
            values.Add("1@CALENDAR_YEAR", info.calendar_year);
            values.Add("2@CALENDAR_MONTH", info.calendar_month);
            values.Add("3@CALENDAR_DAY", info.calendar_day);
            values.Add("4@WEEK_COUNT", info.week_count);
            values.Add("5@WEEK", info.week);
            values.Add("6@DATE_TYPE", info.date_type);
            values.Add("7@KOKYU_BASE_ID", info.kokyu_base_id);

            if (_cDataBase.select("GET_CALENDAR_ID", values, ref ds) > 0)
            {
                calendar_id = (int)(ds.Tables["GET_CALENDAR_ID"].Rows[0]["CALENDAR_ID"]);
            }
            return calendar_id;
        }

        /// <summary>
        /// The search leaves out date type, so it finds an entry whatever its type. If several rows
        /// come back, the last one read sets info.date_type. Returns the select's result, so
        /// callers can tell whether anything matched.
        /// </summary>
        protected int GetDateTypeCalendar(ref CalendarBaseInfo info)
        {
            DataSet ds = new DataSet();
            Hashtable values = new Hashtable();
            values.Add("1@CALENDAR_YEAR", info.calendar_year);
            values.Add("2@CALENDAR_MONTH", info.calendar_month);
            values.Add("3@CALENDAR_DAY", info.calendar_day);
            values.Add("4@WEEK_COUNT", info.week_count);
            values.Add("5@WEEK", info.week);
            values.Add("6@KOKYU_BASE_ID", info.kokyu_base_id);

            int rs = _cDataBase.select("GET_CALENDAR_DETAIL3", values, ref ds);
            if (rs > 0)
            {
                foreach (DataRow dr in ds.Tables["GET_CALENDAR_DETAIL3"].Rows)
                {
                    info.date_type = (int)(dr["DATE_TYPE"]);
                }
            }
            return rs;
        }

        /// <summary>
        /// Reads the first result table into HizukeInfo values in row order; a DBNull in either
        /// column makes its cast throw. The dates go in as DateTime, not as the yyyyMMdd text the
        /// CWeekHoliday span queries use.
        /// </summary>
        public HizukeInfo[] GetHizukeInfo(DateTime start, DateTime end)
        {
            Hashtable values = new Hashtable();
            values.Add("1@START_DATE", start);
            values.Add("2@END_DATE", end);

            DataSet ds = new DataSet();
            _cDataBase.select("GET_HIZUKE", values, ref ds);

            ArrayList list = new ArrayList();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // A struct local may start unassigned because both of its fields are set before it
                // is added.
                HizukeInfo info;

                info.hizuke_date2 = (string)(dr["HIZUKE_DATE2"]);
                info.hizuke_value = (int)(dr["HIZUKE_VALUE"]);

                list.Add(info);
            }
            return (CCalendarBase.HizukeInfo[])list.ToArray(typeof(HizukeInfo));
        }

        /// <summary>
        /// Replaces one base's rows with a delete followed by an insert that use the same value.
        /// Only a negative result counts as failure, so deleting zero rows still goes on to the
        /// insert. Nothing is rolled back here when the insert fails.
        /// </summary>
        public bool CopyMainToWork(int kokyu_base_id)
        {
            Hashtable values = new Hashtable();
            values.Add("1@KOKYU_BASE_ID", kokyu_base_id);
            if (_cDataBase.delete("DEL_CALENDAR_WORK", values) < 0)
            {
                return false;
            }
            if (_cDataBase.insert("ADD_CALENDAR_WORK", values) < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same two steps in the other direction: DelCalendarKokyu clears the base's rows, then the
        /// named insert refills them, with the same negative-only failure test.
        /// </summary>
        public bool CopyWorkToMain(int kokyu_base_id)
        {
            Hashtable values = new Hashtable();
            values.Add("1@KOKYU_BASE_ID", kokyu_base_id);
            if (DelCalendarKokyu(kokyu_base_id) < 0)
            {
                return false;
            }
            if (_cDataBase.insert("ADD_CALENDAR_MAIN", values) < 0)
            {
                return false;
            }

            return true;
        }

        public struct HizukeInfo
        {
            public string hizuke_date2;
            public int hizuke_value;
        }
    }
}
