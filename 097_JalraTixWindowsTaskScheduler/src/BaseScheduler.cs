/*
 * Base types for the fluent scheduling chain, plus helpers that run SCHTASKS.exe to query and
 * delete tasks. Every builder in the chain derives from BaseScheduler and holds the same
 * ScheduleExecute. Each step therefore writes switches into one shared argument set, which Execute
 * runs at the end. BaseSchduleTime adds the start time, start date and end date switches used by
 * both time stages. TaskHelper builds the query and delete command lines and the process settings
 * for checking whether a task exists.
 */
using System;
using JalraTix.WindowsTaskScheduler.Interface;
using JalraTix.WindowsTaskScheduler.Models;

namespace JalraTix.WindowsTaskScheduler
{
    internal class BaseScheduler 
    {
        /// <summary>
        /// The single argument collector handed from stage to stage; builders pass the same object
        /// on, so a switch set at any step is seen by every later step.
        /// </summary>
        internal ScheduleExecute ScheduleExecute ;
        internal  BaseScheduler(ScheduleExecute execute)
        {
            ScheduleExecute = execute;
        }
    }

    internal class BaseSchduleTime: BaseScheduler
    {
        internal BaseSchduleTime(ScheduleExecute execute):base(execute)
        {

        }

        public void SetStartTimeArgument(TimeSpan timeSpan)
        {
            // TimeSpan.ToString gives hh:mm:ss for spans under a day, e.g. 9 h 30 min becomes
            // 09:30:00.
            ScheduleExecute.SetArgument("st", timeSpan.ToString());
        }

        public void SetStartDateArgument(DateTime dateTime)
        {
            // Fixed month/day/four-digit-year pattern; in a .NET custom format the "/" is replaced
            // by the current culture's date separator.
            ScheduleExecute.SetArgument("sd",dateTime.ToString("MM/dd/yyyy"));
        }

        public void SetEndDateArgument(DateTime dateTime)
        {
            ScheduleExecute.SetArgument("ed", dateTime.ToString("MM/dd/yyyy"));
        }

        public  SchedulerResponse Execute()
        {
           return ScheduleExecute.Execute();
        }
    }

    internal class BaseTriggerSettings:BaseScheduler
    {
        internal BaseTriggerSettings(ScheduleExecute execute) : base(execute)
        {
        }

        private void RunEveryMinutes(int minutes)
        {
            ScheduleExecute.SetArgument("RI", minutes.ToString());
        }

        private void SetRunForDurtion(int hours,int minutes)
        {
            ScheduleExecute.SetArgument("DU", minutes.ToString());
        }
        
    }

    internal class TaskHelper
    {
        public static string GetTaskQueryArguments(string taskName)
        {
            // The task name is inserted as given, so callers pass it already wrapped in quotes;
            // /FO LIST /v asks for verbose list output.
            return $"/Query /TN {taskName} /FO LIST /v"; 
        }

        public static string GetTaskDeleteArguments(string taskName)
        {
            return $"/delete /TN {taskName} /f";
        }

        public static System.Diagnostics.ProcessStartInfo GetProcessStartInfo()
        {
            // Output and error are redirected so callers can read them, which requires
            // UseShellExecute to be false.
            return new System.Diagnostics.ProcessStartInfo
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                FileName = "SCHTASKS.exe",
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
        }

        /// <summary>
        /// remote is either empty or a ready-made "/S .. /U .. /P .. " prefix ending in a space, so
        /// it is prepended directly to the query arguments.
        /// </summary>
        public static bool IsTaskExists(string taskName,string remote)
        {
            var processStartInfo = GetProcessStartInfo();
            if (string.IsNullOrEmpty(remote))
            {
                processStartInfo.Arguments = GetTaskQueryArguments(taskName);
            }
            else
            {
                processStartInfo.Arguments = remote+GetTaskQueryArguments(taskName);
            }

            var process = System.Diagnostics.Process.Start(processStartInfo);

            // Waits at most five seconds; standard output is read afterwards whether or not the
            // process has exited.
            process.WaitForExit(5000);

            using (System.IO.StreamReader reader = process.StandardOutput)
            {
                string result = reader.ReadToEnd();
                // Any text on standard output counts as the task existing; standard error is not
                // read here.
                if (!string.IsNullOrEmpty(result))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
