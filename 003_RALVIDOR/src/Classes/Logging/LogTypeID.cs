namespace RALVIDOR.Classes.Logging
{
    /// <summary>
    /// The kind of an entry in a component's XML debug log file (DebugLogFile), written as its
    /// LogType text.
    /// </summary>
    public enum LogTypeID
    {
        ErrorLog,
        ClassException,
        NoLog
    }
}
