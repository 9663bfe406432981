/*
 * Deletes a Cisco Call Manager line group, identified by its name, as a workflow activity. Execute
 * casts the Connection value to the session type, posts a removeLineGroup request containing the
 * name, and writes true to Output only for an OK reply. Non-OK replies and exceptions both set
 * Output to false. Depending on the TrackOutputs and StopOnError settings, they are also logged
 * and, for exceptions, rethrown.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Net;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Remove Line Group")]
    [CustomDescription("Removes the specified Line Group")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RemoveLineGroupDesigner))]
    public sealed class RemoveLineGroup : RALVIDORActivityBase
    {
        public RemoveLineGroup()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Line Group Name")]
        [Description("Enter the name for the line group to be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineGroupName { get; set; }

        /// <summary>
        /// If no session is bound, the cast yields null. The following Invoke call then throws
        /// NullReferenceException, which the catch block reports like any other error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Never written when Enabled is not Yes. Otherwise it is written either from the status
        /// check or as false in the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Connection details
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);

                    // The request root takes the session namespace, while the name child added
                    // next stays unqualified.
                    var request = new System.Xml.Linq.XElement(CallManagerSession.ns + "removeLineGroup");

                    request.Add(new System.Xml.Linq.XElement("name", LineGroupName.Get(context)));

                    var result = session.Invoke(CallManagerSession.InvokeMethod.POST, request);

                    // A 204 NoContent reply, for example, still sets false, because only
                    // HttpStatusCode.OK is accepted.
                    Output.Set(context, result.Key == HttpStatusCode.OK);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (result.Key == HttpStatusCode.OK)
                            TrackData("The line group has been deleted successfully", "Done", context);

                        else
                        {
                            TrackData("", "Remove line group failed", context);
                            // The status enum name and the raw response text are logged as
                            // separate entries after the failure line.
                            TrackData("Status Code", result.Key.ToString(), context);
                            TrackData("Response", result.Value, context);
                        }
                    }
                }

                catch (Exception ex)
                {
                    Output.Set(context, false);
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // This entry is written regardless of TrackOutputs, so exceptions are always
                    // logged even when status tracking is off.
                    TrackData("", errMsg, context);
                    // With StopOnError set to Yes, the failure stops the workflow as a new
                    // Exception built from errMsg. Otherwise execution continues with Output
                    // false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new System.Exception(errMsg);
                }
            }
        }
    }
}
