/*
 * Movable item kinds; Category 0 and DisplayName 1 match WorkflowItemType.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public enum GenericMoveType
    {
        Category,
        DisplayName,
        InfoElement
    }
}
