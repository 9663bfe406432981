/*
 * Workflow kinds; WaitForMoreInput is 0, so it is the default value.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public enum WorkflowTypeEnum
    {
        WaitForMoreInput = 0,
        ApprovalWithValues = 1,
        Approval = 2
    }
}
