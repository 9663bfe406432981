/*
 * Primary handler for the typed clients: client certificates are manual, and a server certificate
 * passes only when validation reports no SslPolicyErrors.
 */
using System.Net.Http;
using System.Net.Security;

namespace ScheduledWorkflows.Handlers
{
    public class DefaultHttpClientHandler : HttpClientHandler
    {
        public DefaultHttpClientHandler()
        {
            ClientCertificateOptions = ClientCertificateOption.Manual;
            ServerCertificateCustomValidationCallback = (message, cert, chain, errors) =>
            {
                return errors == SslPolicyErrors.None;
            };
        }
    }
}
