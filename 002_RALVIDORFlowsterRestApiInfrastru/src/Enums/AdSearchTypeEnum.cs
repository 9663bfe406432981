namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// The searchType of the directory search filters (UserManagementService.CreateFilter): 1
    /// matches user accounts.
    /// </summary>
    public enum AdSearchTypeEnum
    {
        User = 1
    }
}
