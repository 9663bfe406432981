/*
 * Inbox approval kinds numbered from 1, so 0 has no name.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox
{
    public enum InboxWorkflowApprovalType
    {
        SimpleApproval = 1,
        ApproveWithValues = 2
    }
}
