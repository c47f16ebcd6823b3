/*
 * Writes and checks calendar entries with date type 1 and no base id, and lists them through
 * parameterless selects. IsNationalHoliday tests a date against four kinds of entry in turn: exact
 * date, month and day in any year, day in any month, and nth weekday of a month. It returns at the
 * first hit.
 */
using System;
using System.Collections;
using System.Data;

namespace jp.dip.pellara.Dakoku.Data
{
    internal class CNationalHoliday : CCalendarBase
    {
        public int GetNationalHolidayYmdList(ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            return _cDataBase.select("GET_CALENDAR_YMD_LIST", values, ref ds);
        }

        public int GetNationalHolidayMdList(ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            return _cDataBase.select("GET_CALENDAR_MD_LIST", values, ref ds);
        }

        public int GetNationalHolidayDList(ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            return _cDataBase.select("GET_CALENDAR_D_LIST", values, ref ds);
        }

        public int GetNationalHolidayMcwList(ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            return _cDataBase.select("GET_CALENDAR_MCW_LIST", values, ref ds);
        }

        /// <summary>
        /// Runs the every-week query with fixed filter values: -1 in all four date columns and date
        /// type 1.
        /// </summary>
        public int GetWeekHolidayEveryWeek(ref DataSet ds)
        {
            Hashtable values = new Hashtable();
            values.Add("1@CALENDAR_YEAR", -1);
            values.Add("2@CALENDAR_MONTH", -1);
            values.Add("3@CALENDAR_DAY", -1);
            values.Add("4@WEEK_COUNT", -1);
            values.Add("5@DATE_TYPE", 1);
            return _cDataBase.select("GET_HOLIDAY_EVERY_WEEK", values, ref ds);
        }

        /// <summary>
        /// Copies the caller's fields with date type 1 and base id 0, which AddCalendar stores as
        /// DBNull. info.clear() runs after the copy, so it cannot change what is inserted.
        /// </summary>
        public int AddNationalHoliday(NationalHolidayInfo info)
        {
            CalendarBaseInfo calendarinfo = new CalendarBaseInfo();
            calendarinfo.calendar_year = info.calendar_year;
            calendarinfo.calendar_month = info.calendar_month;
            calendarinfo.calendar_day = info.calendar_day;
            calendarinfo.week_count = info.week_count;
            calendarinfo.week = info.week;
            calendarinfo.date_type = 1;
            calendarinfo.date_name = info.date_name;
            calendarinfo.kokyu_base_id = 0;

            info.clear();

            return AddCalendar(calendarinfo);
        }

        /// <summary>
        /// Same mapping as AddNationalHoliday, plus calendar_id to pick the row.
        /// </summary>
        public int UpdNationalHoliday(NationalHolidayInfo info)
        {
            CalendarBaseInfo calendarinfo = new CalendarBaseInfo();
            calendarinfo.calendar_id = info.calendar_id;
            calendarinfo.calendar_year = info.calendar_year;
            calendarinfo.calendar_month = info.calendar_month;
            calendarinfo.calendar_day = info.calendar_day;
            calendarinfo.week_count = info.week_count;
            calendarinfo.week = info.week;
            calendarinfo.date_type = 1;
            calendarinfo.date_name = info.date_name;
            calendarinfo.kokyu_base_id = 0;

            return UpdCalendar(calendarinfo);
        }

        public int DelNationalHoliday(int calendar_id)
        {
            return DelCalendar(calendar_id);
        }

        /// <summary>
        /// Hides the base method for NationalHolidayInfo. Passing the caller's calendar_id keeps an
        /// entry that is being edited from counting as its own duplicate.
        /// </summary>
        public bool ChkOverlapDay(NationalHolidayInfo info)
        {
            CalendarBaseInfo calendarinfo = new CalendarBaseInfo();
            calendarinfo.calendar_id = info.calendar_id;
            calendarinfo.calendar_year = info.calendar_year;
            calendarinfo.calendar_month = info.calendar_month;
            calendarinfo.calendar_day = info.calendar_day;
            calendarinfo.week_count = info.week_count;
            calendarinfo.week = info.week;
            calendarinfo.date_type = 1;
            calendarinfo.date_name = info.date_name;
            calendarinfo.kokyu_base_id = 0;

            return base.ChkOverlapDay(calendarinfo);
        }

        /// <summary>
        /// calendar_id is never set below, so while it stays 0, ChkOverlapDay is true for any
        /// matching row. A zero in a date field marks that part as not specified.
        /// </summary>
        public bool IsNationalHoliday(DateTime dt)
        {
            DataSet ds = new DataSet();
            CalendarBaseInfo calendarinfo = new CalendarBaseInfo();

            //年月日指定あり
            calendarinfo.clear();
            calendarinfo.calendar_year = dt.Year;
            calendarinfo.calendar_month = dt.Month;
            calendarinfo.calendar_day = dt.Day;
            calendarinfo.week_count = 0;
            calendarinfo.week = 0;
            calendarinfo.date_type = 1;

            if (base.ChkOverlapDay(calendarinfo))
            {
                return true;
            }

            //年指定なし
            calendarinfo.clear();
            calendarinfo.calendar_year = 0;
            calendarinfo.calendar_month = dt.Month;
            calendarinfo.calendar_day = dt.Day;
            calendarinfo.week_count = 0;
            calendarinfo.week = 0;
            calendarinfo.date_type = 1;

            if (base.ChkOverlapDay(calendarinfo))
            {
                return true;
            }

            //年月指定なし
            calendarinfo.clear();
            calendarinfo.calendar_year = 0;
            calendarinfo.calendar_month = 0;
            calendarinfo.calendar_day = dt.Day;
            calendarinfo.week_count = 0;
            calendarinfo.week = 0;
            calendarinfo.date_type = 1;

            if (base.ChkOverlapDay(calendarinfo))
            {
                return true;
            }

            //第ｍ曜日
            int count = 0;
            // Counts the days from the 1st up to dt that share its weekday, which gives the
            // occurrence number. For Monday 15 January 2024 the Mondays are the 1st, 8th and 15th,
            // so count is 3. CWeekHoliday gets the same value from (Day - 1) / 7 + 1.
            for (DateTime dw = new DateTime(dt.Year, dt.Month, 1); dw.Month == dt.Month && dw.Day <= dt.Day; dw = dw.AddDays(1))
            {
                if (dw.DayOfWeek == dt.DayOfWeek)
                {
                    count++;
                }
            }

            calendarinfo.clear();
            calendarinfo.calendar_year = 0;
            calendarinfo.calendar_month = dt.Month;
            calendarinfo.calendar_day = 0;
            calendarinfo.week_count = count;
            // (int)DayOfWeek runs from 0 for Sunday to 6 for Saturday, and the week column is
            // matched against that number.
            calendarinfo.week = (int)dt.DayOfWeek;
            calendarinfo.date_type = 1;

            if (base.ChkOverlapDay(calendarinfo))
            {
                return true;
            }

            // Reached only when none of the four lookups found an entry.
            return false;

        }
    }
}
