/*
 * Resizes a virtual hard disk through the Hyper-V WMI image management service by invoking
 * ResizeVirtualHardDisk, as a workflow activity. Execute does work only when Enabled is "Yes". It
 * resolves a ManagementScope from the connection, scales the size argument by one gibibyte, and
 * invokes the method with the image path. When the job-started code comes back, it asks
 * Utility.JobCompleted whether the resize succeeded. The result is written to OutputStatus and to
 * a message that is tracked when TrackOutputs is "Yes". Exceptions are tracked and rethrown only
 * when StopOnError is "Yes".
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
    [System.ComponentModel.DisplayName("Expand Virtual Hard Disk")]
    [CustomDescription("Expands an existing virtual hard disk (.vhd) file")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(
        typeof(Designers.ExpandVirtualHardDiskDesigner))]
    public sealed class ExpandVirtualHardDiskV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// One gibibyte in bytes (1073741824); the product of the int literals is 1073741824, fits
        /// in int and is widened to ulong.
        /// </summary>
        const ulong Size1G = 1024 * 1024 * 1024;
        /// <summary>
        /// Parameterless constructor; the path, size and connection are supplied through the
        /// argument properties.
        /// </summary>
        public ExpandVirtualHardDiskV2()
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
	    /// Path to the virtual hard disk image file added to the virtual machine
	    /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Path")]
        [System.ComponentModel.Description("A fully qualified path that specifies the location of the disk image file")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DiskImageLocation { get; set; }

        /// <summary>
	    /// The new maximum size of the virtual hard disk
	    /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Max Internal Size")]
        [System.ComponentModel.Description("The maximum size of the virtual hard disk as viewable by the virtual machine, in bytes.\r\nMaxInternalSize minimum value is DiskSize + 512 - (DiskSize mod 512).\r\nDiskSize is the disk image file in number of bytes. \r\nThe InvalidParameter error (32773) is returned if the MaxInternalSize value specified is less than the minimum value.")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<UInt64> MaxInternalSize { get; set; }

        /// <summary>
        /// False unless the resize job is confirmed complete by Utility.JobCompleted.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output Status")]
        [System.ComponentModel.Description("A bool value indicating if the expanding was successfully done")]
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
            // Creates an in-memory instance of the global setting data class, sets ElementName to
            // the given name and returns its CIM-XML (DTD 2.0) serialization without saving it.
            ManagementPath path = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            ManagementClass vsgsdClass = new ManagementClass(scope, path, null);
            ManagementObject vsgsd = vsgsdClass.CreateInstance();
            vsgsd["ElementName"] = vmname;
            // This is the instancePath value
            string instanceText = vsgsd.GetText(TextFormat.CimDtd20);
            // The WMI wrappers are released here because the caller only receives the text.
            vsgsd.Dispose();
            vsgsdClass.Dispose();
            return instanceText;
        }     

        /// <summary>
        /// The scope is resolved first because the service lookup, the job check and
        /// CloseConnection all use it.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the string "Yes" makes the activity a no-op.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Starts false so that every path except a completed job reports failure.
                    bool StatusOut = false;                    
                    // The opaque connection object from Connect to Hyper-V becomes a
                    // ManagementScope here and is passed back unchanged to CloseConnection.
                    ManagementScope vmScope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    // Retreive the service
                    string Result = null;
                    ManagementObject service = Utility.GetServiceObject(vmScope, "Msvm_ImageManagementService");
                    // The parameters come from the service so their names match the
                    // ResizeVirtualHardDisk signature.
                    ManagementBaseObject inputs = service.GetMethodParameters("ResizeVirtualHardDisk");
                    inputs["Path"] = DiskImageLocation.Get(context);
                    // The argument is multiplied by Size1G, so it is taken as gibibytes: 10
                    // becomes 10737418240 bytes. Inputs of 17179869184 or more do not fit in a
                    // UInt64 after scaling.
                    inputs["MaxInternalSize"] = (MaxInternalSize.Get(context))*Size1G;
                    ManagementBaseObject outputs = service.InvokeMethod("ResizeVirtualHardDisk", inputs, null);
                    // Unboxes ReturnValue as UInt32; only 4096, an asynchronous job start, leads
                    // to a job check. With any other code, Result stays null and StatusOut stays
                    // false.
                    if ((UInt32)outputs["ReturnValue"] == 4096u)
                    {
                        //Job started. Check the state of the job.
                        if (Utility.JobCompleted(outputs, vmScope))
                        {
                            // The job completed
                            Result = string.Format("{0} was expanded successfully.", inputs["Path"]);
                            // The only place success is recorded, after the job has been confirmed
                            // complete.
                            StatusOut = true;
                        }
                        else
                        {
                            // The job did not complete or the job failed 
                            Result = string.Format("Unable to expand {0}", inputs["Path"]);
                        }
                    }  
                    // Cleanup
                    inputs.Dispose();
                    // The message was already built from inputs["Path"], so disposing the WMI
                    // objects here does not affect it.
                    outputs.Dispose();
                    service.Dispose();
                    // Set after cleanup so the output reflects the branch outcome.
                    OutputStatus.Set(context,StatusOut);
                    // Result may be null when the return code was not 4096; it is passed to
                    // TrackData as is.
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { base.TrackData("", Result, context); }
                    // Reached only when nothing above threw.
                    Helper.CloseConnection(connection.Get(context), vmScope);
                }
                catch (Exception ex1)
                {
                    // Combines the exception message with the full text of any inner exception.
                    string ErrorText = "An error has occurred. The error is \"" + ex1.Message.ToString() + "\"";
                    if (ex1.InnerException != null && ex1.InnerException.ToString().Length > 0)
                    {
                        ErrorText = ErrorText + "\nAdditional error info: \"" + ex1.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked, independent of TrackOutputs.
                    base.TrackData("", ErrorText, context);
                    // When StopOnError is not "Yes", the failure is recorded but the workflow
                    // keeps running.
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(ErrorText); }
                }  
            }
        }
    }
}
