/*
 * Rolls a Hyper-V virtual machine back to a named checkpoint through WMI. Execute gets a
 * ManagementScope from the connection argument, then fetches the Msvm_VirtualSystemSnapshotService
 * object and the target VM. If the VM's EnabledState is 2, it asks the VM to change to state 3 and
 * waits before going on. GetSnapshots then lists the VM's settings objects linked through
 * Msvm_SnapshotOfVirtualSystem. The first one whose ElementName equals SnapshotName is passed by
 * path to the service's ApplySnapshot, and the connection is closed through
 * Helper.CloseConnection. Progress and failures are reported only through TrackData, and an
 * exception is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Services;

using System.Activities.Presentation;

using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [DisplayName("HyperV Apply Checkpoint(Snapshot)")]
    [CustomDescription("Applies the specified checkpoint(snapshot) to the specified vm")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [Designer(typeof(HyperVApplySnapshotDesigner))]
    public sealed class HyperVApplySnapshotV2 : RALVIDORActivityBase
    {
        #region Constructor

        public HyperVApplySnapshotV2()
        {
            // A new instance starts with ApplyLast set to Yes, which is the value the designer's
            // YesNo editor shows first.
            ApplyLast = YesNoEditor.YesNo.Yes.ToString();
        }

        #endregion

        #region Parameters

        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("VM Name"), Description("Enter the name of virtual machine")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }
        
        [DefaultValue(""), Category("Parameters"), DisplayName("ApplyLatest"), Description("If set to yes, it will apply the last Checkpoint(Snapshot) created")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string ApplyLast { get; set; }
        
        [DefaultValue(""), Category("Parameters"), DisplayName("Checkpoint(Snapshot) Name"), Description("If ApplyLatest set to no, this Checkpoint(Snapshot) will be applied, otherwise this parameter is ignored")]	
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SnapshotName { get; set; }
        
        #endregion

        #region Misc

        /// <summary>
        /// Returns every Msvm_VirtualSystemSettingData instance reached from the VM over the
        /// Msvm_SnapshotOfVirtualSystem association. The VM takes the Antecedent role and each
        /// checkpoint the Dependent role. A VM with no checkpoints gives an empty list rather than
        /// null, so callers can loop over it without a check.
        /// </summary>
        public static List<ManagementObject> GetSnapshots(ManagementObject virtualMachine)
        {
            //"virtualMachine" is the VM on which to enumerate snapshots.

            //This method assumes the pairs of instances are on the same computer (namespace).

            //create an enumerator of all snapshot instances associated with "virtualMachine"

            ManagementObjectCollection snapshotSettings = virtualMachine.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SnapshotOfVirtualSystem", null, null, "Dependent", "Antecedent", false, null);

            //Convert the generic collection into a List of instances.
            
            return snapshotSettings.OfType<ManagementObject>().ToList();
        }

        #endregion
        
        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    ManagementObject usbService = Utility.GetServiceObject(scope, "Msvm_VirtualSystemSnapshotService");
                    ManagementBaseObject message = usbService.GetMethodParameters("ApplySnapshot");
                    ManagementObject vm = Utility.GetTargetComputer(vmName.Get(context), scope);
                    // A stop is requested only when EnabledState reads 2; any other state goes
                    // straight to the checkpoint lookup. The cast requires the WMI property to
                    // hold a ushort, and a null or other type throws into the catch block.
                    if ((ushort)vm["EnabledState"] == 2)
                    {
                        ManagementBaseObject message2 = vm.GetMethodParameters("RequestStateChange");
                        message2["RequestedState"] = 3;
                        ManagementBaseObject result = vm.InvokeMethod("RequestStateChange", message2, null);

                        // A ReturnValue of 4096 is handed with the result to Utility.JobCompleted,
                        // and its answer picks the tracked message; 0 is tracked as an immediate
                        // stop; any other code is tracked with its number. None of these outcomes
                        // ends the activity, so the checkpoint is still looked up and applied.
                        if ((uint)result["ReturnValue"] == 4096)
                        {
                            if (Utility.JobCompleted(result, scope))
                            {
                                TrackData("", "VM stopped successfully", context);
                            }
                            else
                            {
                                TrackData("", "Failed to stop VM", context);
                            }
                        }
                        else if ((uint)result["ReturnValue"] == 0)
                        {
                            TrackData("", "VM stopped successfully", context);
                        }
                        else
                        {
                            TrackData("", $"Failed to stop vm with error {result["ReturnValue"]}", context);
                        }

                        // Blocks the workflow thread for ten seconds after any stop request,
                        // whatever its outcome, before the checkpoints are listed.
                        System.Threading.Thread.Sleep(10000);
                    }

                    List<ManagementObject> items = GetSnapshots(vm);
                    ManagementObject item = null;

                    // Matching is exact and case-sensitive on ElementName, and when several
                    // checkpoints share a name the first one enumerated wins; a null SnapshotName
                    // matches none of them.
                    foreach (ManagementObject i in items)
                    {
                        if (i["ElementName"].ToString() == SnapshotName.Get(context))
                        {
                            item = i;
                            break;
                        }
                    }

                    if (item != null)
                    {
                        ManagementBaseObject msgin = usbService.GetMethodParameters("ApplySnapshot");
                        // ApplySnapshot takes the checkpoint by its full WMI object path string,
                        // not by the ManagementObject itself.
                        msgin["Snapshot"] = item.Path.Path;
                        usbService.InvokeMethod("ApplySnapshot", msgin, null);
                        // The success message is tracked as soon as InvokeMethod returns, without
                        // reading the method's return value or any job it reports.
                        TrackData("", "Checkpoint(Snapshot) was successfully applied!", context);
                        message.Dispose();
                        vm.Dispose();
                        usbService.Dispose();
                    }
                    else
                        TrackData("", "Checkpoint(Snapshot) was not applied!", context);

                    // Reached on both branches, so a checkpoint name that matched nothing still
                    // closes the connection normally.
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // Same error shape as the other Hyper-V activities: the message text plus the
                    // inner exception's ToString, tracked, then rethrown only when StopOnError is
                    // Yes.
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMsg);
                    }
                }
            }
        }

        #endregion
    }
}
