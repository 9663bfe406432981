/*
 * Stores two nullable last-run timestamps, which GetExpiredWorkflowInterval never reads. Interval
 * becomes milliseconds through TimeConfigHelper.ParseTime, and a zero span gives the one-hour
 * default of 3600000 ms.
 */
using System;
using ScheduledWorkflows.Helpers;

namespace ScheduledWorkflows.Options
{
    public class ExpiredWorkflowSettings
    {
        public DateTime? LastRunTime { get; set; }
        public DateTime? LastRunTimeActivity { get; set; }
        public string Interval { get; set; }
        
        public int GetExpiredWorkflowInterval()
        {
            var timeSpan = TimeConfigHelper.ParseTime(Interval);

            if (timeSpan != TimeSpan.Zero)
                return (int) timeSpan.TotalMilliseconds;

            return 3600000;
        }
    }
}
