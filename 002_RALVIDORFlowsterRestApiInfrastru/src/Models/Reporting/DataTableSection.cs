/*
 * Two data table sections: Scheduling is 0 and ExecutionLogs is 1.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    public enum DataTableSection
    {
        Scheduling,
        ExecutionLogs
    }
}
