namespace TalveNix.Flowster.ActivityLibrary.TwilioActivities.Classes
{
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Net.Http.Headers;
    using System.Collections.Generic;
    using Twilio.Rest.Api.V2010.Account;
    using Twilio.Types;
    using System.Text.RegularExpressions;
    using System.Globalization;
    using System.Linq;

    public static class TwilioHandler
    {
        static readonly Uri TwilioBaseUri = new Uri("https://api.twilio.com/2010-04-01");

        /// <summary>
        /// Basic auth pairs apiKey with token. The callers post to "Accounts/{sid}/Messages.json"
        /// or "Accounts/{sid}/Calls.json" relative to the API's base address.
        /// </summary>
        static HttpClient CreateHttpClient(string accountSid, string apiKey, string token, bool? call = null)
        {
            // Each call returns a new client, which the caller owns and must dispose.
            var httpClient = new HttpClient();
            // The credentials are the base64 of "apiKey:token" in UTF-8. For example, key "k" and
            // token "t" give "k:t", which encodes to "azp0".
            var byteArray = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{apiKey}:{token}"));
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", byteArray);

            // The base Uri prints without a trailing slash: the slash added here keeps
            // "2010-04-01" when the callers' relative path is resolved against it (a base ending
            // in .../{sid}/Messages.json gave .../{sid}/Accounts/{sid}/Messages.json).
            httpClient.BaseAddress = new Uri($"{TwilioBaseUri}/");

            return httpClient;
        }

        public static HttpClient GetHttpClient(string accountSid, string apiKey, string token, bool? call = null)
        {
            HttpClient httpClient = CreateHttpClient(accountSid, apiKey, token, call);
            return httpClient;
        }

        public static MessageResource CreateMessageResource(TwilioMessage twilioMessage)
        {
            string body = DecodeEncodedNonAsciiCharacters(twilioMessage.Message);
            // When IsWhatsApp is set, both numbers get the prefix, so "+15550100" becomes
            // "whatsapp:+15550100".
            var to = new Twilio.Types.PhoneNumber((twilioMessage.IsWhatsApp ? "whatsapp:" : "") + twilioMessage.Recipient);
            // An empty Sender gives a null From, so the SDK request carries no sender number.
            var from = String.IsNullOrEmpty(twilioMessage.Sender) == false ? new Twilio.Types.PhoneNumber((twilioMessage.IsWhatsApp ? "whatsapp:" : "") + twilioMessage.Sender) : null;
            List<Uri> mediaUrl = null;
            // MediaUrl must be an absolute URI, or the Uri constructor throws.
            if (!String.IsNullOrEmpty(twilioMessage.MediaUrl))
                mediaUrl = new List<Uri> { new Uri(twilioMessage.MediaUrl) };
            // Only to, from, body and the media list are passed. Every other optional argument is
            // null.
            var message = MessageResource.Create(to, null, from, null, body, mediaUrl, null, null, null, null, null, null, null, null, null, null, null, null);
            return message;
        }

        public static MultipartFormDataContent GetMultipartFormDataContent(TwilioMessage twilioMessage)
        {
            // The sender is always added, even when empty. This differs from
            // CreateMessageResource, which leaves From out in that case.
            string sender = (twilioMessage.IsWhatsApp ? "whatsapp:" : "") + twilioMessage.Sender;
            string recipient = (twilioMessage.IsWhatsApp ? "whatsapp:" : "") + twilioMessage.Recipient;
            string body = DecodeEncodedNonAsciiCharacters(twilioMessage.Message);

            var content = new MultipartFormDataContent();
            content.Headers.ContentType.MediaType = "multipart/form-data";
            content.Add(new StringContent($"{sender}", Encoding.UTF8, "application/json"), "From");
            content.Add(new StringContent($"{recipient}", Encoding.UTF8, "application/json"), "To");
            content.Add(new StringContent($"{body}", Encoding.UTF8, "application/json"), "Body");

            if (!String.IsNullOrEmpty(twilioMessage.MediaUrl))
                content.Add(new StringContent($"{twilioMessage.MediaUrl}", Encoding.UTF8, "application/json"), "MediaUrl");

            return content;
        }

        public static CallResource CreateCallResource(TwilioCall twilioCall)
        {
            // For example, the text "A & B" with language "en-US" becomes "<Response><Say
            // language='en-US'>A &amp; B</Say></Response>".
            var twiml = new Twiml(ConvertMessageToTwiml(twilioCall.Language, twilioCall.Message));
            // The recipient goes first as the number to call, and the sender second as the caller.
            var call = CallResource.Create(new Twilio.Types.PhoneNumber(twilioCall.Recipient), new Twilio.Types.PhoneNumber(twilioCall.Sender), null, null, twiml);
            return call;
        }

        static string ConvertMessageToTwiml(string language, string message)
        {
            // SecurityElement.Escape replaces XML special characters in the text. The language
            // comes from ValidateLanguage, so it is a culture name or "en-US".
            return $"<Response><Say language='{ValidateLanguage(language)}'>{System.Security.SecurityElement.Escape(message)}</Say></Response>";
        }

        static object ValidateLanguage(string language)
        {
            // An unknown name makes CultureInfo throw CultureNotFoundException, and a null
            // language throws ArgumentNullException.
            var ci = new CultureInfo(language);
            var cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

            // The language is resolved in this order. A specific culture such as "de-DE" is
            // returned as it is. A neutral name such as "fr" maps to the first specific culture
            // whose two-letter language matches. Anything else becomes "en-US".
            if (cultures.Contains(ci))
                return ci.ToString();
            else if (cultures.Any(c => c.TwoLetterISOLanguageName == ci.ToString()))
                return cultures.Where(c => c.TwoLetterISOLanguageName == ci.ToString()).FirstOrDefault().Name;
            else
                return "en-US";// default to English
        }

        public static MultipartFormDataContent GetMultipartFormDataContent(TwilioCall twilioCall)
        {
            string url = "";
            // Only a handler.twilio.com URL with a non-empty message gets the language and text
            // appended. For example, "Hi there" in "en-GB" gives
            // "{XmlUrl}?lang=en-GB&message=Hi%20there".
            if (!String.IsNullOrEmpty(twilioCall.Message) && !String.IsNullOrEmpty(twilioCall.XmlUrl)
                && twilioCall.XmlUrl.Contains("handler.twilio.com"))
            {
                var apostrophe = Uri.EscapeUriString(twilioCall.Message);
                url = $"{twilioCall.XmlUrl}?lang={ValidateLanguage(twilioCall.Language)}&message={apostrophe}"; 
            }
            else
            {
                // In all other cases XmlUrl is sent as given, and Message and Language are
                // ignored.
                url = twilioCall.XmlUrl;
            }

            var content = new MultipartFormDataContent();
            content.Headers.ContentType.MediaType = "multipart/form-data";
            // The call numbers are sent without any whatsapp prefix.
            content.Add(new StringContent(twilioCall.Sender, Encoding.UTF8, "application/json"), "From");
            content.Add(new StringContent(twilioCall.Recipient, Encoding.UTF8, "application/json"), "To");
            content.Add(new StringContent(url, Encoding.UTF8, "application/json"), "Url");
            return content;
        }

        static string DecodeEncodedNonAsciiCharacters(string value)
        {
            return Regex.Replace(value, @"\\u(?<Value>[a-zA-Z0-9]{4})", m => ((char)int.Parse(m.Groups["Value"].Value, NumberStyles.HexNumber)).ToString());
        }
    }
}
