/*
 * Built only through its constructor, it pairs a JWT token with error text.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Models
{
    public class TokenResponse
    {
        public JWTToken Token { get; set; }
        public string Exception { get; set; }

        public TokenResponse(JWTToken token, string exc) {
            Token = token;
            Exception = exc;
        }
    }
}
