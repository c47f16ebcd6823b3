/*
 * Three value-type records hold calendar-day fields for a base calendar, national holidays and
 * weekly holidays. Each has a clear() that sets every numeric field to zero and the name to an
 * empty string, so one instance can be reset and reused.
 */
using System;

namespace jp.dip.pellara.Dakoku.Data
{
    public struct CalendarBaseInfo
    {
        public Int32 calendar_id;
        public Int32 calendar_year;
        public Int32 calendar_month;
        public Int32 calendar_day;
        public Int32 week_count;
        public Int32 week;
        public Int32 date_type;
        /// <summary>
        /// A default-constructed instance leaves date_name null; only clear() makes it an empty
        /// string.
        /// </summary>
        public string date_name;
        public Int32 kokyu_base_id;

        /// <summary>
        /// Being a struct, this resets only the variable it is called on, so calling it on a copy
        /// (for example one returned by a property or indexer) leaves the stored value unchanged.
        /// </summary>
        public void clear()
        {
            this.calendar_id = 0;
            this.calendar_year = 0;
            this.calendar_month = 0;
            this.calendar_day = 0;
            this.week_count = 0;
            this.week = 0;
            this.date_type = 0;
            this.date_name = "";
            this.kokyu_base_id = 0;
        }
    }
    public struct NationalHolidayInfo
    {
        public Int32 calendar_id;
        public Int32 calendar_year;
        public Int32 calendar_month;
        public Int32 calendar_day;
        public Int32 week_count;
        public Int32 week;
        /// <summary>
        /// Also null until clear() runs, like the other records' names.
        /// </summary>
        public String date_name;

        public void clear()
        {
            this.calendar_id = 0;
            this.calendar_year = 0;
            this.calendar_month = 0;
            this.calendar_day = 0;
            this.week_count = 0;
            this.week = 0;
            this.date_name = "";
        }
    }
    public struct WeekHolidayInfo
    {
        public Int32 calendar_id;
        public Int32 calendar_year;
        public Int32 calendar_month;
        public Int32 calendar_day;
        public Int32 week;
        public Int32 week_count;
        public Int32 date_type;
        public string date_name;
        public Int32 kokyu_base_id;
        /// <summary>
        /// Same reset as the other records, field by field, with week before week_count in
        /// declaration order.
        /// </summary>
        public void clear()
        {
            this.calendar_id = 0;
            this.calendar_year = 0;
            this.calendar_month = 0;
            this.calendar_day = 0;
            this.week = 0;
            this.week_count = 0;
            this.date_type = 0;
            this.date_name = "";
            this.kokyu_base_id = 0;
        }
    }

}
