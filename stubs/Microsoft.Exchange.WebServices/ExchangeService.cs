// Stand-in for the Exchange Web Services managed API: an ExchangeService holds the server address
// and credentials; Folder.Bind makes the round trip (a SOAP GetFolder request for a well-known
// folder) and throws when the server does not answer it. Autodiscover tries the conventional
// autodiscover host of the mail address's domain.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion
    {
        Exchange2007_SP1,
        Exchange2010,
        Exchange2010_SP1,
        Exchange2010_SP2,
        Exchange2013,
        Exchange2013_SP1
    }

    public enum WellKnownFolderName
    {
        Inbox
    }

    public delegate bool AutodiscoverRedirectionUrlValidationCallback(string redirectionUrl);

    public abstract class ExchangeCredentials
    {
        internal abstract ICredentials Credentials { get; }
    }

    public class WebCredentials : ExchangeCredentials
    {
        private readonly NetworkCredential credential;

        public WebCredentials(string username, string password)
        {
            credential = new NetworkCredential(username, password);
        }

        internal override ICredentials Credentials { get { return credential; } }
    }

    public class ExchangeService
    {
        public ExchangeService() : this(ExchangeVersion.Exchange2013_SP1)
        {
        }

        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
            RequestedServerVersion = requestedServerVersion;
        }

        public ExchangeVersion RequestedServerVersion { get; private set; }
        public ExchangeCredentials Credentials { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public bool EnableScpLookup { get; set; }
        public bool PreAuthenticate { get; set; }
        public Uri Url { get; set; }

        /// <summary>Sets Url to the EWS address on the autodiscover host of the address's domain, if the callback accepts it.</summary>
        public void AutodiscoverUrl(string emailAddress, AutodiscoverRedirectionUrlValidationCallback validateRedirectionUrlCallback)
        {
            int at = emailAddress == null ? -1 : emailAddress.IndexOf('@');
            if (at < 0) throw new FormatException("Not an e-mail address: " + emailAddress);
            string candidate = "https://autodiscover." + emailAddress.Substring(at + 1) + "/EWS/Exchange.asmx";
            if (validateRedirectionUrlCallback != null && !validateRedirectionUrlCallback(candidate))
            {
                throw new InvalidOperationException("The autodiscover address was not accepted: " + candidate);
            }
            Url = new Uri(candidate);
        }

        internal string Post(string soapBody)
        {
            if (Url == null) throw new InvalidOperationException("The service URL is not set.");
            var request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.PreAuthenticate = PreAuthenticate;
            if (UseDefaultCredentials) request.UseDefaultCredentials = true;
            else if (Credentials != null) request.Credentials = Credentials.Credentials;
            byte[] body = Encoding.UTF8.GetBytes(soapBody);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }

    public class Folder
    {
        private Folder(WellKnownFolderName name)
        {
            WellKnownFolderName = name;
        }

        public WellKnownFolderName WellKnownFolderName { get; private set; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            string folderId = name.ToString().ToLowerInvariant();
            string soap =
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" " +
                "xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" " +
                "xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" +
                "<soap:Body><m:GetFolder><m:FolderShape><t:BaseShape>IdOnly</t:BaseShape></m:FolderShape>" +
                "<m:FolderIds><t:DistinguishedFolderId Id=\"" + folderId + "\"/></m:FolderIds></m:GetFolder></soap:Body></soap:Envelope>";
            string reply = service.Post(soap);
            if (reply.IndexOf("ResponseClass=\"Success\"", StringComparison.Ordinal) < 0)
            {
                throw new InvalidOperationException("The server did not return the " + name + " folder.");
            }
            return new Folder(name);
        }
    }
}
