/*
 * Adds TimeoutAfter, which races a task against Task.Delay and throws TimeoutException if the
 * delay finishes first.
 */
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityService.Extensions
{
    public static class TasksExtensions
    {
        public async static Task TimeoutAfter(this Task task, int millisecondsTimeout)
        {
            var timeoutTask = Task.Delay(millisecondsTimeout);

            var completedTask = await Task.WhenAny(task, timeoutTask);
            if (completedTask == task)
            {
                // Awaiting the finished task rethrows its exception or cancellation. On timeout
                // the original task is not cancelled and keeps running.
                await task;
            }
            else
            {
                throw new System.TimeoutException();
            }
        }
    }
}
