/*
 * Public entry point: creates a fresh argument set and wraps it in the initialization stage. The
 * remote overload stores machine, user and password as the S, U and P switches. Each call starts
 * an independent chain.
 */
using JalraTix.WindowsTaskScheduler.Interface;
using JalraTix.WindowsTaskScheduler.Models;

namespace JalraTix.WindowsTaskScheduler
{
    public class WindowTaskScheduler
    {
        public static ITaskSchedulerInitialization Configure()
        {
            return new TaskSchedulerInitialization(new ScheduleExecute());
        }


        public static ITaskSchedulerInitialization Configure(string machineName, string username, string password)
        {
            var exec=new ScheduleExecute();
            exec.SetArgument("S", machineName);
            exec.SetArgument("U", username);
            exec.SetArgument("P", password);

            return new TaskSchedulerInitialization(exec);
        }
    }
}
