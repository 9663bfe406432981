using System;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;

namespace RALVIDOR.Flowster.RestApi.Options
{
    /// <summary>
    /// Settings of the tokens the REST API issues (section JwtIssuerOptions of appsettings.json);
    /// the signing credentials are set by Startup.
    /// </summary>
    public class JwtIssuerOptions
    {
        public string GUID { get; set; }

        public string Issuer { get; set; }

        public string Audience { get; set; }

        public DateTime NotBefore => DateTime.UtcNow;

        public TimeSpan ValidFor { get; set; } = TimeSpan.FromMinutes(120);

        public SigningCredentials SigningCredentials { get; set; }

        public Func<Task<string>> JtiGenerator => () => Task.FromResult(Guid.NewGuid().ToString());
    }
}
