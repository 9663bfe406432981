/*
 * Declares asynchronous logging of exceptions and info messages; when no tenant id is passed, it
 * defaults to -1.
 */
using System;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Interfaces
{
    public interface ILoggingService
    {
        Task<bool> LogException(Exception ex, string message, int tenantId = -1);

        Task<bool> LogInfo(string message, int tenantId = -1);
    }
}
