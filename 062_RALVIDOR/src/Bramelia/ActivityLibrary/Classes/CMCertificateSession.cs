/*
 * Sends JSON requests to an HTTP or HTTPS endpoint with a NetworkCredential. The constructor
 * builds the base URL and passes it, the user and the password through Encrypt.TripleDES, and
 * keeps only those results. Each Invoke decrypts them with Decrypt.TripleDES, sends one request
 * and returns the status code together with the full response text. Close clears the stored
 * values, so it belongs after the last Invoke.
 */
using RALVIDOR.Helpers.Cryptography;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
    public class CMCertificateSession
    {
        public class CMsession
        {
            private string BaseUrl;
            private string Username;
            private string Password;


            bool AcceptAllCertifications(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
            {
                return true;
            }

            public CMsession(string ip, string user, string password, bool useSSL)
            {
                this.BaseUrl = Encrypt.TripleDES(
                    string.Format("{0}://{1}/", useSSL ? "https" : "http", ip),
                    Globals.GetString(Globals.lsb));
                this.Username = Encrypt.TripleDES(user, Globals.GetString(Globals.lsb));
                this.Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));
            }

            /// <summary>
            /// method defaults to GET; with data null no body is written and only the headers go
            /// out.
            /// </summary>
            public KeyValuePair<HttpStatusCode, string> Invoke(string resource, string method = "GET", string data = null)
            {
                string UnSecUserName = Decrypt.TripleDES(this.Username,
                        Globals.GetString(Globals.lsb));

                string UnSecPassword = Decrypt.TripleDES(this.Password,
                                            Globals.GetString(Globals.lsb));

                string UnSecBaseUrl = Decrypt.TripleDES(this.BaseUrl,
                                            Globals.GetString(Globals.lsb));

                var request = WebRequest.Create(string.Format("{0}/{1}", UnSecBaseUrl, resource));
                request.ContentType = "application/json";
                request.Method = method;

                if (data != null)
                {
                    // Disposing the writer closes the request stream, so the body is complete
                    // before GetResponse is called.
                    using (var writer = new StreamWriter(request.GetRequestStream()))
                    {
                        writer.Write(data);
                    }
                }

                var result = "";
                request.Credentials = new NetworkCredential(UnSecUserName, UnSecPassword);

                // HttpWebRequest throws WebException for error status codes, so failures reach the
                // caller as exceptions rather than as a returned pair.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            result = reader.ReadToEnd();
                            return new KeyValuePair<HttpStatusCode, string>(response.StatusCode, result);
                        }
                    }
                }
            }

            public void Close()
            {
                this.BaseUrl = null;
                this.Username = null;
                this.Password = null;
            }

        }

    }
}
