/*
 * Scheduler log entry kinds, implicitly Info 0, Parameters 1 and Status 2.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler
{
    public enum ScheduleLogType 
    { 
        Info,
        Parameters,
        Status
    }
}
