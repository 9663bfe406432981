/*
 * Turns maintenance mode off for a named delivery group by running one Set-BrokerDesktopGroup
 * command over an existing XenDesktop connection. Execute resolves the connection, decrypts its
 * server address, formats the command with the quote-escaped group name and runs it. It then sets
 * OutputResult to true and closes the connection. Any failure sets OutputResult to false and is
 * written as a tracking record; it is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management.Automation;
using System.Resources;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    //Activity Properties Metadata
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [Designer(typeof(DisableMaintenanceModeDesigner))]
    [DisplayName("Disable Maintenance Mode")]
    [CustomDescription("Disables the maintenance mode for a delivery group")]
    [ActivityTreePath(@"Flowster Solutions/Desktop virtualization/Citrix XenDesktop\XenApp 7.x")]
    [ShowInToolbox(true)]    

    //Activity
    public sealed class DisableMaintenanceMode : RALVIDORActivityBase
    {
        public DisableMaintenanceMode()
        {
        }

        #region Activity Designer Properties
        //Arg properties
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Delivery group name, placed inside a single-quoted -Name value after its quotes are
        /// doubled.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DesktopGroupName")]
        [Description("Specify the delivery group name for which to disable the maintenance mode")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName { get; set; }
        
        /// <summary>
        /// Set to true once the command runs. The outer handler overwrites it with false on any
        /// exception, including one raised while closing the connection. It stays unset when the
        /// activity is disabled.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputResult { get; set; }
        #endregion

        #region Track Data
        //Tracking the outputs from the Activity
        private void TrackData(String title, String data, NativeActivityContext context)
        {
            // Wraps the text in a custom tracking record and hands it to the workflow runtime's
            // tracking through the context.
            System.Activities.Tracking.CustomTrackingRecord record = new System.Activities.Tracking.CustomTrackingRecord("*");
            record.Data.Add("",data);
            context.Track(record);
        }
        #endregion

        #region Script Helpers
        //Escapes a value for use inside a single-quoted PowerShell string
        private static string EscapeSingleQuotes(string value)
        {
            // A group named Bob's Desktops becomes Bob''s Desktops, which PowerShell reads as the
            // original text inside '...'. Null stays null and String.Format turns it into an empty
            // value.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Execute Logic
        //Main body of the activity is here
        protected override void Execute(NativeActivityContext context)
        {
            // The activity runs only when the inherited Enabled setting is the text "Yes".
            // Otherwise it does nothing and OutputResult is not touched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Open Connecting to XenDesktop
                    // Resolved first because the decrypted Server value is needed for
                    // -AdminAddress. Failures here skip the inner catch and keep their inner
                    // exception.
                    DesktopVirtualizationConnection conn = HelperXenapp.CheckPersistanceConnection(connection.Get(context));                    
                    #endregion

                    try
                    {
                        #region Build Powershell script
                        // {0} receives the decrypted server and {1} the escaped group name.
                        // -InMaintenanceMode $False clears the flag, and -PassThru makes the
                        // cmdlet emit the updated group.
                        string script = String.Format(@" Set-BrokerDesktopGroup -AdminAddress '{0}' -Name '{1}' -InMaintenanceMode $False -PassThru;"
                            , Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb))
                            , EscapeSingleQuotes(DesktopGroupName.Get(context)));
                        #endregion

                        #region Run the Powershell Script
                        // The returned objects are ignored. Success means only that RunScript
                        // completed without an exception.
                        conn.RunScript(script,true);
                        #endregion

                        #region Output Properties
                        // Set before the connection is closed, so a failure while closing still
                        // ends as false through the outer handler.
                        OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Maintenance Mode Disabled", context);
                        }
                        #endregion

                        #region Close connection to XenDesktop
                        // Here the close is inside the inner try, so a failure while closing is
                        // reported with the " Powershell invoke error" prefix.
                        HelperXenapp.CloseConnection(connection.Get(context),conn);                    
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Tracks the raw message, then rethrows a new exception without an inner
                        // exception. The outer handler therefore tracks the message again with no
                        // extra info.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }
                    
                }
                catch (Exception ex)
                {
                    // Reset to false first so a workflow that continues after an error that is not
                    // rethrown can see the failure.
                    OutputResult.Set(context, false);
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is added only when one is present and not empty.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);                    
                    // When StopOnError is not Yes, the error is only tracked and execution
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion
    }
}
