/*
 * Maps a date to a week number and year, with weeks running Sunday through Saturday. It also maps
 * a week number back to the moment that week ends.
 */
using System;
using System.Globalization;

namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// 某年的某周。
    /// 
    /// 一周到周六结束。
    /// </summary>
    public class WeekAndYear
    {
        /// <summary>
        /// 周次。第几周。
        /// 按该周周六所在的周计算，规则为首周至少四天、周一为一周的第一天。
        /// 
        /// http://en.m.wikipedia.org/wiki/ISO_week_date
        /// </summary>
        public int Week { get; set; }

        /// <summary>
        /// 年。
        /// 年初仍属于上一年最后一周的日期，年份记为上一年。
        /// </summary>
        public int Year { get; set; }

        public static WeekAndYear GetWeekAndYear(DateTime time)
        {
            // 找到本周的周六。
            while (time.DayOfWeek != DayOfWeek.Saturday)
            {
                // Moves forward 0 to 6 days, keeping the time of day, so each week is judged by
                // its Saturday and a Sunday falls in the following week.
                time = time.AddDays(1);
            }

            int currentWeek = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            int currentYear = time.Year;

            int nextWeek = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(time.AddDays(7), CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            int nextYear = time.AddDays(7).Year;

            // 周序号变小但年份未变，说明本周仍属于上一年的最后一周。
            if (nextWeek < currentWeek && nextYear == currentYear)
            {
                // A Saturday in early January can still get week 52 or 53; the week after it then
                // has a lower number in the same calendar year, so the year is set back by one.
                currentYear--;
            }

            return new WeekAndYear
                {
                    Week = currentWeek,
                    Year = currentYear
                };
        }

        public static DateTime GetWeekEnd(int year, int weekNo)
        {

            DateTime firstDayOfYear = new DateTime(year, 1, 1);

            // Starting a week before January 1 catches a week 1 whose Saturday falls in the
            // previous calendar year. The search then steps one week at a time until both the week
            // and the year match.
            DateTime date = firstDayOfYear.AddDays(-7);
            while (GetWeekAndYear(date).Week != weekNo || GetWeekAndYear(date).Year != year)
            {
                date = date.AddDays(7);
            }

            while (date.DayOfWeek != DayOfWeek.Saturday)
            {
                date = date.AddDays(1);
            }

            // Returns midnight at the start of the following Sunday as an exclusive end, so every
            // moment of the week, Saturday evening included, is earlier than it.
            date = date.Date.AddDays(1); // 到次日的凌晨零点。
            return date;
        }
    }
}
