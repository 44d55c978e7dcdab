/*
 * Date helpers for period boundaries and relative date keywords. GetTimeStartByType and
 * GetTimeEndByType move a given DateTime to the first or last day of its Monday-to-Sunday week,
 * month, quarter or year, keeping its time of day. GetTime maps keywords such as LastMonthEnd onto
 * those two helpers relative to DateTime.Now, and otherwise parses the string with an exact
 * format. AddWeekdays counts forward over Monday-to-Friday days only.
 */
using System;

namespace TMS.Client.Utils
{
    public class DateUtils
    {
        /// <summary>
        /// 给定开始时间，获取根据TimeType之后的时间段中的开始时间
        /// </summary>
        /// <param name="TimeType"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        public static DateTime GetTimeStartByType(String TimeType, DateTime now)
        {
            // Only the date moves; the time of day of now is kept, so callers that want midnight
            // must truncate. Any other TimeType, including null, reaches the default branch and
            // throws.
            switch (TimeType)
            {
                case "Week":
                    // (DayOfWeek + 6) % 7 is the number of days since Monday: Sunday (0) gives 6,
                    // Monday (1) gives 0 and Wednesday (3) gives 2.
                    return now.AddDays(-(((int)now.DayOfWeek + 6) % 7));
                case "Month":
                    // Steps back Day - 1 days, so the 15th moves back 14 days to the 1st.
                    return now.AddDays(-(now.Day) + 1);
                case "Season":
                    // Moves back (Month - 1) % 3 months to the first month of the quarter: May (5)
                    // goes back 1 month to April, and March goes back 2 months to January.
                    // AddMonths clamps the day, so May 31 becomes April 30, and the next line then
                    // moves it to April 1.
                    DateTime firstMonthDayInSeason = now.AddMonths((0) - ((now.Month - 1) % 3));
                    return firstMonthDayInSeason.AddDays(-(firstMonthDayInSeason.Day) + 1);
                case "Year":
                    // Steps back DayOfYear - 1 days to January 1.
                    return now.AddDays(-(now.DayOfYear) + 1);
                default:
                    throw new Exception("Invalid TimeType");
            }
        }

        /// <summary>
        /// 给定时间，获取根据TimeType之后的时间段中的结束时间
        /// </summary>
        /// <param name="timeType"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        public static DateTime GetTimeEndByType(String timeType,DateTime now)
        {
            DateTime firstMonthDayInSeason, firstMonthDayInMonth, firstMonthDayInYear;
            // Uses the same TimeType values and time-of-day rule as GetTimeStartByType; the week
            // ends on Sunday.
            switch (timeType)
            {
                case "Week":
                    // (7 - DayOfWeek) % 7 days forward reaches Sunday: Monday (1) gives 6,
                    // Saturday (6) gives 1 and Sunday (0) gives 0, so a Sunday is its own week
                    // end.
                    return now.AddDays((7 - (int)now.DayOfWeek) % 7);
                case "Month":
                    // Goes one month ahead, back to day 1 of that month, then back one more day,
                    // landing on the last day of now's month. For January 31, AddMonths(1) clamps
                    // to February 28 or 29, steps back to February 1, then back to January 31.
                    firstMonthDayInMonth = now.AddMonths(1);
                    firstMonthDayInMonth = firstMonthDayInMonth.AddDays(-(now.AddMonths(1).Day) + 1);
                    return firstMonthDayInMonth.AddDays(-1);
                case "Season":
                    // Adds 2 - (Month - 1) % 3 months to reach the quarter's last month; for May
                    // that is 2 - 1 = 1 month, giving June. The same last-day steps as Month then
                    // give June 30.
                    firstMonthDayInSeason = now.AddMonths(3 - ((now.Month - 1) % 3) - 1);
                    firstMonthDayInMonth = firstMonthDayInSeason.AddMonths(1);
                    firstMonthDayInMonth = firstMonthDayInMonth.AddDays(-(firstMonthDayInSeason.AddMonths(1).Day) + 1);
                    return firstMonthDayInMonth.AddDays(-1);
                case "Year":
                    // Stepping back DayOfYear days from any date lands on December 31 of the year
                    // before it, so going one year ahead first yields December 31 of now's year.
                    firstMonthDayInYear = now.AddYears(1);
                    return firstMonthDayInYear.AddDays(-(firstMonthDayInYear.DayOfYear));
                default:
                    throw new Exception("Invalid TimeType");
            }
        }


        /// <summary>
        /// 转换格式的时间为一个时间对象
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime? GetTime(String time,string fomart="yyyy-MM-dd")
        {
            // Keywords are matched case-sensitively, and each one reads DateTime.Now, so its
            // result carries the current time of day. Any other text falls through to the
            // exact-format parse below.
            if (time ==null)
            {
                return null;
            }
            else if (time.Equals("Today"))
            {
                return DateTime.Now;
            }
            else if (time.Equals("Yesterday"))
            {
                var now = DateTime.Now;
                return now.AddDays(-1);
            }
            else if (time.Equals("Tomorrow"))
            {
                var now = DateTime.Now;
                return now.AddDays(1);
            }
            else if (time.Equals("LastWeekToday"))
            {
                var now = DateTime.Now;
                return now.AddDays(-7);
            }
            else if (time.Equals("NextWeekToday"))
            {
                var now = DateTime.Now;
                return now.AddDays(7);
            }
            else if (time.Equals("LastMonthToday"))
            {
                var now = DateTime.Now;
                return now.AddMonths(-1);
            }
            else if (time.Equals("NextMonthToday"))
            {
                var now = DateTime.Now;
                return now.AddMonths(1);
            }
            else if (time.Equals("LastWeekYesterday"))
            {
                var now = DateTime.Now;
                // The Yesterday variants step back one day first and then apply the week or month
                // offset.
                now = now.AddDays(-1);
                return now.AddDays(-7);
            }
            else if (time.Equals("NextWeekYesterday"))
            {
                var now = DateTime.Now;
                now = now.AddDays(-1);
                return now.AddDays(7);
            }
            else if (time.Equals("LastMonthYesterday"))
            {
                var now = DateTime.Now;
                now = now.AddDays(-1);
                return now.AddMonths(-1);
            }
            else if (time.Equals("NextMonthYesterday"))
            {
                var now = DateTime.Now;
                now = now.AddDays(-1);
                return now.AddMonths(1);
            }
            else if (time.Equals("MonthFirst"))
            {
                // The First and End keywords shift now by a week, month, quarter or year and then
                // take that period's boundary, so LastMonthEnd is the last day of the previous
                // month.
                return DateUtils.GetTimeStartByType("Month", DateTime.Now);
            }
            else if (time.Equals("LastMonthFirst"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeStartByType("Month", now.AddMonths(-1));
            }
            else if (time.Equals("NextMonthFirst"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeStartByType("Month", now.AddMonths(1));
            }
            else if (time.Equals("MonthEnd"))
            {
                return DateUtils.GetTimeEndByType("Month", DateTime.Now);
            }
            else if (time.Equals("LastMonthEnd"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeEndByType("Month", now.AddMonths(-1));
            }
            else if (time.Equals("NextMonthEnd"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeEndByType("Month", now.AddMonths(1));
            }
            else if (time.Equals("WeekFirst"))
            {
                return DateUtils.GetTimeStartByType("Week", DateTime.Now);
            }
            else if (time.Equals("LastWeekFirst"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeStartByType("Week", now.AddDays(-7));
            }
            else if (time.Equals("NextWeekFirst"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeStartByType("Week", now.AddDays(7));
            }
            else if (time.Equals("WeekEnd"))
            {
                return DateUtils.GetTimeEndByType("Week", DateTime.Now);
            }
            else if (time.Equals("LastWeekEnd"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeEndByType("Week", now.AddDays(-7));
            }
            else if (time.Equals("NextWeekEnd"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeEndByType("Week", now.AddDays(7));
            }
            else if (time.Equals("SeasonFirst"))
            {
                return DateUtils.GetTimeStartByType("Season", DateTime.Now);
            }
            else if (time.Equals("LastSeasonFirst"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeStartByType("Season", now.AddMonths(-3));
            }
            else if (time.Equals("NextSeasonFirst"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeStartByType("Season", now.AddMonths(3));
            }
            else if (time.Equals("SeasonEnd"))
            {
                return DateUtils.GetTimeEndByType("Season", DateTime.Now);
            }
            else if (time.Equals("LastSeasonEnd"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeEndByType("Season", now.AddMonths(-3));
            }
            else if (time.Equals("NextSeasonEnd"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeEndByType("Season", now.AddMonths(3));
            }
            else if (time.Equals("YearFirst"))
            {
                return DateUtils.GetTimeStartByType("Year", DateTime.Now);
            }
            else if (time.Equals("LastYearFirst"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeStartByType("Year", now.AddYears(-1));
            }
            else if (time.Equals("NextYearFirst"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeStartByType("Year", now.AddYears(1));
            }
            else if (time.Equals("YearEnd"))
            {
                return DateUtils.GetTimeEndByType("Year", DateTime.Now);
            }
            else if (time.Equals("LastYearEnd"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeEndByType("Year", now.AddYears(-1));
            }
            else if (time.Equals("NextYearEnd"))
            {
                var now = DateTime.Now;
                return DateUtils.GetTimeEndByType("Year", now.AddYears(1));
            }
            try
            {
                DateTime dt = DateTime.Now;
                // Parsing uses the invariant culture and must match fomart exactly; the default
                // yyyy-MM-dd pattern gives a DateTime at midnight. Text that does not match
                // returns null, and a null format throws inside TryParseExact, is caught, and also
                // returns null.
                if (DateTime.TryParseExact(time, fomart,System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None,out dt))
                {
                    return dt;
                }
            }
            catch (Exception ex)
            {
                
            }
            return null;
        }

        /// <summary>
        /// 添加若干个工作日（剔除周六和周日）
        /// </summary>
        /// <param name="time"></param>
        /// <param name="days"></param>
        /// <returns></returns>
        public static DateTime AddWeekdays(DateTime time, int days)
        {
            // Steps one calendar day at a time and counts only Monday to Friday, so Friday plus 1
            // gives Monday, and Saturday plus 1 also gives Monday. A days value of 0 or less
            // returns time unchanged, and the time of day is kept.
            DateTime date = time;
            int count = 0;
            while (count < days)
            {
                date = date.AddDays(1);
                DayOfWeek day = date.DayOfWeek;
                if (day == DayOfWeek.Sunday || day == DayOfWeek.Saturday)
                {
                    continue;
                }
                count++;
            }
            return date;
        }
    }
}
