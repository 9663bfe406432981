/*
 * Carries a client id, a user id and a password string.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ClientSecurityVM
    {
        public int ClientId { get; set; }
        public int UserId { get; set; }
        public string Password { get; set; }
    }
}
