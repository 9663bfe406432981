/*
 * Updates an existing JIRA user's display name and email. It sends a PUT to the user resource with
 * a key or username query suffix and a JSON body holding only the fields that were given. The
 * identifier is resolved first, then Session is cast to JIRAConnection, the body built and the
 * request sent. Output becomes true when RunQuery returns and false when it throws. Failures reach
 * an outer handler that logs a combined message and rethrows only when StopOnError is Yes; nothing
 * runs when Enabled is not Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    [CustomDescription("Edits the specified user")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Edit User")]
    [Designer(typeof(Designers.EditUserDesigner))]
    public sealed class EditUser : RALVIDORActivityBase
    {
        #region Constructor

        public EditUser()
        {
        }

        #endregion

        #region Activity Properties

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Session { get; set; }

        /// <summary>
        /// Used only when ExistingUserKey is blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Existing Username")]
        [Description("Enter the existing username")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ExistingUsername { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Existing User Key")]
        [Description("Enter the existing user key. This parameter takes precedence over the 'Existing Username' parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ExistingUserKey { get; set; }

        /// <summary>
        /// Optional; a blank value is left out of the request body.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Email Address")]
        [Description("Enter the new email address for the user")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> EmailAddress { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Display Name")]
        [Description("Enter the new display name for the user")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UserDisplayName { get; set; }



        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Method Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var appendQueryUrl = "";

                    // Unlike DeleteUser, no expand=groups is appended; e.g. ExistingUserKey "k1"
                    // gives "?key=k1", and with it blank, ExistingUsername "u1" gives
                    // "?username=u1".
                    if (!string.IsNullOrWhiteSpace(ExistingUserKey.Get(context)))
                    {
                        appendQueryUrl = string.Format("?key={0}",
                            ExistingUserKey.Get(context));
                    }
                    else if (!string.IsNullOrWhiteSpace(ExistingUsername.Get(context)))
                    {
                        appendQueryUrl = string.Format("?username={0}",
                            ExistingUsername.Get(context));
                    }
                    else
                    {
                        // Thrown before the cast and outside the inner try, so Output stays unset,
                        // and a wrong Session type is not reported in this case.
                        throw new Exception("Please specify a valid username or user key");
                    }


                    // Execute casts directly, so a Session value of another type throws here and
                    // reaches the outer handler with Output unset.
                    var jiraConnection = (JIRAConnection) Session.Get(context);

                    // Each field is added only when non-blank; e.g. display name "U One" with a
                    // blank email serializes to {"displayName":"U One"}, and with both blank the
                    // body is {} and the PUT is still sent.
                    var jsonObj = new JObject();
                    if (!string.IsNullOrWhiteSpace(UserDisplayName.Get(context)))
                    {
                        jsonObj.Add(new JProperty("displayName", UserDisplayName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(EmailAddress.Get(context)))
                    {
                        jsonObj.Add(new JProperty("emailAddress", EmailAddress.Get(context)));
                    }

                    var jbody = JsonConvert.SerializeObject(jsonObj);
                    try
                    {
                        // The query suffix selects the user and the JSON body carries the changed
                        // fields.
                        jiraConnection.RunQuery(JIRAConnection.JiraResource.user, appendQueryUrl,
                            jbody, "PUT");
                        Output.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "User is now updated", context);
                        }
                    }
                    catch (Exception e)
                    {
                        // Request failures set Output false before rethrowing, so the outer
                        // handler still logs the combined message.
                        Output.Set(context, false);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Could not update the specified user", context);
                        }

                        throw e;
                    }
                }
                catch (Exception e)
                {
                    // throw back the error
                    var strMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The inner exception is added through ToString, so its type, message and
                    // stack trace are all included.
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        strMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", strMessage, context);

                    // When StopOnError is not Yes the failure is only logged and the workflow
                    // carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(strMessage);
                }
            }
        }

        #endregion
    }
}
