/*
 * Manages calendar entries tied to a kokyu base, which is a row owned by a target type and id.
 * GetKokyuID resolves the base id, and most other methods take it as input. They pass it either
 * through a WeekHolidayInfo mapped onto CalendarBaseInfo for the base-class queries, or as a value
 * in a named select. IsWeekHoliday combines a weekly rule list with a per-date entry. The span and
 * send methods return raw DataSets.
 */
using System;
using System.Collections;
using System.Data;

namespace jp.dip.pellara.Dakoku.Data
{
	internal class CWeekHoliday : CCalendarBase
    {
        /// <summary>
        /// Returns KOKYU_BASE_ID from the first matching row. It returns 0 when no row matches or
        /// that row has MUKO_FG set, so a missing base and a flagged one look alike to Delete and
        /// IsWeekHoliday.
        /// </summary>
        public int GetKokyuID(Com.DakokuCom.PROFILE_TYPE target_type, int target_id)
        {
            Hashtable values = new Hashtable();
            DataSet rs = new DataSet();
            values.Add("1@TARGET_TYPE", (int)target_type);
            values.Add("2@TARGET_ID", target_id);

            if (_cDataBase.select("GET_KOKYU_BASE_ID", values, ref rs) > 0)
            {
                if ((bool)(rs.Tables["GET_KOKYU_BASE_ID"].Rows[0]["MUKO_FG"]))
                {
                    return 0;
                }
                else
                {
                    return (int)(rs.Tables["GET_KOKYU_BASE_ID"].Rows[0]["KOKYU_BASE_ID"]);
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// date_name is copied, but the base lookup does not send it, so it plays no part in
        /// finding the id.
        /// </summary>
        public int GetCalendarID(WeekHolidayInfo info)
        {
            CalendarBaseInfo calendarinfo = new CalendarBaseInfo();
            calendarinfo.calendar_year = info.calendar_year;
            calendarinfo.calendar_month = info.calendar_month;
            calendarinfo.calendar_day = info.calendar_day;
            calendarinfo.week_count = info.week_count;
            calendarinfo.week = info.week;
            calendarinfo.date_type = info.date_type;
            calendarinfo.date_name = info.date_name;
            calendarinfo.kokyu_base_id = info.kokyu_base_id;
            return base.GetCalendarID(calendarinfo);
        }

        /// <summary>
        /// Inserts a base row, then reads its new id from the first column of GET_IDENTITY, run
        /// right after the insert with the same values. Returns 0 when the insert affects no rows
        /// or the identity select is empty.
        /// </summary>
        public int AddDefaultKokyu(Com.DakokuCom.PROFILE_TYPE target_type, int target_id)
        {
            Hashtable values = new Hashtable();
            values.Add("1@TARGET_TYPE", (int)target_type);
            values.Add("2@TARGET_ID", target_id);

            int rtn = _cDataBase.insert("ADD_KOKYU_BASE", values);
            int base_id = 0;
            if (rtn > 0)
            {
                DataSet rs = new DataSet();
                if (_cDataBase.select("GET_IDENTITY", values, ref rs) > 0)
                {
                    base_id = (int)(rs.Tables["GET_IDENTITY"].Rows[0][0]);
                }
                else
                {
                    return 0;
                }
            }
            return base_id;
        }

        /// <summary>
        /// Only kokyu_base_id is taken from info; every other field is ignored.
        /// </summary>
        public int GetWeekHolidayWList(WeekHolidayInfo info, ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            values.Add("1@KOKYU_BASE_ID", info.kokyu_base_id);

            return _cDataBase.select("GET_CALENDAR_W_LIST", values, ref ds);
        }

        public int GetWeekHolidayYmList(WeekHolidayInfo info, ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            values.Add("1@CALENDAR_YEAR", info.calendar_year);
            values.Add("2@CALENDAR_MONTH", info.calendar_month);
            values.Add("3@DATE_TYPE", info.date_type);
            values.Add("4@KOKYU_BASE_ID", info.kokyu_base_id);

            return _cDataBase.select("GET_CALENDAR_YM_LIST", values, ref ds);
        }

        /// <summary>
        /// Unlike the national holiday version, date type and base id come from the caller. A base
        /// id of 0 or below is still stored as DBNull.
        /// </summary>
        public int AddWeekHoliday(WeekHolidayInfo info)
        {
            CalendarBaseInfo calendarinfo = new CalendarBaseInfo();
            calendarinfo.calendar_year = info.calendar_year;
            calendarinfo.calendar_month = info.calendar_month;
            calendarinfo.calendar_day = info.calendar_day;
            calendarinfo.week_count = info.week_count;
            calendarinfo.week = info.week;
            calendarinfo.date_type = info.date_type;
            calendarinfo.date_name = info.date_name;
            calendarinfo.kokyu_base_id = info.kokyu_base_id;

            return AddCalendar(calendarinfo);
        }

        public int UpdWeekHoliday(WeekHolidayInfo info)
        {
            CalendarBaseInfo calendarinfo = new CalendarBaseInfo();
            calendarinfo.calendar_id = info.calendar_id;
            calendarinfo.calendar_year = info.calendar_year;
            calendarinfo.calendar_month = info.calendar_month;
            calendarinfo.calendar_day = info.calendar_day;
            calendarinfo.week_count = info.week_count;
            calendarinfo.week = info.week;
            calendarinfo.date_type = info.date_type;
            calendarinfo.date_name = info.date_name;
            calendarinfo.kokyu_base_id = info.kokyu_base_id;

            return UpdCalendar(calendarinfo);
        }

        public int DelWeekHoliday(int calendar_id)
        {
            return DelCalendar(calendar_id);
        }

        /// <summary>
        /// Deletes the target's calendar rows first, then its base row, but only if the first
        /// delete is not negative. Returns the base delete's result, or 0 with nothing touched when
        /// GetKokyuID gives 0.
        /// </summary>
        public int Delete(Com.DakokuCom.PROFILE_TYPE target_type, int target_id)
        {
            int rtn = 0;
            int kokyu_id = GetKokyuID(target_type, target_id);
            if (kokyu_id != 0)
            {
                if (DelCalendarKokyu(kokyu_id) >= 0)
                {
                    Hashtable key = new Hashtable();
                    key.Clear();
                    key.Add("1@TARGET_TYPE", (int)target_type);
                    key.Add("2@TARGET_ID", target_id);
                    rtn = _cDataBase.delete("DEL_KOKYU_BASE", key);
                }
            }
            return rtn;
        }

        /// <summary>
        /// Returns 1 for a holiday, 0 for a working day, and -1 when there is no usable base or no
        /// rule applies. The weekly list gives a first answer, and a per-date entry, if one exists,
        /// overrides it.
        /// </summary>
        public int IsWeekHoliday(Com.DakokuCom.PROFILE_TYPE target_type, int target_id, DateTime dt)
        {
            int rtn = -1;
            int kokyu_base_id = GetKokyuID(target_type, target_id);
            if (kokyu_base_id > 0)
            {
                //曜日判断
                WeekHolidayInfo weekinfo = new WeekHolidayInfo();
                DayOfWeek wk = dt.DayOfWeek;
                weekinfo.kokyu_base_id = kokyu_base_id;

                //カレンダーマスター内容取得
                DataSet ds = new DataSet();
                if (GetWeekHolidayWList(weekinfo, ref ds) > 0)
                {
                    foreach (DataRow dr in ds.Tables["GET_CALENDAR_W_LIST"].Rows)
                    {
                        // The first row with date type 1 on this weekday gives 1 and ends the
                        // scan. Any other row sets 0, so a list with no match leaves 0, while an
                        // empty list leaves -1.
                        if ((int)(dr["DATE_TYPE"]) == 1 && (int)(dr["WEEK"]) == (int)wk)
                        {
                            rtn = 1;
                            break;
                        }
                        else
                        {
                            rtn = 0;
                        }
                    }
                }
                //個別のカレンダー判断
                CalendarBaseInfo calendarinfo = new CalendarBaseInfo();
                calendarinfo.clear();
                calendarinfo.kokyu_base_id = kokyu_base_id;
                calendarinfo.calendar_year = dt.Year;
                calendarinfo.calendar_month = dt.Month;
                calendarinfo.calendar_day = dt.Day;
                calendarinfo.week = (int)dt.DayOfWeek;
                // Gives the occurrence number of the weekday. Saturday 15 June 2024 gives (15 - 1)
                // / 7 + 1 = 3, with week 6.
                calendarinfo.week_count = (dt.Day - 1) / 7 + 1;

                // A found entry wins over the weekly result: date type 0 means a working day, and
                // any other type means a holiday.
                if (GetDateTypeCalendar(ref calendarinfo) > 0)
                {
                    if (calendarinfo.date_type == 0)
                    {
                        rtn = 0;
                    }
                    else
                    {
                        rtn = 1;
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Dates go as yyyyMMdd text, so 5 March 2024 becomes "20240305" and the time is dropped.
        /// The group and user variants format the same way, and the user variant adds group_no.
        /// </summary>
        public int GetCalendarBySpanForDefault(DateTime start, DateTime end, ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            values.Add("1@START_DATE", String.Format("{0:yyyyMMdd}", start));
            values.Add("2@END_DATE", String.Format("{0:yyyyMMdd}", end));
            return _cDataBase.select("GET_CALENDAR_BY_SPAN_DEFALUT", values, ref ds);
        }

        public int GetCalendarBySpanForGroup(DateTime start, DateTime end, ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            values.Add("1@START_DATE", String.Format("{0:yyyyMMdd}", start));
            values.Add("2@END_DATE", String.Format("{0:yyyyMMdd}", end));
            return _cDataBase.select("GET_CALENDAR_BY_SPAN_GROUP", values, ref ds);
        }

        public int GetCalendarBySpanForUser(DateTime start, DateTime end, int group_no, ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            values.Add("1@START_DATE", String.Format("{0:yyyyMMdd}", start));
            values.Add("2@END_DATE", String.Format("{0:yyyyMMdd}", end));
            values.Add("3@GROUP_NO", group_no);
            return _cDataBase.select("GET_CALENDAR_BY_SPAN_USER", values, ref ds);
        }

        //==========================
        // 休日カレンダー送信用
        //==========================
        /// <summary>
        /// 休日カレンダー送信用　期間内のデフォルト休日カレンダー
        /// </summary>
        public int GetDefaultCalendar(string MaxDate, string MinDate, ref DataSet dsHoliday)
        {
            Hashtable values = new Hashtable();
            // The parameters arrive as MaxDate then MinDate, while MIN_DATE is the first key, so
            // callers pass the later date first. Both strings are sent unchanged.
            values.Add("1@MIN_DATE", MinDate);
            values.Add("2@MAX_DATE", MaxDate);
            return _cDataBase.select("GET_DEFAULT_HOLIDAY", values, ref dsHoliday);
        }
        /// <summary>
        /// 休日カレンダー送信用　個人の期間内休日カレンダー
        /// </summary>
        public int GetMyCalendar(Com.DakokuCom.PROFILE_TYPE targetType, int targetID, DateTime dtNow, ref DataSet dsHoliday)
        {
            Hashtable values = new Hashtable();
            values.Add("1@TARGET_TYPE", (int)targetType);
            values.Add("2@TARGET_ID", targetID);
            // Only the year and month of dtNow are sent; its day and time are ignored.
            values.Add("3@YEAR", dtNow.Year);
            values.Add("4@MONTH", dtNow.Month);
            return _cDataBase.select("GET_MY_HOLIDAY", values, ref dsHoliday);
        }
    }
}
