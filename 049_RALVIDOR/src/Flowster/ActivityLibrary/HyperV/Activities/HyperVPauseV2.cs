/*
 * Pauses one Hyper-V virtual machine, chosen by display name, as a workflow activity step. Execute
 * turns the connection input into a WMI scope, reads every Msvm_ComputerSystem instance on the
 * host, and looks for the first whose ElementName equals VM Name. On a match it passes that name
 * and the "pause" action to RequestStateChangeClassV2, tracks the result and stops searching, and
 * Helper.CloseConnection then closes the scope. Errors are tracked and rethrown only when
 * StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.pause_16x16.png")]
    [DisplayName("Pause VM on Hyper-V")]
    [CustomDescription("Pauses a specified virtual machine on a Hyper-V Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.HyperVPauseDesigner))]

    public sealed class HyperVPauseV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public HyperVPauseV2()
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
        /// Compared with each instance's ElementName using ordinal, case-sensitive equality, so
        /// "Web01" does not select a VM the host lists as "web01".
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine to Pause")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        // Execution
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // Enabled must hold exactly the text "Yes"; any other value makes Execute do nothing,
            // with no tracking and no WMI calls.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    // Msvm_ComputerSystem also returns the host computer itself, so only the name
                    // test below separates a guest from the host.
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                    ManagementObjectCollection virtualMachines = searcher.Get();
                    Boolean foundAndSet = false;
                    foreach (ManagementObject virtualMachine in virtualMachines)
                    {
                        // The raw input is compared, so a null VM Name never equals a string and
                        // ends in "VM not found" rather than an exception.
                        if (virtualMachine["ElementName"].ToString() == vmName.Get(context))
                        {
                            RequestStateChangeClassV2.RequestStateChange(scope, virtualMachine["ElementName"].ToString(), "pause");
                            TrackData("", "VM Pause: " + virtualMachine["ElementName"].ToString(), context);
                            foundAndSet = true;
                            // The search ends at the first name match; the helper gets only that
                            // name, not the matched instance.
                            break;
                        }
                    }

                    // A miss is tracked but not thrown, so the workflow goes on even when
                    // StopOnError is Yes.
                    if (!foundAndSet)
                    {
                        TrackData("", "VM not found", context);
                    }

                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception e)
                {
                    TrackData("", "Error pausing requested VM", context);
                    String eText = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        eText += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + eText, context);

                    // With StopOnError other than Yes, the error stops here after two tracked
                    // messages and the activity completes normally; the rethrown Exception carries
                    // only the built text, not the original type.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(eText);
                    }
                }
            }
        }
    }
}
