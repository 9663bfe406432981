// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data/.Autodiscover): the
// service, credentials, Folder.Bind and EmailMessage.SendAndSaveCopy as EWS SOAP requests to Url.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Autodiscover
{
    public delegate bool AutodiscoverRedirectionUrlValidationCallback(string redirectionUrl);
}

namespace Microsoft.Exchange.WebServices.Data
{
    using Microsoft.Exchange.WebServices.Autodiscover;

    public enum ExchangeVersion { Exchange2007_SP1, Exchange2010, Exchange2010_SP1, Exchange2010_SP2, Exchange2013, Exchange2013_SP1 }

    public enum WellKnownFolderName { Inbox, SentItems, Drafts, DeletedItems, Contacts, Tasks, Calendar, MsgFolderRoot }

    public abstract class ExchangeCredentials
    {
        internal abstract ICredentials Credentials { get; }
    }

    public class WebCredentials : ExchangeCredentials
    {
        private readonly NetworkCredential _credential;
        public WebCredentials(string username, string password) { _credential = new NetworkCredential(username, password); }
        public WebCredentials(string username, string password, string domain) { _credential = new NetworkCredential(username, password, domain); }
        internal override ICredentials Credentials => _credential;
    }

    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string message) : base(message) { }
    }

    public class AutodiscoverLocalException : Exception
    {
        public AutodiscoverLocalException(string message) : base(message) { }
    }

    public partial class ExchangeService
    {
        public ExchangeService() : this(ExchangeVersion.Exchange2013_SP1) { }
        public ExchangeService(ExchangeVersion requestedServerVersion) { RequestedServerVersion = requestedServerVersion; }

        public ExchangeVersion RequestedServerVersion { get; private set; }
        public ExchangeCredentials Credentials { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public bool EnableScpLookup { get; set; }
        public bool PreAuthenticate { get; set; }
        public Uri Url { get; set; }

        /// <summary>
        /// Finds the EWS endpoint of the address's domain (https://autodiscover.domain/EWS/Exchange.asmx,
        /// then https://domain/EWS/Exchange.asmx), accepting a candidate only when the callback allows it.
        /// </summary>
        public void AutodiscoverUrl(string emailAddress, AutodiscoverRedirectionUrlValidationCallback validateRedirectionUrlCallback)
        {
            string domain = emailAddress.Substring(emailAddress.IndexOf('@') + 1);
            foreach (var candidate in new[] { "https://autodiscover." + domain + "/EWS/Exchange.asmx", "https://" + domain + "/EWS/Exchange.asmx" })
            {
                if (!validateRedirectionUrlCallback(candidate))
                    continue;
                Url = new Uri(candidate);
                try
                {
                    Send("<m:GetFolder><m:FolderShape><t:BaseShape>IdOnly</t:BaseShape></m:FolderShape><m:FolderIds><t:DistinguishedFolderId Id=\"inbox\"/></m:FolderIds></m:GetFolder>").Wait();
                    return;
                }
                catch (Exception)
                {
                    Url = null;
                }
            }
            throw new AutodiscoverLocalException("The Autodiscover service couldn't be located.");
        }

        internal async System.Threading.Tasks.Task<XDocument> Send(string body)
        {
            if (Url == null)
                throw new ServiceRequestException("The Url property on the ExchangeService object must be set.");
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\">"
                + "<soap:Header><t:RequestServerVersion Version=\"" + RequestedServerVersion + "\"/></soap:Header><soap:Body>" + body + "</soap:Body></soap:Envelope>";
            var handler = new HttpClientHandler { UseDefaultCredentials = UseDefaultCredentials, PreAuthenticate = PreAuthenticate };
            if (!UseDefaultCredentials && Credentials != null)
                handler.Credentials = Credentials.Credentials;
            using (var client = new HttpClient(handler))
            {
                var response = await client.PostAsync(Url, new StringContent(envelope, Encoding.UTF8, "text/xml"));
                string reply = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                    throw new ServiceRequestException("The request failed. " + (int)response.StatusCode + " " + response.ReasonPhrase);
                var document = XDocument.Parse(reply);
                foreach (var element in document.Descendants())
                    if (element.Name.LocalName.EndsWith("ResponseMessage") && (string)element.Attribute("ResponseClass") == "Error")
                        throw new ServiceRequestException((string)element.Element(XName.Get("MessageText", "http://schemas.microsoft.com/exchange/services/2006/messages")));
                return document;
            }
        }
    }

    public partial class Folder
    {
        public WellKnownFolderName Name { get; private set; }

        public static async System.Threading.Tasks.Task<Folder> Bind(ExchangeService service, WellKnownFolderName name)
        {
            await service.Send("<m:GetFolder><m:FolderShape><t:BaseShape>IdOnly</t:BaseShape></m:FolderShape><m:FolderIds><t:DistinguishedFolderId Id=\"" + DistinguishedId(name) + "\"/></m:FolderIds></m:GetFolder>");
            return new Folder { Name = name };
        }

        internal static string DistinguishedId(WellKnownFolderName name) =>
            name == WellKnownFolderName.SentItems ? "sentitems" : name == WellKnownFolderName.Drafts ? "drafts" : name == WellKnownFolderName.DeletedItems ? "deleteditems" : "inbox";
    }

    public class MessageBody
    {
        public MessageBody() { }
        public MessageBody(BodyType bodyType, string text) { BodyType = bodyType; Text = text; }
        public BodyType BodyType { get; set; }
        public string Text { get; set; }
        public static implicit operator MessageBody(string text) => new MessageBody { Text = text };
    }

    public class EmailAddressCollection : List<string>
    {
    }

    public partial class EmailMessage : Item
    {
        private readonly ExchangeService _service;

        public EmailMessage(ExchangeService service) : base(service) { _service = service; }

        public EmailAddressCollection ToRecipients { get; } = new EmailAddressCollection();

        public async System.Threading.Tasks.Task SendAndSaveCopy()
        {
            var recipients = new StringBuilder();
            foreach (var address in ToRecipients)
                recipients.Append("<t:Mailbox><t:EmailAddress>" + SecurityElement.Escape(address) + "</t:EmailAddress></t:Mailbox>");
            await _service.Send("<m:CreateItem MessageDisposition=\"SendAndSaveCopy\"><m:SavedItemFolderId><t:DistinguishedFolderId Id=\"sentitems\"/></m:SavedItemFolderId><m:Items><t:Message>"
                + "<t:Subject>" + SecurityElement.Escape(Subject) + "</t:Subject><t:Body BodyType=\"HTML\">" + SecurityElement.Escape(Body?.Text) + "</t:Body>"
                + "<t:ToRecipients>" + recipients + "</t:ToRecipients></t:Message></m:Items></m:CreateItem>");
        }
    }
}
