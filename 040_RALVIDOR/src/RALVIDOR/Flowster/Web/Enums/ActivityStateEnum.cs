namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// States of a workflow step on the tracking page (the step's State number; the activity state name as the tracking records give it).
    /// </summary>
    public enum ActivityStateEnum
    {
        Scheduled,
        Closed,
        Faulted,
        Error,
        Skipped
    }
}
