/*
 * Kinds of group child, numbered from 1, which leaves 0 without a name.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public enum GroupChildTypeEnum
    {
        User = 1,
        Group = 2,
        LocalUser = 3,
        LocalGroup = 4,
        ExternalUser = 5,
        ExternalGroup = 6
    }
}
