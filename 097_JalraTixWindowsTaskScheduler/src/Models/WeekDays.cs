/*
 * Days of the week; their names are joined with commas and passed as SCHTASKS.exe day values.
 */
namespace JalraTix.WindowsTaskScheduler.Models
{
    public enum WeekDays
    {
        MON,
        TUE,
        WED,
        THU,
        FRI,
        SAT,
        SUN
    }
}
