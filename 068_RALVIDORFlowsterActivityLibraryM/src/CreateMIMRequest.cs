/*
 * Defines a workflow activity that, when enabled, posts a new certificate management request
 * through a session taken from the Connection argument and returns the response's status code. The
 * session is cast from the argument, and a request body holding the profile template uuid and an
 * empty data collection is serialized to JSON and posted to the requests endpoint. A non-OK status
 * ends the activity early with tracked details. An inner handler records failures when output
 * tracking is on and rethrows them. An outer handler always tracks the error text and rethrows it
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Web.Script.Serialization;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CMCertificateSession;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Create a MIM CM request")]
    [CustomDescription("Creates a MIM CM request")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Certificate Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetPAMRolesDesigner))]
    public sealed class CreateMIMRequest : RALVIDORActivityBase
    {
        public CreateMIMRequest()
        {
        }

        #region Parameters

        /// <summary>
        /// Typed as object so the output of the connect activity can be bound here; at run time it
        /// must hold a CMsession, or the cast in Execute throws and the outer handler takes over.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("CM Connection. The Output from Connect To CM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Copied into the request body's profiletemplateuuid field before serialization.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Profile Template uuid")]
        [Description("The GUID of the profile template that the user is creating the request for. This GUID is returned by Get Profile Templates")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProfileTemplateUUID { get; set; }

        [Category("Parameters")]
        [DisplayName("Type")]
        [Description("The type of request that is being created. Available request types are : Enroll, Duplicate, OfflineUnblock, OnlineUpdate, Renew, Recover, RecoverOnBehalf, Reinstate, Retire, Revoke, TemporaryCards, and Unblock.Note: Not all types of request are supported on all profile templates.For example, you can't specify an unblock operation on a software profile template")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Type { get; set; }

        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Any comments that may be entered by the user. The workflow policy will define whether this is necessary. An empty string can be specified")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Comment { get; set; }
        #region Read Only

        /// <summary>
        /// On success this receives the enum name of the HTTP status, for example "OK" for 200.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the operation status code")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        #endregion


        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as the text "Yes"; any other value skips the whole body and
            // leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var cmSession = (CMsession) Connection.Get(context);

                    try
                    {
                        var serializer = new JavaScriptSerializer();


                        var req = new CMRequestBody();
                        // Set to an empty list so the serialized body carries an empty array for
                        // the data collection.
                        req.datacollection = new List<string>();

                        req.profiletemplateuuid = ProfileTemplateUUID.Get(context);

                        var body = serializer.Serialize(req);
                        // The pair's Key is the HTTP status and its Value is the response text,
                        // which is tracked when the call fails.
                        var result = cmSession.Invoke("CertificateManagement/api/v1.0/requests", "POST", body);

                        // Only 200 counts as success, so any other code, including other 2xx
                        // codes, takes this failure path.
                        if (result.Key != System.Net.HttpStatusCode.OK)
                        {
                            Output.Set(context, false);
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // An empty key records a plain summary line ahead of the keyed
                                // status and response entries.
                                this.TrackData("", "Request failed", context);
                                this.TrackData("StatusCode", result.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(result.Value))
                                {
                                    this.TrackData("ResponseMessage", result.Value, context);
                                }
                            }

                            // Returning rather than throwing means StopOnError is not applied to a
                            // non-OK response.
                            return;
                        }

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("", result.Key.ToString() ?? "", context);
                        }

                        Output.Set(context, result.Key.ToString());
                    }
                    catch (Exception ex)
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        // The original exception is only tracked, not attached, so the outer
                        // handler sees this fixed message with no inner exception.
                        throw new Exception("Get PAM roles failed");
                    }
                }
                catch (Exception ex)
                {
                    // Reached by both a failed session cast and the exception rethrown above, with
                    // any inner exception's full text appended on a new line.
                    string errorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorInfo += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Tracked regardless of the TrackOutputs setting.
                    this.TrackData("", errorInfo, context);

                    // When StopOnError is not Yes the error is swallowed, the workflow continues
                    // and Output stays unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorInfo);
                    }
                }
            }
        }
    }
}
