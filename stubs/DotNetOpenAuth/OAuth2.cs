// Stand-in for DotNetOpenAuth (OAuth 2.0 client): the authorization state, the authorization
// server description and the protocol error the Google Drive activities use.
using System;
using System.Collections.Generic;

namespace DotNetOpenAuth.OAuth2
{
    public interface IAuthorizationState
    {
        string AccessToken { get; set; }

        string RefreshToken { get; set; }

        DateTime? AccessTokenExpirationUtc { get; set; }
    }

    public class AuthorizationState : IAuthorizationState
    {
        public AuthorizationState(IEnumerable<string> scopes)
        {
            Scope = new HashSet<string>(scopes ?? new string[0]);
        }

        public HashSet<string> Scope { get; private set; }

        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public DateTime? AccessTokenExpirationUtc { get; set; }
    }

    public class AuthorizationServerDescription
    {
        public Uri AuthorizationEndpoint { get; set; }

        public Uri TokenEndpoint { get; set; }
    }
}

namespace DotNetOpenAuth.Messaging
{
    public class ProtocolException : Exception
    {
        public ProtocolException(string message) : base(message)
        {
        }
    }
}
