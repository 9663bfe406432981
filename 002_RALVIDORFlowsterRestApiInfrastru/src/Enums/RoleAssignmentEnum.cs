/*
 * Whether a role goes to a single user (0) or a group (1).
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public enum RoleAssignmentEnum
    {
        User = 0,
        Group = 1
    }
}
