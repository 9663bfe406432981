namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// Keys of the result dictionaries of workflow starts; -2 carries a licence refusal, as in
    /// RunWorkflowAsync.
    /// </summary>
    public enum ActionResultsEnum
    {
        NoLicense = -2
    }
}
