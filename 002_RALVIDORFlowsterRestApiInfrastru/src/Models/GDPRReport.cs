/*
 * Shapes a report as plain data: a title, who it is for, when it was made, and lists of login
 * sessions, workflow executions and workflow log lines.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    /// <summary>
    /// Every date and duration in these classes is held as a string, so any formatting happens
    /// wherever the report is filled. The three list properties start null until assigned.
    /// </summary>
    public class GDPRReport
    {
        public string Title { get; set; }
        public string CreatedFor { get; set; }
        public string CreatedAt { get; set; }
        public List<GDPRReportSession> Logins { get; set; }
        public List<WorkflowExecution> WorkflowExecution { get; set; }
        public List<WorkflowLog> WorkflowLog { get; set; }
    }

    /// <summary>
    /// One login session row; Id is its only numeric field.
    /// </summary>
    public class GDPRReportSession
    {
        public int Id { get; set; }
        public string Username { get; set; }
        public string MachineName { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Status { get; set; }
        public string LastActive { get; set; }
        public string Type { get; set; }
    }

    public class WorkflowExecution
    {
        public string WorkflowName { get; set; }
        public string Version { get; set; }
        public string Timestamp { get; set; }
        public string ExecutedBy { get; set; }
        public string ExecutedAt { get; set; }
        public string Duration { get; set; }
        public string Status { get; set; }
    }

    public class WorkflowLog
    {
        public string WorkflowName { get; set; }
        public string WorkflowTimestamp { get; set; }
        public string LogEntry { get; set; }

    }
}
