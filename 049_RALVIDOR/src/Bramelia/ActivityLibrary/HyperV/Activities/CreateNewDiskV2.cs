/*
 * Creates a virtual hard disk file on a Hyper-V host. Execute picks VHD or VHDX from the path's
 * extension, maps DiskType to a disk kind, packs path, parent path and size into a
 * VirtualHardDiskSettingData, and passes its embedded-instance text to CreateVirtualHardDisk on
 * the image management service found by GetImageManagementService. An immediate zero return, or a
 * 4096 return whose job then completes, sets the private succeeded flag, which is copied to
 * OutputCreated. CreateDifferencingDisk, CreateFixedDisk and CreateDynamicDisk are separate public
 * entry points that call the per-kind service methods, return a message string and set the same
 * flag.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// This Activity creates a new virtual hard disk
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create New Disk")]
    [CustomDescription("Create a new disk and add it to a virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateNewDiskDesigner))]
    public sealed class CreateNewDiskV2 : RALVIDORActivityBase
    {
        public CreateNewDiskV2()
            : base()
        {
            // Stored as the name of the editor's enum member; Execute chooses the disk kind by
            // comparing this string with VirtualHardDiskType member names.
            DiskType = HyperVDiskTypeEditor.HyperVDiskType.DifferencingDisk.ToString();
        }

        /// <summary>
        /// Read once to get the scope and again to close the connection when the run finishes
        /// without an exception.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Specify the virtual disk type.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Disk Type")]
        [Description("Specify the virtual disk type")]
        [Editor(typeof(HyperVDiskTypeEditor), typeof(PropertyValueEditor))]
        public string DiskType { get; set; }


        /// <summary>
        /// Full Path of the new virtual disk with
        /// Path the full pathname of the new virtual disk (VHD) to create on the host.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Virtual Hard Disk Path")]
        [Description("Full Path of the new virtual disk with")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VirtualHardDiskPath { get; set; }


        /// <summary>
        /// Full Parent Path of the  virtual disk
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Virtual Hard Disk Parent Path")]
        [Description("Full Parent Path of the  virtual disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ParentPath  { get; set; }


        /// <summary>
        /// Size of the new virtual disk in Gb
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Size")]
        [Description("Size of the new virtual disk in Gb")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> FileSize { get; set; }

        /// <summary>
        /// Mirrors the succeeded flag; left unset when an exception is caught.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("A bool value indicating if the virtual hard disk was successfully created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputCreated { get; set; }

        /// <summary>
        /// Gets the first object in a collection of WMI objects.
        /// </summary>
        /// <param name="collection">Collection of WMI objects.</param>
        /// <returns>Returns the first object in a collection of WMI objects.</returns>
        public static ManagementObject GetFirstObjectFromCollection
            (ManagementObjectCollection collection)
        {
            // An empty collection throws an ArgumentException naming the parameter instead of
            // returning null, so callers never receive a null service.
            if (collection.Count == 0)
            {
                throw new ArgumentException("The collection contains no objects", "collection");
            }

            // Returns the first object the enumeration yields; with several instances, which one
            // comes first is up to WMI.
            foreach (ManagementObject managementObject in collection)
            {
                return managementObject;
            }

            return null;
        }

        /// <summary>
        /// Gets the image management service.
        /// </summary>
        /// <param name="scope">Instance of management scope.</param>
        /// <returns>Returns the image management service.</returns>
        internal static ManagementObject GetImageManagementService(ManagementScope scope)
        {
            // The class is built from its name alone and the scope is assigned before
            // GetInstances, so the query runs in the connected host's namespace.
            using (ManagementClass classObj = new ManagementClass("Msvm_ImageManagementService"))
            {
                classObj.Scope = scope;

                return GetFirstObjectFromCollection(classObj.GetInstances());
            }
        }

        /// <summary>
        /// Gets a virtual machine global setting data instance.
        /// </summary>
        /// <param name="scope">Instance of the scope object.</param>
        /// <param name="vmname">The virtual machine name.</param>
        /// <returns>Returns a virtual machine global setting data instance.</returns>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {
            // Creates an unsaved instance of the named settings class, sets its ElementName, and
            // returns it as CIM-DTD 2.0 text; the WMI objects are disposed once the text is
            // captured.
            ManagementPath classPath = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            ManagementClass vssdClass = new ManagementClass(scope, classPath, null);

            ManagementObject vssdDefault;

            // Use the Virtual Machine
            vssdDefault = vssdClass.CreateInstance();

            vssdDefault["ElementName"] = vmname;

            var text = vssdDefault.GetText(TextFormat.CimDtd20);
            vssdDefault.Dispose();
            vssdClass.Dispose();

            return text;
        }

        /// <summary>
        /// Instance state shared by Execute and the three Create helpers; each of them sets it to
        /// true only on success.
        /// </summary>
        private bool succeeded { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Reset at the start of each run, so a true value left by an earlier run or
                    // helper call cannot be reported as this run's result.
                    succeeded = false;
                    var scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    string result = null;
                    VirtualHardDiskFormat diskFormat;

                    string path = VirtualHardDiskPath.Get(context);
                    // Path.GetExtension returns null for a null path, and that case falls through
                    // to Vhd below.
                    string ext = Path.GetExtension(path);
                    // The comparison is exact, so only a lowercase ".vhdx" extension selects Vhdx;
                    // ".VHDX", ".vhd" or no extension all select Vhd.
                    if (ext == ".vhdx")
                        diskFormat = VirtualHardDiskFormat.Vhdx;
                    else
                        diskFormat = VirtualHardDiskFormat.Vhd;

                    // Differencing is chosen only when DiskType equals that member's name exactly;
                    // every other value gives DynamicallyExpanding. The size is cast to long
                    // before multiplying, so 20 becomes 20 × 1024 × 1024 × 1024 = 21474836480
                    // bytes instead of overflowing int.
                    VirtualHardDiskSettingData vhdSettings = new VirtualHardDiskSettingData(
                        DiskType.Equals(VirtualHardDiskType.Differencing.ToString()) ? VirtualHardDiskType.Differencing : DiskType.Equals(VirtualHardDiskType.DynamicallyExpanding.ToString()) ? VirtualHardDiskType.DynamicallyExpanding : VirtualHardDiskType.DynamicallyExpanding,
                        diskFormat,
                        VirtualHardDiskPath.Get(context),
                        ParentPath.Get(context),
                        (long)FileSize.Get(context) * 1024 * 1024 * 1024,
                        0,            // Logical sector size is obsolete and should always be set to 0.
                        0,            // Physical sector size is obsolete and should always be set to 0.
                        0);           // Block size is obsolete and should always be set to 0.
                    
                    // Disposing the service, parameters and results in nested using blocks
                    // releases them even when the call throws.
                    using (ManagementObject imageManagementService = GetImageManagementService(scope))
                    {
                        using (ManagementBaseObject inParams = imageManagementService.GetMethodParameters("CreateVirtualHardDisk"))
                        {
                            // The settings are passed as embedded-instance text built from the
                            // host name and the service path, not as a ManagementObject.
                            inParams["VirtualDiskSettingData"] = vhdSettings.GetVirtualHardDiskSettingDataEmbeddedInstance(scope.Path.Server, imageManagementService.Path.Path);
                            using (ManagementBaseObject outParams = imageManagementService.InvokeMethod("CreateVirtualHardDisk", inParams, null))
                            {
                                // The raw return code is logged before the cast, so it shows up in
                                // the log even if the cast below throws.
                                this.TrackData("", "Virtual Hard Disk Return Value:" + outParams["ReturnValue"], context);
                                uint returnValue = (uint)outParams["ReturnValue"];
                                // Zero means the disk was created synchronously; 4096 means a job
                                // was started and counts only once it completes. Any other code
                                // leaves succeeded false.
                                if (returnValue == 0 || (returnValue == 4096 && Utility.JobCompleted(outParams, scope)))
                                    succeeded = true;
                            }
                        }
                    }

                    // Reports the flag reset at the start of this run and set only by the check
                    // above.
                    OutputCreated.Set(context, succeeded);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("", result, context);


                    // Reached only when nothing above threw; on an exception the connection stays
                    // open.
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception exc)
                {
                    // Joins the exception message with the inner exception's full text when one
                    // exists.
                    string errMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                        errMsg = errMsg + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    this.TrackData("", errMsg, context);
                    // With StopOnError set to "Yes", the run fails with a plain Exception holding
                    // the composed text; otherwise it goes on after logging.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMsg);
                }
            }
        }

        /// <summary>
        /// Creates a differencing disk at newImage on top of baseImage and returns a status
        /// message; returns null for any return code other than 4096.
        /// </summary>
        public string CreateDifferencingDisk(
            string newImage,
            string baseImage,
            ManagementScope scope)
        {
            // Both paths are checked up front, so an empty value fails before the host is
            // contacted.
            if (string.IsNullOrEmpty(newImage))
            {
                throw (new ArgumentNullException("newImage"));
            }

            if (string.IsNullOrEmpty(baseImage))
            {
                throw (new ArgumentNullException("baseImage"));
            }

            using (ManagementObject imageService = Utility.GetServiceObject(scope, "Msvm_ImageManagementService"))
            {
                using (var inParameters = imageService.GetMethodParameters("CreateDifferencingVirtualHardDisk"))
                {
                    // ParentPath is the existing base image; Path is the new file to create.
                    inParameters["ParentPath"] = baseImage;
                    inParameters["Path"] = newImage;

                    using (var outParameters = imageService.InvokeMethod("CreateDifferencingVirtualHardDisk", inParameters, null))
                    {
                        // Only an asynchronous start is handled; a synchronous zero return, or any
                        // error code, ends at the final return with null and leaves succeeded
                        // unchanged.
                        if ((UInt32)outParameters["ReturnValue"] == 4096)
                        {
                            if (Utility.JobCompleted(outParameters, scope))
                            {
                                // The shared flag is set before the message is built, so a caller
                                // can read succeeded afterwards.
                                succeeded = true;
                                return string.Format("{0} was created successfully.", inParameters["Path"]);
                            }
                            else
                            {
                                return string.Format("Unable to create {0}", inParameters["Path"]);
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a fixed-size disk of size gigabytes at newImage and returns a status message, or
        /// null when the return code is not 4096.
        /// </summary>
        public string CreateFixedDisk(
            string newImage,
            int size,
            ManagementScope scope)
        {
            if (string.IsNullOrEmpty(newImage))
            {
                throw (new ArgumentNullException("newImage"));
            }

            using (ManagementObject imageService =  Utility.GetServiceObject(scope, "Msvm_ImageManagementService"))
            {

                using (var inParameters = imageService.GetMethodParameters("CreateFixedVirtualHardDisk"))
                {
                    inParameters["Path"] = newImage;
                    // Casting to ulong before multiplying keeps the product from overflowing int;
                    // for example, 10 gives 10737418240 bytes.
                    inParameters["MaxInternalSize"] = ((ulong)size * 1024 * 1024 * 1024);

                    using (var outParameters = imageService.InvokeMethod("CreateFixedVirtualHardDisk", inParameters, null))
                    {
                        if ((UInt32)outParameters["ReturnValue"] == 4096)
                        {
                            if (Utility.JobCompleted(outParameters, scope))
                            {
                                // Setting the shared flag here lets a caller read the outcome as
                                // well as the message.
                                succeeded = true;
                                return string.Format("{0} was created successfully.", inParameters["Path"]);
                            }
                            else
                            {
                                return string.Format("Unable to create {0}", inParameters["Path"]);
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a dynamically expanding disk at newImage, with a maximum size of size gigabytes,
        /// and returns a status message, or null when the return code is not 4096.
        /// </summary>
        public string CreateDynamicDisk(
            string newImage,
            int size,
            ManagementScope scope)
        {
            if (string.IsNullOrEmpty(newImage))
            {
                throw (new ArgumentNullException("newImage"));
            }

            using (ManagementObject imageService = Utility.GetServiceObject(scope, "Msvm_ImageManagementService"))
            {
                using (var inParameters = imageService.GetMethodParameters("CreateDynamicVirtualHardDisk"))
                {
                    inParameters["Path"] = newImage;
                    // Same byte conversion as in CreateFixedDisk: 1 gives 1073741824 bytes.
                    inParameters["MaxInternalSize"] = ((ulong)size * 1024 * 1024 * 1024);

                    using (var outParameters = imageService.InvokeMethod("CreateDynamicVirtualHardDisk", inParameters, null))
                    {
                        if ((UInt32)outParameters["ReturnValue"] == 4096)
                        {
                            // A started job counts as success only if Utility.JobCompleted reports
                            // it finished.
                            if (Utility.JobCompleted(outParameters, scope))
                            {
                                succeeded = true;
                                return string.Format("{0} was created successfully.", inParameters["Path"]);
                            }
                            else
                            {
                                return string.Format("Unable to create {0}", inParameters["Path"]);
                            }
                        }
                    }
                }
            }

            // Reached when the service returned anything but 4096; succeeded is not touched.
            return null;
        }
    }
}
