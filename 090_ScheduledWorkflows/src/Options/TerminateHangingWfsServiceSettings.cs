/*
 * Converts the Interval text to polling milliseconds with TimeConfigHelper.ParseTime, defaulting
 * to 3600000 ms (one hour) when the parsed span is zero.
 */
using System;
using ScheduledWorkflows.Helpers;

namespace ScheduledWorkflows.Options
{
    public class TerminateHangingWfsServiceSettings
    {
        public string Interval { get; set; }
        public int GetPoolingInterval()
        {
            var timeSpan = TimeConfigHelper.ParseTime(Interval);

            if (timeSpan != TimeSpan.Zero)
                return (int) timeSpan.TotalMilliseconds;

            return 3600000;
        }
    }
}
