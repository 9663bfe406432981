namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// Columns of the pending workflows table, by the index the page posts as SortColumn.
    /// </summary>
    public enum SortColumnPending
    {
        Id,
        Name,
        Version,
        SubmittedAt,
        RuntimeGroup,
        RuntimeBinding
    }
}
