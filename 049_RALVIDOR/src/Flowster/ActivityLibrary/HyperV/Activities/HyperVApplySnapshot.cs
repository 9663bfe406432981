/*
 * Reverts a Hyper-V virtual machine to one of its snapshots through WMI as one workflow step.
 * Execute resolves the scope and finds the VM with Utility.GetTargetComputer. If the VM's
 * EnabledState is 2, it first requests state 3 through RequestStateChange, which the tracked
 * messages treat as stopping the VM, and then waits ten seconds. Next it picks a setting-data
 * object related to the VM: either the first one returned, or the first whose ElementName equals
 * SnapshotName. ApplyVirtualSystemSnapshot receives that object's path together with the VM's
 * path. Each outcome is tracked rather than returned, and exceptions are rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [Designer(typeof(HyperVApplySnapshotDesigner))]
    [DisplayName("HyperV Apply Snapshot")]
    [CustomDescription("Applies the specified snapshot to the specified vm")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    public sealed class HyperVApplySnapshot : RALVIDORActivityBase
    {
        /// <summary>
        /// ApplyLast starts as the string form of YesNo.Yes, so a newly placed activity ignores
        /// SnapshotName until ApplyLast is changed to No.
        /// </summary>
        public HyperVApplySnapshot()
        {
            ApplyLast = YesNoEditor.YesNo.Yes.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// A plain string property, not a workflow argument, so its value is fixed in the designer.
        /// Only the exact string form of YesNo.No switches to name matching. Any other value,
        /// including an empty string, takes the first related setting returned.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        [DisplayName("ApplyLatest")]
        [Description("If set to yes, it will apply the last snapshot created")]
        public string ApplyLast { get; set; }

        /// <summary>
        /// Read only when ApplyLast is No. It is compared with != against ElementName.ToString(),
        /// so matching is exact and case-sensitive.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Snapshot Name")]
        [Description("If ApplyLatest set to no, this snapshot will be applied, otherwise this parameter is ignored")]
        public InArgument<string> SnapshotName { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the string form of YesNo.Yes makes the whole step do
            // nothing.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope location =
                        Helper.PersistanceConnectionCheck(connection.Get((ActivityContext)context));

                    ManagementObject VirtualSystemManager =
                        Utility.GetServiceObject(location, "Msvm_VirtualSystemManagementService");

                    ManagementBaseObject methodParams = VirtualSystemManager.GetMethodParameters("ApplyVirtualSystemSnapshot");

                    ManagementObject objVM = Utility.GetTargetComputer(vmName.Get((ActivityContext)context), location);

                    // EnabledState is unboxed as ushort, so a value of another type throws into
                    // the catch. Only the value 2 triggers the stop request. Any other state goes
                    // straight to the snapshot lookup.
                    if ((ushort)objVM["EnabledState"] == 2)
                    {
                        ManagementBaseObject stopParams = objVM.GetMethodParameters("RequestStateChange");
                        stopParams["RequestedState"] = 3;

                        ManagementBaseObject stopOutput = objVM.InvokeMethod("RequestStateChange", stopParams, null);
                        // The stop outcome is tracked but not acted on. A failed stop still falls
                        // through to the wait and then to the apply.
                        if ((uint)stopOutput["ReturnValue"] == 4096)
                        {
                            if (Utility.JobCompleted(stopOutput, location))
                            {
                                TrackData("","VM stopped successfully",context);
                            }
                            else
                            {
                                TrackData("","Failed to stop VM",context);

                            }
                        }
                        else if ((uint)stopOutput["ReturnValue"] == 0)
                        {
                            TrackData("","VM stopped successfully",context);
                        }
                        else
                        {
                            TrackData("",string.Format("Failed to stop vm with error {0}",stopOutput["ReturnValue"]),context);
                        }
                        // A fixed ten-second wait that blocks the workflow thread after any stop
                        // attempt. The VM's state is not checked again afterwards.
                        Thread.Sleep(10000);
                    }

                    // Returns each Msvm_VirtualSystemsettingData object associated with the VM
                    // through Msvm_ElementSettingData, with the VM in the ManagedElement role. The
                    // query runs only when the foreach below enumerates it.
                    ManagementObjectCollection snapshotSettings =
                        objVM.GetRelated("Msvm_VirtualSystemsettingData", "Msvm_ElementSettingData",
                        null, null, "SettingData", "ManagedElement", false, null);

                    ManagementObject snapshotSetting = null;

                    // Example: ApplyLast is Yes and settings A then B are returned, so A is taken
                    // on the first pass. ApplyLast is No and SnapshotName is "B", so A is skipped
                    // by continue and B is taken. In the Yes case the choice rests only on the
                    // order WMI returns.
                    foreach (ManagementObject objInfo in snapshotSettings)
                    {
                        if (ApplyLast == YesNoEditor.YesNo.No.ToString())
                        {
                            if (objInfo["ElementName"].ToString() != SnapshotName.Get((ActivityContext)context))
                            {
                                continue;
                            }
                            else
                            {
                                snapshotSetting = objInfo;
                                break;
                            }
                        }
                        else
                        {
                            snapshotSetting = objInfo;
                            break;
                        }
                    }
                    // No related setting, or no name match, ends the step without an error. The
                    // message shows which mode was in effect.
                    if (snapshotSetting == null)
                    {
                        if (ApplyLast == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("","No snapshot was found",context);
                        }
                        else
                        {
                            TrackData("","No snapshot named " + SnapshotName.Get((ActivityContext)context) + " was found.",context);
                        }
                    }
                    else
                    {
                        // Both the snapshot and the VM are passed as full WMI path strings.
                        methodParams["SnapshotSettingData"] = snapshotSetting.Path.Path;
                        methodParams["ComputerSystem"] = objVM.Path.Path;
                        ManagementBaseObject outParams = VirtualSystemManager.InvokeMethod("ApplyVirtualSystemSnapshot", methodParams, null);

                        // 4096 goes through Utility.JobCompleted, 0 is immediate success, and
                        // other values are tracked with their number. None of these outcomes
                        // throws.
                        if ((uint)outParams["ReturnValue"] == 4096)
                        {
                            if (Utility.JobCompleted(outParams, location))
                            {
                                TrackData("","Snapshot was applied successfully.",context);
                            }
                            else
                            {
                                TrackData("","Failed to apply snapshot.",context);
                            }
                        }
                        else if ((uint)outParams["ReturnValue"] == 0)
                        {
                            TrackData("","Snapshot was applied successfully.",context);
                        }
                        else
                        {
                            TrackData("",string.Format("Apply virtual system snapshot failed with error {0}",outParams["ReturnValue"]),context);
                        }
                        // outParams exists only in this branch, so it is disposed here. The
                        // objects below are disposed on both branches, with a null check for the
                        // setting.
                        outParams.Dispose();
                    }

                    methodParams.Dispose();
                    if (snapshotSetting != null)
                        snapshotSetting.Dispose();
                    objVM.Dispose();
                    VirtualSystemManager.Dispose();
                    Helper.CloseConnection(connection.Get((ActivityContext)context), location);
                }
                catch (System.Exception ex)
                {
                    // The tracked text holds the message plus the inner exception's full ToString.
                    // When StopOnError is Yes, this text is rethrown as a new Exception, and the
                    // scope is not closed on that path.
                    string errMess = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMess = errMess + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMess,context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMess);
                    }
                }
            }

        }
    }
}
