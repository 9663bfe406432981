/*
 * Shuts down the guest operating system of one Hyper-V virtual machine, picked by ID or by display
 * name. Execute resolves the connection input into a WMI scope and walks every Msvm_ComputerSystem
 * instance. For each instance it compares Name with VM ID when that is set, otherwise ElementName
 * with VM Name, and it throws when neither input is given. The first match gets the "shutdown"
 * action through RequestStateChangeClassV2 and ends the loop. A miss is tracked as "VM not found",
 * and every exception is tracked and rethrown as a plain Exception only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [DisplayName("Shutdown VM on Hyper-V")]
    [CustomDescription("Shutdown the guest operating system of a specified virtual machine on an Hyper-V Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.HyperVShutDownDesigner))]

    public sealed class HyperVShutDownV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public HyperVShutDownV2()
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
        /// Optional, and read only when VM ID is null.
        /// </summary>
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// Matched against the instance's Name with case-sensitive equality and checked before VM
        /// Name; an empty string still counts as set and blocks the name lookup.
        /// </summary>
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VM ID")]
        [Description("Enter the ID of virtual machine. This parameter takes precedence over VM Name e.g. 294AC417-3B69-4D99-AA3B-97E768678DF0")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmId { get; set; }

        // Execution
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // The exact string "Yes" in Enabled is needed before any WMI work happens.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                    ManagementObjectCollection virtualMachines = searcher.Get();
                    Boolean foundAndSet = false;
                    foreach (ManagementObject virtualMachine in virtualMachines)
                    {
                        // The branch is chosen again for every instance, but the inputs do not
                        // change inside the loop, so all instances take the same branch.
                        if (vmId.Get(context) != null)
                        {
                            if (virtualMachine["Name"].ToString() == vmId.Get(context).ToString())
                            {
                                // Even in the ID branch, the helper receives the display name, not
                                // the GUID.
                                RequestStateChangeClassV2.RequestStateChange(scope, virtualMachine["ElementName"].ToString(), "shutdown");
                                TrackData("", "VM Shutdown: " + virtualMachine["ElementName"].ToString(), context);
                                foundAndSet = true;
                                break;
                            }
                        }
                        else if (vmName.Get(context) != null)
                        {
                            // Name matching is ordinal and case-sensitive; for example, "web01"
                            // will not match a VM listed as "Web01".
                            if (virtualMachine["ElementName"].ToString() == vmName.Get(context).ToString())
                            {
                                RequestStateChangeClassV2.RequestStateChange(scope, virtualMachine["ElementName"].ToString(), "shutdown");
                                TrackData("", "VM Shutdown: " + virtualMachine["ElementName"].ToString(), context);
                                foundAndSet = true;
                                break;
                            }
                        }
                        else {
                            // This is thrown on the first instance when both inputs are null and
                            // is caught by the handler below, so it stops the workflow only when
                            // StopOnError is Yes. If the query returns no instances, the loop body
                            // never runs and "VM not found" is tracked instead of this error.
                            throw new Exception("Please fill with VM id or VM name");
                        }
                       
                    }

                    // A non-matching ID or name is only tracked; no exception follows, whatever
                    // StopOnError says.
                    if (!foundAndSet)
                    {
                        TrackData("", "VM not found", context);
                    }

                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception e)
                {
                    TrackData("", "Error shutting down requested VM", context);
                    String eText = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The inner text is appended only when an inner exception exists and its
                    // ToString is not empty.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        eText += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + eText, context);

                    // Any value other than "Yes" ends the failure here after two tracked messages,
                    // and the step completes normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(eText);
                    }
                }
            }
        }
    }
}
