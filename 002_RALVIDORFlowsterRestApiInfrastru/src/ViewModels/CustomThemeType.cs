/*
 * Theme targets, implicitly Administrator 0 through Approval 3.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public enum CustomThemeType
    {
        Administrator,
        Portal,
        Loginform,
        Approval
    }
}
