/*
 * Renames a Hyper-V virtual machine through the WMI virtualization management service. Execute
 * resolves the connection input to a ManagementScope, then fetches the
 * Msvm_VirtualSystemManagementService object and the target VM. If the VM is running, it first
 * asks the VM to turn off and waits a fixed ten seconds. It then finds the VM's settings object,
 * changes ElementName when a new name is given, and submits the settings as embedded CIM text to
 * ModifyVirtualSystem, following an asynchronous job when one is returned. Results are reported
 * only through tracking entries, since the activity has no output argument.
 */
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Management;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("HyperV Edit Vm Parameters")]
    [CustomDescription("Modify a specified VM's parameters")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(HyperVEditVmParametersDesigner))]
    public sealed class HyperVEditVmParameters : RALVIDORActivityBase
    {

        public HyperVEditVmParameters()
        {
            #region defaultvalueassignment

            #endregion
        }

        #region Activity properties

        #region Parameters

        /// <summary>
        /// Passed to Helper.PersistanceConnectionCheck, which returns the ManagementScope used for
        /// every WMI call in Execute.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Passed to Utility.GetTargetComputer to find the VM object. This is the VM's current
        /// name.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm to be edited")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Null, empty or whitespace leaves ElementName unchanged, but ModifyVirtualSystem is still
        /// invoked with the current settings.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("New VM name")]
        [Description("New name for the vm, if you do not wish to edit it, leave empty")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<string> NewVMName { get; set; }

        #endregion

        #endregion

        #region Methods
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {

                    ManagementScope host = Helper.PersistanceConnectionCheck(connection.Get(context));
                    // The service object exposes ModifyVirtualSystem. Its parameter object is
                    // filled in step by step below and invoked after the optional shutdown.
                    ManagementObject service = Utility.GetServiceObject(host, "Msvm_VirtualSystemManagementService");

                    ManagementBaseObject inParams =
                    service.GetMethodParameters("ModifyVirtualSystem");

                    ManagementObject vm = Utility.GetTargetComputer(VMName.Get(context), host);

                    // EnabledState is a uint16 in WMI, so the unboxing cast must be to ushort or
                    // it throws. The value 2 is the CIM Enabled state, meaning running; any other
                    // state skips the shutdown.
                    if ((ushort)vm["EnabledState"] == 2)
                    {
                        ManagementBaseObject inpar = vm.GetMethodParameters("RequestStateChange");
                        // The value 3 is the CIM Disabled state, so this requests that the VM be
                        // turned off.
                        inpar["RequestedState"] = 3;
                        ManagementBaseObject outpar = vm.InvokeMethod("RequestStateChange", inpar, null);
                        // A ReturnValue of 4096 means an asynchronous job was started, which
                        // Utility.JobCompleted is asked to follow. A value of 0 means the request
                        // finished at once, and any other value is tracked as an error code.
                        if ((uint)outpar["ReturnValue"] == 4096)
                        {
                            if (Utility.JobCompleted(outpar, host))
                            {
                                TrackData("", "VM stopped successfully" , context);
                            }
                            else
                            {
                                TrackData("", "Failed to stop VM" , context);
                            }
                        }
                        else if ((uint)outpar["ReturnValue"] == 0)
                        {
                            TrackData("", "VM stopped successfully" , context);

                        }
                        else
                        {
                            TrackData("", string.Format("Failed to stop vm with error {0}", outpar["ReturnValue"]) , context);
                        }
                        // The ten-second pause follows every stop attempt, even a failed one, and
                        // execution goes on to the modify call either way.
                        Thread.Sleep(10000);

                    }

                    // The VM's WMI object path tells ModifyVirtualSystem which system to change.
                    inParams["ComputerSystem"] = vm.Path.Path;

                    ManagementObject vmSettings = null;
                    // Follows the Msvm_SettingsDefineState association from the VM to its
                    // Msvm_VirtualSystemSettingData. If several come back, the last one enumerated
                    // is kept. If none come back, vmSettings stays null and GetText below throws
                    // into the catch block.
                    foreach (ManagementObject setting in vm.GetRelated(
                            "Msvm_VirtualSystemSettingData",
                            "Msvm_SettingsDefineState",
                            null,
                            null,
                            "SettingData",
                            "ManagedElement",
                            false,
                            null))
                    {
                        vmSettings = setting;
                    }

                    if ((NewVMName.Get(context) != null) && NewVMName.Get(context).Trim().Length != 0)
                    {
                        // Only the local copy of the settings changes here. Nothing reaches the
                        // host until ModifyVirtualSystem is invoked with the serialized text.
                        vmSettings["ElementName"] = NewVMName.Get(context);
                    }

                    // The method takes the settings as an embedded instance string, so the object
                    // is serialized to CIM DTD 2.0 XML.
                    inParams["SystemsettingData"] = vmSettings.GetText(
                            TextFormat.CimDtd20);
                    ManagementBaseObject outParams = service.InvokeMethod("ModifyVirtualSystem", inParams, null);

                    // Uses the same return code handling as the stop request: 4096 waits on the
                    // job, and 0 is immediate success.
                    if ((uint)outParams["ReturnValue"] == 4096)
                    {
                        if (Utility.JobCompleted(outParams, host))
                        {
                            TrackData("", string.Format("VM '{0}' was renamed successfully.", vm["ElementName"]) , context);
                        }
                        else
                        {
                            TrackData("", "Failed to Modify VM" , context);
                        }
                    }
                    else if ((uint)outParams["ReturnValue"] == 0)
                    {
                        TrackData("", string.Format("VM '{0}' was renamed successfully.", vm["ElementName"]) , context);
                    }
                    else
                    {
                        TrackData("", string.Format("Failed to modify VM. Error {0}", outParams["ReturnValue"]) , context);
                    }

                    // These disposals and the CloseConnection call run only when no exception
                    // occurs. An error jumps straight to the catch block and skips them.
                    inParams.Dispose();
                    outParams.Dispose();
                    vm.Dispose();
                    service.Dispose();
                    Helper.CloseConnection(connection.Get(context), host);
                }
                catch (Exception ex)
                {
                    // Errors are tracked once. They are rethrown as a plain Exception with the
                    // composed message only when StopOnError is "Yes".
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        #endregion
    }
}
