/*
 * Lists the two kinds of target a refresh can apply to.
 */
namespace RALVIDOR.Flowster.Designer.Enums
{
    public enum RefreshTarget
    {
        ParameterGroups,
        ApprovalRoles,
    }
}
