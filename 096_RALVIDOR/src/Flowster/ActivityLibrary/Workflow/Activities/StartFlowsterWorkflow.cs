/*
 * Starts a workflow on a remote REST API from inside a running workflow. Execute checks the
 * required arguments, decrypts the design-time or bound password, resolves the execution agent to
 * an IPv4 address, then calls GetAccessToken and StartWorkflow in that order. GetAccessToken posts
 * a password grant to the /token endpoint and returns the bearer token; the password it sends is
 * the lowercase SHA-256 hex digest built by sha256encrypt and byteArrayToString. StartWorkflow
 * builds the StartTask query string and JSON body, posts them with the token, and sets Output and
 * OutputGuid from the reply. Every exception in this chain lands in Execute's catch, which sets
 * Output to false, tracks the error text and rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Activities.Presentation.View;
using System.Windows.Controls;
using System.Net.Http;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Net.Http.Headers;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Security.Cryptography;
using System.Net.Sockets;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Flowster StartWorkFlow Class
    /// </summary> 	
    [System.ComponentModel.DisplayName("Start Flowster Workflow")]
    [CustomDescription("Starts the specified workflow using the Flowster RestAPI")]
    [ActivityTreePath("Flowster Solutions/Flowster Activities/v4")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [ShowInToolbox(false)]
    [System.ComponentModel.Designer(typeof(StartFlowsterWorkflowDesigner))]    
    public sealed class StartFlowsterWorkflow : RALVIDORActivityBase
    {
        /// <summary>
        /// Creates each instance with an empty parameter collection, so the designer editor and
        /// Execute start from an empty list rather than null unless the setter replaces it.
        /// </summary>
        public StartFlowsterWorkflow()
        {
            this.parametersCollection = new ObservableCollection<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.NameValuePair>();
        }

        /// <summary>
        /// Name/value pairs edited at design time. Execute passes them through OverwriteAttribute,
        /// and StartWorkflow sends each pair as one property of the Parameters object in the JSON
        /// body.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameters collection")]
        [Description("Specify the parameters you want to send with the request")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }    

        /// <summary>
        /// The Flowster Rest API address
        /// </summary> 
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Rest API Address")]
        [Description("Enter the Rest API Address. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> restAPIAddress { get; set; }

        /// <summary>
        /// Client Hash is a parameter directed to a specific clientApp instance on the restAPI (web.config)
        /// Permissions on the restAPI can be restricted by client Hash (assigned in web.config)
        /// Each activity instance has a specific client Hash.
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("ClientHash")]
        [Description("Enter the client hash for the RestAPI. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> clientHash { get; set; }

        /// <summary>
        /// The comments to record with the event
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Comments")]
        [Description("Specify a comment")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> comments { get; set; }

        /// <summary>
        /// The Flowster workflow timestamp id that you want to start
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Workflow Timestamp ID")]
        [Description("Enter the ID for the workflow timestamp that you want to start. This parameter takes precedence over the 'Workflow Display Name' and 'Workflow Category' parameters. The Workflow Timestamp ID can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> wfID { get; set; }

        /// <summary>
        /// The Flowster workflow id that you want to start
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Workflow ID")]
        [Description("Enter the ID for the workflow that you want to start. This parameter takes precedence over the 'Workflow Timestamp ID', 'Workflow Display Name' and 'Workflow Category' parameters. The ID can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> workflowID { get; set; }

        /// <summary>
        /// The Flowster workflow's display name to start
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Workflow Display Name")]
        [Description("Enter the display name for the active workflow that you want to start. If more timestamps exist with the given display name then try narrowing down the results using the 'Workflow Category' filter, otherwise the first one will be retrieved. It can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> wfDisplayName { get; set; }

        /// <summary>
        /// The Flowster workflow's category name to start
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Workflow Category")]
        [Description("Filter the workflows by the category name. The timestamp must be a direct child of this category. NOTE: If this parameter is set, then a valid Display Name is needed as well")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> wfCategory { get; set; }

        /// <summary>
        /// The agent name/IP Address to start the workflow
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Execution Agent")]
        [Description("Enter the IP address or Computer Name for the Execution Agent that will execute the workflow")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> agent { get; set; }

        /// <summary>
        /// The Execution Group name of the Linux Agent
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Linux Execution Group")]
        [Description("Enter the name of the Linux Execution Group containing the Linux Agent that will execute the workflow ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> linuxAgent { get; set; }

        /// <summary>
        /// The user name with domain (example: "domain\\user")
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username with domain (example: \"domain\\\\user\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// The user password (indirectly used for authentication)
        /// </summary>
        [System.ComponentModel.Description("Enter the user password")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// The user password (indirectly used for authentication). This property is used when the password is encrypted
        /// </summary>
        [System.ComponentModel.Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// The schedule time. Accepted format is: dd-mm-yyyy HH-MM (example 31-03-2015 12-06)
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Parameters")]
        [DisplayName("Schedule Time")]
        [Description("Specify the schedule time if you want the workflow to be scheduled. Accepted format is: dd-mm-yyyy HH-MM (E.g. 31-03-2015 12-06)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> scheduleTime { get; set; }

        /// <summary>
        /// Outputs True if the workflow was started, otherwise False
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True if the workflow was started, otherwise False")]            
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Outputs the Workflow Guid
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Guid")]
        [Description("Outputs the Workflow Guid")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputGuid { get; set; }

        /// <summary>
        /// Does nothing unless Enabled equals the text of YesNo.Yes; when disabled it returns
        /// without setting Output or OutputGuid. The token must be fetched before StartWorkflow
        /// runs, because StartWorkflow sends it as the bearer authorization header.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // One try covers validation, decryption, agent lookup and both HTTP calls, so any
                // failure, including the validation exceptions below, reaches the catch that sets
                // Output to false.
                try
                {
                    #region Validations
                    // Username, REST API address and client hash are needed by both requests (user
                    // fields, both URLs, token scope and body field), so they are checked before
                    // any decryption or network work starts.
                    if (string.IsNullOrWhiteSpace(username.Get(context)))
                    {
                        throw new Exception("Please specify a valid Username");
                    }
                    if (string.IsNullOrWhiteSpace(restAPIAddress.Get(context)))
                    {
                        throw new Exception("Please specify a valid Rest API Address");
                    }
                    if (string.IsNullOrWhiteSpace(clientHash.Get(context)))
                    {
                        throw new Exception("Please specify a valid Client Hash");
                    }
                    #endregion
                    
                    // Holds the full username, domain prefix included; GetAccessToken receives it
                    // whole, and only StartWorkflow splits it at the backslash.
                    string domain = username.Get(context);
                    
                    // The result is cast with as, so anything that is not a List<NameValuePair>
                    // gives null here. The Any call in StartWorkflow then throws, and the catch
                    // below reports that as an error.
                    List<NameValuePair> wfParamsCol = OverwriteAttribute(context, this.parametersCollection) as List<NameValuePair>;
                    string pass = "";                    
                    //Decrypt the password
                    if (PasswordBinding.Get(context) == null)
                    {
                        // The design-time Password is used only when the binding yields null; any
                        // bound value, even an empty string, takes its place. Both branches
                        // decrypt with the same key taken from Globals.
                        pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    
                    //Find the IP addresses                    
                    IPAddress ip;
                    // Stays null when the agent is unset, cannot be resolved or has no IPv4
                    // address; StartWorkflow then leaves the executionAgent query parameter out.
                    string output = null;
                    try
                    {
                        // A literal IPv4 or IPv6 address is used as typed; anything else is
                        // treated as a host name and looked up through DNS. An unset agent fails
                        // TryParse and makes the lookup throw, which the empty catch absorbs.
                        if (IPAddress.TryParse(agent.Get(context), out ip))
                        {
                            //IP address
                            output = ip.ToString();
                        }
                        else
                        {
                            //other 
                            IPAddress[] ips = Dns.GetHostAddresses(agent.Get(context));
                            if (ips != null)
                            {
                                var firstIp = ips.FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork);
                                if (firstIp != null)
                                    output = firstIp.ToString();
                                
                            }
                        }

                    }
                    catch
                    {
                        // act as no output
                    }

                    // GetAccessToken throws on any request or read failure, so StartWorkflow runs
                    // only after the token endpoint has answered with a body that deserialized.
                    string accessToken = "";
                    //AccessToken
                    accessToken = GetAccessToken(domain, pass, context);

                    StartWorkflow(accessToken, wfParamsCol, output, context);

                }
                catch (Exception ex)
                {
                    // Every failure path reports false here, while OutputGuid keeps whatever was
                    // set before the exception.
                    Output.Set(context, false);
                    string errors = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString, stack trace included, is appended when
                    // present. The wrappers thrown by GetAccessToken and StartWorkflow carry no
                    // inner exception, so their cause shows only in Message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errors += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error text is tracked under an empty name whatever TrackOutputs says.
                    base.TrackData("", errors, context);
                    // Rethrowing has to be chosen: when StopOnError is not Yes, the activity
                    // completes normally and the workflow goes on with Output false.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errors);
                    }                    
                }
            }
        }

        /// <summary>
        /// Requests an access token from the RestAPI
        /// </summary>
        /// <param name="user">The user name with domain</param>
        /// <param name="pas">The user password</param>
        /// <returns>The access token</returns>
        public string GetAccessToken(string user, string pas, NativeActivityContext context)
        {
            //Encrypt the sent password that will be compared on the restAPI and client Variables
            //full domain is needed, not only the username
            HttpWebRequest requestDecripted = (HttpWebRequest)WebRequest.Create(new Uri(restAPIAddress.Get(context) + "/token"));

            //encrypt the password using the same hash as the one stored in the UserClient table                              
            string passEncryptedOnAssetHarverster = sha256encrypt(pas).ToLower();
            
            // Form-encoded OAuth 2.0 password grant, with the client hash sent in the scope field.
            // The password field carries the lowercase SHA-256 hex digest instead of the plain
            // password, so the server must compare it with a digest computed the same way.
            string postData = string.Format("grant_type=password&username={0}&password={1}&scope={2}",
                        user,
                        passEncryptedOnAssetHarverster, 
                        clientHash.Get(context));       
            
            // This encoding turns characters outside ASCII in the user name or scope into '?'; the
            // hex digest is always plain ASCII.
            var data = Encoding.ASCII.GetBytes(postData);
            requestDecripted.Method = "POST";
            requestDecripted.ContentType = "application/x-www-form-urlencoded";
            try
            {
                // The body must be written and its stream closed before GetResponse sends the
                // request and waits for the reply.
                using (var stream = requestDecripted.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                // GetResponse throws WebException for non-success status codes, so only successful
                // replies reach deserialization.
                using (var response = (HttpWebResponse)requestDecripted.GetResponse())
                {                    
                    var responseString = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    JavaScriptSerializer ser = new JavaScriptSerializer();
                    // TokenResponse maps the JSON access_token field; a reply without that field
                    // returns null instead of throwing.
                    var obj = ser.Deserialize<TokenResponse>(responseString);
                    return obj.access_token;
                }
            }
            catch (Exception ex)
            {
                // Keeps only the message with a fixed prefix; the original exception and its stack
                // trace are dropped, so Execute reports just this text.
                throw new Exception("An error occured trying to get the access token: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the StartTask URI and JSON body from the activity arguments and posts them with
        /// the bearer token. The workflow is chosen by workflowID first, then wfID, then
        /// wfDisplayName with optional wfCategory; if none is set it throws before any request is
        /// sent.
        /// </summary>
        private void StartWorkflow(string accessToken, List<NameValuePair> wfParamsCol, string ipAddress, NativeActivityContext context)
        {
            //Domain name
            string[] userSplitted = username.Get(context).Split(new char[] { '\\' });
            // For corp\jdoe the split gives corp and jdoe, so domainName is corp and userName
            // below is jdoe. Without a backslash domainName stays empty and the whole value
            // becomes userName; with a\b\c the domain is a and the user is c.
            string domainName = "";
            if (userSplitted.Count() > 1)
            {
                domainName = userSplitted.First();
            }                        

            string wfIdentifier = "";
            //Search by WorkflowID or WFTimestampID or NameCategory
            if(workflowID.Get(context)!=null)
            {
                if (workflowID.Get(context) != null)
                {
                    // workflowID 42 gives WorkflowID=42. A set workflowID wins even when wfID or a
                    // display name is also given.
                    wfIdentifier = "WorkflowID=" + workflowID.Get(context).Value.ToString();
                }
            }
            else if (wfID.Get(context) != null)
            {
                if (wfID.Get(context) != null)
                {
                    // Reached only when workflowID is null; wfID 7 gives ID=7.
                    wfIdentifier = "ID=" + wfID.Get(context).Value.ToString();
                }
            }            
            else if(!string.IsNullOrWhiteSpace(wfDisplayName.Get(context)))
            {            
                wfIdentifier = "wfDisplayName=" + wfDisplayName.Get(context);
                // wfCategory is sent only together with a display name. If it is set alone, the
                // else branch below throws.
                if (!string.IsNullOrWhiteSpace(wfCategory.Get(context)))
                {
                    wfIdentifier += "&wfCategory=" + wfCategory.Get(context);
                }
            }
            else
            {
                throw new Exception("Please specify a valid Workflow ID, Workflow Timestamp ID or Workflow Display Name");
            }

            // Each optional part is empty when its argument is null or whitespace; otherwise it
            // starts with '&' so it can follow the identifier directly in the query string.
            string comments_ = string.IsNullOrWhiteSpace(comments.Get(context)) ? "" : "&Comments=" + comments.Get(context);
            // Uses the address Execute resolved, not the raw agent argument.
            string ip = string.IsNullOrWhiteSpace(ipAddress) ? "" : "&executionAgent=" + ipAddress;
            string scTime = string.IsNullOrWhiteSpace(scheduleTime.Get(context)) ? "" : "&schedule_time=" + scheduleTime.Get(context);
            string linuxGr = string.IsNullOrWhiteSpace(linuxAgent.Get(context)) ? "" : "&linuxExecutionGroup=" + linuxAgent.Get(context);
           
            //Create REST request to start the workflow using POST
            var httpScenarios = new HttpClient();
            // The token from GetAccessToken is sent as a Bearer authorization header on this
            // client's request.
            httpScenarios.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            
            // The body always has clientHash, userDomain and userName; Parameters is added only
            // when the collection has entries.
            var paramsJson = new JObject();
            //Client Variables
            paramsJson.Add(new JProperty("clientHash", clientHash.Get(context)));           
            paramsJson.Add(new JProperty("userDomain", domainName));
            paramsJson.Add(new JProperty("userName", userSplitted.Last()));
            
            
            // build the JSON that contains the Parameters            
            if (wfParamsCol.Any() == true)
            {                                
                var wfParamsJson = new JObject();
                foreach (var item in wfParamsCol)
                {
                    // JObject.Add throws on a duplicate property name, so two pairs with the same
                    // Name stop the start before any request is sent.
                    wfParamsJson.Add(new JProperty(item.Name, item.Value));                
                }

                //Parameters  
                paramsJson.Add("Parameters", wfParamsJson);               
            }            
            // Serializes the JObject to JSON text, then sets the content type to application/json
            // explicitly.
            var contentPost = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(paramsJson));
            contentPost.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            
            // With restAPIAddress A, workflowID 42 and comments run, the URI is
            // A/WfOperations/StartTask?WorkflowID=42&Comments=run. Optional parts follow in the
            // order schedule, comments, agent, Linux group.
            var targetUri = new Uri(string.Format("{0}/WfOperations/StartTask?{1}{2}{3}{4}{5}", restAPIAddress.Get(context), wfIdentifier, scTime, comments_, ip, linuxGr));
            try
            {
                // Result blocks the activity thread until the POST completes.
                using (HttpResponseMessage item = httpScenarios.PostAsync(targetUri, contentPost).Result)
                {
                    // A non-success status becomes an exception carrying the response body, or an
                    // empty message if the body cannot be read. The catch below prefixes it, and
                    // Execute reports it.
                    if (!item.IsSuccessStatusCode)
                    {
                        string responseString = "";
                        try
                        {
                            responseString = item.Content.ReadAsStringAsync().Result;
                        }
                        catch { }
                        throw new Exception(responseString);
                    }
                    HttpResponseMessage response = item;
                    string responseJSON = response.Content.ReadAsStringAsync().Result;
                    // Success codes other than 200, such as 201 or 204, do not throw; they set
                    // Output to false and leave OutputGuid unset.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        JavaScriptSerializer ser = new JavaScriptSerializer();
                        // TaskInfo supplies WorkflowGuid and Message from the reply body.
                        var obj = ser.Deserialize<TaskInfo>(responseJSON);

                        OutputGuid.Set(context, obj.WorkflowGuid);
                        Output.Set(context, true);
                        // Tracking the reply depends on TrackOutputs, but the outputs above are
                        // set either way.
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("ResponseMessage", obj.Message, context);
                            base.TrackData("Guid", obj.WorkflowGuid, context);
                        }
                    }
                    else
                    {
                        Output.Set(context, false);
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("ResponseMessage", responseJSON, context);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception caught here may be this method's own from the non-success branch,
                // so the server's body ends up wrapped by this prefix and again by Execute's error
                // text.
                throw new Exception("An error occured when trying to start the workflow. " + ex.Message);
            }                                 
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of phrase with SHA-256 and returns 64 uppercase hex characters,
        /// which GetAccessToken lowercases. A null phrase throws from GetBytes.
        /// </summary>
        public static string sha256encrypt(string phrase)
        {
            UTF8Encoding encoder = new UTF8Encoding();
            SHA256Managed sha256hasher = new SHA256Managed();
            return byteArrayToString(sha256hasher.ComputeHash(encoder.GetBytes(phrase)));
        }
        /// <summary>
        /// Each byte becomes two uppercase hex digits via X2, so 10 gives 0A and 255 gives FF. The
        /// result is always twice as long as the input, and an empty array gives an empty string.
        /// </summary>
        public static string byteArrayToString(byte[] inputArray)
        {
            StringBuilder output = new StringBuilder("");
            for (int i = 0; i < inputArray.Length; i++)
                output.Append(inputArray[i].ToString("X2"));
            return output.ToString();
        }
    }
}
