using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes
{
    /// <summary>Calls of the Infoblox WAPI (REST) over a connection.</summary>
    public static class Infoblox
    {
        /// <summary>
        /// Sends a WAPI request (path relative to the connection's base URL, e.g.
        /// "network?network=10.0.0.0/24") with basic authentication and a JSON body, and returns
        /// the reply's text. An error reply throws with WAPI's error text.
        /// </summary>
        public static string Invoke(PersistableInfobloxConnection connection, string path, string method, string body = null)
        {
            string baseUrl = Decrypt.TripleDES(connection.BaseUrl, Globals.GetString(Globals.lsb));
            string username = Decrypt.TripleDES(connection.Username, Globals.GetString(Globals.lsb));
            string password = Decrypt.TripleDES(connection.Password, Globals.GetString(Globals.lsb));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(baseUrl.TrimEnd('/') + "/" + path);
            request.Method = method;
            request.Accept = "application/json";
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/json";
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                string text;
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
                try
                {
                    // WAPI's error document: {"Error": "...", "code": "...", "text": "..."}
                    text = JObject.Parse(text).Value<string>("text") ?? text;
                }
                catch (Exception)
                {
                    // Not WAPI's error document: the text as it came.
                }
                throw new Exception($"Infoblox answered {(int)((HttpWebResponse)ex.Response).StatusCode}: {text}", ex);
            }
        }
    }
}
