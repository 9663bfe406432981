using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using RALVIDOR.Flowster.ActivityLibrary.psv7.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Xunit;

namespace ActivityLibraries.System.Tests
{
    /// <summary>122, a PowerShell 7 script run through the helper (137) the activity starts.</summary>
    public class PowerShell7Tests
    {
        [Fact]
        public void Psv7_runs_the_script_in_PowerShell_7_and_gives_its_objects()
        {
            var run = Workflow.Run(new psv7 { command = "'hello'; 6 * 7; $PSVersionTable.PSVersion.Major", TrackOutputs = "Yes" }, new WF { Id = Guid.NewGuid().ToString() });

            var output = (Collection<PSObject>)run["Output"];
            Assert.Equal(3, run["OutputRows"]);
            Assert.Equal("hello", output[0].BaseObject);
            Assert.Equal(42, output[1].BaseObject);
            Assert.Equal(7, output[2].BaseObject);
            Assert.Contains("Output: hello", run.AllTracked);
        }

        [Fact]
        public void Using_variables_hand_the_workflow_values_to_the_script()
        {
            var workflow = new WithVariables(new psv7 { command = "\"Hello $using:name, $using:count times\"", TrackOutputs = "Yes" },
                new Variable<string>("name", "World"), new Variable<int>("count", 3));

            var run = Workflow.Run(workflow, new WF { Id = "1" });

            Assert.Contains("Output: Hello World, 3 times", run.AllTracked);
        }

        [Fact]
        public void Script_errors_are_the_activitys_error()
        {
            var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new psv7 { command = "throw 'no such thing'", StopOnError = "Yes" }, new WF { Id = "1" }));

            Assert.Contains("no such thing", error.ToString());
        }
    }

    /// <summary>A workflow's variables around one activity (as a sequence in the designer holds them).</summary>
    internal sealed class WithVariables : NativeActivity
    {
        private readonly Activity body;
        private readonly Variable[] variables;

        public WithVariables(Activity body, params Variable[] variables)
        {
            this.body = body;
            this.variables = variables;
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            foreach (Variable variable in variables)
                metadata.AddVariable(variable);
            metadata.AddChild(body);
        }

        protected override void Execute(NativeActivityContext context)
        {
            context.ScheduleActivity(body);
        }
    }
}
