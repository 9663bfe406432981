/*
 * Wraps Microsoft Graph calls for Teams, channels, chats, members and messages behind the IMSTeams
 * methods. Each method takes a full request URL, plus an optional JSON body, from the caller. It
 * asks Connector for a freshly authenticated HttpClient, sends the request and disposes the
 * client; TeamsClone may also poll. Results come back as raw response text, an id cut from it, or
 * true. Error handling differs by method: some throw on a non-success status, some replace
 * exceptions, and the list getters return the body whatever the status.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes
{
    public class MSTeam : IMSTeams
    {
        private ConnectionToken ConnectionToken { get; set; }
        private IConnector Connector { get; set; }

        public MSTeam(ConnectionToken connectionToken)
        {
            this.ConnectionToken = connectionToken;
            // One Connector per instance, so every GetClient call fetches a new token.
            this.Connector = new Connector(connectionToken);
        }

        private async Task<HttpClient> GetClient()
        {
            return await Connector.GetConnection();
        }

        /// <summary>
        /// Finds the id of the first object whose text contains teamsName by scanning the raw JSON
        /// string instead of parsing it. From the first "id": it takes a 200-character window and
        /// cuts the id out if the name appears there. Otherwise it drops text and scans again. The
        /// match is a case-sensitive substring test over the whole window, so any field near the id
        /// can match.
        /// </summary>
        public async Task<string> GetTeamsId(string url, string teamsName)
        {
            try
            {
                using (HttpClient client = await GetClient())
                {
                    HttpResponseMessage response = await client.GetAsync(url);
                    string result = await response.Content.ReadAsStringAsync();

                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception("Error: " + result);
                    }

                    string id = "";
                    while(true)
                    {
                        // Substring throws if no "id": is left or fewer than 200 characters follow
                        // it; the catch below turns that into the not-found error.
                        string comparer = result.Substring(result.IndexOf("\"id\":"), 200);
                        if (comparer.Contains(teamsName))
                        {
                            // Worked example: for "id":"abc123","displayName":"Sales", index 6 is
                            // just past "id":" and the first ", is at 12, so the length is 6 and
                            // the id is abc123. With a space after the colon the offset of 6 would
                            // be wrong.
                            comparer = comparer.Substring(6, (comparer.IndexOf("\",") - 6));
                            id = comparer;
                            break;
                        }
                        else
                        {
                            result = result.Substring(result.IndexOf("\"id:\"") + 200);
                        }                      
                    }
                    return id;                
                }
            }
            catch (Exception ex)
            {
                // Every failure lands here, including a non-success status, and the original
                // exception is discarded.
                throw new Exception("Error: Could not find given teams name. Check input for upper and lower cases.");
            }
        }

        /// <summary>
        /// Returns the whole body on success; teamsName is not used, so the caller must search the
        /// JSON. Failures get the same not-found message as GetTeamsId.
        /// </summary>
        public async Task<string> GetTeamsIdAsJson(string url, string teamsName)
        {
            try
            {
                using (HttpClient client = await GetClient())
                {
                    HttpResponseMessage response = await client.GetAsync(url);
                    string result = await response.Content.ReadAsStringAsync();

                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception("Error: " + result);
                    }
                    return result;         
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error: Could not find given teams name. Check input for upper and lower cases.");
            }
        }

        /// <summary>
        /// Same raw-text scan as GetTeamsId, applied to channel names.
        /// </summary>
        public async Task<string> GetChannelId(string url, string channelName)
        {
            try
            {
                using (HttpClient client = await GetClient())
                {
                    HttpResponseMessage response = await client.GetAsync(url);
                    string result = await response.Content.ReadAsStringAsync();

                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception("Error: " + result);
                    }
                    // Only the exact string Allgemein is mapped; the scan then looks for General
                    // instead.
                    if (channelName.Equals("Allgemein")) channelName = "General";

                    string id = "";
                    while (true)
                    {
                        string comparer = result.Substring(result.IndexOf("\"id\":"), 200);
                        if (comparer.Contains(channelName))
                        {
                            comparer = comparer.Substring(6, (comparer.IndexOf("\",") - 6));
                            id = comparer;
                            break;
                        }
                        else
                        {
                            result = result.Substring(result.IndexOf("\"id:\"") + 200);
                        }
                    }
                    return id;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error: Could not find given channel name. Check input for upper and lower cases.");
            }
        }

        /// <summary>
        /// POSTs the body and returns the first id in the response, cut out as in GetTeamsId but
        /// from a 150-character window. A response with fewer than 150 characters from that point
        /// throws. The catch keeps only the inner message and loses the exception type and stack.
        /// </summary>
        public async Task<string> GetChatId(string url, StringContent content)
        {
            try
            {
                using (HttpClient client = await GetClient())
                {
                    HttpResponseMessage response = await client.PostAsync(url, content);
                    string result = await response.Content.ReadAsStringAsync();

                    if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);                
                    string id = result.Substring(result.IndexOf("\"id\":"), 150);
                    id = id.Substring(6, (id.IndexOf("\",") - 6));
                    return id;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// The send, delete and create methods have no catch. A non-success status throws with the
        /// response body, and connection failures arrive already wrapped by Connector.
        /// </summary>
        public async Task<bool> SendMessage(string url, StringContent content)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, content);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception("Error: " + result);
                }

                return true;
            }
        }

        public async Task<bool> DeleteMessage(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.DeleteAsync(url);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }

        /// <summary>
        /// The new team's id comes from the Location header, not the body; a success without that
        /// header throws.
        /// </summary>
        public async Task<string> TeamsCreate(string url, StringContent content)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, content);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                if (response.Headers.Location == null)
                {
                    throw new Exception("Error: No Location header returned from Teams creation");
                }

                // Regex und LINQ Ersatzkonstrukt
                // Funktioniert nur wegen der Api

                string id = response.Headers.Location.ToString();

                // First check for single quotes
                if (id.Contains("'"))
                {
                    // For /teams('xyz')/operations('op'), splitting on the apostrophe gives
                    // /teams(, xyz, )/operations(, op, ), and element 1 is xyz, the first quoted
                    // value.
                    id = (id.Split('\'')[1]);
                }
                else
                {
                    // Extract the ID from the URL path
                    string[] idSplit = id.Split('/');
                    // For /teams/xyz this gives xyz; a trailing slash would leave an empty string.
                    id = idSplit[idSplit.Length - 1]; // Gets the last segment which is the ID
                }

                return id;
            }
        }

        /// <summary>
        /// With wait set, this polls the operation at the Location header every five seconds until
        /// its status is neither inProgress nor notStarted. Succeeded, failed or any other value
        /// ends the loop alike. The POST's own status is checked only after polling.
        /// </summary>
        public async Task<bool> TeamsClone(string url, StringContent content, bool wait)
        {
            using (HttpClient client = await GetClient())
            {
                var response = await client.PostAsync(url, content);
                string result = await response.Content.ReadAsStringAsync();

                if (wait)
                {
                    string operationStatus = "notStarted";
                    do
                    {
                        // Location is appended to the v1.0 base URL as is.
                        HttpResponseMessage responseStatus = await client.GetAsync("https://graph.microsoft.com/v1.0/" + response.Headers.Location?.ToString());
                        dynamic resultStatus = Newtonsoft.Json.JsonConvert.DeserializeObject(await responseStatus.Content.ReadAsStringAsync());
                        operationStatus = resultStatus.status;
                        // Thread.Sleep blocks the calling thread for five seconds per round, even
                        // inside this async method.
                        System.Threading.Thread.Sleep(5000);

                    } while (operationStatus == "inProgress" ||
                        operationStatus == "notStarted");
                }

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }

        /// <summary>
        /// The status code is not checked, so an error payload comes back as a normal result and
        /// the caller must inspect it.
        /// </summary>
        public async Task<string> ChannelCreate(string url, StringContent content)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, content);
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// Returns the response body on success and throws with it otherwise.
        /// </summary>
        public async Task<string> AddTeamMember(string url, StringContent content)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, content);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return result;
            }
        }

        public async Task<bool> AddChannelMember(string url, StringContent content)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, content);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }

        /// <summary>
        /// This getter and the three below it return the raw body without a status check, so errors
        /// reach the caller as text.
        /// </summary>
        public async Task<string> GetTeamMembers(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.GetAsync(url);

                return await response.Content.ReadAsStringAsync();
            }
        }

        public async Task<string> GetChannelMembers(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.GetAsync(url);

                return await response.Content.ReadAsStringAsync();
            }
        }

        public async Task<string> GetChannelList(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.GetAsync(url);

                return await response.Content.ReadAsStringAsync();
            }
        }

        public async Task<string> GetTeamList(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.GetAsync(url);

                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// DeleteTeam, DeleteChannel and RemoveMember send DELETE to the caller's URL. They return
        /// true only on a success status and otherwise throw with the body.
        /// </summary>
        public async Task<bool> DeleteTeam(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.DeleteAsync(url);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }

        public async Task<bool> DeleteChannel(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.DeleteAsync(url);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }

        public async Task<bool> RemoveMember(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.DeleteAsync(url);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }

        /// <summary>
        /// Sends a POST with no content and returns the response text; a non-success status throws
        /// with that text.
        /// </summary>
        public async Task<string> RestoreTeam(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, null);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return result;
            }
        }

        /// <summary>
        /// Archive and unarchive use the same content-less POST and report success only as true.
        /// </summary>
        public async Task<bool> ArchiveTeam(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, null);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }

        public async Task<bool> UnarchiveTeam(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, null);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }

        /// <summary>
        /// Returns the body of a successful GET and throws with the body otherwise.
        /// </summary>
        public async Task<string> GetDeletedTeam(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.GetAsync(url);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return result;
            }
        }

        /// <summary>
        /// Sends a content-less POST and returns the response text on success.
        /// </summary>
        public async Task<string> ProvisionEmail(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, null);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return result;
            }
        }

        /// <summary>
        /// Same content-less POST as ProvisionEmail, but returns only true on success.
        /// </summary>
        public async Task<bool> RemoveEmail(string url)
        {
            using (HttpClient client = await GetClient())
            {
                HttpResponseMessage response = await client.PostAsync(url, null);
                string result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) throw new Exception("Error: " + result);

                return true;
            }
        }
        
    }    
}
