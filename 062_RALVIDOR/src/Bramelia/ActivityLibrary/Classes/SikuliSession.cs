/*
 * Calls a REST service that requires a bearer token. The base address, user, password and client
 * hash are kept only as values returned by Encrypt.TripleDES. Each Invoke decrypts them, fetches a
 * token through GetAccessToken, adds a fresh temporary file path to the parameters and posts them
 * as JSON to controller/operation. The reply must be a JSON bool, which Invoke returns, while the
 * text left in the temporary file comes back through outputString and the file is deleted. Close
 * clears the stored values.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Net.Http;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
    public class SikuliSession
    {
        private string BaseUrl;
        private string Username;
        private string Password;
        private string ClientHash;
        private double timeout;
        private uint? DesiredSessionID;

        /// <summary>
        /// timeout is in minutes, since Invoke applies it with TimeSpan.FromMinutes;
        /// desiredSessionID, when given, is sent with every call.
        /// </summary>
        public SikuliSession(string baseAddress, string user, string password, string clientHash, double timeout, uint? desiredSessionID = null)
        {
            this.BaseUrl = Encrypt.TripleDES(
                string.Format("{0}", baseAddress),
                Globals.GetString(Globals.lsb));
            this.Username = Encrypt.TripleDES(user, Globals.GetString(Globals.lsb));
            this.Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));
            this.ClientHash = Encrypt.TripleDES(clientHash, Globals.GetString(Globals.lsb));
            this.timeout = timeout;
            this.DesiredSessionID = desiredSessionID;
        }

        /// <summary>
        /// Posts a form-encoded password grant to restAPIAddress + "/token", with the password
        /// replaced by its lowercase SHA-256 hex and clientHash as the scope, then returns
        /// access_token from the JSON reply. Any failure is rethrown with its message prefixed.
        /// </summary>
        internal string GetAccessToken(string user, string pas, string restAPIAddress, string clientHash)
        {
            System.Net.HttpWebRequest myHttpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(restAPIAddress + "/token"));
            string pashash = sha256encrypt(pas).ToLower();
            var postdata = string.Format("grant_type=password&username={0}&password={1}&scope={2}", user, pashash, clientHash);
            byte[] data = System.Text.Encoding.ASCII.GetBytes(postdata);
            myHttpWebRequest.Method = "POST";
            myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
            try
            {
                using (Stream requestStream = myHttpWebRequest.GetRequestStream())
                {
                    requestStream.Write(data, 0, data.Length);
                }
                using (System.Net.HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse())
                {
                    string responseJson = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
                    return new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue }.Deserialize<TokenResponse>(responseJson).access_token;
                }
            }
            catch (Exception ex) {
                throw new Exception("An error occured trying to get the access token: " + ex.Message);
            }
        }

        public bool Invoke(string controller, string operation, Dictionary<string, string> parameters, out string outputString)
        {
            if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Files")))
            {
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Files"));

            }
            string tempFilePath;
            // A new GUID name is drawn until no file by that name exists.
            do
            {
                tempFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Files", "File_" + Guid.NewGuid().ToString() + ".txt");
            } while (File.Exists(tempFilePath));
            // Creating the file empty lets the finally block read it even when the service writes
            // nothing.
            File.WriteAllText(tempFilePath, "");
            var UnSecUserName = Decrypt.TripleDES(this.Username,
                    Globals.GetString(Globals.lsb));

            var UnSecPassword = Decrypt.TripleDES(this.Password,
                                        Globals.GetString(Globals.lsb));

            var UnSecBaseUrl = Decrypt.TripleDES(this.BaseUrl,
                                        Globals.GetString(Globals.lsb));
            var UnSecClientHash = Decrypt.TripleDES(this.ClientHash,
                                        Globals.GetString(Globals.lsb));

            var accessToken = GetAccessToken(UnSecUserName, UnSecPassword, UnSecBaseUrl, UnSecClientHash);
            // Both entries are added to the caller's dictionary, so a dictionary that already
            // holds either key makes Add throw before the service call is posted.
            if (DesiredSessionID.HasValue)
                parameters.Add("DesiredSessionID", DesiredSessionID.Value.ToString());
            // The key is used exactly as written, trailing colon included.
            parameters.Add("outputFilePath:", tempFilePath);

            var client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
            // A timeout of 2.5, for example, gives 150 seconds.
            client.Timeout = TimeSpan.FromMinutes(this.timeout);

            HttpContent content = new StringContent(new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue }.Serialize(parameters));
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            // Base address, controller and operation are joined with a slash only between the last
            // two, so the base must end in a slash: "base/" + "Run" + "/" + "Start" gives
            // "base/Run/Start".
            var uri = new Uri(string.Format("{0}{1}/{2}", UnSecBaseUrl, controller, operation));

            try
            {
                using (var response = client.PostAsync(uri, content).Result)
                {
                    // A failing status becomes an exception whose message is the response body, or
                    // empty if the body can't be read.
                    if (!response.IsSuccessStatusCode)
                    {
                        string msg = "";
                        try
                        {
                            msg = response.Content.ReadAsStringAsync().Result;
                        }
                        catch { }
                        throw new Exception(msg);
                    }
                    else
                    {
                        var result = response.Content.ReadAsStringAsync().Result;
                        // Only 200 yields a value; any other success code, such as 204, is thrown
                        // with the body as its message. A 200 body must be JSON for a bool.
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            return new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue }.Deserialize<bool>(result);
                        }
                        else
                        {
                            throw new Exception(result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so in both cases the out value is set from the
                // temporary file and the file is deleted.
                var outResult = File.ReadAllText(tempFilePath);
                outputString = outResult;
                File.Delete(tempFilePath);
            }
        }
        /// <summary>
        /// Returns the SHA-256 of the UTF-8 bytes as 64 uppercase hex characters; GetAccessToken
        /// lowercases it.
        /// </summary>
        public static string sha256encrypt(string phrase)
        {
            UTF8Encoding encoder = new UTF8Encoding();
            System.Security.Cryptography.SHA256Managed sha256hasher = new System.Security.Cryptography.SHA256Managed();
            return byteArrayToString(sha256hasher.ComputeHash(encoder.GetBytes(phrase)));
        }

        /// <summary>
        /// Two hex digits per byte, e.g. {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string byteArrayToString(byte[] inputArray)
        {
            StringBuilder output = new StringBuilder("");
            for (int i = 0; i < inputArray.Length; i++)
                output.Append(inputArray[i].ToString("X2"));
            return output.ToString();
        }
        /// <summary>
        /// After this, a later Invoke would pass null fields to Decrypt.TripleDES, so call it only
        /// after the last Invoke.
        /// </summary>
        public void Close()
        {
            this.BaseUrl = null;
            this.Username = null;
            this.Password = null;
            this.ClientHash = null;
        }
    }
}
