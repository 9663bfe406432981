namespace RALVIDOR.Flowster.Web.Models.Reporting
{
    /// <summary>
    /// Columns of the running workflows table, by the index the page posts as SortColumn; each is
    /// read by name as the SortColumnExecutionLogs column of the same name.
    /// </summary>
    public enum RunningWorkflowsSort
    {
        Category,
        Name,
        Version,
        Timestamp,
        User,
        ExecTime
    }
}
