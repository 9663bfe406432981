/*
 * Holds a JIRA REST session and sends its HTTP calls. The constructor keeps the base URL, user
 * name and password only in TripleDES-encrypted form, keyed by GetString(lsb). Each RunQuery call
 * decrypts the URL, builds a request for one resource, and attaches Basic or Bearer authorization
 * depending on whether a user name was given. It returns the response body as a string. HTTP error
 * responses become exceptions that carry the status code and body. Close replaces the stored
 * values with empty strings.
 */
using RALVIDOR.Helpers.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Authentication;
using System.Text;
using static RALVIDOR.Flowster.ActivityLibrary.Jira.Classes.Globals;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes
{
    public static class JIRA
    {
        /// <summary>
        /// Being Serializable, instances can be serialized with their fields, which hold the
        /// encrypted strings rather than plain text.
        /// </summary>
        [Serializable]
        public class JIRAConnection : IDisposable
        {
            private string BaseUrl;
            private string Username;
            private string Password;

            public JIRAConnection(string baseUrl, string user, string password)
            {
                this.BaseUrl = Encrypt.TripleDES(baseUrl, GetString(lsb));

                // A null or empty user is stored as an empty string, which RunQuery later reads as
                // the signal to send the password as a Bearer token.
                if (!string.IsNullOrEmpty(user))
                {
                    this.Username = Encrypt.TripleDES(user, GetString(lsb));
                }
                else
                {
                    this.Username = "";
                }

                this.Password = Encrypt.TripleDES(password, GetString(lsb));
            }

            public enum JiraResource
            {
                project,
                search,
                issue,
                user,
                servicedeskapi
            }

            /// <summary>
            /// argument is appended after the resource segment, data becomes the request body, and
            /// method defaults to GET; e.g. resource issue with argument ABC-1 on a base ending in
            /// rest/api/latest/ yields a URI ending in rest/api/latest/issue/ABC-1.
            /// </summary>
            public string RunQuery(JiraResource resource, string argument = null, string data = null, string method = WebRequestMethods.Http.Get)
            {
                var decyptedBaseUrl = Decrypt.TripleDES(this.BaseUrl, GetString(lsb));
                string uriStr = "";

                if (resource == JiraResource.servicedeskapi)
                {
                    uriStr = string.Format("{0}{1}/",
                    decyptedBaseUrl,
                    resource.ToString());
                    // Removing api/latest/ turns a base ending in rest/api/latest/ into one ending
                    // in rest/servicedeskapi/.
                    uriStr = uriStr.Replace("api/latest/", "");
                }
                else
                {
                    // This is the same base-plus-resource string as the branch above, without the
                    // path edit.
                    uriStr = string.Format("{0}{1}/",
                    decyptedBaseUrl,
                    resource.ToString());
                }

                if (argument != null)
                {
                    uriStr = string.Format("{0}{1}", uriStr, argument);
                }

                var request = WebRequest.Create(uriStr) as HttpWebRequest;
                request.ContentType = "application/json";
                request.Method = method;

                // When data is null, no body is written, as for the usual GET calls.
                if (data != null)
                {
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        streamWriter.Write(data);
                    }
                }

                // With a user name, the header is Basic plus base64 of user:password; without one,
                // the decrypted password is sent unchanged as a Bearer token.
                if (!string.IsNullOrEmpty(this.Username))
                {
                    var encoded = GetEncodedCredentials();
                    request.Headers.Add("Authorization", "Basic " + encoded);
                }
                else
                {
                    var encoded = GetEncodedBearerToken();
                    request.Headers.Add("Authorization", "Bearer " + encoded);
                }

                // This header is added to every request, not only service desk calls.
                request.Headers.Add("X-ExperimentalApi", "opt-in");

                string jsonString = string.Empty;
                try
                {
                    using (var streamReader = new StreamReader((request.GetResponse() as HttpWebResponse).GetResponseStream()))
                    {
                        jsonString = streamReader.ReadToEnd();
                    }

                    return jsonString;
                }
                catch (WebException webEx)
                {
                    // A WebException with no HTTP response, such as a connection failure, is
                    // rethrown below with its own message and kept as the inner exception.
                    // Otherwise the error body is read in 256-character chunks so that the thrown
                    // message includes the server's text.
                    HttpWebResponse resp = webEx.Response as HttpWebResponse;
                    StringBuilder builder = new StringBuilder();
                    if (resp != null)
                    {
                        using (Stream stream = resp.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                char[] charBuffer = new char[256];
                                int returned = reader.Read(charBuffer, 0, 256);
                                while (returned > 0)
                                {
                                    builder.Append(charBuffer, 0, returned);
                                    returned = reader.Read(charBuffer, 0, 256);
                                }
                                reader.Close();
                            }
                        }
                    }
                    if (resp == null)
                    {
                        throw new Exception(webEx.Message, webEx);
                    }
                    // StatusCode.ToString gives the enum name, so a 404 becomes "HTTP Code:
                    // NotFound | " followed by the body.
                    throw new Exception("HTTP Code: " + resp.StatusCode.ToString() + " | " + builder.ToString());
                }
            }

            private string GetEncodedCredentials()
            {
                // Get decrypted values
                var decryptedUsername = Decrypt.TripleDES(this.Username, GetString(lsb));
                var decyptedPassword = Decrypt.TripleDES(this.Password, GetString(lsb));

                // For example, user a and password b join to a:b, which is UTF-8 encoded and then
                // base64-encoded as YTpi.
                string mergedCredentials = string.Format("{0}:{1}", decryptedUsername, decyptedPassword);
                byte[] byteCredentials = UTF8Encoding.UTF8.GetBytes(mergedCredentials);
                return Convert.ToBase64String(byteCredentials);
            }

            private string GetEncodedBearerToken()
            {
                // No encoding is applied: the stored password is used as the token exactly as
                // decrypted.
                var decyptedPassword = Decrypt.TripleDES(this.Password, GetString(lsb));
                return decyptedPassword;
            }

            public void Close()
            {
                // The fields are set to plain empty strings, not to encrypted values.
                this.BaseUrl = "";
                this.Username = "";
                this.Password = "";
            }

            /// <summary>
            /// The connection holds no open resource (each query opens its own request), so
            /// disposing it after a using block leaves it usable; Close blanks it.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}
