namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    /// <summary>
    /// Value 2 is Version here but InfoElement in GenericMoveType. InfoElement (the portal's tree
    /// items for a category's info elements) comes after the three.
    /// </summary>
    public enum WorkflowItemType
    {
        Category,
        DisplayName,
        Version,
        InfoElement
    }
}
