using System;
using System.Collections.Generic;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Xunit;

namespace ActivityLibraries.System.Tests
{
    /// <summary>012, the activities of the Windows library that also work off Windows: INI files and disk usage.</summary>
    public class WindowsTests : IDisposable
    {
        private readonly string ini = Path.Combine(Path.GetTempPath(), "flowster-" + Guid.NewGuid() + ".ini");

        [Fact]
        public void Ini_writer_sets_keys_in_a_section_and_the_reader_gives_that_section()
        {
            File.WriteAllText(ini, "[db]\nhost=old\nport=5432\n[log]\nlevel=info\n");
            var writer = new FileINIWriter { FilePath = ini, Section = "[db]" };
            writer.IniAttributes.Add(new NameValuePair { Name = "host", Value = "127.0.0.1" });
            writer.IniAttributes.Add(new NameValuePair { Name = "user", Value = "flowster" });

            Assert.Equal(true, Workflow.Run(writer)["Output"]);
            Assert.Equal("[db]\nhost=127.0.0.1\nport=5432\nuser=flowster\n[log]\nlevel=info\n", File.ReadAllText(ini).Replace("\r\n", "\n"));

            var section = (Dictionary<string, string>)Workflow.Run(new FileINIReader { FilePath = ini, Section = "[log]" })["Output"];
            Assert.Equal(new Dictionary<string, string> { { "level", "info" } }, section);
        }

        [Fact]
        public void Disk_usage_of_the_root_drive_adds_up()
        {
            var run = Workflow.Run(new GetDiskUsage { IncludeAllDrives = "Yes", DriveLetter = "/" });

            double total = (double)run["TotalSizeGB"];
            Assert.True(total > 0);
            Assert.Equal(total, (double)run["UsedSpaceGB"] + (double)run["FreeSpaceGB"], 1);
            Assert.Contains("/", (string)run["AllDrivesInfo"]);
        }

        public void Dispose()
        {
            File.Delete(ini);
        }
    }
}
