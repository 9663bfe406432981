/*
 * Powers off a Hyper-V virtual machine picked by its ID or by its display name. Execute resolves
 * the connection input into a WMI scope, walks every Msvm_ComputerSystem instance, and compares
 * the instance Name with VM ID when one is given, otherwise ElementName with VM Name. The first
 * match gets the "stop" action through RequestStateChangeClassV2 and the loop ends. A miss is
 * tracked as "VM not found", and exceptions are tracked and rethrown as a plain Exception only
 * when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [DisplayName("PowerOff VM on Hyper-V")]
    [CustomDescription("PowerOff a specified virtual machine on a Hyper-V Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.HyperVPowerOffDesigner))]

    public sealed class HyperVPowerOffV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public HyperVPowerOffV2()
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
        /// Not required here, because VM ID can pick the machine instead; this value is ignored
        /// whenever VM ID is not null.
        /// </summary>
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine to power off")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// Compared with the instance's Name by case-sensitive equality, so the GUID must be
        /// written in the same letter case the host reports.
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
            // Only the exact text "Yes" in Enabled runs the power-off; otherwise the activity is
            // skipped silently.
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
                        // Any non-null VM ID, even an empty string, shuts off the name branch for
                        // every instance: with vmId "" and vmName "Web01", no Name equals "" and
                        // the run ends in "VM not found".
                        if (vmId.Get(context) != null && virtualMachine["Name"].ToString() == vmId.Get(context).ToString())
                        {
                            // Even when the match came from the GUID, the helper is given the
                            // display name, not the ID.
                            RequestStateChangeClassV2.RequestStateChange(scope, virtualMachine["ElementName"].ToString(), "stop");
                            TrackData("", "VM PoweredOff: " + virtualMachine["ElementName"].ToString(), context);
                            foundAndSet = true;
                            break;
                        }
                        else if (vmId.Get(context) == null && vmName.Get(context) != null && virtualMachine["ElementName"].ToString() == vmName.Get(context).ToString())
                        {
                            RequestStateChangeClassV2.RequestStateChange(scope, virtualMachine["ElementName"].ToString(), "stop");
                            TrackData("", "VM PoweredOff: " + virtualMachine["ElementName"].ToString(), context);
                            foundAndSet = true;
                            break;
                        }
                    }

                    // A missing VM is not an error here; StopOnError has no effect on this path.
                    if (!foundAndSet)
                    {
                        TrackData("", "VM not found", context);
                    }

                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception e)
                {
                    TrackData("", "Error Powering Off requested VM", context);
                    String eText = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The inner part is added only when an inner exception exists and its text is
                    // not empty; its ToString includes the inner type and stack trace.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        eText += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + eText, context);

                    // Any other StopOnError value swallows the failure after tracking, so the
                    // workflow moves on as if the step had succeeded.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(eText);
                    }
                }
            }
        }
    }
}
