namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    /// <summary>
    /// Implicit values 0 to 3; new members belong at the end.
    /// </summary>
    public enum ScheduleLogType
    {
        Info,
        Parameters,
        Status,
        // The scheduler (090) marks a schedule whose last run is done.
        FINISHED
    }
}
