/*
 * Retrieves the PAM requests waiting for approval and exposes them as a list of string
 * dictionaries. Execute reads the PAMsession from Connection, may append a RoleName $filter, and
 * issues a GET on the requests-to-approve resource. The JSON is deserialized into
 * GetPendingRequestsResponse, and each entry becomes a nine-key dictionary. Three of those keys
 * are read from nested objects through their Value member. Non-OK replies and empty results leave
 * Output unset. An inner catch traces details and rethrows a fixed message, and the outer catch
 * rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.PAM;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Pending PAM Requests")]
    [CustomDescriptionAttribute("Gets a list of pending requests that need approval")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetPendingPAMRequestsDesigner))]
    public sealed class GetPendingPAMRequests : RALVIDORActivityBase
    {
        public GetPendingPAMRequests()
        {
        }

        /// <summary>
        /// Held as object so any prior output can be bound. The cast to PAMsession in Execute fails
        /// for other types.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PAM Connection. The Output from Connect To PAM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Optional. When blank or whitespace no $filter is added and the request path is used as
        /// is.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Filter Role Name")]
        [Description("Filter requests by role name")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilterRoleName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of dictionaries containing the Pending Request's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'ApprovalObjectID','FIMRequestID','RequestorID','CreationTime','Justification','RequestedTime','RequestedTTL','Requestor' and 'RoleName'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        /// <summary>
        /// Enabled, TrackOutputs and StopOnError are string-compared with YesNo.Yes. Execution is
        /// skipped entirely unless Enabled matches.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A failed cast throws outside the inner try and is handled only by the outer
                    // catch.
                    PAMsession pamSession = (PAMsession)Connection.Get(context);

                    try
                    {
                        string urlFilter = string.Empty;
                        if(!string.IsNullOrWhiteSpace(FilterRoleName.Get(context)))
                        {
                            // Doubling single quotes keeps a quote within the filter literal; R'1
                            // becomes ?$filter=RoleName eq 'R''1'.
                            urlFilter = "?$filter=RoleName eq '" + FilterRoleName.Get(context).Replace("'", "''") + "'";
                        }

                        // Key of the result is the HTTP status and Value is the body text.
                        var pamResponse = pamSession.Invoke("pamresources/pamrequeststoapprove" + urlFilter, "GET", null);
                        // Any status but 200 returns silently, apart from optional tracing. Output
                        // stays unset and no error is raised.
                        if(pamResponse.Key != HttpStatusCode.OK)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("StatusCode", pamResponse.Key.ToString(), context);
                                if(!string.IsNullOrWhiteSpace(pamResponse.Value))
                                {
                                    TrackData("ResponseMessage", pamResponse.Value, context);
                                }
                            }
                            return;
                        }

                        var serializer = new JavaScriptSerializer();
                        // Invalid JSON throws here and is caught by the inner handler.
                        var requests = serializer.Deserialize<GetPendingRequestsResponse>(pamResponse.Value);

                        // Null response, null value list or zero entries all end the run with
                        // Output unset.
                        if(requests == null || requests.value == null || requests.value.Count() == 0)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "No Pending Requests could be found", context);
                            }

                            return;
                        }

                        // The three ID fields are objects. A null object and a null Value both
                        // give an empty string, and otherwise Value is used; an absent
                        // ApprovalObjectID gives "". The other fields map null to "", so every
                        // dictionary has all nine keys with non-null values.
                        var pamRoles = requests.value.Select(x =>
                                                new Dictionary<string, string>{
                                                   { "ApprovalObjectID", x.ApprovalObjectID != null ? x.ApprovalObjectID.Value ?? "" : "" },
                                                   { "FIMRequestID", x.FIMRequestID != null ? x.FIMRequestID.Value ?? "" : "" },
                                                   { "RequestorID", x.RequestorID != null ? x.RequestorID.Value ?? "" : "" },
                                                   { "CreationTime", x.CreationTime ?? "" },
                                                   { "Justification", x.Justification ?? "" },
                                                   { "RequestedTime",x.RequestedTime ?? "" },
                                                   { "RequestedTTL",x.RequestedTTL ?? "" },
                                                   { "Requestor",x.Requestor ?? "" },
                                                   { "RoleName",x.RoleName ?? "" }
                                                }
                                        ).ToList();

                        // Traces every pair under Request[n] with n from 0, writing a separator
                        // before each request after the first.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            int i = 0;
                            foreach (var row in pamRoles)
                            {
                                if(i > 0)
                                {
                                    TrackData("", "*********************************", context);
                                }
                                foreach (var data in row)
                                {
                                    TrackData("Request[" + i.ToString() +"]", data.Key + " : "+ data.Value, context);
                                }
                                i++;
                            }
                        }

                        // Output is assigned only on this path, when at least one pending request
                        // exists.
                        Output.Set(context, pamRoles);
                    }
                    catch (Exception ex)
                    {
                        // The full exception is traced only if TrackOutputs is Yes. The rethrow
                        // drops it as an inner exception, so the outer message is just the fixed
                        // text.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }
                        throw new Exception("Get pending PAM requests failed");
                    }
                }
                catch (Exception ex)
                {
                    // Builds the reported message, adding the inner exception's text when one
                    // exists. It is traced regardless of TrackOutputs.
                    string _errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        _errorMsg = _errorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", _errorMsg, context);
                    // Without StopOnError set to Yes the failure is traced and the workflow
                    // carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(_errorMsg);
                    }
                }
            }
        }
    }
}
