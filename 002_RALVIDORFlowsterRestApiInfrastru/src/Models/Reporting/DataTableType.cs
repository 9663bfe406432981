namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    /// <summary>
    /// Implicit numbers: ColOrder is 0, ColVisibility is 1 and Parameters is 2.
    /// </summary>
    public enum DataTableType
    {
        ColOrder,
        ColVisibility,
        Parameters
    }
}
