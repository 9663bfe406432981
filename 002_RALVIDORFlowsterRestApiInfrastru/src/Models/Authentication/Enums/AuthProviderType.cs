/*
 * Authentication provider kinds; CustomProvider stands apart at 100, which leaves 4 to 99 unused.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums
{
    public enum AuthProviderType
    {
        ActiveDirectory = 0,
        AzureActiveDirectory = 1,
        Google = 2,
        OpenID = 3,
        CustomProvider = 100
    }
}
