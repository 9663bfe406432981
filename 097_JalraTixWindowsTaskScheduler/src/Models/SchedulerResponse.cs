/*
 * Outcome of a run; ErrorMessage holds the error text when IsSuccess is false.
 */
namespace JalraTix.WindowsTaskScheduler.Models
{
    public class SchedulerResponse
    {
        public bool IsSuccess { get; set; }

        public string ErrorMessage { get; set; }

    }
}
