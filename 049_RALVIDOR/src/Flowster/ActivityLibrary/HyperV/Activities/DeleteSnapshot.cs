/*
 * Removes a named snapshot of a named Hyper-V virtual machine through WMI as one workflow step.
 * Execute gets the scope from the connection argument and finds the VM with
 * Utility.GetTargetComputer. It then scans the setting-data objects related to the VM for one
 * whose ElementName equals SnapshotName. That object's path goes to RemoveVirtualSystemSnapshot on
 * Msvm_VirtualSystemManagementService, and the return value becomes a tracked message. No output
 * argument is set, and exceptions are rethrown only when StopOnError is Yes.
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

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [Designer(typeof(DeleteSnapshotDesigner))]
    [DisplayName("Delete Snapshot")]
    [CustomDescription("Removes the specified snapshot of the specified VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    public sealed class DeleteSnapshot : RALVIDORActivityBase
    {
        public DeleteSnapshot() { }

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
        /// Not marked required. Execute compares it to each setting's ElementName with exact,
        /// case-sensitive string equality, so a name that differs only in case is reported as not
        /// found.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Snapshot Name")]
        [Description("The name of the snapshot which will be deleted")]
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

                    // The parameter object is fetched before the snapshot is looked up, and it is
                    // filled in only if a match exists.
                    ManagementBaseObject methodParams =
                        VirtualSystemManager.GetMethodParameters("RemoveVirtualSystemSnapshot");

                    ManagementObject objVM = Utility.GetTargetComputer(vmName.Get((ActivityContext)context), location);

                    // Asks WMI for each Msvm_VirtualSystemsettingData object associated with the
                    // VM through Msvm_ElementSettingData, with the VM in the ManagedElement role
                    // and the result in the SettingData role. The query runs as the foreach
                    // enumerates it, so its errors also reach the catch.
                    ManagementObjectCollection snapshotSettings =
                        objVM.GetRelated("Msvm_VirtualSystemsettingData", "Msvm_ElementSettingData",
                        null, null, "SettingData", "ManagedElement", false, null);

                    ManagementObject snapshotSetting = null;

                    // Stops at the first match, so if two snapshots share a name, only the first
                    // one returned is removed.
                    foreach (ManagementObject objInfo in snapshotSettings)
                    {
                        if ((string)objInfo["ElementName"] == SnapshotName.Get((ActivityContext)context))
                        {
                            snapshotSetting = objInfo;
                            break;
                        }
                    }
                    // A missing snapshot is only tracked, not thrown, so the step completes
                    // normally and StopOnError has no effect on this case.
                    if (snapshotSetting == null)
                    {
                        TrackData("","No snapshot named " + SnapshotName.Get((ActivityContext)context) + " was found.",context);
                    }
                    else
                    {
                        // The method receives the snapshot as its full WMI path string, not as the
                        // object itself.
                        methodParams["SnapshotSettingData"] = snapshotSetting.Path.Path;

                        ManagementBaseObject outParams = VirtualSystemManager.InvokeMethod("RemoveVirtualSystemSnapshot", methodParams, null);

                        // 4096 goes through Utility.JobCompleted, 0 is immediate success, and any
                        // other value is tracked with its number. Every outcome is only tracked,
                        // so a failed removal does not stop the workflow.
                        if ((uint)outParams["ReturnValue"] == 4096)
                        {
                            if (Utility.JobCompleted(outParams, location))
                            {
                                TrackData("","Snapshot was removed successfully.",context);
                            }
                            else
                            {
                                TrackData("","Failed to remove snapshot VM",context);
                            }
                        }
                        else if ((uint)outParams["ReturnValue"] == 0)
                        {
                            TrackData("","Snapshot was removed successfully.",context);
                        }
                        else
                        {
                            TrackData("",string.Format("Remove virtual system snapshot failed with error {0}",outParams["ReturnValue"]),context);
                        }
                        // These objects are disposed only in the branch where a snapshot was
                        // found.
                        methodParams.Dispose();
                        outParams.Dispose();
                        snapshotSetting.Dispose();
                        objVM.Dispose();
                        VirtualSystemManager.Dispose();
                    }
                    // Runs after both the found and the not-found branch. An exception skips it.
                    Helper.CloseConnection(connection.Get((ActivityContext)context), location);
                }
                catch (System.Exception ex)
                {
                    // The tracked text holds the message plus the inner exception's full ToString.
                    // When StopOnError is Yes, only this text is rethrown, as a new Exception.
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
