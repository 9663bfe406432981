/*
 * Moves a date back to the most recent given weekday, at midnight.
 */
using System;

namespace ScheduledWorkflows.Extensions
{
    public  static class DateTimeExtensions
    {
        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
        {
            // Adding 7 keeps the modulo non-negative: Sunday with a Monday start gives (7 + (0 -
            // 1)) % 7 = 6 days back.
            int diff = (7 + (dt.DayOfWeek - startOfWeek)) % 7;
            return dt.AddDays(-1 * diff).Date;
        }
    }
}
