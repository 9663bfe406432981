/*
 * Workflow activity that, when enabled, detaches one virtual disk, chosen by device key, from a
 * VMware virtual machine and reports whether the server task succeeded. Execute refreshes the
 * connection through Utils.PersistanceConnectionCheck, builds a VirtualMachine reference from the
 * VM input, and looks up the disk with VMwareSVC.getVMvirtualDisk, throwing when none matches. It
 * then sends a single remove change inside a VirtualMachineConfigSpec through ReconfigVM_Task and
 * polls the returned task with VMwareSVC.getTaskInfo until it ends in success or error.
 * OutputStatus is true only on success, and exceptions become one tracked message, rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Remove Virtual Disk")]
    [CustomDescription("Removes the desired Virtual Disk from the specified virtual machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMRemoveVirtualDiskDesigner))]
    public sealed class VMRemoveVirtualDisk : RALVIDORActivityBase
    {
        #region --- Parameters ---
        
        /// <summary>
        /// Expects the object produced by the Connect to host activity. It goes to
        /// Utils.PersistanceConnectionCheck first and to Utils.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Turned into the managed object ID by VMwareSVC.getVMidFromCustomString, and a null or
        /// empty value makes Execute throw.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine which contains the Virtual Disk that you want to remove (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// Matched against the disk devices of the machine by VMwareSVC.getVMvirtualDisk, and a key
        /// with no matching disk stops the activity with an error.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual Disk activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Key { get; set; }
        #endregion

        #region --- Outputs ---

        /// <summary>
        /// Set only when no exception occurs, from the final task state: true for success, false
        /// for error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }
        #endregion

        #region --- Execute ---

        /// <summary>
        /// Nothing runs and OutputStatus stays unset unless Enabled equals the text of YesNo.Yes.
        /// TrackOutputs and StopOnError are tested against that same text.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())//always check this first
            {
                try
                {
                    // Stays false unless the reconfiguration task ends in the success state.
                    Boolean status = false;

                    //start benchmark  
                    DateTime benchmarkStart = DateTime.Now;

                    #region --- Step 1: Verify the connection with VMware and find the fresh connection parameters ---

                    // The Connect object supplies the service used for ReconfigVM_Task and is
                    // passed to the VMwareSVC lookups and to the close call.
                    VMwareSVC.Connect ConnectionParameters = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    #endregion

                    #region --- Step 2: Create a ManagedObjectReference object for the virtual machine ---

                    // The server needs both the "VirtualMachine" type name and the ID to know
                    // which machine to reconfigure.
                    VimApi25.ManagedObjectReference vmRef = new VimApi25.ManagedObjectReference();
                    vmRef.type = "VirtualMachine";
                    vmRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                
                    // Tests the raw input, so a null or empty string throws this message into the
                    // catch block.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    #endregion

                    #region --- Step 3: Search for the virtual disk having a specific Key ---

                    // The returned VirtualDisk object is placed unchanged into the remove spec, so
                    // the server receives the device as it was read.
                    VimApi25.VirtualDisk disk = VMwareSVC.getVMvirtualDisk(ConnectionParameters, vmRef, Key.Get(context));

                    //if the Virtual Disck could not be found
                    if (disk == null)
                    {
                        // Thrown before any change is sent, so a wrong key leaves the machine
                        // untouched.
                        throw new Exception("The specified Virtual Disk could not be found. Please check again the Device Key.");
                    }

                    #endregion

                    #region --- Step 4: Remove the Virtual Disk ---

                    // The machine spec carries only deviceChange. No other setting of the virtual
                    // machine is included in the request.
                    VimApi25.VirtualMachineConfigSpec vmConfigSpec = new VimApi25.VirtualMachineConfigSpec();
                    VimApi25.VirtualDeviceConfigSpec diskSpec      = new VimApi25.VirtualDeviceConfigSpec();

                    //define the device configuration as being the delete/remove operation
                    diskSpec.operation = VimApi25.VirtualDeviceConfigSpecOperation.remove;
                    // In these SOAP proxy types an enum field is serialized only when its
                    // Specified flag is true, so without this line the remove operation would not
                    // reach the server.
                    diskSpec.operationSpecified = true;

                    //set the device to be removed
                    diskSpec.device = disk;

                    //define the array with change operations that need to be done
                    VimApi25.VirtualDeviceConfigSpec[] deviceConfigSpec = new VimApi25.VirtualDeviceConfigSpec[] { diskSpec };
                    // One entry in the array means exactly one device change is requested in this
                    // reconfiguration. No fileOperation is set on the spec.
                    vmConfigSpec.deviceChange = deviceConfigSpec;

                    //reconfigure the VM by running a Build configuration task
                    VimApi25.ManagedObjectReference taskMoRef = ConnectionParameters.service.ReconfigVM_Task(vmRef, vmConfigSpec);
                    // ReconfigVM_Task returns at once with a task reference, and the loop below
                    // polls that task for its outcome.
                    VimApi25.TaskInfo taskInfo = new VimApi25.TaskInfo();
                    taskInfo.state = VimApi25.TaskInfoState.running;//a dummy state for first check. This will be overwritten by the getTask state below

                    // Only success and error end the loop, so queued or running states keep
                    // calling getTaskInfo.
                    while (taskInfo.state != VimApi25.TaskInfoState.success && taskInfo.state != VimApi25.TaskInfoState.error)
                    {
                        taskInfo = VMwareSVC.getTaskInfo(ConnectionParameters, taskMoRef);
                    }

                    //if the updated succeeded set the success flag to true
                    if (taskInfo.state == VimApi25.TaskInfoState.success)
                    {
                        // Any other final state, which here can only be error, leaves status
                        // false.
                        status = true;
                    }

                    //output the values
                    OutputStatus.Set(context, status);

                    //Track output data if required
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the value just set, so the tracked text is "True" or "False".
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);

                        //if not successful try to identify the problem and add the information to the log
                        if (!status)
                        {
                            // Reached only when the loop ended in the error state, whose error
                            // object carries the server's localized message.
                            TrackData("Remove Failed", taskInfo.error.localizedMessage, context);
                        }
                    }
                    #endregion

                    //stop benchmark
                    DateTime benchmarkStop = DateTime.Now;
                    Double benchmark = (benchmarkStop - benchmarkStart).Milliseconds / 1000.0 + (benchmarkStop - benchmarkStart).Seconds;

                    #region --- Step 5: Close the connection ---

                    // Reached only after OutputStatus is set, and given both the connection input
                    // and the parameters refreshed in Step 1.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), ConnectionParameters);

                    #endregion

                }
                catch (Exception exception)
                {
                    //if the Activity fails entirely because we are unable to establish connection create a general error message
                    string errorMessage = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";

                    //if there is any inner exception available (details) add them to the error message
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's ToString() adds its type, message and stack trace.
                        errorMessage = errorMessage + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    //check if track erros is enabled and write in it if yes
                    TrackData("", errorMessage, context);

                    //check if StopOnError option is enabled then throw a new error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With StopOnError not Yes, the error is only tracked and the activity
                        // completes, leaving OutputStatus unset if the failure came before it was
                        // assigned.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion
    }
}
