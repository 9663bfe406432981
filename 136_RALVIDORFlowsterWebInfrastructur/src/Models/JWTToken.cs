/*
 * A token result: the access token with its expiry kept as a string, plus the user, tenant, domain
 * and display name.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Models
{
    public class JWTToken
    {
        public string AccessToken { get; set; }
        public string ExpiresIn { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public int TenantId { get; set; }
        public string Domain { get; set; }
        public string DisplayName { get; set; }
    }
}
