/*
 * Adds up to a requested number of machines from a named catalog to a named desktop group, through
 * one Add-BrokerMachinesToDesktopGroup call on the open XenDesktop connection. Execute resolves
 * the connection through HelperXenapp and builds the command from escaped names and the decrypted
 * admin address. It then runs the command and closes the connection. Failures are tracked as
 * custom tracking records and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    /// <summary>
    /// Adds unassigned machines from a catalog to a desktop group, up to a given number.
    /// </summary>
    [DesignerAttribute(typeof(AddMachinestoDesktopGroupDesigner))]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName(@"Add Machines to Desktop Group")]
    [CustomDescription(@"Adds unassigned (either to a user or group) machines from a specified catalog to a specified desktop group, up to a given number")]
    public sealed class AddMachinestoDesktopGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// Passed to HelperXenapp both to resolve the live connection and to close it afterwards.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CatalogName")]
        [Description("Name of the catalog from which to add machines")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DesktopGroupName")]
        [Description("DesktopGroupName")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName { get; set; }

        /// <summary>
        /// A string, not a number. It is escaped and quoted like the names, so PowerShell receives,
        /// for example, -Count '5' and must convert it. Nothing here checks that the value is
        /// numeric.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Number Of Machines")]
        [Description("This activity will add as many machines as possible from the catalog to the desktop group, up to the specified number")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NumberOfMachines { get; set; }

        /// <summary>
        /// Doubles single quotes (it's becomes it''s) to keep values inside PowerShell
        /// single-quoted literals; null passes through as null.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps the message in a custom tracking record named "*", stored under an empty key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord log = new CustomTrackingRecord("*");
            log.Data.Add("", data);
            context.Track(log);
        }
        protected override void Execute(NativeActivityContext context)
        {
            // The activity does nothing unless Enabled equals the Yes name.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                DesktopVirtualizationConnection activeConnection = null;

                try
                {
                    activeConnection = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));

                    try
                    {
                        // Catalog, desktop group and count all go into one cmdlet. The admin
                        // address is decrypted inline from the connection's Server with TripleDES
                        // and the key string from Globals.GetString.
                        string commandResult = "Add-BrokerMachinesToDesktopGroup -Catalog '" + EscapeQuotes(CatalogName.Get(context)) + "' -DesktopGroup '" + EscapeQuotes(DesktopGroupName.Get(context)) + "' -Count '" + EscapeQuotes(NumberOfMachines.Get(context)) + "' -AdminAddress '" + Decrypt.TripleDES(activeConnection.Server, Globals.GetString(Globals.lsb)) + "';";

                        activeConnection.RunScript(commandResult, false);
                    }
                    catch (Exception ex)
                    {
                        // Tracks the failure and rethrows only its message, without the original
                        // exception, for the outer catch.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new System.Exception(" Powershell invoke error: " + ex.Message);
                    }
                    
                    HelperXenapp.CloseConnection(this.connection.Get(context), activeConnection);
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Appends the inner exception's ToString on its own line when it is present
                    // and non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", error, context);

                    // Otherwise the error stays only in tracking and the workflow carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }

            }
        }

    }
}
