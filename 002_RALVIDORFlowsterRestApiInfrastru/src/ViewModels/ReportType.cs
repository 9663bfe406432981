/*
 * Three report kinds, implicitly ExecutionLogs 0 through PendingWorkflows 2.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public enum ReportType
    {
        ExecutionLogs,
        RunningWorkflows,
        PendingWorkflows
    }
}
