/*
 * Takes one named machine out of a delivery group by running a four-statement PowerShell script
 * over the connection from the connect activity. The script looks the machine up on the admin
 * server, switches it into maintenance mode, looks up the delivery group by name, and removes the
 * machine from that group. User values are escaped into single-quoted literals before they are
 * spliced in. Errors are wrapped and tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Tracking;
using System.Data;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Runtime.CompilerServices;
using System.Management.Automation;
using System.Management.Automation.Language;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Remove Machine from Delivery Group")]
    [CustomDescription("Removes an existing XenApp machine from a Delivery Group")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenApp 5.x")]
    [ShowInToolbox(false)]
    [Designer(typeof(RemoveMachineFromDeliveryGroupDesigner))]
    public sealed class RemoveMachineFromDeliveryGroup : RALVIDORActivityBase
    {
        public RemoveMachineFromDeliveryGroup() : base()
        {
        }

        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("Connection Object – bind to the output of a XenAppConnect activity")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Passed to Get-BrokerMachine as -MachineName in domain\name form; for example, dom\xa01
        /// becomes -machinename 'dom\xa01'.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Machine Name"), Description("Enter the domain and XenApp Server SamAccountName (e.g. testdo-main\\xenapp001)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName
        {
            get;
            set;
        }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Delivery Group"), Description("Enter the Delivery Group Name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeliveryGroup
        {
            get;
            set;
        }

        /// <summary>
        /// Sends data to tracking participants as one custom record named "*".
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*");

            record.Data.Add("", data);
            context.Track(record);

        }

        /// <summary>
        /// Doubles embedded single quotes, so it's becomes it''s inside the literal; null passes
        /// through and concatenates as an empty '' argument.
        /// </summary>
        private static string EscapeForPowerShell(string value)
        {
            return value == null ? null : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Anything but Yes in Enabled skips the whole removal silently.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Resolved outside the inner try, so a failure here reaches the outer handler
                    // without the Powershell invoke prefix.
                    Classes.DesktopVirtualizationConnection persistObject = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        // The server held by the connection is decrypted with the Globals key and
                        // used as the admin address for the machine lookup.
                        string AdminAddress = Decrypt.TripleDES(persistObject.Server, Globals.GetString(Globals.lsb));
                        // $XAMachine is read by the later statements, so all four statements must
                        // stay in one script passed to a single RunScript call.
                        string script = @"$XAMachine = Get-BrokerMachine -machinename '" + EscapeForPowerShell(MachineName.Get(context)) + "' -AdminAddress '" + EscapeForPowerShell(AdminAddress) + "'; ";
                        // Maintenance mode is switched on before the machine is removed from the
                        // group.
                        script += @"Set-BrokerMachineMaintenanceMode -InputObject $XAMachine $true ; ";
                        // Unlike the machine lookup, this lookup passes no -AdminAddress.
                        script += @"$DesktopGroup = Get-BrokerDesktopGroup -Name '" + EscapeForPowerShell(DeliveryGroup.Get(context)) + "'; ";
                        script += @"Remove-BrokerMachine -InputObject $XAMachine -DesktopGroup $DesktopGroup ; ";

                        persistObject.RunScript(script, false);

                        // Reached only when RunScript returns normally; a thrown script error goes
                        // to the catch below without this call.
                        HelperXenapp.CloseConnection(connection.Get(context), persistObject);
                    }
                    catch (Exception Ex)
                    {
                        TrackData("", " Powershell invoke error: " + Ex.Message, context);

                        // The new exception carries no InnerException, so the outer handler tracks
                        // "An error has occurred. The error is " Powershell invoke error: X"" with
                        // no second line.
                        throw new Exception(" Powershell invoke error: " + Ex.Message);
                    }
                }
                catch (Exception Ex)
                {


                    string sCatchMessage = "An error has occurred. The error is \"" + Ex.Message.ToString() + "\"";


                    if (Ex.InnerException != null && Ex.InnerException.ToString().Length > 0)
                    {

                        sCatchMessage += "\nAdditional error info: \"" + Ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", sCatchMessage, context);

                    // Otherwise the error is tracked only, and the workflow treats the activity as
                    // completed.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(sCatchMessage));
                    }
                }
            }
        }
    }
}
