/*
 * A workflow activity that sends an error message record to a remote service and returns parts of
 * the reply as a dictionary. When Enabled is Yes, Execute casts Token to a USUValuemationToken and
 * joins the Details pairs into a JSON-style string. It builds a CreateObject request with fixed
 * channel, status and return code fields plus Subject and Message, and posts it as UTF-8 JSON to
 * an endpoint chosen from the token's System. Sent content, status and reply are tracked only when
 * TrackOutputs is Yes, with both token values masked. Exceptions in the main block are caught and
 * tracked, and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    [CustomDescription("Returns an Error Message to a Valuemation Process Instance.")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.returnError_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Return Error Message V2")]
    [Designer(typeof(ReturnErrorMessageDesigner))]

    public sealed class ReturnErrorMessage_V2 : RALVIDORActivityBase
    {
        #region Constants

        /// <summary>
        /// Goes into the request's service field.
        /// </summary>
        private const string Service = "CreateObject";

        /// <summary>
        /// Appended to the token's Url for the SystemValuemation system, and also sent as a header
        /// value on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = @"/vmweb/services/api/execwf";
        /// <summary>
        /// Header name for ServiceUrlForValueMation, added to the request content whichever system
        /// the token names.
        /// </summary>
        private const string ServiceUrlHeaderForOrchestra = @"vm_base_URL";

        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";
        /// <summary>
        /// Fixed value of the returnCode field in every message sent.
        /// </summary>
        private const string ReturnCode = "1";

        #endregion

        public ReturnErrorMessage_V2()
        {
            // Gives a new activity an empty Details collection rather than null.
            Details = new ObservableCollection<NameValuePair>();
        }

        #region Properties

        /// <summary>
        /// Execute casts this value straight to USUValuemationToken, so a value of any other type
        /// throws InvalidCastException, which the outer catch handles.
        /// </summary>
        [Description("Token of the authenticated user")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        /// <summary>
        /// Each pair becomes a "Name":"Value" entry inside the details field, with Name and Value
        /// inserted verbatim between the quotes.
        /// </summary>
        [Description("Custom fields like Name:object, value:objectvalue of Valuemation or return values form the workflow process for Valuemation")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Details")]
        [ShowDropDown(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Details { get; set; }

        [Description("ID from Valuemation to map the request with the Valuemation process")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Subject")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Subject { get; set; }

        [Description("Error message which should be displayed in Valuemation")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Message")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Message { get; set; }

        /// <summary>
        /// Receives an empty dictionary unless the reply is 200 OK with a body and TrackOutputs is
        /// Yes; see the parsing block in Execute.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID', and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }
        
        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // For any Enabled value other than Yes nothing runs and Output is not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    USUValuemationToken myToken = (USUValuemationToken) Token.Get(context);

                    // The list returned by OverwriteAttribute is what gets serialized; Details
                    // itself is not read after this point.
                    List<NameValuePair> myDetails = OverwriteAttribute(context, Details);
                    string myDetailsContent = "";
                    // For pairs (a,1) and (b,2) this builds "a":"1","b":"2", and the trailing
                    // comma is cut below.
                    foreach (NameValuePair detailsLine in myDetails)
                    {
                        myDetailsContent = myDetailsContent + "\"" + detailsLine.Name + "\":\"" + detailsLine.Value +
                                           "\",";
                    }
                    // With no pairs the string stays empty and the details field becomes "{}".
                    if (myDetailsContent.Length > 0)
                        myDetailsContent = myDetailsContent.Substring(0, myDetailsContent.Length - 1);

                    // Both token values are part of this payload, which is why the tracking block
                    // masks them.
                    ReturnAutomationMessageFields data = new ReturnAutomationMessageFields
                    {
                        token = myToken.Token,
                        client = myToken.ClientId,
                        service = Service,
                        accessToken = myToken.AccessToken,
                        @params = new CreateError
                        {
                            type = "XAutomationMessage",
                            fields = new[]
                            {
                                new CreateObjectField{name = "channel",value = "FLOWSTER"},
                                new CreateObjectField{name = "subject",value = Subject.Get(context)},
                                new CreateObjectField{name = "status",value = "SENT"},
                                new CreateObjectField{name = "returnCode",value = ReturnCode},
                                new CreateObjectField{name = "message",value = Message.Get(context)},
                                new CreateObjectField{name = "details",value = "{" + myDetailsContent +"}"}
                            }
                        }
                    };

                    Uri serviceUrl;
                    // Any System other than SystemValuemation, including null, uses Url unchanged;
                    // SystemOrchestra is never compared.
                    if (myToken.System == SystemValuemation)
                    {
                        // The path is appended directly, so a Url ending in a slash produces a
                        // double slash.
                        serviceUrl = new Uri(myToken.Url + ServiceUrlForValueMation);
                    }
                    else //is Orchestra
                    {
                        serviceUrl = new Uri(myToken.Url);
                    }


                    StringContent content = new StringContent(data.SerializeToJson(), Encoding.UTF8, "application/json");
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Serialized a second time so that masking with Replace changes only the
                        // tracked copy, not the content already built for sending.
                        string trackedContent = data.SerializeToJson();
                        if (!string.IsNullOrEmpty(myToken.Token)) trackedContent = trackedContent.Replace(myToken.Token, "***");
                        if (!string.IsNullOrEmpty(myToken.AccessToken)) trackedContent = trackedContent.Replace(myToken.AccessToken, "***");
                        TrackData("Send Content",trackedContent,context);
                    }

                    
                    var output = string.Empty;
                    HttpStatusCode myStatuscode;
                    using (HttpClient client = new HttpClient())
                    {
                        // Blocks on the async calls. A non-success status does not throw here; it
                        // is kept for the check below.
                        HttpResponseMessage r = client.PostAsync(serviceUrl, content).GetAwaiter().GetResult();
                        output = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        myStatuscode = r.StatusCode;
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode",myStatuscode.ToString(), context);
                        TrackData("Result",output??string.Empty, context);
                    }

                    //Create Output
                    Dictionary<string, string> mydictionary = new Dictionary<string, string> ();

                    // Runs before the status check, so a body that is not valid JSON throws here
                    // and goes to the outer catch with Output left unset.
                    dynamic myresults = new JavaScriptSerializer().Deserialize<dynamic>(output);
                    if (myStatuscode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(output))
                    {
                        try
                        {
                            // "State" is tracked whatever TrackOutputs says. A missing "result" or
                            // "score" key throws and moves control to the inner catch.
                            TrackData("State", myresults["result"]["score"], context);
                            // The three keys are filled only when tracking is on; otherwise Output
                            // receives the empty dictionary built above.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                mydictionary = new Dictionary<string, string>();
                                mydictionary.Add("SCORE", myresults["result"]["score"]);
                                mydictionary.Add("ID", myresults["result"]["data"]["id"]);
                                mydictionary.Add("MESSAGEID", myresults["result"]["message"]["messageId"]);
                            }
                        }
                        catch (Exception exception)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + exception.Message, "Attempting to parse result into message", context);
                            }
                            // Repeats the same lookups. If they throw again, the exception escapes
                            // to the outer catch and Output is not set.
                            mydictionary = new Dictionary<string, string>();
                            mydictionary.Add("SCORE", myresults["result"]["score"]);
                            mydictionary.Add("ID", myresults["result"]["data"]["id"]);
                            mydictionary.Add("MESSAGEID", myresults["result"]["message"]["messageId"]);

                        }
                       
                    }

                    // Reached with an empty dictionary when the status is not OK or the body is
                    // blank.
                    Output.Set(context, mydictionary);
                   

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", output, context);
                    }

                }
                catch (Exception ex)
                {
                    // Example: a timeout with an inner exception yields the message in quotes plus
                    // a second line holding the inner exception's full ToString text.
                    string errorText =
                        "An error has occurred. The error is \"" + ex.Message + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorText += "\nAdditional error info: \"" + ex.InnerException + "\"";

                    TrackData("", errorText, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // carries on, possibly with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(errorText);
                }
            }
        }

        #endregion
    }
}
