/*
 * Four providers take implicit values 0 to 3, while CustomProvider is pinned at 100.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    public enum AuthProviderType { ActiveDirectory, AzureActiveDirectory, Google, OpenID, CustomProvider = 100}
}
