using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using TalveNix.Flowster.ActivityLibrary.TwilioActivities;
using Xunit;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>
    /// The Twilio API (api.twilio.com, fixed in the code) answered on this machine: the process's
    /// HTTPS proxy setting (https_proxy, read by HttpClient) points at a local service that answers
    /// the requests tunnelled to it.
    /// </summary>
    public sealed class TwilioService : IDisposable
    {
        private readonly X509Certificate2 certificate;

        public TwilioService()
        {
            certificate = RestService.TrustedCertificate(true, "api.twilio.com", "tls-test.twilio.com");
            Service = new RestService(Answer, certificate, proxy: true);
            Environment.SetEnvironmentVariable("https_proxy", Service.Url);
            Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
        }

        internal RestService Service { get; }

        internal Func<Received, Tuple<int, string>> Reply { get; set; }

        private Tuple<int, string> Answer(Received r)
        {
            if (!r.Path.StartsWith("/2010-04-01/"))
                return RestService.Reply(200, "");
            return Reply(r);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("https_proxy", null);
            Environment.SetEnvironmentVariable("no_proxy", null);
            RestService.RemoveTrust(certificate);
            Service.Dispose();
        }
    }

    /// <summary>043, Twilio activities against the Twilio REST API (2010-04-01) answered locally.</summary>
    public class TwilioTests : IClassFixture<TwilioService>
    {
        private const string Key = "PLACEHOLDER";
        private readonly TwilioService twilio;

        public TwilioTests(TwilioService twilio)
        {
            this.twilio = twilio;
        }

        private Received Sent()
        {
            lock (twilio.Service.Requests)
                return twilio.Service.Requests.Last(r => r.Path.StartsWith("/2010-04-01/"));
        }

        private static Dictionary<string, object> Inputs(params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "AccountSID", "AC123" }, { "ApiKeySID", "SK456" }, { "SenderPhoneNumber", "+15550001" }, { "PhoneNumber", "+15550002" } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
        }

        [Fact]
        public void SendWhatsAppMessage_creates_the_message_through_the_Twilio_library()
        {
            twilio.Reply = r => RestService.Reply(201, "{\"sid\":\"SM1\",\"status\":\"queued\",\"to\":\"whatsapp:+15550002\"}");
            var run = Workflow.Run(new SendWhatsAppMessage { AuthenticationMethod = "AuthToken", Token = RestService.Secret("auth-token", Key) }, Inputs("Message", "Hello \\u00e4"));

            Assert.Equal("queued", run["Status"]);
            Received sent = Sent();
            Assert.Equal("POST /2010-04-01/Accounts/AC123/Messages.json", sent.Method + " " + sent.Path);
            Assert.Equal("api.twilio.com", sent.Headers["Host"]);
            Assert.Contains("To=whatsapp%3A%2B15550002", sent.Body);
            Assert.Contains("From=whatsapp%3A%2B15550001", sent.Body);
            Assert.Contains("Body=Hello+%C3%A4", sent.Body);
        }

        [Fact]
        public void TextToSpeech_posts_the_call_with_the_api_key()
        {
            twilio.Reply = r => RestService.Reply(201, "{\"sid\":\"CA1\",\"status\":\"queued\"}");
            var run = Workflow.Run(new TextToSpeech { AuthenticationMethod = "API Key", Token = RestService.Secret("secret", Key) },
                Inputs("XML_URI", "https://handler.twilio.com/twiml/EH1", "Message", "Hi there", "Language", "de-DE"));

            Assert.Contains("\"sid\":\"CA1\"", (string)run["Status"]);
            Received sent = Sent();
            Assert.Equal("POST /2010-04-01/Accounts/AC123/Calls.json", sent.Method + " " + sent.Path);
            Assert.Equal("Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("SK456:secret")), sent.Headers["Authorization"]);
            Assert.Contains("https://handler.twilio.com/twiml/EH1?lang=de-DE&message=Hi%20there", sent.Body);
        }

        [Fact]
        public void A_refused_message_or_a_call_without_an_XML_URI_is_reported_and_missing_numbers_send_nothing()
        {
            twilio.Reply = r => RestService.Reply(400, "{\"code\":21211,\"message\":\"The 'To' number is not a valid phone number.\",\"status\":400}");
            var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new SendWhatsAppMessage { AuthenticationMethod = "AuthToken", Token = RestService.Secret("t", Key) }, Inputs("Message", "x")));
            Assert.Contains("not a valid phone number", error.ToString());

            int count = twilio.Service.Requests.Count;
            var run = Workflow.Run(new TextToSpeech { AuthenticationMethod = "API Key", Token = RestService.Secret("t", Key), TrackOutputs = "Yes" }, Inputs("Message", "Hi"));
            Assert.Contains("valid XML_URI parameter is required", run.AllTracked);

            var inputs = Inputs("Message", "x");
            inputs["PhoneNumber"] = " ";
            Assert.False(Workflow.Run(new SendWhatsAppMessage { AuthenticationMethod = "AuthToken", Token = RestService.Secret("t", Key) }, inputs).Outputs.TryGetValue("Status", out object status) && status != null);
            Assert.Equal(count, twilio.Service.Requests.Count);
        }
    }
}
