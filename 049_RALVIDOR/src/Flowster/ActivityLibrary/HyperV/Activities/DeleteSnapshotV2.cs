#region

using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// Activity that deletes one checkpoint of a VM, chosen by name, through the snapshot service's
    /// DestroySnapshot method.
    /// </summary>
    [ShowInToolbox(true)]
    [DisplayName("Delete Checkpoint(Snapshot)")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [CustomDescription("Removes the specified checkpoint(snapshot) of the specified VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [Designer(typeof(DeleteSnapshotDesigner))]
    public sealed class DeleteSnapshotV2 : RALVIDORActivityBase
    {
        #region Activity Arguments
        /// <summary>
        /// Representing the Hayper-V host connection
        /// </summary>
        [CategoryAttribute("Parameters"), DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Hayper-V host virtual machine name
        /// </summary>
        [CategoryAttribute("Parameters"), DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// The snapshot to be deleted: 
        /// Snapshot to be deleted name  in string format    
        /// </summary>
        [CategoryAttribute("Parameters"), DisplayName("Checkpoint(Snapshot) Name")]
        [Description("The name of the checkpoint (snapshot) which will be deleted")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        public InArgument<string> SnapshotName
        {
            // This argument is not marked RequiredArgument. An unset value compares unequal to
            // every snapshot name, so nothing is deleted.
            get;
            set;
        }
        #endregion

        #region Constructor
        public DeleteSnapshotV2()
        { }


        #endregion


        #region Snapshot Handling
        /// <summary>
        /// Retrieves the snapshots of the specified virtual machine
        /// </summary>
        ///  
        /// <param name="virtualMachine">
        /// the virtual machine whose snapshots are listed
        /// </param>
        ///  
        /// <returns>
        /// the snapshots of the virtual machine as Msvm_VirtualSystemSettingData objects
        /// </returns>
        public static List<ManagementObject> GetSnapshots(ManagementObject virtualMachine)
        {
            // Bind to the Msvm_VirtualSystemSettingData 
            var relatedInstances = virtualMachine.GetRelated("Msvm_VirtualSystemSettingData",
                "Msvm_SnapshotOfVirtualSystem", null, null, "Dependent", "Antecedent", false, null);

            // Convert to a generic list for convenience. The list must be disposed by the caller.
            return relatedInstances.OfType<ManagementObject>().ToList();
        }

        #endregion

        #region Executions
        /// <summary>
        /// The Execution function for the DeleteSnapshot activity
        /// Closing the connection after all activity ececutions
        /// </summary>   
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Getting the connection parameters and testing it
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // Create a ManagementObject for the service.
                    ManagementObject service = Utility.GetServiceObject(scope, "Msvm_VirtualSystemSnapshotService");

                    // Set up our input parameters while getting the method
                    ManagementBaseObject methodParms = service.GetMethodParameters("DestroySnapshot");

                    // Get the VM to delete the snapshot of
                    ManagementObject vm = Utility.GetTargetComputer(vmName.Get(context), scope);

                    //
                    // List all snapshots of the specified VM to find the one to delete
                    //
                    List<ManagementObject> snapshots = GetSnapshots(vm);
                    // Stays null when no snapshot carries the requested name.
                    ManagementObject targetSnapshot = null;

                    //
                    // Find the snapshot with the requested name
                    //
                    foreach (ManagementObject snapshot in snapshots)
                    {
                        // The match is exact and case-sensitive. With duplicate names, the first
                        // snapshot returned by the association query is deleted, in the order WMI
                        // returns them.
                        if (snapshot["ElementName"].ToString() == SnapshotName.Get(context))
                        {
                            targetSnapshot = snapshot;
                            break;
                        }
                    }

                    // Without a match, DestroySnapshot is never invoked and nothing is tracked, so
                    // the activity finishes silently.
                    if (targetSnapshot != null)
                    {
                        //
                        // Set the snapshot to delete
                        //
                        methodParms["AffectedSnapshot"] = targetSnapshot.Path.Path;

                        // Execute the method and obtain the return values.
                        ManagementBaseObject outParams = service.InvokeMethod("DestroySnapshot", methodParms, null);

                        //
                        //Check for success or failure
                        //
                        if ((UInt32)outParams["ReturnValue"] == ReturnCode.Started)
                        {
                            // depending on whether this VM is busy with other stuff 
                            // the success/failure could happen immediately or after a bit of time.
                            // Thus we need to check whether this is a job we need to wait for or if it is already done.
                            if (Utility.JobCompleted(outParams, scope))
                            {
                                // Started means the deletion runs as a WMI job, so success is
                                // decided by JobCompleted rather than by the immediate return
                                // value.
                                TrackData("", "Checkpoint(Snapshot) was deleted successfully", context);
                            }
                            else
                            {
                                TrackData("", "Failed to delete Checkpoint(Snapshot) VM", context);
                            }
                        }
                        else if ((UInt32)outParams["ReturnValue"] == ReturnCode.Completed)
                        {
                            // Completed means the deletion finished synchronously. The result is
                            // also written to the console.
                            Console.WriteLine("Checkpoint(Snapshot) was deleted successfully.");
                            TrackData("", "Checkpoint(Snapshot) was deleted successfully", context);
                        }
                        else
                        {
                            // Other return codes are tracked with their number and do not throw,
                            // so StopOnError has no effect here.
                            Console.WriteLine("Delete virtual system Checkpoint(Snapshot) failed with error {0}", outParams["ReturnValue"]);
                            TrackData("", String.Format("Delete virtual system Checkpoint(Snapshot) failed with error {0}", outParams["ReturnValue"]), context);
                        }
                        // outParams exists only inside the match branch, so it is released there.
                        // The objects below are released on both paths.
                        outParams.Dispose();
                    }
                    methodParms.Dispose();
                    vm.Dispose();
                    service.Dispose();

                    //Close the connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the connection check or the VM lookup,
                    // becomes a tracked message. It is rethrown only when StopOnError is Yes.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    TrackData("", err, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }
        #endregion
    }
}
