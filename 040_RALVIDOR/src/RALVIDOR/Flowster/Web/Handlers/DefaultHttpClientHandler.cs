/*
 * Configures an HttpClient handler for manual client-certificate selection, accepting a server
 * certificate only when validation reports no SSL policy errors.
 */
using System.Net.Http;
using System.Net.Security;

namespace RALVIDOR.Flowster.Web.Handlers
{
    public class DefaultHttpClientHandler : HttpClientHandler
    {
        public DefaultHttpClientHandler()
        {
            ClientCertificateOptions = ClientCertificateOption.Manual;
            ServerCertificateCustomValidationCallback = (message, cert, chain, errors) => errors == SslPolicyErrors.None;
        }
    }
}
