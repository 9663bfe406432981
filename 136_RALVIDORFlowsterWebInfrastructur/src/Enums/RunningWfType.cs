/*
 * Running and persisted states of a workflow instance, numbered 0 to 6.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Enums
{
	public enum RunningWfType
	{
		Running = 0,
		PersistedApproval = 1,
		PersistedApprovalWithValues = 2,
		PersistedWaitForMoreInput = 3,
		Persisted = 4,
		PersistedUntil = 5,
		WaitingForEvent = 6
	}
}
