/*
 * Deletes a JIRA user chosen by key or username. It sends a DELETE to the user resource through
 * the JIRAConnection passed in Session, with a query suffix built from whichever identifier is
 * set. Output is set true after RunQuery returns and false when it throws. The inner handler
 * rethrows, so the outer one logs a combined message and rethrows only when StopOnError is Yes.
 * Nothing runs when Enabled is not Yes.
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
    [CustomDescription("Deletes the specified user")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Delete User")]
    [Designer(typeof(Designers.DeleteUserDesigner))]
    public sealed class DeleteUser : RALVIDORActivityBase
    {
        #region Constructor

        public DeleteUser()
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

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the existing username")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Username { get; set; }

        /// <summary>
        /// Checked first in Execute; Username is used only when this is blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User Key")]
        [Description("Enter the user key. This parameter takes precedence over the 'Username' parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UserKey { get; set; }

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
                    // The cast runs before the identifier check, so a wrong Session type is
                    // reported even when both identifiers are blank.
                    var jiraConnection = (JIRAConnection) Session.Get(context);
                    var appendQueryUrl = "";

                    // Values go into the query string unchanged; e.g. UserKey "k1" gives
                    // "?key=k1&expand=groups", and with UserKey blank and Username "u1" it gives
                    // "?username=u1&expand=groups".
                    if (!string.IsNullOrWhiteSpace(UserKey.Get(context)))
                    {
                        appendQueryUrl = $"?key={UserKey.Get(context)}&expand=groups";
                    }
                    else if (!string.IsNullOrWhiteSpace(Username.Get(context)))
                    {
                        appendQueryUrl = $"?username={Username.Get(context)}&expand=groups";
                    }
                    else
                    {
                        // Thrown outside the inner try, so Output is left unset rather than false.
                        throw new Exception("Please specify a valid username or user key");
                    }


                    try
                    {
                        // The suffix fills the second argument, which CreateUser passes as null
                        // and DeleteIssue uses for the issue key; no body is given.
                        jiraConnection.RunQuery(JIRAConnection.JiraResource.user, appendQueryUrl, null,
                            "DELETE");

                        Output.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The user has been removed", context);
                        }
                    }
                    catch (Exception e)
                    {
                        // Request failures set Output false before rethrowing to the outer
                        // handler.
                        Output.Set(context, false);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Could not delete the specified user", context);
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
