/*
 * Lists the PAM roles the connected account can request and returns each one as a dictionary of
 * nine string fields. Execute takes the PAMsession from Connection, can add a DisplayName $filter,
 * and issues a GET on the roles resource. It deserializes the JSON into GetRolesResponse and
 * projects each role into a dictionary stored in Output. Output is left unset if the status is not
 * OK or no roles come back. Exceptions in the request block are traced and replaced by a fixed
 * message, and the outer block decides from StopOnError whether the workflow stops.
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
    [DisplayName("Get PAM Roles")]
    [CustomDescriptionAttribute("Gets the PAM roles for which the account is a candidate")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetPAMRolesDesigner))]
    public sealed class GetPAMRoles : RALVIDORActivityBase
    {
        public GetPAMRoles()
        {
        }

        /// <summary>
        /// Typed as object for binding. Execute casts it to PAMsession, so anything else throws at
        /// run time before the inner try.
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
        /// Optional. A null, empty or whitespace value sends no filter.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Filter DisplayName")]
        [Description("Enter the DisplayName for the role to be retrieved")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilterDisplayName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of dictionaries containing the Roles's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'RoleID','ApprovalEnabled','AvailableFrom','AvailableTo','AvailabilityWindowEnabled','Description','DisplayName','MFAEnabled' and 'TTL'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        /// <summary>
        /// Nothing runs unless Enabled equals the string form of YesNo.Yes. The same string
        /// comparison gates tracing and rethrowing.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    PAMsession pamSession = (PAMsession)Connection.Get(context);

                    try
                    {
                        string urlFilter = string.Empty;
                        if(!string.IsNullOrWhiteSpace(FilterDisplayName.Get(context)))
                        {
                            // Single quotes are doubled to keep the value inside the quoted
                            // literal; Admin's becomes ?$filter=DisplayName eq 'Admin''s'.
                            urlFilter = "?$filter=DisplayName eq '" + FilterDisplayName.Get(context).Replace("'", "''") + "'";
                        }

                        // The returned pair's Key is the HTTP status and its Value is the body, as
                        // the checks below use them.
                        var pamResponse = pamSession.Invoke("pamresources/pamroles" + urlFilter, "GET", null);
                        // Only 200 counts as success. Any other code ends the run without an
                        // exception, so StopOnError is not consulted.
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
                        // If the JSON is malformed, Deserialize throws into the inner catch below.
                        var roles = serializer.Deserialize<GetRolesResponse>(pamResponse.Value);

                        // Covers a null result, a null value list and an empty list. All three
                        // return with Output unset.
                        if(roles == null || roles.value == null || roles.value.Count() == 0)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "No Roles could be found", context);
                            }

                            return;
                        }

                        // Every null property becomes an empty string, so each dictionary always
                        // has all nine keys with non-null values.
                        var pamRoles = roles.value.Select(x =>
                                                new Dictionary<string, string>{
                                                   { "ApprovalEnabled", x.ApprovalEnabled ?? "" },
                                                   { "AvailableFrom", x.AvailableFrom ?? "" },
                                                   { "AvailableTo", x.AvailableTo ?? "" },
                                                   { "AvailabilityWindowEnabled",x.AvailabilityWindowEnabled ?? "" },
                                                   { "Description",x.Description ?? "" },
                                                   { "DisplayName", x.DisplayName ?? "" },
                                                   { "MFAEnabled", x.MFAEnabled ?? "" },
                                                   { "RoleID", x.RoleID ?? "" },
                                                   { "TTL", x.TTL ?? "" }
                                                }
                                        ).ToList();

                        // Rows are traced as Role[0], Role[1] and so on, one line per key. A
                        // separator line is written before each role except the first.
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
                                    TrackData("Role[" + i.ToString() +"]", data.Key + " : "+ data.Value, context);
                                }
                                i++;
                            }
                        }

                        // Set only here, after at least one role was found.
                        Output.Set(context, pamRoles);
                    }
                    catch (Exception ex)
                    {
                        // Tracing the whole exception depends on TrackOutputs. The new exception
                        // has no inner exception, so the outer handler gets only the fixed text.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }
                        throw new Exception("Get PAM roles failed");
                    }
                }
                catch (Exception ex)
                {
                    // Adds the inner exception's text when present. This trace is written even
                    // when TrackOutputs is off.
                    string _errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        _errorMsg = _errorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", _errorMsg, context);
                    // If StopOnError is not Yes, the failure is only traced and execution
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(_errorMsg);
                    }
                }
            }
        }
    }
}
