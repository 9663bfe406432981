using System;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes
{
    /// <summary>
    /// The Domino server a connect step names, with its user and encrypted password; the steps set
    /// the database (and view and command) they work on.
    /// </summary>
    public class DominoConnection
    {
        public string ServerName { get; set; }
        public string Username { get; set; }
        public string EncryptedPassword { get; set; }
        public string Database { get; set; }
        public string View { get; set; }
        public string Command { get; set; }

        /// <summary>GETs a path of the database (e.g. "api/data/documents") and parses the JSON answer.</summary>
        internal JToken GetJson(string path)
        {
            var request = WebRequest.Create("http://" + ServerName + "/" + Database + "/" + path) as HttpWebRequest;
            request.Method = "GET";
            request.Accept = "application/json";
            request.Credentials = new NetworkCredential(Username, Decrypt.TripleDES(EncryptedPassword, Globals.GetString(Globals.lsb)));
            using (var response = request.GetResponse() as HttpWebResponse)
            {
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception(String.Format("Server error (HTTP {0}: {1}).", response.StatusCode, response.StatusDescription));
                // Dates stay the text the server sent.
                using (var reader = new JsonTextReader(new StreamReader(response.GetResponseStream())) { DateParseHandling = DateParseHandling.None })
                {
                    return JToken.ReadFrom(reader);
                }
            }
        }
    }
}
