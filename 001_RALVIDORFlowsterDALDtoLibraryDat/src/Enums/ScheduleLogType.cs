namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    /// <summary>
    /// Implicit values 0 to 2; new members belong at the end.
    /// </summary>
    public enum ScheduleLogType
    {
        Info,
        Parameters,
        Status
    }
}
