/*
 * Answer to a start link request: a workflow timestamp and an optional reason, which is null
 * unless set.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    public class WorkflowStartLinkResponseDto
    {
        public WorkflowTimestampDto Timestamp { get; set; }
        public WorkflowStartLinkReason? Reason { get; set; }
        public WorkflowStartLinkResponseDto()
        {

        }
    }
}
