using System;
using System.Collections.Generic;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.SMBMirror;
using RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Classes;
using Xunit;

namespace ActivityLibraries.Network.Tests
{
    /// <summary>080, SMB Mirror: between local folders made in a temp folder.</summary>
    public class SMBMirrorTests : IDisposable
    {
        private readonly string source = Path.Combine(Path.GetTempPath(), "smb-" + Guid.NewGuid().ToString("N"), "source");
        private readonly string target;

        public SMBMirrorTests()
        {
            target = Path.Combine(Path.GetDirectoryName(source), "target");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            Directory.CreateDirectory(target);
        }

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(source), true);
        }

        private void Write(string folder, string name, string text)
        {
            File.WriteAllText(Path.Combine(folder, name), text);
        }

        private Workflow Mirror(SMBMirrorActivity activity)
        {
            return Workflow.Run(activity, new Dictionary<string, object> { { "SourcePath", source }, { "TargetPath", target } });
        }

        [Fact]
        public void SMBMirror_copies_new_and_changed_files_but_not_filtered_ones()
        {
            Write(source, "a.txt", "new");
            Write(target, "a.txt", "old");
            File.SetLastWriteTime(Path.Combine(target, "a.txt"), DateTime.Now.AddHours(-1));
            Write(source, Path.Combine("sub", "b.txt"), "b");
            Write(source, "c.log", "c");
            Write(source, ".hidden", "h");
            var filters = new SMBMirrorFilters { ExcludeFilePattern = "*.log", ExcludeAttributes = "Hidden" };

            var run = Mirror(new SMBMirrorActivity { FilterConfig = filters });

            Assert.Equal("Success", run["Status"]);
            Assert.Equal(2, run["FilesCopied"]);
            Assert.Equal("new", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            Assert.False(File.Exists(Path.Combine(target, "c.log")));
            Assert.False(File.Exists(Path.Combine(target, ".hidden")));

            // A second run finds nothing to copy.
            Assert.Equal(0, Mirror(new SMBMirrorActivity { FilterConfig = filters })["FilesCopied"]);
        }

        [Fact]
        public void Mirror_mode_deletes_what_the_source_lacks_within_the_filters()
        {
            Write(source, "a.txt", "a");
            Write(target, "gone.txt", "x");
            Write(target, "kept.log", "x");

            var run = Mirror(new SMBMirrorActivity { MirrorMode = "Yes", FilterConfig = new SMBMirrorFilters { FilePattern = "*.txt" } });

            Assert.Equal(1, run["FilesDeleted"]);
            Assert.False(File.Exists(Path.Combine(target, "gone.txt")));
            Assert.True(File.Exists(Path.Combine(target, "kept.log")));
        }

        [Fact]
        public void Recursive_No_size_and_date_filters_leave_files_out()
        {
            Write(source, "small.txt", "s");
            Write(source, "big.txt", new string('x', 200 * 1024));
            Write(source, Path.Combine("sub", "b.txt"), "b");
            Write(source, "old.txt", "o");
            File.SetLastWriteTime(Path.Combine(source, "old.txt"), DateTime.Today.AddDays(-40));

            var run = Mirror(new SMBMirrorActivity { Recursive = "No", FilterConfig = new SMBMirrorFilters { LargerThanMB = 0.1, NewerThanDays = 30 } });

            Assert.Equal(1, run["FilesCopied"]);
            Assert.True(File.Exists(Path.Combine(target, "big.txt")));

            run = Mirror(new SMBMirrorActivity { Recursive = "No", FilterConfig = new SMBMirrorFilters { SmallerThanMB = 0.1, OlderThanDays = 30 } });
            Assert.Equal(1, run["FilesCopied"]);
            Assert.True(File.Exists(Path.Combine(target, "old.txt")));
            Assert.False(Directory.Exists(Path.Combine(target, "sub")));
        }

        [Fact]
        public void A_missing_source_fails_the_mirror_and_Enabled_No_does_nothing()
        {
            Directory.Delete(source, true);

            var run = Mirror(new SMBMirrorActivity());
            Assert.Equal("Failed", run["Status"]);
            Assert.Contains("not found", (string)run["Log"]);

            Directory.CreateDirectory(source);
            Write(source, "a.txt", "a");
            Assert.Empty(Workflow.Run(new SMBMirrorActivity { Enabled = "No", SourcePath = source, TargetPath = target }).Outputs);
            Assert.False(File.Exists(Path.Combine(target, "a.txt")));
        }
    }
}
