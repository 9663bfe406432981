/*
 * Compacts a dynamic virtual hard disk through the Hyper-V WMI image management service, as a
 * workflow activity. Execute does work only when Enabled is "Yes". It gets a ManagementScope from
 * the connection argument and invokes CompactVirtualHardDisk with the image path. When the call
 * returns the job-started code, it asks Utility.JobCompleted whether the job succeeded. The
 * outcome is written to the OutputStatus boolean and to a text message, which is tracked when
 * TrackOutputs is "Yes". Any exception becomes a tracked error message and is rethrown only when
 * StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Validation;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    // Activities should have [Designer] attributes to specify a particular
    // activity designer.  It is the Xaml file with the same as the Activity.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [System.ComponentModel.DisplayName("Compact Virtual Hard Disk")]
    [CustomDescription("Compacts a dynamic virtual hard disk file. Compacting is the process of unallocating unused portions of the virtual hard disk")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(
        typeof(Designers.CompactVirtualHardDiskDesigner))]
    public sealed class CompactVirtualHardDisk : RALVIDORActivityBase
    {
        /// <summary>
        /// Parameterless constructor; all inputs arrive through the argument properties below and
        /// are read only inside Execute.
        /// </summary>
        public CompactVirtualHardDisk()
	    {
	    }

        /// <summary>
        /// Connect to Hyper-V.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Connection")]
        [System.ComponentModel.Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
	/// Path to the virtual hard disk to compact
	/// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Path")]
        [System.ComponentModel.Description("A fully qualified path that specifies the location of the merging file")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ImagePath { get; set; }

        /// <summary>
        /// Stays false unless the WMI job is reported complete; on an error path that throws before
        /// the Set call, the activity never writes this argument.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output Status")]
        [System.ComponentModel.Description("A bool value indicating if the compacting was successfully done")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// The Get the Virtual System Global Setting Data
        /// </summary>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope,string vmname)
        {
            // Builds an unsaved, in-memory instance of the global setting data class in the given
            // scope, sets its ElementName and serializes it as CIM-XML (DTD 2.0) text; nothing is
            // written to the host.
            ManagementPath path = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            ManagementClass vsgsdClass = new ManagementClass(scope, path, null);
            ManagementObject vsgsd = vsgsdClass.CreateInstance();
            vsgsd["ElementName"] = vmname;
            // This is the instancePath value
            string instanceText = vsgsd.GetText(TextFormat.CimDtd20);
            // Both WMI wrappers are disposed before returning because only the serialized string
            // is needed by the caller.
            vsgsd.Dispose();
            vsgsdClass.Dispose();
            return instanceText;
        }     

        /// <summary>
        /// Order matters: the scope must be resolved before the service is fetched, and the WMI
        /// objects are disposed only after Result has been built from inputs["Path"].
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name "Yes", so any other value, including
            // null, skips the whole activity without setting outputs.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Defaults to failure so that every branch except a completed job reports
                    // false.
                    bool StatusOut = false;                    
                    // The connection argument is an opaque object from the Connect to Hyper-V
                    // activity; the helper turns it into a usable ManagementScope, and the same
                    // object is handed back to CloseConnection at the end.
                    ManagementScope vmScope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    // Retreive the service
                    string Result = null;
                    ManagementObject service = Utility.GetServiceObject(vmScope, "Msvm_ImageManagementService");
                    // The method parameters object must come from the service so that its property
                    // names match the WMI method signature.
                    ManagementBaseObject inputs = service.GetMethodParameters("CompactVirtualHardDisk");
                    inputs["Path"] = ImagePath.Get(context);
                    ManagementBaseObject outputs = service.InvokeMethod("CompactVirtualHardDisk", inputs, null);
                    // The cast unboxes ReturnValue and requires it to be a UInt32. 4096 means an
                    // asynchronous job was started, and only then is a job result checked.
                    if ((UInt32)outputs["ReturnValue"] == 4096u)
                    {
                        //Job started. Check the state of the job.
                        if (Utility.JobCompleted(outputs, vmScope))
                        {
                            // The job completed
                            Result = string.Format("{0} was compacted successfully.", inputs["Path"]);
                            // Success is only set here, after the job has been confirmed; the
                            // message reuses the path stored in inputs.
                            StatusOut = true;
                        }
                        else
                        {
                            // The job did not complete or the job failed 
                            Result = string.Format("Unable to compact {0}", inputs["Path"]);
                        }
                    }
                    else
                    {
                        // Any return code other than 4096 lands here with the raw code in the
                        // message, for example "Compact D:\a.vhd returned error 32773".
                        Result = string.Format("Compact {0} returned error {1}", inputs["Path"], outputs["ReturnValue"]);
                    }  
                    // Cleanup
                    inputs.Dispose();
                    outputs.Dispose();
                    service.Dispose();
                    // Written after cleanup, so the status reflects the branch chosen above.
                    OutputStatus.Set(context,StatusOut);
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { base.TrackData("", Result, context); }
                    // Runs only when no exception was thrown, since it sits inside the try block.
                    Helper.CloseConnection(connection.Get(context), vmScope);
                }
                catch (Exception ex1)
                {
                    // Builds a single message from the exception and, when present, the full text
                    // of its inner exception, including its stack trace.
                    string ErrorText = "An error has occurred. The error is \"" + ex1.Message.ToString() + "\"";
                    if (ex1.InnerException != null && ex1.InnerException.ToString().Length > 0)
                    {
                        ErrorText = ErrorText + "\nAdditional error info: \"" + ex1.InnerException.ToString() + "\"";
                    }
                    // The error is tracked regardless of TrackOutputs, so failures are always
                    // recorded.
                    base.TrackData("", ErrorText, context);
                    // With StopOnError not "Yes", the exception is swallowed and the workflow
                    // continues.
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(ErrorText); }
                }  
            }
        }
    }
}
