/*
 * Reboots the guest operating system of one Hyper-V virtual machine, found by display name.
 * Execute resolves the connection input into a WMI scope, enumerates every Msvm_ComputerSystem
 * instance, and on the first ElementName that equals VM Name passes that name and the "reboot"
 * action to RequestStateChangeClassV2. It then stops searching, tracks the result and closes the
 * scope through Helper.CloseConnection. Errors are tracked and rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("Reboot VM on Hyper-V")]
    [CustomDescription("Reboots the guest operating system of a specified virtual machine on a Hyper-V Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.HyperVRebootDesigner))]

    public sealed class HyperVRebootV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public HyperVRebootV2()
        {
        }

        // Input properties
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Required; matched case-sensitively against ElementName, so the letter case must match
        /// the host's listing.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine to reboot")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        // Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Anything but the exact text "Yes" in Enabled skips the whole step without tracking.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The searcher and the state-change helper both use this one scope, so they
                    // talk to the same host.
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                    ManagementObjectCollection virtualMachines = searcher.Get();
                    Boolean foundAndSet = false;
                    foreach (ManagementObject virtualMachine in virtualMachines)
                    {
                        // The raw input is compared without ToString, so a null name simply never
                        // matches and ends in "VM not found" instead of an exception.
                        if (virtualMachine["ElementName"].ToString() == vmName.Get(context))
                        {
                            // Only the display name and the action text reach the helper; the
                            // matched instance is not passed along.
                            RequestStateChangeClassV2.RequestStateChange(scope, virtualMachine["ElementName"].ToString(), "reboot");
                            TrackData("", "VM Reboot: " + virtualMachine["ElementName"].ToString(), context);
                            foundAndSet = true;
                            break;
                        }
                    }

                    // Not finding the VM is tracked only; it does not raise an error, whatever
                    // StopOnError says.
                    if (!foundAndSet)
                    {
                        TrackData("", "VM not found", context);
                    }

                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception e)
                {
                    TrackData("", "Error rebooting requested VM", context);
                    String eText = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        eText += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + eText, context);

                    // Unless StopOnError is Yes, the failure is absorbed after tracking and the
                    // workflow continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(eText);
                    }
                }
            }
        }
    }
}
