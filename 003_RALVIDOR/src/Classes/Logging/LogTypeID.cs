namespace RALVIDOR.Classes.Logging
{
    /// <summary>
    /// The kind of an entry in a component's XML debug log file (written as its LogType).
    /// </summary>
    public enum LogTypeID
    {
        ErrorLog,
        ClassException,
        NoLog
    }
}
