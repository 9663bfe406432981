/*
 * Carries a search request made of a filter, an object type and an LDAP string.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ADSearchVM
    {
        public string Filter { get; set; }
        public string ObjectType { get; set; }
        public string LDAP { get; set; }
    }
}
