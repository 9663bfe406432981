namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// Values of the Selection configuration entry (stored lower-case).
    /// </summary>
    public enum WfParameterConfigValueKeyEnum
    {
        Single,
        Multiple
    }
}
