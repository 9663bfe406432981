/*
 * Lists the schedule recurrence kinds; each member has an explicit number, so reordering them
 * won't renumber any.
 */
namespace RALVIDOR.Flowster.SchedulerManagementService.Helper
{
    public enum SchedulerType
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Yearly = 3,
        Minutes = 4,
        Hourly = 5
    }
}
