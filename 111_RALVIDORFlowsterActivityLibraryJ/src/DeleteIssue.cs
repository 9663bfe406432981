/*
 * Deletes a JIRA issue by sending a DELETE for the issue resource through the JIRAConnection
 * passed in Session, with the key or id from SpecifiedIssue as the second RunQuery argument.
 * Nothing is read from the response and there is no output argument, so success shows only in the
 * optional TrackData note. Errors from the cast or the request reach one handler that logs a
 * combined message and rethrows only when StopOnError is Yes; nothing runs when Enabled is not
 * Yes.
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
    [CustomDescription("Deletes the specified issue")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("DeleteIssue")]
    [Designer(typeof(Designers.DeleteIssueDesigner))]
    public sealed class DeleteIssue : RALVIDORActivityBase
    {
        #region Constructor

        public DeleteIssue()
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
        /// Not checked for blank in Execute; the value is passed to RunQuery as is.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Issue Key Or ID")]
        [Description("Specify the key or the id for the issue to be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> SpecifiedIssue { get; set; }

        #endregion

        #region Method Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Execute casts directly, so a Session value of another type throws here and
                    // reaches the outer handler.
                    var jiraConnection = (JIRAConnection) Session.Get(context);

                    // The inner catch only rethrows, so every failure ends up in the outer block.
                    try
                    {
                        jiraConnection.RunQuery(JIRAConnection.JiraResource.issue, SpecifiedIssue.Get(context), null,
                            "DELETE");
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }


                    // Reached only when RunQuery returns without throwing.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "The issue has been resolved", context);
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

                    // When StopOnError is not Yes the failure ends here after logging, and the
                    // workflow carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(strMessage);
                }
            }
        }

        #endregion
    }
}
