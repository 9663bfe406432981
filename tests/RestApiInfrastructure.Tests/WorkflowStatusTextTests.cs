using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using Xunit;

namespace RestApiInfrastructure.Tests
{
    /// <summary>
    /// The status texts reports show and filter by (EnumHelper) against the stored workflow states.
    /// </summary>
    public class WorkflowStatusTextTests
    {
        [Theory]
        [InlineData(WorkflowStateEnum.UnhandledException, "Exception")]
        [InlineData(WorkflowStateEnum.RuntimeError, "Error")]
        [InlineData(WorkflowStateEnum.Denied, "Denied")]
        [InlineData(WorkflowStateEnum.Expired, "Expired")]
        [InlineData(WorkflowStateEnum.Terminated, "Terminated")]
        [InlineData(WorkflowStateEnum.WaitingForApproval, "Persisted")]
        [InlineData(WorkflowStateEnum.PersistedUntil, "Persisted")]
        [InlineData(WorkflowStateEnum.Pending, "")]
        public void StoredStateIsShownAsItsOverallStatus(WorkflowStateEnum state, string text)
        {
            Assert.Equal(text, ((WorkflowStateEnum?)state).GetOverallStatus());
        }

        [Theory]
        [InlineData("Exception", WorkflowStateEnum.UnhandledException)]
        [InlineData("error", WorkflowStateEnum.RuntimeError)]
        [InlineData("completed", WorkflowStateEnum.Completed)]
        public void StatusFilterTextFindsTheStoredState(string text, WorkflowStateEnum state)
        {
            Assert.Equal(state, text.GetWorkflowStatusEnum());
        }
    }
}
