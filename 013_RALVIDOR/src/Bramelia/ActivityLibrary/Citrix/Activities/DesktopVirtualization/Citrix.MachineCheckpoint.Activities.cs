/*
 * Rolls a machine catalog's provisioning scheme back to a master image taken from its image
 * history, as a workflow activity. Execute checks the catalog name and builds one PowerShell
 * script of three statements. The first sets the scheme metadata entry
 * ImageManagementPrep_DoImagePreparation to True. The second reads the MasterImageVM of the last
 * history entry sorted by Date, and the third publishes that image for the scheme. OutputResult is
 * true only when the script returns without throwing. Failures are tracked, set the result to
 * false, and are rethrown when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management.Automation.Language;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;


using Designers=RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using System.Activities.Tracking;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    /// <summary>
    /// Class creation under namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization.
    /// Custom work flow activity RollbackMachineUpdate 
    /// </summary>
    /// <summary>
    /// <para>@brief This is the custom RollbackMachineUpdate activity class.</para>
    /// </summary> 
    /// <remarks>Inherits from RALVIDOR::Flowster::Common::ActivityLibrary:Classes::RALVIDORActivityBase </remarks>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Rollback Machine Update")]
    [CustomDescription("Rollback Update for the specified Machine Catalog")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.RollbackMachineUpdateDesigner))]
    public sealed class RollbackMachineUpdate : RALVIDORActivityBase
    {
        /// <summary>
        /// A custom workflow construct that Rollback Update for the specified Machine Catalog
        /// </summary>
        public RollbackMachineUpdate()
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
        /// The same value is passed as -ProvisioningSchemeName to all three statements. A blank
        /// value is also rejected when the activity runs, not only by the designer.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]       
        [RequiredArgument]
        [DisplayName("Catalog Name")]
        [Description("Specify the machine catalog name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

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
            // Null becomes an empty string, and single quotes are doubled. A catalog named "Dev's"
            // becomes "Dev''s" and stays inside the quoted literal.
            return CodeGeneration.EscapeSingleQuotedStringContent(value ?? string.Empty);
        }


        /// <summary>
        /// Runs the rollback once per execution. OutputResult is set on both the success path and
        /// the failure path.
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
                        // Checked inside the inner try, so a blank name is reported with the
                        // "Powershell invoke error" prefix and no script is run.
                        if (string.IsNullOrWhiteSpace(CatalogName.Get(context)))
                        {
                            throw new Exception("Please specify a valid machine catalog name");
                        }
                        // The connection's server address is decrypted and escaped for each
                        // statement that takes -AdminAddress.
                        var cmd = " Set-ProvSchemeMetadata  -AdminAddress '" + EscapeQuotes(Decrypt.TripleDES(svrConnection.Server, Globals.GetString(Globals.lsb))) + "' -Name 'ImageManagementPrep_DoImagePreparation' -ProvisioningSchemeName '" + EscapeQuotes(CatalogName.Get(context)) + "' -Value 'True'; ";
                        // $path is a PowerShell variable that the publish statement reads. All
                        // three statements must therefore run in one script and in this order.
                        cmd += "$path= Get-ProvSchemeMasterVMImageHistory -ProvisioningSchemeName '" + EscapeQuotes(CatalogName.Get(context)) + "' -SortBy Date | Select-Object -Last 1 | select -ExpandProperty MasterImageVM; ";                        
                        cmd += " Publish-ProvMasterVmImage  -AdminAddress '" + EscapeQuotes(Decrypt.TripleDES(svrConnection.Server, Globals.GetString(Globals.lsb))) + "' -DoNotStoreOldImage  -MasterImageVM $path -ProvisioningSchemeName '" + EscapeQuotes(CatalogName.Get(context)) + "' ; ";
                        // The script output is discarded; success is judged only by RunScript
                        // returning without an exception.
                        svrConnection.RunScript(cmd, true);
                        // Set only after RunScript returns.
                        OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Rollback operation succeeded", context);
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

    } //End of RollbackMachineUpdate activity class
} //End of namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
