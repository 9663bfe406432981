/*
 * Looks up the provisioning scheme named by CatalogName and returns its MasterImageVm value as a
 * string. Execute resolves the connection, runs a two-statement script whose only output is that
 * property, writes the first returned element to OutputMasterImageVM when one exists, and then
 * closes the connection through HelperXenapp. Script failures are tracked and rethrown, then
 * turned by the outer handler into a combined error message that is thrown only when StopOnError
 * is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    using System;
    using RALVIDOR.Helpers.Cryptography;
    using System.Activities;
    using System.Activities.Tracking;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.ObjectModel;
    using System.Management.Automation;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using ActivityLibrary.Citrix.Classes;
    using ActivityLibrary.Citrix.Designers.DesktopVirtualization;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Snapshot Path")]
    [CustomDescription("Returns the Master Image VM for the specified MCS Machine Catalog")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetSnapshotPathDesigner))]
    public sealed class GetSnapshotPath : RALVIDORActivityBase
    {
        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        public GetSnapshotPath()
        {
        }


        /// <summary>
        /// PS connection (object)
        /// </summary>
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
        /// Catalog name (string)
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
        /// output (string)
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Master Image VM")]
        [Description("Outputs the master image vm for the desired catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputMasterImageVM
        {
            get;
            set;

        }

        void TrackData(string title, string data, NativeActivityContext context)
        {

            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("", data);
            context.Track(record);
        }

        /// <summary>
        /// Activity code
        /// </summary>
        /// <param name="context">NativeActivityContext</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes the activity does nothing and the output stays unset.
            if (Enabled == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // Resolves the workflow argument into the connection used to run the script
                    // and later passed to CloseConnection.
                    DesktopVirtualizationConnection conn = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        // {0} receives the decrypted server address and {1} the catalog name in
                        // single quotes with each ' doubled, so a null name becomes '' and a name
                        // with an apostrophe stays one literal. The value is passed as the
                        // provisioning scheme name, so it must match that scheme's name.
                        string psscript  = string.Format(" $a = Get-ProvScheme  -AdminAddress '{0}' -provisioningschemename '{1}' ; $a.MasterImageVm ;", Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb)), (CatalogName.Get(context) ?? string.Empty).Replace("'", "''"));
                        Collection<PSObject> sitecmd = conn.RunScript(psscript, true);
                        // An empty result or a null first element leaves OutputMasterImageVM
                        // unset, with no error and no tracking record.
                        if (sitecmd.Count > 0)
                        {
                            if (sitecmd[0] != null)
                            {

                                // Only the first element is used; any further output from the
                                // script is ignored.
                                OutputMasterImageVM.Set(context, sitecmd[0].ToString());

                                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("Master Image VM", sitecmd[0].ToString(), context);
                                }
                            }
                        }  
                    }
                    catch (Exception ex)
                    {
                        // Rethrowing skips the CloseConnection call below and drops the original
                        // exception object, keeping only its message.
                        TrackData("", " Powershell invoke error: " + ex.Message , context);
                        throw new Exception(" Powershell invoke error: " + ex.Message );
                    }

                    // Runs only after the inner block finished without an exception.
                    HelperXenapp.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception ex)
                {

                    // Builds the reported message from the caught exception plus its inner
                    // exception text when present.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorMessage, context);

                    // Throws only when StopOnError is Yes; otherwise the tracked message is the
                    // only trace of the failure.
                    if (StopOnError == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(errorMessage);
                }
            }
        }

    }
}
