namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    /// <summary>
    /// Value 2 is Version here but InfoElement in GenericMoveType.
    /// </summary>
    public enum WorkflowItemType
    {
        Category,
        DisplayName,
        Version
    }
}
