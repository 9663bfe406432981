/*
 * Workflow activity that reads the checkpoints of one Hyper-V virtual machine over WMI and returns
 * them both as ManagementObjects and as their ElementName strings. Execute resolves a
 * ManagementScope from the connection argument, looks up the VM by name, then calls GetSnapshots
 * to follow the snapshot association and fills two parallel collections in the same order. Both
 * out arguments are set before the optional per-name tracking, and the scope is handed to
 * CloseConnection at the end. Errors become a tracked message and are rethrown only when
 * StopOnError is Yes.
 */
using System.Activities;
using System.ComponentModel;
using System.Management;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Linq = System.Linq;
using Act = RALVIDOR.Flowster.Common.ActivityLibrary;
using Designers = RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using Classes = RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using PE = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMMGMT = RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using yesno = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// Attributes place the activity in the toolbox tree under the V2 V3 Hyper-V path and bind it
    /// to the snapshot list designer.
    /// </summary>
    [Act.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("List VM Checkpoints(Snapshots)")]
    [Act.Attributes.CustomDescription("Retrieves all the checkpoints(snapshots) belonging to a specified VM")]
    [Act.Attributes.ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [Act.Attributes.ShowInToolbox(true)]
    [Designer(typeof(Designers.ListVMSnapshotsDesigner))]
    public sealed class ListVMSnapshotsV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        #region Constructor
        public ListVMSnapshotsV2()
        {
        }
        #endregion

        #region Arguments
        /// <summary>
        /// Passed unchanged to PersistanceConnectionCheck to obtain the scope and again to
        /// CloseConnection afterwards, so the same value must serve both calls.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [Act.Attributes.ShowDropDown(true)]
        [Editor(typeof(PE.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Handed to GetTargetComputer together with the scope to find the virtual machine whose
        /// checkpoints are listed.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        [Act.Attributes.ShowDropDown(true)]
        [Editor(typeof(PE.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output"), DisplayName("Checkpoint(Snapshot) List")]
        [Description("Output of type System.Management.ManagementObjectCollection(collection of ManagementObject) ")]
        [Act.Attributes.ShowDropDown(true)]
        [Editor(typeof(PE.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<ManagementObject>> OutputSnapshots { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output"), DisplayName("Checkpoint(Snapshot) Names List")]
        [Description("Output of type Collection<string>. Represents the names of the checkpoints(snapshots) contained in the Checkpoints(Snapshots) List")]
        [Act.Attributes.ShowDropDown(true)]
        [Editor(typeof(PE.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputSnapshotsNames { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Follows the Msvm_SnapshotOfVirtualSystem association from the VM, which takes the
        /// Antecedent role, to the related Msvm_VirtualSystemSettingData objects in the Dependent
        /// role. OfType keeps only ManagementObject results, and ToList materializes the query so
        /// it is not enumerated lazily.
        /// </summary>
        public static List<ManagementObject> GetSnapshots(ManagementObject virtualMachine)
        {
            return Linq.Enumerable.ToList(Linq.Enumerable.OfType<ManagementObject>(virtualMachine.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SnapshotOfVirtualSystem", null, null, "Dependent", "Antecedent", false, null)));
        }
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes the activity does nothing and neither output is set.
            if (this.Enabled == yesno.Yes.ToString())
            {
                try
                {
                    ManagementScope scope = VMMGMT.Helper.PersistanceConnectionCheck(connection.Get(context));
                    ManagementObject virtService = VMMGMT.Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");
                    ManagementObject vm = VMMGMT.Utility.GetTargetComputer(vmName.Get(context), scope);
                    // The two collections are filled in one loop, so index i in the names matches
                    // index i in the objects. A VM without checkpoints yields two empty
                    // collections.
                    Collection<string> snapsNames = new Collection<string>();
                    Collection<ManagementObject> snaps = new Collection<ManagementObject>();
                    foreach (ManagementObject moSettingData in GetSnapshots(vm))
                    {
                        snaps.Add(moSettingData);
                        snapsNames.Add(moSettingData["ElementName"].ToString());
                    }
                    // Outputs are set before tracking, so the workflow receives them even when
                    // tracking is off.
                    OutputSnapshots.Set(context, snaps);
                    OutputSnapshotsNames.Set(context, snapsNames);
                    if (this.TrackOutputs == yesno.Yes.ToString())
                    {
                        // Each name is tracked under an indexed label, for example
                        // "Checkpoint(Snapshot) Names List[0]" for the first checkpoint.
                        for (int i = 0; i < snapsNames.Count; i++)
                        {
                            TrackData("Checkpoint(Snapshot) Names List[" + i.ToString () + "]", snapsNames[i].ToString(), context);
                        }
                    }
                    // The VM and service objects are disposed and the connection is closed only on
                    // this path, after the outputs have been set.
                    vm.Dispose();
                    virtService.Dispose();
                    VMMGMT.Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (System.Exception exc)
                {
                    // Example: an exception with message "Not found" and no inner exception gives:
                    // An error has occurred. The error is "Not found". The inner exception is
                    // appended in full ToString form, including its stack trace.
                    string errMessage = "An error has occurred. " + "The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errMessage = errMessage + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    // The error is tracked regardless of the TrackOutputs setting.
                    TrackData("", errMessage, context);
                    // Rethrown as a new Exception that carries only the text; otherwise the
                    // activity completes normally and leaves the outputs unset.
                    if (this.StopOnError == yesno.Yes.ToString())
                    {
                        throw new System.Exception(errMessage);
                    }

                }

            }
        }
        #endregion
    }
}
