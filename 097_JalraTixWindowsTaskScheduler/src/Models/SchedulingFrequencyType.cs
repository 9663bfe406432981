/*
 * Internal enum naming the monthly and daily frequencies.
 */
namespace JalraTix.WindowsTaskScheduler.Models
{
    internal enum SchedulingFrequencyType
    {
        Monthly,
        Daily
    }
}
