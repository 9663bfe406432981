/*
 * Turns maintenance mode on for a named delivery group by running one Set-BrokerDesktopGroup
 * command over an existing XenDesktop connection. Execute resolves the connection, decrypts its
 * server address, formats the command with the quote-escaped group name, runs it and sets
 * OutputResult to true. The connection is closed only after the command step succeeds. Failures
 * set OutputResult to false and are tracked; they are rethrown only when StopOnError is Yes.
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
    [Designer(typeof(EnableMaintenanceModeDesigner))]
    [DisplayName("Enable Maintenance Mode")]
    [CustomDescription("Puts the desktop into maintenance mode. A delivery group in maintenance mode will not allow users to connect or reconnect to their desktops")]
    [ActivityTreePath(@"Flowster Solutions/Desktop virtualization/Citrix XenDesktop\XenApp 7.x")]
    [ShowInToolbox(true)]    

    //Activity
    public sealed class EnableMaintenanceMode : RALVIDORActivityBase
    {
        public EnableMaintenanceMode()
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
        /// Shown as DeliveryGroupName in the designer. The value fills the single-quoted -Name
        /// after its quotes are doubled.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DeliveryGroupName")]
        [Description("Specify the delivery group name for which to enable the maintenance mode")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName { get; set; }
        
        /// <summary>
        /// True once the command has run. The outer handler resets it to false on any exception,
        /// including one from closing the connection.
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
            // Doubles each single quote so a group name such as Ops' Group stays one literal,
            // Ops'' Group, inside '...'. Null returns null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Execute Logic
        //Main body of the activity is here
        protected override void Execute(NativeActivityContext context)
        {
            // The whole activity is skipped unless the inherited Enabled setting is "Yes".
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Open Connecting to XenDesktop
                    // Resolved before the script because the encrypted Server value supplies
                    // -AdminAddress. Errors here go straight to the outer handler.
                    DesktopVirtualizationConnection conn = HelperXenapp.CheckPersistanceConnection(connection.Get(context));                    
                    #endregion

                    try
                    {
                        #region Build Powershell script
                        // {0} is the decrypted server and {1} the escaped group name. $True sets
                        // the flag, and -PassThru emits the updated group object.
                        string script = String.Format(@" Set-BrokerDesktopGroup -AdminAddress '{0}' -Name '{1}' -InMaintenanceMode $True -PassThru;"
                            , Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb))
                            , EscapeSingleQuotes(DesktopGroupName.Get(context)));
                        #endregion

                        #region Run the Powershell Script
                        // The output of -PassThru is ignored. Only the absence of an exception
                        // counts as success.
                        conn.RunScript(script,true);
                        #endregion

                        #region Output Properties
                        // Set before the close step. A later failure while closing is caught by
                        // the outer handler and turns it to false.
                        OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Maintenance Mode Enabled", context);
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Tracks the raw message, then rethrows a new exception without an inner
                        // exception, so the outer handler tracks it again.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }

                    #region Close connection to XenDesktop
                    // Outside the inner try here, so it runs only after the command succeeds, and
                    // a close failure carries no " Powershell invoke error" prefix.
                    HelperXenapp.CloseConnection(connection.Get(context),conn);                    
                    #endregion
                    
                }
                catch (Exception ex)
                {
                    // False is written before the message is built, so a workflow that continues
                    // past the error sees the failure.
                    OutputResult.Set(context, false);
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when it exists and is not empty.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);                    
                    // When StopOnError is not Yes, the error is only tracked and the workflow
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
