/*
 * Builds one PowerShell script that looks up a broker desktop group and a broker machine by name,
 * then adds that machine to the group. Execute resolves the open connection through HelperXenapp
 * and decrypts its Server value into the admin address that every cmdlet uses. It runs the script
 * and then closes the connection through HelperXenapp. Failures become custom tracking records and
 * are rethrown only when StopOnError is Yes.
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
    /// Using an open PowerShell connection, this activity adds
    ///  a specified machine to the specified desktopgroup.
    /// </summary>
    [DesignerAttribute(typeof(AddMachineToDesktopGroupDesigner))]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName(@"Add Unassigned Machine To Desktop Group")]
    [CustomDescription(@"Adds a machine to the specified desktopgroup")]
    public sealed class AddMachineToDesktopGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// Receives the object from a connect activity. Execute hands it to HelperXenapp twice:
        /// once to get a DesktopVirtualizationConnection and once to close it.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DesktopGroupName")]
        [Description("Name of the group you wish to add the machine to")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Name of the machine you wish to add to the desktopgroup")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName { get; set; }

        /// <summary>
        /// Doubles each single quote so a value stays inside a PowerShell single-quoted literal,
        /// where '' stands for one quote; for example, it's becomes it''s. Null stays null, and C#
        /// concatenation then turns it into nothing, so the script gets ''.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sends the message as a CustomTrackingRecord named "*" with a single data entry stored
        /// under an empty key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord log = new CustomTrackingRecord("*");
            log.Data.Add("", data);
            context.Track(log);
        }
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name of the Yes member. Any other value,
            // including null, skips the activity without touching the connection.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                DesktopVirtualizationConnection activeConnection = null;

                try
                {
                    

                    activeConnection = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));

                    try
                    {
                        // Decrypts the connection's stored Server with TripleDES, using the key
                        // string from Globals.GetString. The plain address is repeated as
                        // -AdminAddress in all three cmdlets.
                        string adminAddress = Decrypt.TripleDES(activeConnection.Server, Globals.GetString(Globals.lsb));

                        // The three statements run as one script, so $DesktopGroup and $Machine
                        // set here are still in scope for add-brokermachine. Their order therefore
                        // matters.
                        string commandResult = "$DesktopGroup = Get-BrokerDesktopGroup -AdminAddress '" + adminAddress + "' -name '" + EscapeQuotes(DesktopGroupName.Get(context)) + "';";

                        commandResult += "$Machine = get-brokermachine -AdminAddress '" + adminAddress + "' -machinename '" + EscapeQuotes(MachineName.Get(context)) + "';";

                        commandResult += "add-brokermachine $Machine -desktopgroup $DesktopGroup -AdminAddress '" + adminAddress + "';";

                        activeConnection.RunScript(commandResult, false);
                    }
                    catch (Exception ex)
                    {
                        // Tracks the PowerShell failure, then rethrows a new exception that
                        // carries only the message. The outer catch tracks it a second time in its
                        // own wording.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new System.Exception(" Powershell invoke error: " + ex.Message);
                    }
                    
                    HelperXenapp.CloseConnection(this.connection.Get(context), activeConnection);
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // ToString on the inner exception includes its stack trace. Exceptions thrown
                    // by the inner catch have no inner exception, so this applies only to errors
                    // from other calls.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", error, context);

                    // Only a StopOnError of Yes fails the workflow. Otherwise the error survives
                    // only as a tracking record and the activity ends normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }

            }
        }

    }
}
