/*
 * Appends timestamped, tab-separated log entries to per-day, per-user text files in a folder under
 * the machine-wide application data directory. Both methods follow the same steps: make sure the
 * folder exists, find the calling method and line from the stack, pick the day's file, write a
 * header if the file is new, then append one entry between blank lines. Exceptions and info
 * messages go to separate files, so each file has its own header.
 */
using System;


namespace RenviRio
{ 
    public class DebugFlowster
    {
        /// <summary>
        /// This Method is Errors and exceptions loging into text file
        /// </summary>
        /// <param name="ex">Exceptions</param>
        /// <param name="assemly">Instance Of assembly.</param>
        /// <param name="additionalInfo">Addational Info of the exceptions</param>
        public static void WriteException(Exception ex, string assemly, string additionalInfo)
        {
            // CommonApplicationData is shared by all users on the machine, so every user's logs
            // land in one folder, told apart by the user name in the file name.
            string commonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString();

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(commonAppPath, @"Flowster Solutions\Installer Logs")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(commonAppPath, @"Flowster Solutions\Installer Logs"));
            }

            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            // Frame 0 is this method and frame 1 is its caller; the line number is 0 when the
            // caller has no debug symbols.
            int lineNo = stackTrace.GetFrame(1).GetFileLineNumber();
            string methodName = stackTrace.GetFrame(1).GetMethod().Name;



            // The date and user name in the name start a fresh file each calendar day and for each
            // Windows user.
            string LogfileName = "FlowsterStudio-installer-exceptions" + "-" + DateTime.Now.ToString("yyyyMMdd") +"_"+ Environment.UserName+ ".txt";

            bool IsFirstTime = false;

            // This is checked before the writer opens, because opening in append mode creates the
            // file and the check could no longer tell a new file from an existing one.
            if (!System.IO.File.Exists(System.IO.Path.Combine(commonAppPath, @"Flowster Solutions/Installer Logs/" + LogfileName)))
            {
                IsFirstTime = true;
            }

            using (System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.Combine(commonAppPath, @"Flowster Solutions/Installer Logs/" + LogfileName), true))
            {
                if (IsFirstTime)
                {
                    // The header is written only to a new file, so the columns are named once per
                    // file.
                    file.WriteLine("Timestamp" + new string('\t', 3) + "Full Assembly Name:Line" + new string('\t', 10) + "Calling Method" + "\t" + "Exception Message" + "\t" + "additionalInfo ");
                }
                string logStr = string.Empty;
                // The exception's stack trace follows additionalInfo directly in the last field.
                logStr += DateTime.Now.ToString("yyyy/MM/dd-HH:mm:ss") + "\t" + assemly + ":" + lineNo.ToString() + "\t" + methodName + "\t" + ex.Message + "\t" + additionalInfo + ex.StackTrace;

                // The blank lines around the entry keep records apart, since the stack trace spans
                // several lines.
                file.WriteLine(string.Empty);
                file.WriteLine(logStr);
                file.WriteLine(string.Empty);
                file.Close();
            }
        }

        /// <summary>
        /// This Method is wrrite info messages into text file
        /// </summary>
        /// <param name="assemly">Instance Of assembly.</param>
        /// <param name="additionalInfo">Addational Info of on Success steps</param>
        public static void WriteInfo(string assemly, string additionalInfo)
        {
            string commonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString();

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(commonAppPath, @"Flowster Solutions\Installer Logs")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(commonAppPath, @"Flowster Solutions\Installer Logs"));
            }

            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            int lineNo = stackTrace.GetFrame(1).GetFileLineNumber();
            string methodName = stackTrace.GetFrame(1).GetMethod().Name;



            // This file is separate from the exceptions file and uses a header without the
            // exception column.
            string LogfileName = "FlowsterStudio-installer-info" + "-" + DateTime.Now.ToString("yyyyMMdd") + "_" + Environment.UserName+ ".txt";

            bool IsFirstTime = false;

            if (!System.IO.File.Exists(System.IO.Path.Combine(commonAppPath, @"Flowster Solutions/Installer Logs/" + LogfileName)))
            {
                IsFirstTime = true;
            }

            using (System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.Combine(commonAppPath, @"Flowster Solutions/Installer Logs/" + LogfileName), true))
            {
                if (IsFirstTime)
                {
                    file.WriteLine("Timestamp" + new string('\t', 3) + "Full Assembly Name:Line" + new string('\t', 10) + "Calling Method" + "\t" + "additionalInfo");
                }
                string logStr = string.Empty;
                // Unlike the exception entry, this holds only the caller, line and message.
                logStr += DateTime.Now.ToString("yyyy/MM/dd-HH:mm:ss") + "\t" + assemly + ":" + lineNo.ToString() + "\t" + methodName + "\t" + additionalInfo;

                file.WriteLine(string.Empty);
                file.WriteLine(logStr);
                file.WriteLine(string.Empty);
                file.Close();
            }
        }
    }
}
