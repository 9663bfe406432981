/*
 * Sends a change request for a CMDB object to a Valuemation REST endpoint and returns the reply's
 * score, id and message id in a dictionary. Execute casts the token argument, merges the editable
 * field list through OverwriteAttribute and builds a ChangeObjectRequest. It serializes that
 * request to JSON and posts it synchronously to an address chosen by the token's system. A 200
 * reply with a non-blank body is deserialized into Output, while caught failures are tracked and
 * rethrown only when StopOnError is Yes.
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
    /// The attributes drive only toolbox placement and designer choice, not run-time behaviour.
    /// </summary>
    [DisplayName("Update CMDB Entry")]
    [CustomDescription("Update a CMDB entry via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.USU.Designers.USUChangeObjectDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class UpdateCMDBEntry : RALVIDORActivityBase
    {
        /// <summary>
        /// Sent as the service field of the request body.
        /// </summary>
        private const string Service = "ChangeObject";
        /// <summary>
        /// Used both as the suffix for Valuemation URLs and as the value of the extra header.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        /// <summary>
        /// Header name added to the content on every post, for either system.
        /// </summary>
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        /// <summary>
        /// Matched case-sensitively against token.System; every other value, including Orchestra,
        /// uses the token URL unchanged.
        /// </summary>
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        public UpdateCMDBEntry()
        {
            // Keeps the collection non-null for a newly created instance.
            FieldsToChange = new System.Collections.ObjectModel.ObservableCollection<NameValuePair>();
        }

        /// <summary>
        /// Execute casts this object to USUValuemationToken, so a different type or a null value
        /// throws inside the outer try.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Authentification Token")]
        [RequiredArgument]
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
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
        /// Execute adds the trailing #; pass the bare id.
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
        /// At run time the starting value is the empty collection created in the constructor, not
        /// this attribute's empty string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields to update")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public System.Collections.ObjectModel.ObservableCollection<NameValuePair> FieldsToChange { get; set; }


        /// <summary>
        /// Only set when the try block completes; it is not assigned on a disabled run or after a
        /// caught exception.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID' and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // The string setting must equal "Yes" exactly; otherwise nothing runs.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    var token = ((USUValuemationToken)Token.Get(context));
                    // Overwrite editable list of NameValuePairs with Message Data from State store if this is enabled
                    List<NameValuePair> arrayNVPair = OverwriteAttribute(context, FieldsToChange);

                    // For example, type "T" and id "100310" produce "T-100310#". Fields are copied
                    // from the merged pairs in order, one entry per pair.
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
                    // Only a Valuemation token has the path appended. A URL the Uri constructor
                    // rejects throws into the outer catch.
                    if (token.System == SystemValuemation)
                    {
                        url = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        url = new Uri(token.Url);
                    }

                    StringContent sc = new StringContent(request.SerializeToJson(), Encoding.UTF8, "application/json");
                    // Added even when the URL already contains this path.
                    sc.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    string strRet = string.Empty;
                    HttpStatusCode httpStatusCode;
                    // The body is read before the client is disposed.
                    using (HttpClient client = new HttpClient())
                    {
                        // Blocks on the asynchronous calls; network failures surface as their
                        // original exception type in the outer catch.
                        HttpResponseMessage responseMessage = client.PostAsync(url, sc).GetAwaiter().GetResult();
                        strRet = responseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        httpStatusCode = responseMessage.StatusCode;
                    }

                    // Status and raw body are tracked only when TrackOutputs is Yes.
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", httpStatusCode.ToString(), context);
                        TrackData("Result", strRet ?? string.Empty, context);
                    }

                    // New per run, so the keys added below are always new to it.
                    Dictionary<string, string> retDict = new Dictionary<string, string>();
                    //CHECK FOR STATUS CODE: OK
                    if (httpStatusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(strRet))
                    {
                        // Any status other than 200, or a blank body, skips this block and leaves
                        // the dictionary empty. A failed parse is caught so Output is still
                        // assigned.
                        try
                        {
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("Status", "Attempting to parse result into response message", context);
                            }

                            // A null result or message throws during the Adds that follow, leaving
                            // earlier keys in place.
                            var output = new ValuemationResult().DeserializeFromJson(strRet);
                            retDict.Add("SCORE", output.result.score);
                            retDict.Add("ID", output.result.id);
                            retDict.Add("MESSAGEID", output.result.message.messageId);
                            // Tracked as State whether or not TrackOutputs is Yes.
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
                            // Without TrackOutputs the parse failure leaves no trace.
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + ex.Message, "Attempting to parse result into message", context);
                                TrackData("Error while parsing response", strRet, context);
                            }
                        }
                    }
                    // The dictionary is assigned for every reply status.
                    Output.Set(context, retDict);
                }
                catch (Exception ex)
                {
                    // The inner exception is appended as its full ToString text when present.
                    string strPreError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        strPreError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Always tracked, under an empty key.
                    TrackData("", strPreError, context);

                    // The rethrown exception carries the combined text but not the original
                    // exception. Without StopOnError the run ends normally with Output unset.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(strPreError);
                    }
                }
            }
        }
    }
}
