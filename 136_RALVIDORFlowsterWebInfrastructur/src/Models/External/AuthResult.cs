/*
 * A sign-in result with a user id and name, a token and its expiry time, set through the
 * constructor or the properties.
 */
using System;

namespace RALVIDOR.Flowster.Web.Infrastructure.Models.External
{
    public class AuthResult
    {
        /// <summary>
        /// Leaves ExpiresOn at DateTime.MinValue and the strings null.
        /// </summary>
        public AuthResult()
        {
        }

        public AuthResult(String id, String token, String username, DateTime expiresOn)
        {
            Id = id;
            Token = token;
            Username = username;
            ExpiresOn = expiresOn;
        }

        public String Token { get; set; }
        public String Id { get; set; }
        public String Username { get; set; }
        public DateTime ExpiresOn { get; set; }
    }
}
