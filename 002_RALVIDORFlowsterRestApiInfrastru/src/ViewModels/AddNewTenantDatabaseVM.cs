/*
 * Makes the connection settings of NewTenantDatabaseVM required, so a request without them fails
 * validation.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AddNewTenantDatabaseVM : NewTenantDatabaseVM
    {
        [Required]
        public override NewTenantDatabaseConnectionVM NewTenantDatabaseConnectionVM { get; set; }
    }
}
