using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Salesforce;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// The Salesforce activities call the server URL their connection holds (login's serverUrl):
    /// the partner SOAP API is answered here on this machine.
    /// </summary>
    public sealed class SalesforceTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string url;
        private string request;

        public SalesforceTests()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            url = "http://127.0.0.1:" + port + "/services/Soap/u/20.0/00D";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            HttpListenerContext context = listener.GetContext();
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
                request = reader.ReadToEnd();
            byte[] body = Encoding.UTF8.GetBytes(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns=\"urn:partner.soap.sforce.com\">" +
                "<soapenv:Body><getUserInfoResponse><result><accessibilityMode>false</accessibilityMode><currencySymbol>€</currencySymbol>" +
                "<organizationId>00D000000000001</organizationId><organizationName>Example Org</organizationName><profileId>00e000000000001</profileId>" +
                "<userEmail>ann@example.org</userEmail><userFullName>Ann Smith</userFullName><userId>005000000000001</userId>" +
                "<userLanguage>en_US</userLanguage><userName>ann@example.org</userName><userType>Standard</userType></result></getUserInfoResponse></soapenv:Body></soapenv:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        [Fact]
        public void AcountInfo_lists_the_user_info_of_the_session()
        {
            SforceService session = new SforceService { Url = url, SessionHeaderValue = new SessionHeader { sessionId = "SESSION-1" } };

            Workflow run = Workflow.Run(new AcountInfo { Enabled = "Yes", StopOnError = "Yes" },
                new Dictionary<string, object> { { "session", session } });

            Collection<string> output = (Collection<string>)run["Output"];
            Assert.Equal("User FullName: Ann Smith", output[0]);
            Assert.Equal("Organization Name: Example Org", output[7]);
            Assert.Equal("Accessibility Mode: False", output[10]);
            Assert.Contains("<getUserInfo xmlns=\"urn:partner.soap.sforce.com\"", request);
            Assert.Contains("<sessionId>SESSION-1</sessionId>", request);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
