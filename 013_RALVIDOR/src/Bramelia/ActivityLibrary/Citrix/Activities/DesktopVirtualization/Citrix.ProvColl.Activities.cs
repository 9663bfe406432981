/*
 * Changes the description and/or the name of a Citrix delivery group as a workflow activity.
 * Execute requires the current group name and at least one non-blank new value. It appends a
 * Set-BrokerDesktopGroup statement for a new description and a Rename-BrokerDesktopGroup statement
 * for a new name, then runs them as one script over the connection. OutputResult is true when the
 * script returns without throwing. On failure the error is tracked with a PowerShell prefix,
 * wrapped in an outer message, and OutputResult becomes false. The error is rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.ComponentModel;
using System.Management.Automation.Language;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Helpers.Cryptography;
using Designers = RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{ 
    /// <summary>
    /// Class edition for namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
    /// Custom work flow activity EditDeliveryGroup 
    /// </summary> 
    /// <summary>
    /// <para>@brief This is the custom EditDeliveryGroup activity class.</para>
    /// </summary> 
    /// <remarks>Inherits from RALVIDOR::Flowster::Common::ActivityLibrary:Classes::RALVIDORActivityBase </remarks>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Edit Delivery Group")]
    [CustomDescription("Edits the name or description for the specified Delivery Group")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.EditDeliveryGroupDesigner))]
    public sealed class EditDeliveryGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// A custom workflow construct that Edits the name or description for the specified Delivery Group
        /// </summary>
        public EditDeliveryGroup()
        {

        }

        #region Arguments

        /// <summary>
        /// Input arguments
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Identifies the group in both statements. It is checked for blankness when the activity
        /// runs.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Delivery Group Name")]
        [Description("Specify the name of the Delivery Group")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeliveryGroupName { get; set; }

        /// <summary>
        /// Optional. A blank or whitespace value means "keep the current name".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]      
        [DisplayName("New Delivery Group Name")]
        [Description("Specify the new name for the Delivery Group")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewDeliveryGroupName { get; set; }

        /// <summary>
        /// Optional. A blank or whitespace value means "keep the current description", so a
        /// description cannot be cleared to empty through this activity.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]      
        [DisplayName("New Delivery Group Description")]
        [Description("Specify the new description for the Delivery Group")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewDeliveryGroupDescription { get; set; }

        /// <summary>
        /// Output arguments
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputResult { get; set; }


        #endregion  // end of Arguments 


        #region Methods

        /// <summary>
        /// Method to track data using activity tracking
        /// </summary>
        /// <param name="title">Information message title</param>
        /// <param name="data">Information message data to track</param>
        /// <param name="context">The execution context under which the activity executes</param>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            // Wraps the message in a custom tracking record named "*" so tracking participants
            // that subscribe to custom records receive it.
            var trackRecord = new CustomTrackingRecord("*")
            {
                Data = { { "", data } }
            };
            context.Track(trackRecord);
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Null becomes an empty string, and single quotes are doubled. A group named "Sales'
            // Desk" becomes "Sales'' Desk" inside the literal.
            return CodeGeneration.EscapeSingleQuotedStringContent(value ?? string.Empty);
        }


        /// <summary>
        /// Validates the inputs, builds a script of one or two statements, runs it, and sets
        /// OutputResult.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with "Yes". Any other value skips the body, and
            // OutputResult is not set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Resolved before the inner try, so connection failures reach the outer catch
                    // without the PowerShell prefix.
                    var svrConnection = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        // Validation runs inside the inner try, so these messages are reported
                        // with the "Powershell invoke error" prefix.
                        if (string.IsNullOrWhiteSpace(DeliveryGroupName.Get(context)))
                        {
                            throw new Exception("Please specify a valid delivery group name");
                        }
                        // Fails only when both new values are blank. For example, a description
                        // alone passes and produces only the Set-BrokerDesktopGroup statement.
                        if (string.IsNullOrWhiteSpace(NewDeliveryGroupDescription.Get(context)) && string.IsNullOrWhiteSpace(NewDeliveryGroupName.Get(context)))
                        {
                            throw new Exception("Please specify a valid new delivery group name or description");
                        }

                        // Starts empty. The check above guarantees that at least one of the two
                        // blocks below adds a statement.
                        var cmd = "";
                        if (!string.IsNullOrWhiteSpace(NewDeliveryGroupDescription.Get(context)))
                        {
                            // Runs before any rename and addresses the group by its current name.
                            // If the rename came first, -Name would no longer match the group.
                            cmd += " Set-BrokerDesktopGroup -AdminAddress '" + EscapeQuotes(Decrypt.TripleDES(svrConnection.Server, Globals.GetString(Globals.lsb))) + "' -Name '" + EscapeQuotes(DeliveryGroupName.Get(context)) + "'  -Description '" + EscapeQuotes(NewDeliveryGroupDescription.Get(context)) + "'; ";
                        }
                        if (!string.IsNullOrWhiteSpace(NewDeliveryGroupName.Get(context)))
                        {
                            // Appended last, so a script containing both statements updates the
                            // description before the name changes.
                            cmd += " Rename-BrokerDesktopGroup -AdminAddress '" + EscapeQuotes(Decrypt.TripleDES(svrConnection.Server, Globals.GetString(Globals.lsb))) + "' -Name '" + EscapeQuotes(DeliveryGroupName.Get(context)) + "'  -NewName '" + EscapeQuotes(NewDeliveryGroupName.Get(context)) + "';  ";
                        }

                        // The script output is discarded; success is judged only by RunScript
                        // returning without an exception.
                        svrConnection.RunScript(cmd, true);
                        OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Tracked only when TrackOutputs is Yes.
                            TrackData("", "Delivery Group Edited", context);
                        }
                    }
                    catch (Exception e)
                    {
                        // Tracked, then rethrown with the prefixed message only, so the original
                        // exception is not attached as an inner exception.
                        TrackData("", " Powershell invoke error: " + e.Message, context);
                        throw new Exception(" Powershell invoke error: " + e.Message);
                    }

                    // Reached only when the inner block finishes without throwing.
                    HelperXenapp.CloseConnection(connection.Get(context), svrConnection);
                }
                catch (Exception e)
                {
                    // Set before any rethrow. A workflow that continues because StopOnError is not
                    // Yes therefore reads false.
                    OutputResult.Set(context, false);
                    var errorMessage = "An error has occurred. The error is \"" + e.Message + "\"";
                    // Adds detail only for exceptions that carry an inner exception, such as one
                    // raised while resolving the connection.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException + "\"";
                    }
                    // Always tracked, regardless of TrackOutputs.
                    TrackData("", errorMessage, context);
                    // Unless StopOnError is Yes, the failure is only tracked and the activity
                    // completes with OutputResult false.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion  // end of Methods     

    } //End of EditDeliveryGroup activity class
} //End of namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
