namespace Web.Controllers
{
    /// <summary>
    /// How a dashboard widget shows its source's result (BaseConnect.DataType, posted as a number).
    /// </summary>
    public enum DataType
    {
        Chart,
        Counter,
        Table,
        DataPoints
    }
}
