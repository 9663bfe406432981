/*
 * Delegating handler that stamps every outgoing request with CipherText and SignatureText headers
 * taken from a message signed once, in the constructor, from the configured AppSettings GUID.
 */
using Microsoft.Extensions.Options;
using ScheduledWorkflows.Options;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ScheduledWorkflows.PlatformSafety;

namespace ScheduledWorkflows.Handlers
{
    public class SettingsDelegatingHandler : DelegatingHandler
    {
        private readonly AppSettings _appSettings;
        private DigitalSignatureResult res;

        public SettingsDelegatingHandler(IOptions<AppSettings> options)
        {
            _appSettings = options.Value;
            Sender s = new Sender();
            res = s.BuildSignedMessage(_appSettings.GUID);
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The values are fixed for this instance's lifetime, so every request through it
            // carries identical headers.
            request.Headers.Add("CipherText", res.CipherText);
            request.Headers.Add("SignatureText", res.SignatureText);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
