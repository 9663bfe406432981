/*
 * Republishes a provisioning scheme's master image from a snapshot path by running a two-command
 * PowerShell script through the connection from the Connection argument. The first command sets
 * the hypervisor admin connection to the decrypted server address, and the second publishes the
 * image. Script errors are tracked and rethrown. The outer handler sets OutputResult to false and
 * propagates the error only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Text;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Tracking;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Update MCS Machine Catalog")]
    [CustomDescription("Updates the Master VM Image of a MCS Machine Catalog")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(ActivityLibrary.Citrix.Designers.DesktopVirtualization.UpdateMCSMachineCatalogDesigner))]
    public sealed class UpdateMCSMachineCatalog : RALVIDORActivityBase
    {
        #region Constructors
        public UpdateMCSMachineCatalog()
        {

        }
        #endregion

        #region Arguments

        #region InArguments
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Sent as -ProvisioningSchemeName, so it must match the provisioning scheme's name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Catalog Name")]
        [Description("Specify the catalog name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName
        {
            get;
            set;
        }

        /// <summary>
        /// Passed as -MasterImageVM with only its single quotes doubled, so it must already be in
        /// the form Publish-ProvMasterVmImage accepts.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Snapshot Path")]
        [Description("Specify the Snapshot Path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SnapshotPath
        {
            get;
            set;
        }
        #endregion

        #region OutArguments
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputResult
        {
            get;
            set;
        }
        #endregion

        #endregion

        #region Tracking
        /// <summary>
        /// The title parameter is not used; each message becomes a CustomTrackingRecord named '*'
        /// with the text under an empty-string key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord ctr = new CustomTrackingRecord("*");
            ctr.Data.Add("", data);
            context.Track(ctr);

        }
        #endregion

        /// <summary>
        /// Doubles single quotes so that values stay inside PowerShell single-quoted literals, e.g.
        /// it's becomes it''s; null stays null.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, nothing runs and OutputResult is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DesktopVirtualizationConnection desktopVirtualization = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    // Any exception in this block is reported as a PowerShell invoke error and
                    // rethrown without an inner exception.
                    try
                    {
                        string thisScript = "";
                        // Decrypt.TripleDES is called once for each command, giving the same
                        // address both times; Set-HypAdminConnection comes before the publish
                        // command.
                        thisScript = String.Format("Set-HypAdminConnection -AdminAddress '{0}' ;", Decrypt.TripleDES(desktopVirtualization.Server, Globals.GetString(Globals.lsb)));
                        thisScript = thisScript + String.Format(" Publish-ProvMasterVmImage  -AdminAddress '{0}' -ProvisioningSchemeName '{1}' -MasterImageVM '{2}' ;",
                    Decrypt.TripleDES(desktopVirtualization.Server, Globals.GetString(Globals.lsb)),
                     EscapeSingleQuotes(CatalogName.Get(context)),
                    EscapeSingleQuotes(SnapshotPath.Get(context)));
                        ;
                        // Both commands run in this one call.
                        desktopVirtualization.RunScript(thisScript, true);

                        OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The MCS machine catalog has been updated", context);
                        }
                    }
                    catch (Exception exScript)
                    {

                        TrackData("", String.Format(" Powershell invoke error: {0}", exScript.Message), context);
                        throw new Exception(String.Format(" Powershell invoke error: {0}", exScript.Message));
                    }

                    // Reached only on success, because the inner catch always rethrows.
                    HelperXenapp.CloseConnection(connection.Get(context), desktopVirtualization);
                    
                }
                catch (Exception ex)
                {
                    // A script failure is tracked twice: once by the inner catch and once wrapped
                    // here.
                    OutputResult.Set(context, false);
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes, the workflow continues with OutputResult set to
                    // false.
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
