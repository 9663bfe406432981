/*
 * Posts a change request for one object to a Valuemation REST endpoint and exposes the reply's
 * score, id and message id as a dictionary. Execute first casts the token argument and merges the
 * field list through OverwriteAttribute. It then builds a ChangeObjectRequest whose id joins
 * object type and object id, serializes it to JSON and posts it synchronously. The target is the
 * token URL with a fixed path appended when the token's system is Valuemation, and the token URL
 * alone otherwise. Only a 200 reply with a non-blank body is parsed, and caught errors are tracked
 * and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    /// <summary>
    /// These attributes only place the activity in the designer toolbox tree and attach the
    /// change-object designer; Execute does not read them.
    /// </summary>
    [DisplayName("Update Asset Management")]
    [CustomDescription("Update asset management via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.USU.Designers.USUChangeObjectDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class UpdateAssetManagement : RALVIDORActivityBase
    {
        /// <summary>
        /// Written into the request body's service field.
        /// </summary>
        private const string Service = "ChangeObject";
        /// <summary>
        /// Appended to the base URL of Valuemation tokens, and also sent as the value of the extra
        /// content header on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        /// <summary>
        /// Name of the content header carrying the service path; it is added whatever system the
        /// token names.
        /// </summary>
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        /// <summary>
        /// Compared with token.System using string ==, which is ordinal and case-sensitive, so
        /// "valuemation" takes the plain-URL branch.
        /// </summary>
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        public UpdateAssetManagement()
        {
            // Gives a fresh instance a non-null collection for the designer editor and for
            // OverwriteAttribute.
            FieldsToChange = new System.Collections.ObjectModel.ObservableCollection<NameValuePair>();
        }

        /// <summary>
        /// Declared as object for the designer drop-down, but Execute casts it to
        /// USUValuemationToken. Any other type throws InvalidCastException, and a null value fails
        /// on the first member access; both end in the outer catch.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Authentification Token")]
        [RequiredArgument]
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }


        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Object Type")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Description("Type of the object you want to change")]
        [Editor(typeof(ValuemationObjectTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ObjectType { get; set; }

        /// <summary>
        /// Execute always appends a # to this value, so a value that already ends in # is sent with
        /// two.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("ObjectId")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Description("Id of the object you want to change without the # at the End. Example: 100310")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ObjectId { get; set; }

        /// <summary>
        /// DefaultValue is a designer hint only; at run time the starting value is the empty
        /// collection from the constructor.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields to update")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public System.Collections.ObjectModel.ObservableCollection<NameValuePair> FieldsToChange { get; set; }


        /// <summary>
        /// Left unset when Enabled is not Yes or when the outer catch runs. Otherwise it receives a
        /// new dictionary that may be empty, or partly filled if parsing stops midway.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID' and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string,string>>Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name "Yes"; any other value skips the
            // whole activity without touching Output.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    var token = ((USUValuemationToken)Token.Get(context));
                    // Overwrite editable list of NameValuePairs with Message Data from State store if this is enabled
                    List<NameValuePair> arrayNVPair = OverwriteAttribute(context, FieldsToChange);

                    // ObjectType "T" and ObjectId "100310" give the id "T-100310#". Each merged
                    // pair becomes one name/value entry in list order, and an empty list sends an
                    // empty array.
                    var request = new ChangeObjectRequest()
                    {
                            token = token.Token,
                            client = token.ClientId,
                            service = Service,
                            accessToken = token.AccessToken,
                        
                            @params = new ChangeObjectRequestParams()
                            {
                                id = ObjectType.Get(context) + "-" + ObjectId.Get(context) + "#",
                                fields = arrayNVPair.Select(p => new ChangeObjectField() {name = p.Name, value = p.Value}).ToArray()
                                
                            }
                    };
                    Uri url;
                    // A relative or malformed URL makes the Uri constructor throw into the outer
                    // catch.
                    if (token.System == SystemValuemation)
                    {
                        url = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        url = new Uri(token.Url);
                    }

                    StringContent sc = new StringContent(request.SerializeToJson(), Encoding.UTF8, "application/json");
                    // The header is attached whether or not the path was already appended to the
                    // URL.
                    sc.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    string strRet = string.Empty;
                    HttpStatusCode httpStatusCode;
                    // The client is disposed right after the body is read, so the body must be
                    // read inside this block.
                    using (HttpClient client = new HttpClient())
                    {
                        // GetAwaiter().GetResult() blocks until the reply arrives and rethrows the
                        // underlying exception rather than an AggregateException. The outer catch
                        // therefore reports, for example, an HttpRequestException's own message.
                        HttpResponseMessage responseMessage = client.PostAsync(url, sc).GetAwaiter().GetResult();
                        strRet = responseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        // A non-success status does not throw here; it only decides below whether
                        // parsing is attempted.
                        httpStatusCode = responseMessage.StatusCode;
                    }
                    
                    // The raw status and body are tracked only when TrackOutputs is Yes.
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", httpStatusCode.ToString(), context);
                        TrackData("Result", strRet ?? string.Empty, context);
                    }

                // A fresh dictionary on each run, so the three Add calls below cannot meet
                // duplicate keys.
                Dictionary<string,string>retDict=new Dictionary<string,string>();
                    //CHECK FOR STATUS CODE: OK
                    if (httpStatusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(strRet))
                    {
                        // Only reached for status 200 with a non-blank body; 201, 204 or any error
                        // status leave the dictionary empty. Parse errors are caught here so
                        // Output is still set.
                        try
                        {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("Status", "Attempting to parse result into response message", context);
                        }

                            // If result or message is null, the member access throws. Keys already
                            // added stay, for example SCORE and ID without MESSAGEID.
                            var output = new ValuemationResult().DeserializeFromJson(strRet);
                            retDict.Add("SCORE", output.result.score);
                            retDict.Add("ID", output.result.id);
                            retDict.Add("MESSAGEID", output.result.message.messageId);
                            // Unlike the lines below, the score is tracked as State regardless of
                            // TrackOutputs.
                            TrackData("State", output.result.score, context);

                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("SCORE", output.result.score, context);
                                TrackData("ID", output.result.id, context);
                                TrackData("MESSAGEID", output.result.message.messageId, context);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A parse failure is recorded only with TrackOutputs Yes; otherwise it
                            // passes silently and execution continues.
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + ex.Message, "Attempting to parse result into message", context);
                                TrackData("Error while parsing response", strRet, context);
                            }
                        }
                    }
                    // Reached for every status code that got a reply.
                    Output.Set(context, retDict);
                }
                catch (Exception ex)
                {
                    // Combines the message with the inner exception's full ToString text, which
                    // includes its type and stack trace.
                    string strPreError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        strPreError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Tracked with an empty key even when TrackOutputs is No.
                    TrackData("", strPreError, context);

                    // With StopOnError Yes the workflow receives a new plain Exception holding
                    // only this text, not the original exception object. Otherwise the error is
                    // swallowed and Output stays unset.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(strPreError);
                    }
                }
            }
        }
    }
}
