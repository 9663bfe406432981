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
    /// Activity that asks the Hyper-V virtual system management service to snapshot one VM, found
    /// by name. The outcome goes only to TrackData; the activity has no output argument.
    /// </summary>
    [ShowInToolbox(true)]
    [DisplayName("Save Snapshot")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [CustomDescription("Saves the current state of a specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(HyperVSaveSnapshotDesigner))]
    public sealed class HyperVSaveSnapshot : RALVIDORActivityBase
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
        public HyperVSaveSnapshot()
        { }

        #endregion

        #region Executions

        /// <summary>
        /// Saving virtual machine
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the string form of the Yes value. Any other value skips the
            // whole step without tracking anything.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Getting the connection parameters and testing it
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // Create a ManagementObject for the service.
                    ManagementObject service = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                    // Get the VM to snapshot.
                    ManagementObject vm = Utility.GetTargetComputer(vmName.Get(context), scope);

                    // Set up our input parameters while getting the method
                    ManagementBaseObject methodParms = service.GetMethodParameters("CreateVirtualSystemSnapshot");
                    // The method takes the VM's WMI object path as a string, not the
                    // ManagementObject itself.
                    methodParms["SourceSystem"] = vm.Path.Path;

                    // Execute the method and obtain the return values.
                    ManagementBaseObject outParams = service.InvokeMethod("CreateVirtualSystemSnapshot", methodParms, null);

                    // Check for success or failure
                    if ((UInt32)outParams["ReturnValue"] == ReturnCode.Started)
                    {
                        // depending on whether this VM is busy with other stuff 
                        // the success/failure could happen immediately or after a bit of time.
                        // Thus we need to check whether this is a job we need to wait for or if it is already done.
                        if (Utility.JobCompleted(outParams, scope))
                        {
                            TrackData("", "Snapshot was created successfully", context);
                        }
                        else
                        {
                            TrackData("", "Failed to create snapshot VM", context);
                        }
                    }
                    else if ((UInt32)outParams["ReturnValue"] == ReturnCode.Completed)
                    {
                        TrackData("", "Snapshot was created successfully", context);
                    }
                    else
                    {
                        // Return codes other than Started and Completed are tracked with their raw
                        // number and do not throw. StopOnError therefore has no effect on this
                        // path.
                        TrackData("", string.Format("Create virtual system snapshot failed with error {0}", outParams["ReturnValue"]), context);
                    }

                    // These objects are released only when no exception occurred. They are
                    // released before the connection is closed.
                    methodParms.Dispose();
                    outParams.Dispose();
                    vm.Dispose();
                    service.Dispose();

                    //Close the connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // Every exception ends here, including a failed connection check or VM lookup.
                    // The summary line is tracked first, then the detailed text.
                    TrackData("", "Error saving requested VM", context);
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    TrackData("", "Error : " + err, context);
                    // Only with StopOnError set to Yes does the failure propagate, as a plain
                    // Exception carrying the merged message and inner exception text. Otherwise
                    // the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }

        #endregion
    }
}
