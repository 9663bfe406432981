/*
 * Months in which a monthly task runs; All stands for every month instead of a list, and the other
 * names are passed as text to SCHTASKS.exe.
 */
namespace JalraTix.WindowsTaskScheduler.Models
{
    public enum CalendarMonths
    {
        All,
        JAN,
        FEB,
        MAR,
        APR,
        JUN,
        JUL,
        AUG,
        SEP,
        OCT,
        NOV,
        DEC
    }
}
