/*
 * Fetches the history of posted PAM requests and returns them to the workflow as a list of string
 * dictionaries. Execute casts the Connection input to a PAMsession, can add a role-ID $filter,
 * sends a GET through the session, and deserializes the JSON body. Each request is then mapped to
 * ten fixed keys before Output is set. A non-OK status or an empty result ends the run quietly
 * with Output unset. Failures pass through two catch blocks: the inner one traces the full
 * exception, and the outer one traces a message and rethrows only when StopOnError is Yes.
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
    [DisplayName("Get PAM Requests")]
    [CustomDescriptionAttribute("Gets a history of previously posted PAM requests")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetPAMRequestsDesigner))]
    public sealed class GetPAMRequests : RALVIDORActivityBase
    {
        public GetPAMRequests()
        {
        }

        /// <summary>
        /// Declared as object so any earlier activity's output can be bound. Execute casts it to
        /// PAMsession, so a value of another type fails at run time.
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

        [Category("Parameters")]
        [DisplayName("Filter Role ID")]
        [Description("Enter the Role ID for the request to be retrieved")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilterRoleID { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of dictionaries containing the Request's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'CreationMethod','CreationTime','CreatorID','ExpirationTime','Justification','RequestedTime','RequestedTTL','RequestID','RequestStatus' and 'RoleID'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        /// <summary>
        /// Enabled, TrackOutputs and StopOnError are compared with the string form of YesNo.Yes.
        /// Any other value turns that behavior off, and when Enabled is not Yes nothing runs.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A failed cast here is outside the inner try, so it goes straight to the
                    // outer handler with its own message.
                    PAMsession pamSession = (PAMsession)Connection.Get(context);

                    try
                    {
                        string urlFilter = string.Empty;
                        if (!string.IsNullOrWhiteSpace(FilterRoleID.Get(context)))
                        {
                            // Builds an OData-style equality filter. Each single quote is doubled
                            // so it stays inside the literal; an ID of a'b becomes ?$filter=RoleId
                            // eq 'a''b'.
                            urlFilter = "?$filter=RoleId eq '" + FilterRoleID.Get(context).Replace("'", "''") + "'";
                        }

                        // The result's Key is read as the HTTP status and its Value as the
                        // response body.
                        var pamResponse = pamSession.Invoke("pamresources/pamrequests" + urlFilter, "GET", null);
                        // Any status other than 200, even another success code, returns without
                        // setting Output and without throwing, so StopOnError plays no part on
                        // this path.
                        if (pamResponse.Key != HttpStatusCode.OK)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("StatusCode", pamResponse.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(pamResponse.Value))
                                {
                                    TrackData("ResponseMessage", pamResponse.Value, context);
                                }
                            }
                            return;
                        }

                        var serializer = new JavaScriptSerializer();
                        var requests = serializer.Deserialize<GetRequestsResponse>(pamResponse.Value);

                        // A null object, a missing value list and an empty list are handled the
                        // same way: a notice is traced if tracking is on, and the method returns
                        // with Output unset.
                        if (requests == null || requests.value == null || requests.value.Count() == 0)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "No Requests could be found", context);
                            }

                            return;
                        }

                        // Null fields become empty strings, so a lookup of any of the ten keys
                        // always finds a non-null value.
                        var pamRoles = requests.value.Select(x =>
                                                new Dictionary<string, string>{
                                                   { "CreationMethod", x.CreationMethod ?? "" },
                                                   { "CreationTime", x.CreationTime ?? "" },
                                                   { "CreatorID", x.CreatorID ?? "" },
                                                   { "ExpirationTime",x.ExpirationTime ?? "" },
                                                   { "Justification",x.Justification ?? "" },
                                                   { "RequestedTime", x.RequestedTime ?? "" },
                                                   { "RequestedTTL", x.RequestedTTL ?? "" },
                                                   { "RequestID", x.RequestID ?? "" },
                                                   { "RequestStatus", x.RequestStatus ?? "" },
                                                   { "RoleID", x.RoleID ?? "" }
                                                }
                                        ).ToList();

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Each row's pairs are traced under Request[n], with n counting from
                            // 0, and a separator comes before every row after the first. Two
                            // requests give ten Request[0] lines, one separator, then ten
                            // Request[1] lines.
                            int i = 0;
                            foreach (var row in pamRoles)
                            {
                                if (i > 0)
                                {
                                    TrackData("", "*********************************", context);
                                }
                                foreach (var data in row)
                                {
                                    TrackData("Request[" + i.ToString() + "]", data.Key + " : " + data.Value, context);
                                }
                                i++;
                            }
                        }

                        // Reached only on the success path, so Output is set exactly when at least
                        // one request came back.
                        Output.Set(context, pamRoles);
                    }
                    catch (Exception ex)
                    {
                        // The full exception, stack trace included, is traced only when
                        // TrackOutputs is Yes. The rethrown exception carries just a fixed message
                        // and no inner exception, so the outer handler sees only that text.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }
                        throw new Exception("Get PAM requests failed");
                    }
                }
                catch (Exception ex)
                {
                    // Reports the caught message and appends the inner exception's text when one
                    // exists. This message is traced whatever TrackOutputs is set to.
                    string _errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        _errorMsg = _errorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", _errorMsg, context);
                    // When StopOnError is not Yes, the error is swallowed and the workflow
                    // continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(_errorMsg);
                    }
                }
            }
        }
    }
}
