using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AgentApi.Tests;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Xunit;

namespace EventService.Tests
{
    /// <summary>
    /// Starts the agent API (066, AgentApi.Tests' host, over the test's databases) and the event
    /// service (029) pointed at it. The tenant holds the event token and workflows parked as the
    /// agent parks them.
    /// </summary>
    public sealed class EventServiceFixture : IDisposable
    {
        public readonly AgentApiHost AgentApi = new AgentApiHost();
        public readonly EventServiceHost Service;

        public EventServiceFixture()
        {
            Service = new EventServiceHost(AgentApi);
        }

        public void Dispose()
        {
            Service.Dispose();
            AgentApi.Dispose();
        }
    }

    public class EventServiceTests : IClassFixture<EventServiceFixture>
    {
        private readonly EventServiceFixture _fixture;

        public EventServiceTests(EventServiceFixture fixture) => _fixture = fixture;

        /// <summary>
        /// A workflow parked on 096's event bookmark as the agent's UpdatePendingWorkflowBookmark
        /// leaves it: persisted, its binding -1, its group kept.
        /// </summary>
        private int ParkWorkflow(string keyword)
        {
            var parked = new PendingWorkflows
            {
                WfGuid = Guid.NewGuid().ToString(), Status = "persisted", BlockingBookmarkName = "RALVIDORWaitingForEvent{" + keyword + "}",
                RequiresResume = true, RuntimeGroupId = 3, RuntimeBindingId = -1, SubmittedAt = DateTime.Now
            };
            using (var tenant = _fixture.AgentApi.Tenant())
            {
                tenant.PendingWorkflows.Add(parked);
                tenant.SaveChanges();
            }
            return parked.Id;
        }

        private PendingWorkflows Row(int id)
        {
            using (var tenant = _fixture.AgentApi.Tenant())
                return tenant.PendingWorkflows.Single(p => p.Id == id);
        }

        [Fact]
        public async Task EventWithBadTokenIsRefusedAndResumesNothing()
        {
            var parked = ParkWorkflow("refused-keyword");

            Assert.Equal(HttpStatusCode.Unauthorized, await _fixture.Service.PostEventAsync("wrong-token", "refused-keyword", "from test"));

            Assert.Null(Row(parked).ResumeValue);
            Assert.Equal("persisted", Row(parked).Status);
        }

        [Fact]
        public async Task EventWithValidTokenMarksItsKeywordsWorkflowForResumeThroughTheAgentApi()
        {
            var parked = ParkWorkflow("resume-keyword");
            var other = ParkWorkflow("other-keyword");

            Assert.Equal(HttpStatusCode.OK, await _fixture.Service.PostEventAsync(EventServiceHost.ValidToken, "resume-keyword", "from test"));

            var row = Row(parked);
            var resume = RALVIDOR.Helpers.Serialization.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(row.ResumeValue);
            Assert.Equal("from test", resume["Event"].ToString());
            // Handled: the agent API hands it to an agent (GetPendingResumeWorkflowTask).
            Assert.Equal("handled", row.Status);
            Assert.Null(Row(other).ResumeValue);
            Assert.Equal("persisted", Row(other).Status);
        }
    }
}
