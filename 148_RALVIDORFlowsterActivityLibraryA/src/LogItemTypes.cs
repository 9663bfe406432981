namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD
{
    /// <summary>
    /// The titles of tracked log entries.
    /// </summary>
    public enum LogItemTypes
    {
        Error
    }
}
