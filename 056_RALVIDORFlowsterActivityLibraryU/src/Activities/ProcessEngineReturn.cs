/*
 * Posts a return message for a process instance to a remote process engine endpoint from a
 * workflow activity, then exposes the parsed answer as outputs. Execute reads the designer-set
 * properties and bound arguments and builds a JSON body from correlation data, credentials, a
 * numeric return code and a details object. It posts that body synchronously and, on HTTP 200 with
 * a non-blank body, splits the response's "status" field into four string outputs plus a
 * dictionary. TrackData calls for request, status and result run only when TrackOutputs is Yes,
 * and the tracked request has the password and access token masked. An exception in any step
 * becomes one message, which is always tracked and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Web.Script.Serialization;

using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Cryptography = RALVIDOR.Helpers.Cryptography;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{

    /// <summary>
    /// Workflow activity placed through the designer toolbox; all runtime work happens in Execute,
    /// and the properties below are its inputs and outputs.
    /// </summary>
    [Designer(typeof(ReturnSuccessMessageDesigner))]
    [DisplayName("Process Engine Return")]
    [CustomDescription("Returns the Succsess Message to a Valuemation Process Instance.")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [ShowInToolboxAttribute(true)]
    public sealed class ProcessEngineReturn : RALVIDORActivityBase
    {
        /// <summary>
        /// Appended to USUUrl only when System equals SystemValuemation; it is also sent, on every
        /// request, as the value of the header named by ServiceUrlHeaderForOrchestra.
        /// </summary>
        private const string ServiceUrlForValueMation = "/services/api/sendMessage";
        /// <summary>
        /// Name of a request content header whose value is always ServiceUrlForValueMation,
        /// whichever System is chosen.
        /// </summary>
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";

        /// <summary>
        /// The two System choices offered in the designer; Execute compares System only against
        /// SystemValuemation, so any other value, including SystemOrchestra, posts to USUUrl
        /// unchanged.
        /// </summary>
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        /// <summary>
        /// Sets the defaults: System starts as SystemValuemation, ReturnCode as "OK", and USUUrl as
        /// a placeholder literal the user has to replace.
        /// </summary>
        public ProcessEngineReturn()
        {

            // Starts empty so Execute can iterate Details even when the user adds no pairs.
            Details = new ObservableCollection<NameValuePair>();

            // Hands the two System options to DynamicValuesEditor, the editor attached to the
            // System property.
            DynamicValuesEditor.LoadValues(new string[] { SystemValuemation, SystemOrchestra });
            System = SystemValuemation;

            ReturnCode = "OK";
            USUUrl = "Https://<Valumation>:<Port>/<Application>";

        }
        #region connection details

        [Category("Connection")]
        [Browsable(true)]
        [DisplayName("Valuemation URL")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Valuemation or Orchestra URL with Port and Applicationname ex. Https://valuemation:8443/vmweb. The Suffix '/services/api/sendMessage' will be added automatically")]
        [RequiredArgument]
        public InArgument<string> USUUrl { get; set; }

        [Category("Connection")]
        [Browsable(true)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("USU Username")]
        [RequiredArgument]
        public InArgument<string> Username { get; set; }

        [Category("Connection")]
        [Browsable(true)]
        [DisplayName("System")]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        [Description("Choose wether you would like to connect to Valuemation directly or through Orchestra. System = Valuemation will add /vmweb/services/api/gettoken at the end of the Valuemation URL.")]
        [RequiredArgument]
        public string System { get; set; }

        /// <summary>
        /// Held encrypted; Execute decrypts it only when PasswordBinding evaluates to null.
        /// </summary>
        [Category("Connection")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Description("Enter the password for the username provided")]
        public string Password { get; set; }


        /// <summary>
        /// When this evaluates to a non-null value it takes precedence over Password and is
        /// decrypted with the same key.
        /// </summary>
        [Category("Connection")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Bind to a variable containing the encrypted password for the USU Username. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// Sent as accessToken in the request body, and replaced by **** in the tracked copy when
        /// non-empty.
        /// </summary>
        [Category("Connection")]
        [Browsable(true)]
        [DisplayName("AccessToken")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("AccessToken")]
        [RequiredArgument]
        public InArgument<string> AccessToken { get; set; }

        #endregion
        #region PE out parameter

        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Correlation Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Value will be send from Valuemation as in Argument of the flowster workflow call")]
        public InArgument<string> CorrelationName { get; set; }

        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Correlation Properties")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Value will be send from Valuemation as in Argument of the flowster workflow call e.g. PI-123456789")]
        public InArgument<string> CorrelationProperties { get; set; }

        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Return Message")]
        public InArgument<string> Message { get; set; }

        /// <summary>
        /// Only the text is kept here; Execute maps it to the number that is sent.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Return Code")]
        [ShowDropDown(false)]
        [DefaultValue("OK")]
        [Description("")]
        [RequiredArgument]
        [Editor(typeof(ValuemationReturnCodeObject), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ReturnCode { get; set; }

        /// <summary>
        /// Each pair becomes one string entry of the details JSON object, with Name and Value
        /// placed verbatim between quotes.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Details")]
        [ShowDropDown(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        [Description("Custom fields like Name:object, value:objectvalue of Valuemation or return values form the workflow process for Valuemation")]        
        public ObservableCollection<NameValuePair> Details { get; set; }

        #endregion
        #region Read-Only Outputs
        /// <summary>
        /// Set only when all four parts of the response status parse; otherwise it stays unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'State', 'WhenStateChanged', 'EventId', and 'Message'. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("State")]
        [Description("Output the State message from the Process Engine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ReturnState { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("When State Changed")]
        [Description("Output the When State Changed Timestamp (dd/MM hh:mm:ss) as String from the Process Engine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> WhenStateChanged { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Event ID")]
        [Description("Output the Event ID from the Process Engine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> EventId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Return Message")]
        [Description("Output the return Message from the Process Engine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ReturnMessage { get; set; }
        #endregion


        /// <summary>
        /// Does nothing unless Enabled is Yes. In order, it expands Details, decrypts the password,
        /// maps the return code, builds the URL, serializes the body, posts it and parses the
        /// answer.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Perform the execute logic here, the workflow context is available through the context argument
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Any exception from here, including the blocking HTTP call and deserializing the
                // response, reaches the catch at the end.
                try
                {
                    //Reading-in Variables AND replacing vars with Flowster values

                    List<NameValuePair> details = OverwriteAttribute(context, Details);

                    //Assembling Details
                    string detstring ="";                    
                    // Example: pairs (a,1) and (b,2) produce "a":"1","b":"2", followed by a
                    // trailing comma that is cut off before the text is wrapped in braces to give
                    // {"a":"1","b":"2"}; an empty Details yields {}.
                    foreach (var Detail in details)
                    {
                        detstring = detstring+"\""+ Detail.Name + "\":\"" + Detail.Value + "\",";
                    }
                    // Trims only when at least one pair was appended; on an empty string,
                    // Substring would be asked for length -1 and throw.
                    if (detstring.Length > 0)
                    {
                        detstring = detstring.Substring(0, detstring.Length - 1);
                    }


                    //Setting Password 
                    string Password_decrypt = "";
                    // The binding wins whenever it is non-null; the design-time Password is the
                    // fallback.
                    if (PasswordBinding.Get(context) == null)
                    {
                        Password_decrypt = Cryptography.Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        Password_decrypt = Cryptography.Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    //Setting Return Code
                    int message_returnCode = 1;
                    // The match ignores letter case through ToUpper: "ok" gives 0, "Error" gives
                    // 1, and any other text keeps the initial 1. A null ReturnCode makes ToUpper
                    // throw into the outer catch.
                    if (ReturnCode.Get(context).ToUpper() == "OK")
                    {
                        message_returnCode = 0;
                    }
                    else if (ReturnCode.Get(context).ToUpper() == "ERROR")
                    {
                        message_returnCode = 1;
                    }

                    //Creating Url

                    Uri requestUriValue;
                    // Exact, case-sensitive string comparison against SystemValuemation.
                    if (System == SystemValuemation)
                    {
                        requestUriValue = new Uri(USUUrl.Get(context) + ServiceUrlForValueMation);
                    }
                    else
                    {
                        requestUriValue = new Uri(USUUrl.Get(context));
                    }


                    // The body carries the decrypted password in clear; only the tracked copy is
                    // masked.
                    ProcessEngineReturnObject ProcessEngineReturnCall = new ProcessEngineReturnObject
                    {
                        username = Username.Get(context),
                        password = Password_decrypt,
                        correlationName = CorrelationName.Get(context),
                        correlationProperties = CorrelationProperties.Get(context),
                        accessToken = AccessToken.Get(context),
                        eventData = new CreatePE
                        {
                            message = Message.Get(context),
                            returnCode = message_returnCode,
                            details = "{"+detstring+"}"
                        },                       
                    };

                    //Creating Url

                    if (System == SystemValuemation)
                    {
                        requestUriValue = new Uri(USUUrl.Get(context) + ServiceUrlForValueMation);
                    }
                    else
                    {
                        requestUriValue = new Uri(USUUrl.Get(context));
                    }


                    //Creating request content
                    var content = new StringContent(ProcessEngineReturnCall.SerializeToJson(), Encoding.UTF8, "application/json");
                    // Added whatever System is, so an endpoint reached through SystemOrchestra
                    // also receives the service path in this header.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The body is serialized a second time for tracking, and every occurrence
                        // of the decrypted password is replaced with ****; the content actually
                        // posted is unchanged.
                        string sendContent = ProcessEngineReturnCall.SerializeToJson().Replace(Password_decrypt,"****");
                        string accessToken = AccessToken.Get(context);
                        if (!string.IsNullOrEmpty(accessToken))
                        {
                            sendContent = sendContent.Replace(accessToken, "****");
                        }
                        TrackData("Send Content", sendContent, context);
                    }


                    //Webcalls
                    var requestResult = String.Empty;
                    HttpStatusCode statusCode;
                    // A new client is created per call and disposed afterwards, which is why the
                    // body and status are read inside the using block; blocking on the tasks makes
                    // Execute synchronous.
                    using (HttpClient client = new HttpClient())
                    {
                        // A non-success status does not throw here; it only shows up in
                        // statusCode.
                        HttpResponseMessage response = client.PostAsync(requestUriValue, content).GetAwaiter().GetResult();
                        requestResult = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = response.StatusCode;

                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        // Tracked before parsing, so the raw body is recorded even when parsing
                        // later fails.
                        TrackData("Result", requestResult ?? string.Empty, context);
                    }

                    //Create Return Dictionary
                    Dictionary<string, string> ProcessEngineReturnData = new Dictionary<string, string>();

                    //Parse Process Engine Result
                    var deserializeObject = new JavaScriptSerializer().Deserialize<dynamic>(requestResult);
                    // Only an HTTP 200 with a non-blank body sets outputs; any other status leaves
                    // all outputs unset, and the activity completes without error.
                    if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(requestResult) )
                    {
                        try
                        {

                            
                            // Expects "status" to hold four |-separated key=value parts, in the
                            // order state, change time, event id, message. For example,
                            // "S=A|W=B|E=C|M=D" gives A, B, C and D; only the text between the
                            // first and second '=' of each part is kept.
                            string[] value = deserializeObject["status"].Split('|');

                            //Create Dictionary to return
                            ProcessEngineReturnData = new Dictionary<string, string>();

                            //Setting State
                            ReturnState.Set(context, value[0].Split('=')[1] ?? string.Empty);
                            // Outputs are set one at a time, so if a later part is missing, the
                            // earlier outputs keep their new values while Output is never set.
                            ProcessEngineReturnData.Add("State", value[0].Split('=')[1] ?? string.Empty);

                            //Setting When State Changed
                            WhenStateChanged.Set(context, value[1].Split('=')[1] ?? string.Empty);
                            ProcessEngineReturnData.Add("WhenStateChanged", value[1].Split('=')[1] ?? string.Empty);

                            //Setting Event ID
                            EventId.Set(context, value[2].Split('=')[1] ?? string.Empty);
                            ProcessEngineReturnData.Add("EventId", value[2].Split('=')[1] ?? string.Empty);

                            //Setting Message
                            ReturnMessage.Set(context, value[3].Split('=')[1] ?? string.Empty);
                            ProcessEngineReturnData.Add("Message", value[3].Split('=')[1] ?? string.Empty);

                            //Setting Return
                            Output.Set(context, ProcessEngineReturnData);


                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("State", value[0].Split('=')[1] ?? string.Empty, context);
                                TrackData("When State Changed", value[1].Split('=')[1] ?? string.Empty, context);
                                TrackData("Event ID", value[2].Split('=')[1] ?? string.Empty, context);
                                TrackData("Message", value[3].Split('=')[1] ?? string.Empty, context);
                            }
                        }
                        catch (Exception ex1)
                        {
                            // Parse failures such as a missing key, fewer than four parts or a
                            // part without '=' are swallowed here and are only tracked when
                            // TrackOutputs is Yes.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + ex1.Message, "Attempting to parse result into message", context);
                            }

                        }
                    }

                }
                catch (Exception ex)
                {

                    // The inner exception's full text is appended when present, so the single
                    // message carries both levels.
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMsg = errorMsg + "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Tracked regardless of TrackOutputs, so failures are always recorded.
                    TrackData("", errorMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the message text, not the original
                        // exception object.
                        throw new Exception(errorMsg);
                    }

                }
            }
        }
    }
}
