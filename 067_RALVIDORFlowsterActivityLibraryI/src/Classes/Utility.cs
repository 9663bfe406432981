using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Classes
{
    /// <summary>Sends a request to the IBM SVC REST endpoint of a connection.</summary>
    public static class Utility
    {
        /// <summary>
        /// Sends the request as JSON to the connection's URL with the connection's method, signed in
        /// with basic authentication (the password decrypted), and returns the response text. An
        /// error status throws.
        /// </summary>
        public static string MakeRequest(IBMConnection connection, object request)
        {
            var password = string.IsNullOrEmpty(connection.EncryptedPassword) ? "" : Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb));
            var web = (HttpWebRequest)WebRequest.Create(connection.RequestUrl);
            web.Method = connection.Method ?? "POST";
            web.ContentType = "application/json";
            web.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(connection.Username + ":" + password));
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request));
            using (var stream = web.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (var response = (HttpWebResponse)web.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
