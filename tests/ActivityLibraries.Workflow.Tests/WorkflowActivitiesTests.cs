using RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities;
using Xunit;

namespace ActivityLibraries.Workflow.Tests
{
    // 096 activities that run without the REST API.
    public class WorkflowActivitiesTests
    {
        [Fact]
        public void EvaluateExpression_gives_the_value_of_the_expression()
        {
            var run = Rest2.Tests.Workflow.Run(new EvaluateExpression { Input = "2 + 3 * 4", StopOnError = "Yes" });
            Assert.Equal("14", run["Output"]);
        }
    }
}
