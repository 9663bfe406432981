namespace RALVIDOR.Base
{
    /// <summary>
    /// Log levels, most severe first: the logging service drops an entry whose level is above
    /// the configured one.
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
