/*
 * Holds the scheduling switches and retry count, and reads the same Interval text in two units:
 * milliseconds with a 1000 ms fallback, or whole minutes with a fallback of 1.
 */
using System;
using ScheduledWorkflows.Helpers;

namespace ScheduledWorkflows.Options
{
    public class WorkflowSchedulingSettings
    {
        public string Interval { get; set; }
        public bool EnableAgentFallback { get; set; } 
        public int AgentRetries { get; set; }
        public bool EnableInfoLogging { get; set; }
        public int GetWorkflowInterval()
        {
            var timeSpan = TimeConfigHelper.ParseTime(Interval);

            if (timeSpan != TimeSpan.Zero)
                return (int) timeSpan.TotalMilliseconds;

            return 1000;
        }

        public int GetWorkflowMinutesInterval()
        {
            var timeSpan = TimeConfigHelper.ParseTime(Interval);

            if (timeSpan != TimeSpan.Zero)
                return (int) timeSpan.TotalMinutes;

            return 1;
        }
    }
}
