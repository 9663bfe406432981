/*
 * Workflow start link reasons; Error is -1 and the rest run from 0 to 4.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    public enum WorkflowStartLinkReason
    {
        Error = -1,
        NoDisplayName = 0,
        NoVersion = 1,
        NoActiveTimestamp = 2,
        NoRights = 3,
        NoUser = 4
    }
}
