/*
 * Deletes a named machine catalog on a XenDesktop/XenApp 7.x site with a two-step PowerShell
 * script sent through a DesktopVirtualizationConnection taken from an earlier activity. Execute
 * checks the catalog name, decrypts and escapes the server address, escapes the name and runs the
 * script. OutputResult reports success, or false after any exception. Errors are tracked and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Text;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.ComponentModel;
using System.Management.Automation;


using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;


using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ShowInToolboxAttribute(true)]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [Designer(typeof(DeleteMachineCatalogDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [CustomDescription("Deletes the specified Machine Catalog")]
    [DisplayName("Delete Machine Catalog")]
    public sealed class DeleteMachineCatalog : RALVIDORActivityBase
    {
        public DeleteMachineCatalog()
        {
        }

        #region Activity Attributes Declaration


        /// <summary>
        /// Must hold the output of a connection activity; it is resolved by
        /// HelperXenapp.CheckPersistanceConnection and passed again to CloseConnection.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Parameters"), DisplayName("Connection"), Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Used as both -CatalogName and -Name in the script; null or whitespace-only values throw
        /// before anything is sent to the server.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Parameters"), DisplayName("Catalog Name"), Description("Specify the name of the Machine Catalog")]
        [DefaultValue("")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output Result"), Description("Outputs whether the operation succeeded or not")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputResult { get; set; }

        #endregion Activity Attributes Declaration
        #region Track Data

        /// <summary>
        /// Tracks only the data text, stored under an empty key in a custom tracking record; title
        /// is ignored.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord ctr = new CustomTrackingRecord("*")
            {
                Data =
                {
                    {
                        "", data as string
                    },
                }
            };
            context.Track(ctr);
        }

        #endregion

        /// <summary>
        /// Doubles each quote character that would close a PowerShell single-quoted string: the
        /// ASCII apostrophe and the four typographic variants. For example A'B becomes A''B, which
        /// PowerShell reads back as A'B.
        /// </summary>
        private static string EscapeSingleQuoted(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''")
                .Replace("\u2018", "\u2018\u2018")
                .Replace("\u2019", "\u2019\u2019")
                .Replace("\u201A", "\u201A\u201A")
                .Replace("\u201B", "\u201B\u201B");
        }

        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing is run or set unless the activity's Enabled setting equals the Yes string.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A failure here skips the inner catch and is reported only through the outer
                    // one.
                    DesktopVirtualizationConnection ConnectionObject = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        if (string.IsNullOrWhiteSpace(CatalogName.Get(context)))
                        {
                            throw new Exception("Please specify a valid Catalog Name");
                        }
                        // The server address is stored encrypted in the connection and is
                        // decrypted with a key from Globals before being escaped into
                        // -AdminAddress. Every machine in the catalog is removed with -Force in
                        // the same script before Remove-BrokerCatalog runs, so catalog deletion
                        // comes after its machines are gone.
                        string command = string.Format(@"Get-BrokerMachine -AdminAddress '{0}' -CatalogName '{1}' | Remove-BrokerMachine -Force ; Remove-BrokerCatalog -AdminAddress '{0}' -Name '{1}' ; ",
                            EscapeSingleQuoted(Decrypt.TripleDES(ConnectionObject.Server, Globals.GetString(Globals.lsb))), EscapeSingleQuoted(CatalogName.Get(context))
                            );

                        ConnectionObject.RunScript(command, true);
                        OutputResult.Set(context, true);
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The specified Machine Catalog has been deleted", context);
                        }

                    }
                    catch (Exception cmdex)
                    {
                        // Script failures are tracked here and rethrown with only their message,
                        // so the outer catch wraps them a second time and finds no inner
                        // exception.
                        TrackData("", " Powershell invoke error: " + cmdex.Message, context);
                        throw new Exception(" Powershell invoke error: " + cmdex.Message);
                    }

                    HelperXenapp.CloseConnection(connection.Get(context), ConnectionObject);
                }
                catch (Exception e)
                {
                    // Any exception from lookup, validation, the script or CloseConnection leads
                    // here and sets OutputResult to false.
                    OutputResult.Set(context, false);
                    string sError = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        sError += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", sError, context);
                    // With StopOnError other than Yes, the workflow continues after the error has
                    // only been tracked.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sError);
                    }
                }
            }
        }

        #endregion Execution
    }
}
