/*
 * Reuses LdapConnectionVM for a connection test, overriding only LdapPath to carry SwaggerIgnore.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class TestLdapConnectionVM : LdapConnectionVM
    {
        [SwaggerIgnore]
        public override string LdapPath { get; set; }
    }
}
