/*
 * Both enums start with NoneSelected at 0, so a default-initialized value of either reads
 * NoneSelected.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public enum OptionConfigurationName
    {
        NoneSelected,
        HideSessionFeature
    }

    public enum OptionHideSessionValue
    {
        NoneSelected,
        VisibleForAdmins,
        VisibleForSelectedUsers,
        Hidden
    }
}
