/*
 * Narrows NewTenantDatabaseConnectionVM for a SQL connection request: tenant name, logo and
 * database name are overridden only to carry the custom SwaggerIgnore attribute, and ServerName is
 * overridden to become required.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class SQLNewTenantDatabaseConnectionVM : NewTenantDatabaseConnectionVM
    {
        [SwaggerIgnore]
        public override string TenantName { get; set; }

        [SwaggerIgnore]
        public override byte[] TenantLogo { get; set; }

        [SwaggerIgnore]
        public override string DatabaseName { get; set; }

        [Required]
        public override string ServerName { get; set; }
    }
}
