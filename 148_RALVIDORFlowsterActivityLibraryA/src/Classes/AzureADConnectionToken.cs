/*
 * Holds the app registration credentials that the Graph services read; a non-null Certificate is
 * used instead of ClientSecret when the license client is built.
 */
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes
{
    public class AzureADConnectionToken
    {
        public string ClientId { get; set; } = string.Empty;
        public string ClientSecret { get; set; } = string.Empty;
        public string TenantId { get; set; } = string.Empty;
        public X509Certificate2 Certificate { get; set; }
    }
}
