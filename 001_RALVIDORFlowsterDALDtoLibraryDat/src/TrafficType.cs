namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    /// <summary>
    /// What a Traffic_Log row counts (its Type column); the licence service reports UI traffic per day.
    /// </summary>
    public enum TrafficType
    {
        UI = 0
    }
}
