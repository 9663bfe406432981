/*
 * Plain data holders for token handling. JWTToken carries the access token with its expiry text
 * and user, tenant and domain details, and FlowsterTokenResponse pairs such a token with an
 * exception message.
 */
using System;
using System.IdentityModel.Tokens.Jwt;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    public class FlowsterTokenResponse
    {
        public JWTToken Token { get; set; }
        public string Exception { get; set; }

        public FlowsterTokenResponse(JWTToken token, string exc)
        {
            Token = token;
            Exception = exc;
        }
    }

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
