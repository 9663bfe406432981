/*
 * Workflow activity that asks the Hyper-V image management service over WMI to merge a
 * differencing virtual hard disk into a parent image and reports a success flag. Execute fills the
 * MergeVirtualHardDisk parameters from the two path arguments, invokes the method, and only when
 * the call returns 4096 waits on VMMGMT.Utility.JobCompleted to choose between a success and a
 * failure message. The private succeeded property carries the outcome into OutputStatus. Execute
 * resets it to false first, and the public CreateDifferencingDisk, CreateFixedDisk and
 * CreateDynamicDisk methods set it to true on their own success paths. Each of those methods opens
 * its own image service object and disposes it with its parameters through using blocks.
 */
using System.Activities;
using System.ComponentModel;
using System.Management;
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
    /// Attributes place the activity in the toolbox tree under the Microsoft HyperV path and bind
    /// it to the merge designer. The description text states the permission requirement shown to
    /// workflow authors.
    /// </summary>
    [Act.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Merge Virtual Hard Disk")]
    [Act.Attributes.CustomDescription("Merges a differencing virtual hard disk file with its parents. If the user executing this function does not have permission to update the virtual machines, then this function will fail")]
    [Act.Attributes.ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Act.Attributes.ShowInToolbox(true)]
    [Designer(typeof(Designers.MergeVirtualDiskDesigner))]
    public sealed class MergeVirtualDisk : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        #region Constructor
        public MergeVirtualDisk()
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
        /// Copied into the SourcePath WMI parameter and echoed back in the tracked result message.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Source Path"), Description("A fully qualified path that specifies the location of the merging file")]
        [Act.Attributes.ShowDropDown(true)]
        [Editor(typeof(PE.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SourcePath { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Destination Path"), Description("A fully qualified path that specifies the location of the parent disk image file into which data is to be merged. This could be the immediate parent virtual disk image of the merging file or parent disk image few levels up the differencing drive chain.")]
        [Act.Attributes.ShowDropDown(true)]
        [Editor(typeof(PE.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DestinationPath { get; set; }

        /// <summary>
        /// Set to true only when the 4096 branch in Execute sees JobCompleted return true. Any
        /// other return value, or a failed job, leaves it false.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output"), DisplayName("Output Status")]
        [Description("A bool value indicating if the merge was successfully done")]
        [Act.Attributes.ShowDropDown(true)]
        [Editor(typeof(PE.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the virtual system global settings
        /// </summary>
        /// <param name="scope">A ManagementScope object representing the namespace of the Hypervisor</param>
        /// <param name="vmname">A string representing the name of the virtual machine</param>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {
            // retrieve the default global settings
            ManagementPath path = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            // The class and the instance created from it are both disposed by using blocks. The
            // XML string returned by GetText does not depend on either object afterwards.
            ManagementClass classInstance = new ManagementClass(scope, path, null);
            using (classInstance)
            {
                // create the new system setting data instance
                ManagementObject instance = classInstance.CreateInstance();
                using (instance)
                {
                    // specify the name of the virtual machine
                    instance["ElementName"] = vmname;
                    // Serializes the unsaved instance as CIM DTD 2.0 XML with only ElementName
                    // set. Nothing is written to the host; the text is only returned.
                    return instance.GetText(TextFormat.CimDtd20);
                }
            }
        }

        #endregion

        #region Private variables

        /// <summary>
        /// State shared by Execute and the three Create methods. It lives on the activity object,
        /// so a true value set by one call stays until Execute resets it.
        /// </summary>
        private bool succeeded { get; set; }
        #endregion

        #region Implementation of the Execute method
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes the activity does nothing and OutputStatus is not set.
            if (this.Enabled == yesno.Yes.ToString())
            {
                try
                {
                    // Reset before any WMI work so that a true left by an earlier run or by a
                    // Create method cannot reach OutputStatus.
                    succeeded = false;
                    ManagementScope scope = VMMGMT.Helper.PersistanceConnectionCheck(connection.Get(context));
                    // Stays null unless ReturnValue is 4096. In that case TrackData receives null
                    // when tracking is on.
                    string tResult = null;
                    ManagementObject imageService = VMMGMT.Utility.GetServiceObject(scope, "Msvm_ImageManagementService");

                    // GetMethodParameters returns the in-parameter object for
                    // MergeVirtualHardDisk, and its properties must be filled before InvokeMethod.
                    ManagementBaseObject mergeParams = imageService.GetMethodParameters("MergeVirtualHardDisk");
                    mergeParams["SourcePath"] = SourcePath.Get(context);
                    mergeParams["DestinationPath"] = DestinationPath.Get(context);

                    ManagementBaseObject result = imageService.InvokeMethod("MergeVirtualHardDisk", mergeParams, null);

                    // The unboxing cast requires ReturnValue to be a UInt32. Only 4096 leads to
                    // JobCompleted; any other value skips both messages and leaves succeeded
                    // false.
                    if ((UInt32)result["ReturnValue"] == 4096)
                    {
                        // JobCompleted receives the out-parameters and the scope, and its bool
                        // decides the branch. For a source path disk.vhd the success text is
                        // "disk.vhd was merged successfully."
                        if (VMMGMT.Utility.JobCompleted(result, scope))
                        {
                            tResult = string.Format("{0} was merged successfully.", mergeParams["SourcePath"]);
                            succeeded = true;
                        }
                        else
                        {
                            tResult = string.Format("Unable to merge {0}", mergeParams["SourcePath"]);
                        }
                    }

                    // Disposal happens only on this non-exception path. tResult keeps its text
                    // because string.Format has already copied SourcePath into it.
                    mergeParams.Dispose();
                    result.Dispose();
                    imageService.Dispose();
                    OutputStatus.Set(context, succeeded);
                    if (this.TrackOutputs == yesno.Yes.ToString())
                    {
                        TrackData("", tResult, context);
                    }
                    // The connection argument is read again to hand the scope back for closing,
                    // after all WMI objects have been disposed.
                    VMMGMT.Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (System.Exception exc)
                {
                    // Example: an exception with message "Access denied" and no inner exception
                    // gives: An error has occurred. The error is "Access denied". The inner
                    // exception is appended in full ToString form.
                    string errMessage = "An error has occurred. " + "The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errMessage = errMessage + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    // Tracked regardless of the TrackOutputs setting.
                    TrackData("", errMessage, context);
                    // Rethrown as a new Exception that carries only the text. Otherwise the
                    // activity finishes normally without setting OutputStatus.
                    if (this.StopOnError == yesno.Yes.ToString())
                    {
                        throw new System.Exception(errMessage);
                    }

                }

            }
        }
        #endregion

        /// <summary>
        /// Creates a differencing disk at newImage whose parent is baseImage and returns a status
        /// string. It returns a success message when the job completes, a failure message when it
        /// does not, and null when the call returns anything other than 4096. A null or empty
        /// argument throws ArgumentNullException before any WMI call is made.
        /// </summary>
        public string CreateDifferencingDisk(string newImage, string baseImage, ManagementScope scope)
        {
            if (String.IsNullOrEmpty(newImage))
                throw new ArgumentNullException("newImage");
            if (String.IsNullOrEmpty(baseImage))
                throw new ArgumentNullException("baseImage");
            using (ManagementObject imageService = VMMGMT.Utility.GetServiceObject(scope, "Msvm_ImageManagementService"))
            {
                // The nested using blocks dispose the out-parameters, in-parameters and service
                // object in that order, including when a return statement leaves early.
                using (ManagementBaseObject inParams = imageService.GetMethodParameters("CreateDifferencingVirtualHardDisk"))
                {
                    inParams["ParentPath"] = baseImage;
                    inParams["Path"] = newImage;

                    using (ManagementBaseObject outParams = imageService.InvokeMethod("CreateDifferencingVirtualHardDisk", inParams, null))
                    {
                        if ((UInt32)outParams["ReturnValue"] == 4096)
                        {
                            if (VMMGMT.Utility.JobCompleted(outParams, scope))
                            {
                                succeeded = true;
                                // This is the only place this method changes succeeded. The
                                // failure branch returns without clearing it.
                                return String.Format("{0} was created successfully.", inParams["Path"]);
                            }
                            else
                                return String.Format("Unable to create {0}", inParams["Path"]);
                        }
                    }
                }
            }
            // Reached only when ReturnValue is not 4096.
            return null;
        }

        /// <summary>
        /// Requests a fixed-size disk of size gibibytes at newImage. Argument checks, status
        /// strings and the null return follow the same rules as CreateDifferencingDisk.
        /// </summary>
        public string CreateFixedDisk(string newImage, int size, ManagementScope scope)
        {
            if (String.IsNullOrEmpty(newImage))
                throw new ArgumentNullException("newImage");
            using (ManagementObject imageService = VMMGMT.Utility.GetServiceObject(scope, "Msvm_ImageManagementService"))
            {
                using (ManagementBaseObject inParams = imageService.GetMethodParameters("CreateFixedVirtualHardDisk"))
                {
                    inParams["Path"] = newImage;
                    // The cast to UInt64 applies to size before the multiplications, so they run
                    // in 64 bits. For example, size 40 gives 40 * 1073741824 = 42949672960 bytes,
                    // which is beyond the int range.
                    inParams["MaxInternalSize"] = (UInt64)size * 1024 * 1024 * 1024;

                    using (ManagementBaseObject outParams = imageService.InvokeMethod("CreateFixedVirtualHardDisk", inParams, null))
                    {
                        if ((UInt32)outParams["ReturnValue"] == 4096)
                        {
                            if (VMMGMT.Utility.JobCompleted(outParams, scope))
                            {
                                succeeded = true;
                                return String.Format("{0} was created successfully.", inParams["Path"]);
                            }
                            else
                                return String.Format("Unable to create {0}", inParams["Path"]);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Requests a dynamic disk at newImage with size gibibytes as its maximum internal size. It
        /// returns a success text, a failure text, or null when ReturnValue is not 4096, and sets
        /// succeeded only on success.
        /// </summary>
        public string CreateDynamicDisk(string newImage, int size, ManagementScope scope)
        {
            if (String.IsNullOrEmpty(newImage))
                throw new ArgumentNullException("newImage");
            using (ManagementObject imageService = VMMGMT.Utility.GetServiceObject(scope, "Msvm_ImageManagementService"))
            {
                using (ManagementBaseObject inParams = imageService.GetMethodParameters("CreateDynamicVirtualHardDisk"))
                {
                    inParams["Path"] = newImage;
                    // Converted to bytes in 64-bit arithmetic. For example, size 1 gives
                    // 1073741824.
                    inParams["MaxInternalSize"] = (UInt64)size * 1024 * 1024 * 1024;

                    using (ManagementBaseObject outParams = imageService.InvokeMethod("CreateDynamicVirtualHardDisk", inParams, null))
                    {
                        if ((UInt32)outParams["ReturnValue"] == 4096)
                        {
                            if (VMMGMT.Utility.JobCompleted(outParams, scope))
                            {
                                succeeded = true;
                                return String.Format("{0} was created successfully.", inParams["Path"]);
                            }
                            else
                                return String.Format("Unable to create {0}", inParams["Path"]);
                        }
                    }
                }
            }
            // Reached only when ReturnValue is not 4096.
            return null;
        }
    }
}
