/*
 * Changes the description, the name, or both, of an existing broker catalog over a XenDesktop
 * connection. Execute requires at least one new value and builds a script: Set-BrokerCatalog for
 * the description, then Rename-BrokerCatalog for the name. It runs the script, sets OutputResult
 * to true and closes the connection. Errors set OutputResult to false, are tracked, and are
 * rethrown only when StopOnError is Yes.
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
    [Designer(typeof(EditMachineCatalogDesigner))]
    [DisplayName("Edit Machine Catalog")]
    [CustomDescription("Edits the name or description for the specified Machine Catalog")]
    [ActivityTreePath(@"Flowster Solutions/Desktop virtualization/Citrix XenDesktop\XenApp 7.x")]
    [ShowInToolbox(true)]

    //Activity
    public sealed class EditMachineCatalog : RALVIDORActivityBase
    {
        public EditMachineCatalog()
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
        /// Current catalog name. Both commands target it, so it must be the name the catalog has
        /// before any rename.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Catalog Name")]
        [Description("Specify the name of the Machine Catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        /// <summary>
        /// Optional. A blank or whitespace-only value leaves the name unchanged.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Catalog Name")]
        [Description("Specify the new name for the Machine Catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewCatalogName { get; set; }
        
        /// <summary>
        /// Optional. A blank or whitespace-only value leaves the description unchanged.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Catalog Description")]
        [Description("Specify the new description for the Machine Catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewCatalogDescription { get; set; }

        /// <summary>
        /// True after the script runs. Any exception caught by the outer handler turns it to false.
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
            // Wraps the text in a custom tracking record and passes it to the workflow runtime's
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
            // Doubling quotes keeps values such as Finance's Pool inside a '...' literal as
            // Finance''s Pool. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Execute Logic
        //Main body of the activity is here
        protected override void Execute(NativeActivityContext context)
        {
            // Runs only when the inherited Enabled setting equals "Yes". Otherwise the activity is
            // a no-op and OutputResult stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Open Connecting to XenDesktop
                    // The connection comes first because its encrypted Server value supplies
                    // -AdminAddress for each command.
                    DesktopVirtualizationConnection conn = HelperXenapp.CheckPersistanceConnection(connection.Get(context));                    
                    #endregion

                    try
                    {
                        #region Build Powershell script
                        // This check sits inside the inner try, so its message arrives with the "
                        // Powershell invoke error" prefix, and the close step below is skipped.
                        if (String.IsNullOrWhiteSpace(NewCatalogDescription.Get(context)) && String.IsNullOrWhiteSpace(NewCatalogName.Get(context)))
                        {
                            throw new Exception("Please specify a valid new Catalog Name or Catalog Description");
                        }

                        string script = "";                        
                        // The description is set first, while the catalog still has its old name.
                        // If the rename ran first, Set-BrokerCatalog would look up a name that no
                        // longer exists.
                        if (!String.IsNullOrWhiteSpace(NewCatalogDescription.Get(context)))
                        {
                            // Example: CatalogName Sales with description Q3 pool gives
                            // Set-BrokerCatalog -AdminAddress 'server' -Name 'Sales'  -Description
                            // 'Q3 pool';. The server is decrypted again for each command.
                            script = script + String.Format(@" Set-BrokerCatalog -AdminAddress '{0}' -Name '{1}'  -Description '{2}'; "
                                , Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb))
                                , EscapeSingleQuotes(CatalogName.Get(context))
                                , EscapeSingleQuotes(NewCatalogDescription.Get(context)));
                        }

                        // With only a new name, the script holds just this Rename-BrokerCatalog
                        // command. With both values, it follows the description command in the
                        // same script.
                        if (!String.IsNullOrWhiteSpace(NewCatalogName.Get(context)))
                        {
                            script = script + String.Format(@" Rename-BrokerCatalog -AdminAddress '{0}' -Name '{1}'  -NewName '{2}'; "
                                , Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb))
                                , EscapeSingleQuotes(CatalogName.Get(context))
                                , EscapeSingleQuotes(NewCatalogName.Get(context)));
                        }
                        #endregion

                        #region Run the Powershell Script
                        // Results are discarded. Success means only that RunScript did not throw.
                        conn.RunScript(script,true);
                        #endregion

                        #region Output Properties
                        // Reported as true only after both commands (or the single one) have run.
                        OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Machine Catalog Edited", context);
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Tracks the raw message, then rethrows without an inner exception, so the
                        // outer handler tracks it a second time and adds no extra info.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }

                    #region Close connection to XenDesktop
                    // Reached only when the inner block completes, because its catch always
                    // rethrows.
                    HelperXenapp.CloseConnection(connection.Get(context),conn);                    
                    #endregion
                    
                }
                catch (Exception ex)
                {
                    // Set to false before the error is reported so a workflow that continues still
                    // sees the failure.
                    OutputResult.Set(context, false);
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when it exists and is not empty.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);                    
                    // When StopOnError is not Yes, the error is only tracked.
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
