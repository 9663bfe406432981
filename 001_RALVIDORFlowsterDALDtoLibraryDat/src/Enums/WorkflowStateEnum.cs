namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    /// <summary>
    /// Explicit numbers from -6 to 17, plus 255 for RuntimeError; order is irrelevant.
    /// </summary>
    public enum WorkflowStateEnum
    {
        Denied = -6,
        Stopping = -5,
        Terminated = -4,
        Expired = -3,
        UnhandledException = -2,
        Aborted = -1,
        Completed = 0,
        Started = 1,
        Enqueued = 2,
        WaitingForApproval = 3,
        WaitingForMoreInput = 4,
        Persisted = 5,
        PersistedUntil = 6,
        WaitingForEvent = 7,
        Pending = 8,
        RuntimeError = 255,
        // States the scheduler (090) reads or sets besides the ones above.
        TimedOut = 9,
        Suspended = 10,
        Discarded = 11,
        Unknown = 12,
        ForceCompleted = 13,
        ForceAborted = 14,
        Redirected = 15,
        Compensating = 16,
        Approved = 17
    }
}
