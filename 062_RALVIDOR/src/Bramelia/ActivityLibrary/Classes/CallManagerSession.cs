/*
 * Sends SOAP requests over HTTP to an AXL endpoint and returns the status code with the response
 * body. The constructor builds the "/axl/" base URL and encrypts it with Encrypt.TripleDES. It
 * also derives a Basic auth token from the user and password and sets the static ns namespace from
 * the version. Each Invoke decrypts the URL, wraps the given XML in a SOAP envelope and sends it
 * with a fresh HttpClient, blocking on each task's Result. A non-success status throws, and Close
 * clears the token and stored fields.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
    public static class CiscoCallManager
    {
        public class CallManagerSession
        {
            string BaseUrl;
            string Username;
            string Password;
            /// <summary>
            /// Base64 of "user:password" in UTF-8, built once in the constructor and sent as the
            /// Basic authorization value on every request; IsConnected looks only at this field.
            /// </summary>
            string token;
            string hostname;
            /// <summary>
            /// Text of versionNb in invariant culture, so 11.5 becomes "11.5" even where the local
            /// decimal separator is a comma; the list overload of Invoke builds its namespace from
            /// this field.
            /// </summary>
            string version;
            int port;

            /// <summary>
            /// Selects the HTTP verb in Invoke; a value cast outside these three members reaches
            /// the default branch, which sends a GET.
            /// </summary>
            public enum InvokeMethod
            {
                GET,
                POST,
                DELETE
            }

            /// <summary>
            /// True from construction until Close clears the token; no request is made, so it does
            /// not show whether the server answers.
            /// </summary>
            public bool IsConnected { get { return !string.IsNullOrWhiteSpace(token); } }

            /// <summary>
            /// Static, so every session shares it: each constructor overwrites it, and the
            /// single-element Invoke of any session uses the version set by the most recently
            /// constructed session.
            /// </summary>
            public static XNamespace ns { get; set; }

            public CallManagerSession(string hostname, int port, bool usessl, string user, string password, double versionNb)
            {
                string baseUrl = string.Format(@"{0}{1}:{2}/axl/", usessl ? "https://" : "http://", hostname, port);
                this.hostname = hostname;
                this.port = port;
                this.version = versionNb.ToString(CultureInfo.InvariantCulture);

                BaseUrl = Encrypt.TripleDES(baseUrl, Globals.GetString(Globals.lsb));
                Username = Encrypt.TripleDES(user, Globals.GetString(Globals.lsb));
                Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));
                // The version text is appended to the AXL API namespace, so versionNb 11.5 gives a
                // namespace ending in "/11.5".
                CiscoCallManager.CallManagerSession.ns = "http://www.cisco.com/AXL/API/" + version;

                // The token is built from the plain arguments, before any encryption, and stays in
                // memory as Base64 text.
                var authValue = System.Text.Encoding.UTF8.GetBytes($"{user}:{password}");
                token = Convert.ToBase64String(authValue);
            }

            /// <summary>
            /// A non-success status throws a plain Exception whose message is the response body, or
            /// empty if reading it fails. The status code is not passed on, so callers only ever
            /// receive success codes in the returned pair.
            /// </summary>
            public KeyValuePair<HttpStatusCode, string> Invoke(InvokeMethod method, XElement xmlData = null)
            {

                string baseUrl = Decrypt.TripleDES(BaseUrl, Globals.GetString(Globals.lsb));
                // we normally want to ignore certificate errors since no signed certificate on Cisco Call Manager by default

                string ret = "";
                // A new client is created and disposed for each call, so no connection state
                // carries from one Invoke to the next.
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", token);

                    HttpContent content = null;
                    if (xmlData != null)
                    {

                        XNamespace soapenv = "http://schemas.xmlsoap.org/soap/envelope/";

                        // Declaring the ns prefix on the root lets elements of xmlData in the ns
                        // namespace serialize as "ns:" names. The Header is left empty, and the
                        // Body holds xmlData as its only child.
                        var xml = new XElement(soapenv + "Envelope",
                                        new XAttribute(XNamespace.Xmlns + "soapenv", soapenv),
                                        new XAttribute(XNamespace.Xmlns + "ns", ns),
                                      new XElement(soapenv + "Header"),
                                        new XElement(soapenv + "Body",
                                            xmlData
                                        )
                                    );
                        // XElement.ToString gives indented XML with no XML declaration.
                        var strContent = xml.ToString();
                        content = new StringContent(strContent);
                        // Replacing the content type drops the charset parameter StringContent had
                        // set, but the body bytes are still UTF-8.
                        content.Headers.ContentType = new MediaTypeHeaderValue("text/xml");

                        var strBytes = System.Text.Encoding.UTF8.GetBytes(strContent);
                        // The length is the UTF-8 byte count, which matches what StringContent
                        // sends by default; the string's character count would be wrong for
                        // non-ASCII text.
                        content.Headers.ContentLength = strBytes.Length;
                    }

                    ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => true;

                    // Only POST sends the content; GET and DELETE ignore xmlData even though the
                    // envelope has already been built.
                    switch (method)
                    {
                        case InvokeMethod.GET:
                            using (var response = client.GetAsync(baseUrl).Result)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    string content2 = "";
                                    // Reading the error body is best effort: a failure leaves the
                                    // message empty instead of replacing the exception being
                                    // thrown.
                                    try { content2 = response.Content.ReadAsStringAsync().Result; }
                                    catch { }
                                    throw new Exception(content2);
                                }
                                ret = response.Content.ReadAsStringAsync().Result;
                                return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, ret);
                            }
                        case InvokeMethod.POST:
                            using (var response = client.PostAsync(baseUrl, content).Result)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    string content2 = "";
                                    try { content2 = response.Content.ReadAsStringAsync().Result; }
                                    catch { }
                                    throw new Exception(content2);
                                }
                                ret = response.Content.ReadAsStringAsync().Result;
                                return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, ret);
                            }
                        case InvokeMethod.DELETE:
                            using (var response = client.DeleteAsync(baseUrl).Result)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    string content2 = "";
                                    try { content2 = response.Content.ReadAsStringAsync().Result; }
                                    catch { }
                                    throw new Exception(content2);
                                }
                                ret = response.Content.ReadAsStringAsync().Result;
                                return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, ret);
                            }
                        // Reached only by a value outside the three enum members, and then behaves
                        // exactly like GET.
                        default:
                            using (var response = client.GetAsync(baseUrl).Result)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    string content2 = "";
                                    try { content2 = response.Content.ReadAsStringAsync().Result; }
                                    catch { }
                                    throw new Exception(content2);
                                }
                                ret = response.Content.ReadAsStringAsync().Result;
                                return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, ret);
                            }
                    }
                }
            }
            /// <summary>
            /// Follows the same request, status and error flow as the single-element overload, but
            /// builds the envelope as text around a fixed listLine element. The namespace comes
            /// from this instance's version field rather than the static ns.
            /// </summary>
            public KeyValuePair<HttpStatusCode, string> Invoke(InvokeMethod method, List<XElement> xmlData)
            {

                string baseUrl = Decrypt.TripleDES(BaseUrl, Globals.GetString(Globals.lsb));
                // we normally want to ignore certificate errors since no signed certificate on Cisco Call Manager by default

                string ret = "";
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", token);

                    HttpContent content = null;
                    // An empty list is not null, so it still produces an envelope, with an empty
                    // listLine element.
                    if (xmlData != null)
                    {
                        string strContent = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" ";
                        strContent += "xmlns:ns=\"http://www.cisco.com/AXL/API/" + version + "\">";
                        strContent += "<soapenv:Header/><soapenv:Body>";
                        strContent += "<ns:listLine>";
                        // Each element is serialized on its own, so one in a namespace carries its
                        // own xmlns declaration instead of reusing the ns prefix written above.
                        // Example: elements searchCriteria and returnedTags yield
                        // "<ns:listLine><searchCriteria /><returnedTags /></ns:listLine>".
                        foreach (var xmlActiveVersion in xmlData)
                        {
                            strContent += xmlActiveVersion.ToString();
                        }
                        strContent += "</ns:listLine>";
                        strContent += "</soapenv:Body></soapenv:Envelope>";
                        content = new StringContent(strContent);
                        content.Headers.ContentType = new MediaTypeHeaderValue("text/xml");

                        var strBytes = System.Text.Encoding.UTF8.GetBytes(strContent);
                        content.Headers.ContentLength = strBytes.Length;
                    }

                    ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => true;

                    switch (method)
                    {
                        case InvokeMethod.GET:
                            using (var response = client.GetAsync(baseUrl).Result)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    string content2 = "";
                                    try { content2 = response.Content.ReadAsStringAsync().Result; }
                                    catch { }
                                    throw new Exception(content2);
                                }
                                ret = response.Content.ReadAsStringAsync().Result;
                                return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, ret);
                            }
                        case InvokeMethod.POST:
                            using (var response = client.PostAsync(baseUrl, content).Result)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    string content2 = "";
                                    try { content2 = response.Content.ReadAsStringAsync().Result; }
                                    catch { }
                                    throw new Exception(content2);
                                }
                                ret = response.Content.ReadAsStringAsync().Result;
                                return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, ret);
                            }
                        case InvokeMethod.DELETE:
                            using (var response = client.DeleteAsync(baseUrl).Result)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    string content2 = "";
                                    try { content2 = response.Content.ReadAsStringAsync().Result; }
                                    catch { }
                                    throw new Exception(content2);
                                }
                                ret = response.Content.ReadAsStringAsync().Result;
                                return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, ret);
                            }
                        default:
                            using (var response = client.GetAsync(baseUrl).Result)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    string content2 = "";
                                    try { content2 = response.Content.ReadAsStringAsync().Result; }
                                    catch { }
                                    throw new Exception(content2);
                                }
                                ret = response.Content.ReadAsStringAsync().Result;
                                return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, ret);
                            }
                    }
                }
            }

            /// <summary>
            /// Clearing the token makes IsConnected false. Nothing sets these fields again, so the
            /// session cannot be reused.
            /// </summary>
            public void Close()
            {
                token = null;
                BaseUrl = null;
                Username = null;
                Password = null;
            }
        }
    }
}
