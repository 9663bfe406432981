using System;
using System.Collections.ObjectModel;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.EventViewer.Activities;
using RALVIDOR.Flowster.EventViewer.Activities;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 142, Windows event log. Mono keeps the classic event log in files when MONO_EVENTLOG_TYPE
    /// names a folder ("local:"), so messages are written and read back through it here. Mono has no
    /// EventLogReader, so getEventLogs is joined only.
    /// </summary>
    public class EventLogTests
    {
        static EventLogTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "flowster-eventlog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
        }

        [Fact]
        public void sendEventLogMsg_creates_the_source_and_getEventLogEntries_reads_the_message_back()
        {
            string source = "FlowsterTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var sent = Workflow.Run(new sendEventLogMsg { Source = source, Message = "disk check done" });
            Assert.Equal(true, sent["Output"]);

            var read = Workflow.Run(new getEventLogEntries
            {
                EventLogName = "Application",
                Source = source.ToLower(),
                DateStart = DateTime.Now.AddHours(-1).ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                EventLogEntryType = "Info"
            });
            var entries = (Collection<Collection<string>>)read["EntriesCollection"];
            var entry = Assert.Single(entries);
            Assert.Equal("Message:disk check done", entry[6]);
            Assert.Equal("Source:" + source, entry[7]);
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            // a malformed start date fails once the log holds an entry; tracked only when StopOnError is No
            Workflow.Run(new sendEventLogMsg { Source = "FlowsterErrors", Message = "x" });
            var error = Assert.Throws<Exception>(() => Workflow.Run(new getEventLogEntries { EventLogName = "Application", DateStart = "2020-01-01" }));
            Assert.Contains("An error has occurred.", error.Message);
            var run = Workflow.Run(new getEventLogEntries { EventLogName = "Application", DateStart = "2020-01-01", StopOnError = "No" });
            Assert.Contains("Error : An error has occurred.", run.AllTracked);
            Assert.Null(run["EntriesCollection"]);

            // a disabled step writes nothing
            run = Workflow.Run(new sendEventLogMsg { Source = "FlowsterDisabled", Message = "x", Enabled = "No" });
            object output;
            Assert.False(run.Outputs.TryGetValue("Output", out output) && (bool)output);
            Assert.False(System.Diagnostics.EventLog.SourceExists("FlowsterDisabled"));
        }
    }
}
