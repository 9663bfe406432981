namespace RALVIDOR.Base
{
    /// <summary>
    /// The kind of a log line, from the most to the least severe; the logging service drops lines
    /// above its configured level (Logging:LogLevel:Default).
    /// </summary>
    public enum LogTypeEnum
    {
        Error = 0,
        ErrorLog = 1,
        Database = 2,
        Network = 3,
        Information = 4,
        Debug = 5,
        Trace = 6
    }
}
