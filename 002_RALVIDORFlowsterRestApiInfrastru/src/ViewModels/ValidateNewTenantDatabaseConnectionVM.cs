/*
 * Like SQLNewTenantDatabaseConnectionVM but also requires TenantName, so both tenant and server
 * name are needed while logo and database name carry SwaggerIgnore.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ValidateNewTenantDatabaseConnectionVM : NewTenantDatabaseConnectionVM
    {
        [Required]
        public override string TenantName { get; set; }

        [Required]
        public override string ServerName { get; set; }

        [SwaggerIgnore]
        public override byte[] TenantLogo { get; set; }

        [SwaggerIgnore]
        public override string DatabaseName { get; set; }
    }
}
