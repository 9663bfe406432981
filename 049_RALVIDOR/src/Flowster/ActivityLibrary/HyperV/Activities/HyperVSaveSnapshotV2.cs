#region

using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using System.Management;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// Activity that creates a checkpoint through the snapshot service's CreateSnapshot method. It
    /// shares its designer with the first save activity.
    /// </summary>
    [ShowInToolbox(true)]
    [DisplayName("Save Checkpoint(Snapshot)")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [CustomDescription("Saves the current state of a specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [Designer(typeof(HyperVSaveSnapshotDesigner))]
    public sealed class HyperVSaveSnapshotV2 : RALVIDORActivityBase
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

        #endregion

        #region Constructor
        public HyperVSaveSnapshotV2()
        { }

        #endregion

        #region Executions
        /// <summary>
        /// Executes the activity from the activity tree
        /// Saving the state of the VM from within the activity
        /// When the snapshot service starts a job, the activity waits for the job to complete before reporting the result
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must hold the string form of Yes, otherwise nothing runs and nothing is
            // tracked.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Getting the connection parameters and testing it
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // Create a ManagementObject for the service.
                    ManagementObject service = Utility.GetServiceObject(scope, "Msvm_VirtualSystemSnapshotService");

                    // Set up our input parameters while getting the method
                    ManagementBaseObject methodParms = service.GetMethodParameters("CreateSnapshot");

                    // The lookup result is checked here before its path is read. A missing VM
                    // therefore ends in the catch block with a readable message rather than a null
                    // dereference.
                    ManagementObject vm = Utility.GetTargetComputer(vmName.Get(context), scope);

                    if (vm == null)
                    {
                        // Because this is thrown inside the try, it is tracked like any other
                        // failure and reaches the workflow only when StopOnError is Yes.
                        throw new ArgumentException(string.Format("The virtual machine \"{0}\" could not be found.", vmName.Get(context)));
                    }

                    // Set up our input parameters, per http://msdn.microsoft.com/en-us/library/hh850043(v=vs.85).aspx
                    methodParms["AffectedSystem"] = vm.Path.Path;
                    // options: Per http://msdn.microsoft.com/en-us/library/hh832332(v=vs.85).aspx.
                    methodParms["SnapshotSettings"] = "";
                    methodParms["SnapshotType"] = 2;

                    // Execute the method and obtain the return values.
                    ManagementBaseObject outParams = service.InvokeMethod("CreateSnapshot", methodParms, null);

                    // Check for success or failure
                    if ((UInt32)outParams["ReturnValue"] == ReturnCode.Started)
                    {
                        // depending on whether this VM is busy with other stuff 
                        // the success/failure could happen immediately or after a bit of time.
                        // Thus we need to check whether this is a job we need to wait for or if it is already done.
                        if (Utility.JobCompleted(outParams, scope))
                        {
                            // Started means a WMI job was created, so the result depends on
                            // JobCompleted, not on the immediate return value.
                            TrackData("", "Checkpoint(Snapshot) was created successfully", context);
                        }
                        else
                        {
                            TrackData("", "Failed to create Checkpoint(Snapshot) VM", context);
                        }
                    }
                    else if ((UInt32)outParams["ReturnValue"] == ReturnCode.Completed)
                    {
                        // Completed means the checkpoint was created synchronously. The result is
                        // also written to the console.
                        Console.WriteLine("Checkpoint(Snapshot) was created successfully.");
                        TrackData("", "Checkpoint(Snapshot) was created successfully", context);
                    }
                    else
                    {
                        // Other return codes are tracked with their raw number and do not throw,
                        // so StopOnError has no effect on this branch.
                        Console.WriteLine("Create virtual system Checkpoint(Snapshot) failed with error {0}", outParams["ReturnValue"]);
                        TrackData("", String.Format("Create virtual system Checkpoint(Snapshot) failed with error {0}", outParams["ReturnValue"]), context);
                    }

                    // These objects are released only when no exception occurred.
                    methodParms.Dispose();
                    outParams.Dispose();
                    vm.Dispose();
                    service.Dispose();
                }
                catch (Exception ex)
                {
                    // The summary line is tracked first, then the detailed text that merges the
                    // message with the inner exception.
                    TrackData("", "Error saving requested VM", context);
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    TrackData("", "Error : " + err, context);
                    // Only with StopOnError set to Yes is the failure rethrown, as a plain
                    // Exception carrying the merged text.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }
        #endregion
    }
}
