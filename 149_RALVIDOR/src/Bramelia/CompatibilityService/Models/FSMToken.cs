/*
 * Data holder pairing a token string with its expiration, kept as text.
 */
namespace RALVIDOR.Flowster.CompatibilityService.Models
{
    public class FSMToken
    {
        public string Token { get; set; }

        public string Expiration { get; set; }
    }
}
