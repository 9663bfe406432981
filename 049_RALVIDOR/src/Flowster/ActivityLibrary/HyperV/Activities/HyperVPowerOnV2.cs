/*
 * Starts one Hyper-V virtual machine identified by its display name. Execute converts the
 * connection input into a WMI scope, lists every Msvm_ComputerSystem instance, and sends the
 * "start" action through RequestStateChangeClassV2 for the first instance whose ElementName equals
 * VM Name. It then tracks the outcome and calls Helper.CloseConnection. A miss is only tracked;
 * exceptions are tracked and rethrown when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.up_16x16.png")]
    [DisplayName("PowerOn VM on Hyper-V")]
    [CustomDescription("PowerOn a specified virtual machine on a Hyper-V Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.HyperVPowerOnDesigner))]

    public sealed class HyperVPowerOnV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public HyperVPowerOnV2()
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
        /// Required, and matched with case-sensitive ordinal equality against each instance's
        /// ElementName.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine to power on")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        // Execution
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // Execution depends on Enabled holding the exact string "Yes"; any other value leaves
            // the VM untouched and tracks nothing.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    // The query also lists the host computer, not only guests, so a VM Name equal
                    // to the host's ElementName would match it too.
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                    ManagementObjectCollection virtualMachines = searcher.Get();
                    Boolean foundAndSet = false;
                    foreach (ManagementObject virtualMachine in virtualMachines)
                    {
                        // Calling ToString on the input means a null VM Name raises a
                        // NullReferenceException on the first instance, and the catch below
                        // reports it as an error rather than "VM not found". With no instances at
                        // all, the loop body never runs and "VM not found" is tracked.
                        if (virtualMachine["ElementName"].ToString() == vmName.Get(context).ToString())
                        {                            
                            RequestStateChangeClassV2.RequestStateChange(scope, virtualMachine["ElementName"].ToString(), "start");
                            TrackData("", "VM PoweredOn: " + virtualMachine["ElementName"].ToString(), context);
                            foundAndSet = true;
                            // Stopping at the first match means at most one start request is sent
                            // per run, even if several instances share the name.
                            break;
                        }
                    }

                    if (!foundAndSet)
                    {
                        TrackData("", "VM not found", context);
                    }

                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception e)
                {
                    TrackData("", "Error Powering On requested VM", context);
                    String eText = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // For an outer message "Access denied" with no inner exception, eText is just
                    // the first quoted sentence.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        eText += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + eText, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new Exception holds only the text built above, so the caller sees
                        // neither the original exception type nor its stack.
                        throw new Exception(eText);
                    }
                }
            }
        }
    }
}
