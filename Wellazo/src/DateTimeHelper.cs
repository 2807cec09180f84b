/*
 * Week-of-year arithmetic in which week 1 of a year is the week, beginning on Start, that contains
 * the first include day on or after 1 January. Days before that week belong to the last week of
 * the previous year. FirstDayOfWeek(date) finds that week start, and WeekOfSinceDay counts whole
 * weeks from it. The WeekOfYear overloads fall back to the previous year's count when the current
 * one is negative.
 */
using System;
namespace Wellazo
{
    public static class DateTimeHelper
    {
        public const int DayCountOfWeek = 7;
        private const int DayOfYear = 365;
        public static int WeekOfYear(this DateTime dt,DayOfWeek include=DayOfWeek.Wednesday,DayOfWeek Start=DayOfWeek.Sunday)
        {
            var firstday = new DateTime(dt.Year,1,1);
            var result = WeekOfSinceDay(dt,firstday,include,Start);
            return result > 0 ? result : WeekOfSinceDay(dt, firstday.AddYears(-1), include, Start);
        }

        public static int WeekOfYear(this DateTime dt,out int year, DayOfWeek include = DayOfWeek.Wednesday, DayOfWeek Start = DayOfWeek.Sunday)
        {
            var firstday = new DateTime(dt.Year, 1, 1);
            // A date in the last days of December that shares a Sunday-based week with the next 1
            // January is counted as a week of that next year, and year reports it.
            if(dt.DayOfYear > 358 && dt.InSameWeek(firstday.AddYears(1),DayOfWeek.Sunday))
            {
                return WeekOfYear(firstday.AddYears(1),out year,include,Start);
            }
            var result= WeekOfSinceDay(dt,firstday,include,Start);
            if (result <= 0)
            {
                year = dt.Year - 1;
                return WeekOfSinceDay(dt, firstday.AddYears(-1), include, Start);
            }
            year=dt.Year;
            return result; 
        }

        public static bool InSameWeek(this DateTime dt,DateTime other,DayOfWeek start=DayOfWeek.Sunday)
        {
            // Each date is moved back to its own Start day and the two results are compared, so
            // the time of day is ignored.
            return dt.Date.AddDays(-((dt.DayOfWeek - start + DayCountOfWeek) % DayCountOfWeek)) == other.Date.AddDays(-((other.DayOfWeek - start + DayCountOfWeek) % DayCountOfWeek));
        }
        private static int WeekOfSinceDay(this DateTime dt,DateTime since,DayOfWeek include = DayOfWeek.Wednesday, DayOfWeek Start = DayOfWeek.Sunday)
        {
            var firstday = FirstDayOfWeek(since, include, Start); 
            if (dt < firstday)
            {
                return -1;
            }
            // Counts whole days divided by 7, plus one. With 4 Jan as the first day, 4 Jan gives 1
            // and 11 Jan gives 2.
            return (dt - firstday).Days / DayCountOfWeek + 1;
        }

        public static DateTime FirstDayOfWeek(this DateTime date, DayOfWeek include = DayOfWeek.Wednesday, DayOfWeek Start = DayOfWeek.Sunday)
        {
            var f = date.DayOfWeek;
            // Starting from 1 Jan 2015, a Thursday, with include Wednesday and Start Sunday: step
            // forward (3 - 4 + 7) % 7 = 6 days to Wednesday 7 Jan, then back 3 days to Sunday 4
            // Jan, which starts week 1.
            var d = date.AddDays((include - f + DayCountOfWeek) % DayCountOfWeek);
            return d.AddDays(-((int)d.DayOfWeek - (int)Start + DayCountOfWeek) % DayCountOfWeek);
        }

        public static DateTime FirstDayOfWeek(int year,int week, DayOfWeek include = DayOfWeek.Monday, DayOfWeek Start = DayOfWeek.Sunday)
        {
            var f = new DateTime(year, 1, 1);
            // Week numbers are 1-based, so week 1 adds no days.
            week--;
            return f.FirstDayOfWeek(include, Start).AddDays(week * DayCountOfWeek);
        }

        public static int Season(this DateTime date)
        {
            // Months 1 to 3 give 1, months 4 to 6 give 2, and so on; July gives (7 - 1) / 3 + 1 =
            // 3.
            return (date.Month - 1)/3+1;
        }
    }
}
