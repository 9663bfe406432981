/*
 * Entry stage: creates, deletes and checks scheduled tasks by name, locally or on a remote
 * machine. For a remote setup, the S, U and P values stored in the shared argument set are rebuilt
 * into a prefix. That prefix is used for the query and delete commands run through TaskHelper.
 * CreateTask first removes any task with the same name, so creating acts as a replace, then
 * records Create, TN and TR. The create itself only runs when Execute is called at the end of the
 * chain.
 */
using System;
using System.Diagnostics;
using System.Text;
using JalraTix.WindowsTaskScheduler.Interface;
using JalraTix.WindowsTaskScheduler.Models;

namespace JalraTix.WindowsTaskScheduler
{
    internal class TaskSchedulerInitialization : BaseScheduler, ITaskSchedulerInitialization
    {
        internal TaskSchedulerInitialization(ScheduleExecute execute) : base(execute)
        {
        }

        /// <summary>
        /// Explicit interface member, so it can only be called through
        /// ITaskSchedulerInitialization.
        /// </summary>
        IScheduleTrigger ITaskSchedulerInitialization.CreateTask(string taskName,string taskPath)
        {
            // Quotes are stripped and the name is wrapped in one pair of quotes, because the query
            // and delete command lines insert it unescaped; a null name becomes an empty quoted
            // name.
            var name = taskName?.Replace("\"", "") ?? "";
            taskName = "\"" + name + "\"";

            var sArg = ScheduleExecute.GetArument("S");
            var uArg = ScheduleExecute.GetArument("U");
            var pArg = ScheduleExecute.GetArument("P");
            var remote = "";
            // The remote prefix is built only when both machine and password were set, since
            // taskName is never null at this point. The result looks like /S "host" /U "user" /P
            // "pw" with a trailing space.
            if (sArg != null && taskName != null && pArg != null)
            {
                remote = "/S " + QuoteArgument(sArg) + " /U " + QuoteArgument(uArg) + " /P " + QuoteArgument(pArg) + " ";
            }

            // Existence is checked against the quoted name, and a match is deleted before the new
            // create is recorded.
            if (TaskHelper.IsTaskExists(taskName, remote))
            {
                DeleteTaskInternal(taskName);
            }

            // The null value makes Execute emit just /Create; TN gets the unquoted name because
            // Execute quotes values itself.
            ScheduleExecute.SetArgument("Create", null);
            ScheduleExecute.SetArgument("TN", name);
            ScheduleExecute.SetArgument("TR", taskPath);
            return new ScheduleTrigger(ScheduleExecute);
        }

        /// <summary>
        /// Returns true once a matching task is found and the delete command has been started and
        /// waited on for up to five seconds; the delete's own output is not read. Returns false if
        /// the query finds nothing.
        /// </summary>
        public bool DeleteTask(string taskName)
        {
            taskName = "\"" + taskName?.Replace("\"", "") + "\"";

            var sArg = ScheduleExecute.GetArument("S");
            var uArg = ScheduleExecute.GetArument("U");
            var pArg = ScheduleExecute.GetArument("P");
            var remote = "";
            if (sArg != null && taskName != null && pArg != null)
            {
                remote = "/S " + QuoteArgument(sArg) + " /U " + QuoteArgument(uArg) + " /P " + QuoteArgument(pArg) + " ";
            }

            if (TaskHelper.IsTaskExists(taskName, remote))
            {
                var processStartInfo = TaskHelper.GetProcessStartInfo();

                if (string.IsNullOrEmpty(remote))
                {
                    processStartInfo.Arguments = TaskHelper.GetTaskDeleteArguments(taskName);
                }
                else
                {
                    processStartInfo.Arguments = remote+ TaskHelper.GetTaskDeleteArguments(taskName);
                }

                var process = Process.Start(processStartInfo);

                process.WaitForExit(5000);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Works like DeleteTask but takes a name the caller has already quoted.
        /// </summary>
        private bool DeleteTaskInternal(string taskName)
        {
            var sArg = ScheduleExecute.GetArument("S");
            var uArg = ScheduleExecute.GetArument("U");
            var pArg = ScheduleExecute.GetArument("P");
            var remote = "";
            if (sArg != null && taskName != null && pArg != null)
            {
                remote = "/S " + QuoteArgument(sArg) + " /U " + QuoteArgument(uArg) + " /P " + QuoteArgument(pArg) + " ";
            }

            if (TaskHelper.IsTaskExists(taskName, remote))
            {
                var processStartInfo = TaskHelper.GetProcessStartInfo();

                if (string.IsNullOrEmpty(remote))
                {
                    processStartInfo.Arguments = TaskHelper.GetTaskDeleteArguments(taskName);
                }
                else
                {
                    processStartInfo.Arguments = remote + TaskHelper.GetTaskDeleteArguments(taskName);
                }

                var process = Process.Start(processStartInfo);

                process.WaitForExit(5000);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same quoting and remote prefix as DeleteTask, then runs only the existence
        /// query.
        /// </summary>
        public bool CheckTaskExists(string taskName)
        {
            taskName = "\"" + taskName?.Replace("\"", "") + "\"";

            var sArg = ScheduleExecute.GetArument("S");
            var uArg = ScheduleExecute.GetArument("U");
            var pArg = ScheduleExecute.GetArument("P");
            var remote = "";
            if (sArg != null && taskName != null && pArg != null)
            {
                remote = "/S " + QuoteArgument(sArg) + " /U " + QuoteArgument(uArg) + " /P " + QuoteArgument(pArg) + " ";
            }

            return TaskHelper.IsTaskExists(taskName, remote);
        }

        /// <summary>
        /// Applies the same Windows command-line quoting as ScheduleExecute, here to the remote
        /// prefix values; null returns null, which concatenates as an empty string.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null) return null;
            var sb = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in value)
            {
                if (c == '\\') { backslashes++; continue; }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                sb.Append(c);
                backslashes = 0;
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
