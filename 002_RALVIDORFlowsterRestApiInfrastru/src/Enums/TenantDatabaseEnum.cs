/*
 * Result codes for tenant database work. Each member's Description is the text TenantDatabase
 * followed by the member name; for example, Valid carries TenantDatabaseValid. Renaming a member
 * without updating its description breaks that pattern.
 */
using System.ComponentModel;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public enum TenantDatabaseEnum
    {
        [Description("TenantDatabaseValid")]
        Valid = 0,
        [Description("TenantDatabaseTenantNameMustBeUnique")]
        TenantNameMustBeUnique = 1,
        [Description("TenantDatabaseSpecifyValidUsernameAndPassword")]
        SpecifyValidUsernameAndPassword = 2,
        [Description("TenantDatabaseInvalidCredentials")]
        InvalidCredentials = 3,
        [Description("TenantDatabaseException")]
        Exception = 4,
        [Description("TenantDatabaseDatabaseCreatedSuccessfully")]
        DatabaseCreatedSuccessfully = 5,
        [Description("TenantDatabaseDatabaseCouldNotBeCreated")]
        DatabaseCouldNotBeCreated = 6,
        [Description("TenantDatabaseTenantCouldNotBeDeleted")]
        TenantCouldNotBeDeleted = 7,
        [Description("TenantDatabaseTenantDeletedSuccessfully")]
        TenantDeletedSuccessfully = 8,
    }
}
