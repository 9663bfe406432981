using System;
using System.IO;
using JalraTix.WindowsTaskScheduler;
using Xunit;

namespace TaskScheduler.Tests
{
    public class ScheduleDailyTaskTests
    {
        // SCHTASKS.exe is Windows-only: a script of that name on PATH records the command lines
        // the library starts, so the test sees what Windows would be asked to do.
        [Fact]
        public void Daily_task_replaces_nothing_and_creates_with_daily_schedule()
        {
            var dir = Path.Combine(Path.GetTempPath(), "schtasks-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var log = Path.Combine(dir, "calls.log");
            var script = Path.Combine(dir, "SCHTASKS.exe");
            File.WriteAllText(script, "#!/bin/sh\nfor a in \"$@\"; do printf '[%s]' \"$a\"; done >> \"" + log + "\"\necho >> \"" + log + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

            var response = WindowTaskScheduler.Configure()
                .CreateTask("Nightly \"backup\"", @"C:\jobs\backup.cmd")
                .RunDaily()
                .RunEveryXMinutes(30)
                .SetStartTime(new TimeSpan(22, 15, 0))
                .Execute();

            Assert.True(response.IsSuccess, response.ErrorMessage);
            var calls = File.ReadAllLines(log);
            Assert.Equal(2, calls.Length);
            Assert.Equal("[/Query][/TN][Nightly backup][/FO][LIST][/v]", calls[0]);
            Assert.Equal(@"[/Create][/TN][Nightly backup][/TR][C:\jobs\backup.cmd][/SC][Daily][/RI][30][/st][22:15:00]", calls[1]);
        }
    }
}
