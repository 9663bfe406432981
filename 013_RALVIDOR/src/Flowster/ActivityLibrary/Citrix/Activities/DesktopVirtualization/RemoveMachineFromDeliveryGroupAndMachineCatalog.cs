/*
 * Runs a PowerShell script over a XenApp connection to take a machine out of a delivery group and
 * then remove it. Execute gets the DesktopVirtualizationConnection from
 * HelperXenapp.CheckPersistanceConnection and decrypts the server address stored on it. It builds
 * one script from the machine name, that address and the group name, each escaped by
 * EscapeForScript. After RunScript succeeds the connection is handed to
 * HelperXenapp.CloseConnection. A failure in either step is tracked twice, once as a PowerShell
 * error and once by the outer handler.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ShowInToolbox(false)]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenApp 5.x")]
    [DisplayName("Remove Machine from Delivery Group and Machine Catalog")]
    [CustomDescription("Removes an existing XenApp machine from a Delivery Group and Machine Catalog")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [Designer(typeof(RemoveMachineFromDeliveryGroupAndMachineCatalogDesigner))]
    public sealed class RemoveMachineFromDeliveryGroupAndMachineCatalog : RALVIDORActivityBase
    {
        public RemoveMachineFromDeliveryGroupAndMachineCatalog()
        {

        }

        #region Arguments

        /// <summary>
        /// Bound to the XenApp connection object. The same value is read twice, once to obtain the
        /// session and once to pass to CloseConnection.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Connection Object – bind to the output of a XenAppConnect activity")]
        [Category("Parameters")]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Passed to Get-BrokerMachine -MachineName, so it should be in the domain\name form shown
        /// in the description.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("Machine Name")]
        [Description("Enter the domain and XenApp Server SamAccountName (e.g. testdo-main\\xenapp001)")]
        [Category("Parameters")]
        public InArgument<string> MachineName { get; set; }
        
        /// <summary>
        /// Looked up by name with Get-BrokerDesktopGroup.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("Delivery Group")]
        [Description("Enter the Delivery Group Name")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<string> DeliveryGroup{ get; set; }

        #endregion Arguments

        /// <summary>
        /// Sense method to send data to the Tracking Participant
        /// </summary>
        /// <param name="title"></param>
        /// <param name="data"></param>
        /// <param name="context"></param>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            // Named "*" with the message under an empty key, matching the records of the other
            // activities.
            CustomTrackingRecord ctr = new CustomTrackingRecord("*");
            ctr.Data.Add("", data);
            context.Track(ctr);
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string
        /// </summary>
        private static string EscapeForScript(string value)
        {
            // Doubling single quotes keeps a value inside a single-quoted PowerShell literal, so
            // it's becomes it''s. Null becomes an empty string, so the script then contains an
            // empty literal.
            return (value ?? "").Replace("'", "''");
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DesktopVirtualizationConnection XAPPsession = HelperXenapp.CheckPersistanceConnection(connection.Get(context));

                    try
                    {
                        // The session's Server value is stored encrypted. It is decrypted with the
                        // same call and key source that Connect To Citrix Cloud uses for
                        // passwords.
                        string clearadminAddress = Decrypt.TripleDES(XAPPsession.Server, Globals.GetString(Globals.lsb));
                        string script;

                        // The statements are joined with semicolons into one script, so a single
                        // RunScript call runs them in order and $XAMachine and $DesktopGroup stay
                        // defined between them.
                        script = "$XAMachine = Get-BrokerMachine -machinename '" + EscapeForScript(MachineName.Get(context)) + "' -AdminAddress '" + EscapeForScript(clearadminAddress) + "'; ";
                        // Maintenance mode is switched on before the machine is taken out of the
                        // group.
                        script += "Set-BrokerMachineMaintenanceMode -InputObject $XAMachine $true ; ";
                        script += "$DesktopGroup = Get-BrokerDesktopGroup -Name '" + EscapeForScript(DeliveryGroup.Get(context)) + "'; ";
                        // With -DesktopGroup this call takes the machine out of that group. The
                        // next call, without it, removes the machine itself and runs only after
                        // the group removal.
                        script += "Remove-BrokerMachine -InputObject $XAMachine -DesktopGroup $DesktopGroup ; ";
                        script += "Remove-BrokerMachine -InputObject $XAMachine ; ";
                        XAPPsession.RunScript(script, false);

                        // Reached only when RunScript does not throw; a failed script skips
                        // CloseConnection.
                        HelperXenapp.CloseConnection(connection.Get(context), XAPPsession);
                    }
                    catch (Exception ex)
                    {
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        // The new exception carries only the message text, so the outer handler
                        // finds no inner exception and adds no extra info. It tracks the message
                        // again with its own prefix.
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }

                }
                catch (Exception ex)
                {
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorString, context);

                    // When StopOnError is not Yes the failure is only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
