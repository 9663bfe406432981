/*
 * Adds the same three headers to every request that passes through this delegating handler. A
 * signed message is built once from the configured GUID when the handler is constructed, and its
 * cipher and signature texts, together with the configured client hash, are attached on each send
 * before the request is passed down the pipeline.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.Web.Infrastructure.Options;
using RALVIDOR.Flowster.Web.PlatformSafety;

namespace RALVIDOR.Flowster.Web.Handlers
{
    public class SettingsDelegatingHandler : DelegatingHandler
    {
        private readonly RestApiOptions _apiOptions;

        private DigitalSignatureResult res;

        public SettingsDelegatingHandler(IOptions<RestApiOptions> apiOptions)
        {
            _apiOptions = apiOptions.Value;
            Sender sender = new Sender();
            // Computed once per handler instance, so every request sent through it carries
            // identical CipherText and SignatureText values.
            res = sender.BuildSignedMessage(_apiOptions.GUID);
        }

        protected override Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken
        )
        {

            request.Headers.Add("CipherText", res.CipherText);
            request.Headers.Add("SignatureText", res.SignatureText);
            request.Headers.Add("ClientHash", _apiOptions.ClientHash);

            return base.SendAsync(request, cancellationToken);
        }
    }
}
