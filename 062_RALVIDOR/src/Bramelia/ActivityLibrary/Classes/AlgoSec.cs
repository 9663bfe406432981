/*
 * Sends requests to a JSON REST service and returns the response bodies as text. The constructor
 * builds the base URL from an IP and a version. It stores that URL, the user and the password only
 * as Encrypt.TripleDES output. Invoke decrypts all three with the same Globals argument on every
 * call, sends one request and reads the whole response. Close nulls the three fields, and nothing
 * sets them again, so a connection object serves only until Close.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
    public static class AlgoSec
    {
        public class AlgoSecConnection
        {
            string BaseUrl;
            string Username;
            string Password;

            bool AcceptAllCertifications(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
            {
                return true;
            }

            public AlgoSecConnection(string ip, string version, string user, string password)
            {
                BaseUrl = Encrypt.TripleDES(String.Format(@"https://{0}/FireFlow/REST/{1}", ip, version), Globals.GetString(Globals.lsb));
                Username = Encrypt.TripleDES(user, Globals.GetString(Globals.lsb));
                Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));
            }

            /// <summary>
            /// The resource is appended after a slash, so "tickets" targets the base URL plus
            /// "/tickets". The method defaults to GET, and data is written as the body only when
            /// not null. Failures from GetResponse, including WebException for HTTP error statuses,
            /// reach the caller unhandled.
            /// </summary>
            public string Invoke(string resource, string method = "GET", string data = null)
            {

                string username = Decrypt.TripleDES(Username, Globals.GetString(Globals.lsb));
                string password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                string baseUrl = Decrypt.TripleDES(BaseUrl, Globals.GetString(Globals.lsb));
                WebRequest req = WebRequest.Create(string.Format(@"{0}/{1}", baseUrl, resource));
                req.ContentType = "application/json";
                req.Method = method;
                if (data != null)
                {
                    // Disposing the writer flushes and closes the request stream, so the body is
                    // complete before GetResponse runs.
                    using (var streamWriter = new StreamWriter(req.GetRequestStream()))
                    {
                        streamWriter.Write(data);
                    }
                }
                string text = "";

                // we send the credentials for the ASMS admin and the device login (must both be identical)
                req.Credentials = new NetworkCredential(username, password);

                // we normally want to ignore certificate errors since no signed certificate on ASMS by default
                System.Net.ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;

                using (WebResponse resp = req.GetResponse())
                {
                    using (var sr = new StreamReader(resp.GetResponseStream()))
                    {
                        text = sr.ReadToEnd();
                    }
                }

                return text;
            }

            /// <summary>
            /// After this, Invoke would hand null to Decrypt.TripleDES.
            /// </summary>
            public void Close()
            {
                BaseUrl = null;
                Username = null;
                Password = null;
            }
        }
    }
}
