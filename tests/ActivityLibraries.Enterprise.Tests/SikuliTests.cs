using System;
using System.Activities;
using System.Collections.Generic;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.Sikuli.UIRecorder.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using SikuliSharp;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 008, Sikuli screen patterns. There is no screen here: the session given to the steps records
    /// what they ask of it.
    /// </summary>
    public class SikuliTests
    {
        private sealed class Screen : ISikuliSession
        {
            public readonly List<string> Calls = new List<string>();

            private bool Record(string call, IPattern pattern, string rest)
            {
                Calls.Add(call + " " + Path.GetFileName(pattern.Path) + " " + pattern.Similarity + " " + File.Exists(pattern.Path) + rest);
                return true;
            }

            public bool Click(IPattern pattern) { return Record("Click", pattern, ""); }
            public bool Click(IPattern pattern, SikuliSharp.Point offset) { return Record("Click", pattern, " " + offset.X + "," + offset.Y); }
            public bool DoubleClick(IPattern pattern) { return Record("DoubleClick", pattern, ""); }
            public bool DoubleClick(IPattern pattern, SikuliSharp.Point offset) { return Record("DoubleClick", pattern, " " + offset.X + "," + offset.Y); }
            public bool RightClick(IPattern pattern) { return Record("RightClick", pattern, ""); }
            public bool RightClick(IPattern pattern, SikuliSharp.Point offset) { return Record("RightClick", pattern, " " + offset.X + "," + offset.Y); }
            public bool Exists(IPattern pattern, float timeoutInSeconds) { return Record("Exists", pattern, " " + timeoutInSeconds); }
            public bool WaitVanish(IPattern pattern, float timeoutInSeconds) { return Record("WaitVanish", pattern, " " + timeoutInSeconds); }
            public void Dispose() { }
        }

        private static string PatternFile(string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), "pattern-" + Guid.NewGuid().ToString("N") + extension);
            File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
            return path;
        }

        [Fact]
        public void Click_on_a_snip_uses_its_offset_and_removes_the_temporary_pattern_afterwards()
        {
            var screen = new Screen();
            var run = Workflow.Run(new Click
            {
                Session = new InArgument<object>(c => screen),
                SelectedPattern = new SnippingPattern { Image = Convert.ToBase64String(new byte[] { 0x89, 0x50 }), OffsetPoint = new System.Windows.Point(12.7, 3) }
            });

            Assert.Equal(true, run["Output"]);
            string call = Assert.Single(screen.Calls);
            Assert.Matches(@"^Click Pattern_[0-9a-f-]+\.PNG 0\.9 True 12,3$", call);
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Patterns");
            Assert.False(File.Exists(Path.Combine(folder, call.Split(' ')[1])));
        }

        [Fact]
        public void The_other_steps_pass_the_pattern_file_offset_and_timeout_to_the_session()
        {
            var screen = new Screen();
            string file = PatternFile(".png");
            string name = Path.GetFileName(file);
            Func<InArgument<object>> session = () => new InArgument<object>(c => screen);

            Workflow.Run(new Exists { Session = session(), FilePath = file, Timeout = new InArgument<uint?>(c => 5) });
            Workflow.Run(new WaitVanish { Session = session(), FilePath = file });
            Workflow.Run(new RightClick { Session = session(), FilePath = file, OffsetX = new InArgument<int?>(c => 4), OffsetY = new InArgument<int?>(c => -2) });
            Workflow.Run(new DoubleClick { Session = session(), FilePath = file, OffsetX = new InArgument<int?>(c => 4) });

            Assert.Equal(new[] { "Exists " + name + " 0.9 True 5", "WaitVanish " + name + " 0.9 True 0", "RightClick " + name + " 0.9 True 4,-2", "DoubleClick " + name + " 0.9 True" }, screen.Calls);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            var screen = new Screen();

            var error = Assert.Throws<Exception>(() => Workflow.Run(new Click { Session = new InArgument<object>(c => screen) }));
            Assert.Contains("Please specify a valid PNG pattern file or select it from the screen", error.Message);

            var run = Workflow.Run(new Exists { Session = new InArgument<object>(c => screen), FilePath = PatternFile(".txt"), StopOnError = "No" });
            Assert.Contains("Error: Please specify a valid PNG pattern file", run.AllTracked);

            Workflow.Run(new Click { Session = new InArgument<object>(c => screen), FilePath = PatternFile(".png"), Enabled = "No" });
            Assert.Empty(screen.Calls);
        }
    }
}
