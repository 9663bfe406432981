/*
 * Fetches the profile templates visible to the session from a certificate management REST endpoint
 * and returns them to the workflow as a list of string dictionaries. Execute casts Connection to a
 * CMsession and issues a GET through its Invoke method, which returns the HTTP status paired with
 * the response body. A status other than OK sets Output to null and returns without raising an
 * error. An OK body is deserialized into ProfileTemplateBody objects, flattened to five string
 * keys per template, optionally traced, and stored in Output. Failures pass through two nested
 * handlers: the inner one traces details, and the outer one builds a message and rethrows only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CMCertificateSession;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    [Designer(typeof(GetPAMRolesDesigner))]
    [DisplayName("Get profile templates")]
    [CustomDescription("Gets a list of profile templates that the specified user can enroll for. This method returns a limited view of the profile template. The profile template data returned should be sufficient to enable the requesting user to decide which profile template, if any, they need to enroll for. If no workflow and permission are specified, all profile templates visible to the user will be returned")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Certificate Management")]
    [ShowInToolbox(true)]
    public sealed class GetProfileTemplates : RALVIDORActivityBase
    {
        public GetProfileTemplates()
        {
        }

        #region Properties

        /// <summary>
        /// Typed as object so any workflow value can be bound here. Execute casts it to CMsession,
        /// and a value of another type fails that cast.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("CM Connection. The Output from Connect To CM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Left unset when Enabled is not Yes, set to null on a non-OK status, and set to a list,
        /// possibly empty, on success, so consumers see three distinct outcomes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary containing the following informations as keys: " +
                        "Name (The display name of the profile template), " +
                        "Description (The description for the profile template), " +
                        "Uuid (The identifier for the profile template), " +
                        "IsSmartcardProfileTemplate (Indicates whether the template is a smart card profile template), " +
                        "IsVirtualSmartcardProfileTemplate (Indicates whether the profile template requires a virtual smart card) ")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        #endregion Properties

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with the Yes value. Any other value makes Execute do
            // nothing, with no request, no trace and no change to Output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The cast sits outside the inner try, so a failed cast skips the inner trace
                    // and goes straight to the outer handler.
                    CMsession ct = (CMsession)Connection.Get(context);

                    try
                    {
                        JavaScriptSerializer serializer = new JavaScriptSerializer();

                        // With no arguments, string.Format returns the path unchanged. The key of
                        // the returned pair is the HTTP status and the value is the response body.
                        KeyValuePair<HttpStatusCode, string> respons = ct.Invoke(string.Format("CertificateManagement/api/v1.0/profiletemplates"), "GET", null);

                        // Only 200 OK counts as success, so any other status, including other 2xx
                        // codes, takes this branch.
                        if (respons.Key != HttpStatusCode.OK)
                        {
                            Output.Set(context, null);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Get Profile Templates request failed", context);
                                TrackData("StatusCode", respons.Key.ToString(), context);

                                if (!string.IsNullOrWhiteSpace(respons.Value))
                                    TrackData("ResponseMessage", respons.Value, context);
                            }

                            // Returning here bypasses both catch blocks, so a failed request never
                            // stops the workflow, even when StopOnError is Yes.
                            return;
                        }

                        // The body is read as a JSON array of templates. A parse failure throws
                        // and is handled by the inner catch.
                        ProfileTemplateBody[] profileTemplateBodyArray = serializer.Deserialize<ProfileTemplateBody[]>(respons.Value);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Get Profile Templates", context);
                        }

                        // Each template becomes one dictionary with the same five keys, so an
                        // empty array yields an empty list rather than null. The ?? after ToString
                        // applies to the string result, not to the property it is called on.
                        List<Dictionary<string, string>> data = profileTemplateBodyArray
                            .Select(x => new Dictionary<string, string>()
                                   {
                                        {"Name", x.Name??"" },
                                        {"Description", x.Description??"" },
                                        {"Uuid", x.Uuid??"" },
                                        {"IsSmartcardProfileTemplate", x.IsSmartcardProfileTemplate.ToString()??"" },
                                        {"IsVirtualSmartcardProfileTemplate", x.IsVirtualSmartcardProfileTemplate.ToString()??"" }
                                    }).ToList();

                        // Tracing writes one separator and then every key/value pair of every
                        // template in sequence, with no separator between templates.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Response", "-------------------------------------------------", context);

                            foreach (var arg in data)
                            {
                                if (arg != null)
                                {
                                    foreach (var item in arg)
                                    {
                                        TrackData(item.Key, item.Value, context);
                                    }
                                }
                            }
                        }
                        // Output is set last, so any exception thrown earlier in this block leaves
                        // Output unset by this run.
                        Output.Set(context, data);
                    }
                    catch (Exception ex)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        // The new exception carries only this fixed text and no inner exception,
                        // so the original details survive only in the trace above, and only when
                        // TrackOutputs is Yes.
                        throw new Exception("Get PAM roles failed");
                    }
                }
                catch (Exception ex)
                {
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when one exists. An exception raised
                    // by the inner handler has none, so only its fixed message appears.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorString, context);

                    // Unless StopOnError is Yes, the error is traced and swallowed, and the
                    // workflow continues with Output not set by this run.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
