namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    /// <summary>
    /// Implicit numbers: ColOrder is 0 and ColVisibility is 1.
    /// </summary>
    public enum DataTableType
    {
        ColOrder,
        ColVisibility
    }
}
