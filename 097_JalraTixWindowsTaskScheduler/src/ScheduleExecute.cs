/*
 * Collects SCHTASKS.exe switches by name and runs them as one command. Builders call SetArgument
 * as the chain proceeds, and validation steps can mark Response as failed. A failed Response makes
 * Execute return early without starting a process. Otherwise Execute quotes each value, waits up
 * to five seconds, and treats any text on standard error as failure.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using JalraTix.WindowsTaskScheduler.Interface;
using JalraTix.WindowsTaskScheduler.Models;

#endregion

namespace JalraTix.WindowsTaskScheduler
{
    public class ScheduleExecute : IScheduleTaskExecute
    {
        /// <summary>
        /// Shared by the whole chain and returned by Execute; the constructor starts it as
        /// successful, and validation steps may set it to failed before Execute runs.
        /// </summary>
        public SchedulerResponse Response;

        /// <summary>
        /// One value per switch name; setting a name again replaces its value.
        /// </summary>
        private readonly Dictionary<string, string> arguments = new Dictionary<string, string>();

        internal ScheduleExecute()
        {
            Response           = new SchedulerResponse();
            Response.IsSuccess = true;
        }

        public SchedulerResponse Execute()
        {
            // An earlier validation failure is returned as is, so no command runs.
            if (!Response.IsSuccess)
                return Response;

            try
            {
                var processStartInfo = TaskHelper.GetProcessStartInfo();

                // Each entry becomes "/Key value" with the value quoted, e.g. TN my task gives /TN
                // "my task". A null value, as Create uses, leaves only the switch name followed by
                // a space.
                processStartInfo.Arguments = string.Join(" ",
                                                         arguments.Select(x => $"/{x.Key} {QuoteArgument(x.Value)}"));

                var process = Process.Start(processStartInfo);

                process.WaitForExit(5000);

                using (StreamReader reader = process.StandardError)
                {
                    string result = reader.ReadToEnd();
                    // Only standard error decides failure; the exit code and standard output are
                    // not checked.
                    if (!string.IsNullOrEmpty(result))
                    {
                        Response.IsSuccess     = false;
                        Response.ErrorMessage = result;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures to start or read the process are reported through the same Response
                // instead of being thrown.
                Response.IsSuccess     = false;
                Response.ErrorMessage = e.Message;
            }

            return Response;
        }

        internal void SetArgument(string argName, string argValue)
        {
            if (!arguments.ContainsKey(argName))
            {
                arguments.Add(argName, "");
            }

            arguments[argName] = argValue;
        }

        /// <summary>
        /// Returns null both for a name that was never set and for a name set to null.
        /// </summary>
        internal string GetArument(string argName)
        {
            if (arguments.ContainsKey(argName))
            {
                return arguments[argName];
            }
            else return null;
        }

        internal bool ContainsKey(string key)
        {
            return arguments.ContainsKey(key);
        }

        /// <summary>
        /// Quotes a value by Windows command-line rules. Backslashes before a quote are doubled
        /// plus one, so the quote stays escaped. Trailing backslashes are doubled so the closing
        /// quote still ends the value. E.g. a\"b becomes "a\\\"b", and C:\dir\ becomes "C:\dir\\".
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
