/*
 * Carries the ItemsTake count as a plain number. Interval is converted to milliseconds with
 * TimeConfigHelper.ParseTime, and a zero span falls back to 60000 ms (one minute).
 */
using System;
using ScheduledWorkflows.Helpers;

namespace ScheduledWorkflows.Options
{
    public class ClearLogsSettings
    {
        public string Interval { get; set; }
        public int ItemsTake { get; set; }
        
        public int GetClearLogsInterval()
        {
            var timeSpan = TimeConfigHelper.ParseTime(Interval);

            if (timeSpan != TimeSpan.Zero)
                return (int) timeSpan.TotalMilliseconds;

            return 60000;
        }
    }
}
