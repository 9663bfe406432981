/*
 * Adds a disk drive resource to a Hyper-V virtual machine over WMI and attaches a VHD path to it,
 * as a workflow activity. Execute gets a management scope from the connection argument and finds
 * the VM by name. It makes sure the VM has an emulated IDE controller, adds a drive under that
 * controller, then adds a storage resource whose Connection holds the VHD path. Each addition goes
 * through AddVirtualSystemResource, which calls AddResourceSettings on the virtual system
 * management service. Errors are caught, formatted and tracked, and are rethrown only when
 * StopOnError is Yes, while static helpers attach VHDs through the image management service and
 * poll asynchronous WMI jobs until they finish.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Virtual Harddrive")]
    [CustomDescriptionAttribute("Creates a virtual harddrive for the specified VM")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolboxAttribute(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.AddVirtualHarddriveDesigner))]
    public sealed class AddVirtualHarddriveV2 : RALVIDORActivityBase
    {
        public AddVirtualHarddriveV2() : base()
        {
        }

        #region scripting properties
        // Parameters
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Read in Execute and passed to GetTargetComputer to find the VM that receives the
        /// controller, drive and storage resources.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM name")]
        [Description("Name of the vm to be created")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Network Adapter Name")]
        [Description("Name of the network adapter")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NetworkAdapterName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Address")]
        [Description("Specify the MAC Address")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Address { get; set; }

        /// <summary>
        /// Execute reads this value and passes it as is as the only element of the storage
        /// resource's Connection array.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VHD Name")]
        [Description("The name of the virtual hard drive")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vhdToMount { get; set; }

        // Outputs
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("A bool value indicating if the vm was successfully created")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputCreated { get; set; }


        #endregion
        #region private methods




        /// <summary>
        /// Creates a new, unsaved instance of the global setting data class in the given scope with
        /// only ElementName set. It returns the instance serialized as CIM DTD 2.0 text, so only
        /// the string outlives the two WMI objects disposed here.
        /// </summary>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {
            var path = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            var wmiClass = new ManagementClass(scope, path, null);
            var result = wmiClass.CreateInstance();
            result["ElementName"] = vmname;

            string text = result.GetText(TextFormat.CimDtd20);

            result.Dispose();
            wmiClass.Dispose();

            return text;

        }// End of GetVirtualSystemGlobalSettingDataInstance()

        #endregion
        /// <summary>
        /// Runs the whole sequence synchronously: each WMI call blocks, and any exception from the
        /// scope lookup through the last resource addition lands in the single catch below.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only run when the activity is enabled
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                // A disabled activity returns before any connection is resolved or any data is
                // tracked.
                return;
            }

            // Add try catch to catch error
            try
            {
                // If no step throws, the flag is set to true further down, so the success path
                // always tracks true.
                bool vhdCreated = false;

                // Get the management scope from the connection
                ManagementScope scope = RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Helper.PersistanceConnectionCheck(connection.Get(context));

                // Get the target host
                ManagementObject computerSystem;
                // The returned VM object is used both to search for existing resources and,
                // through its WMI path, as the AffectedConfiguration of every addition.
                computerSystem = RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetTargetComputer(VMName.Get(context), scope);

                // Check if an IDE controller already exists.
                using (ManagementObject ideController =
                    RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetResourceAllocationsettingData(
                    computerSystem, 5, "Microsoft:Hyper-V:Emulated IDE Controller", null))
                {
                    // A default controller with the same type number and subtype is created and
                    // added only when the search finds none, so a VM that already has one keeps it
                    // unchanged.
                    if (ideController == null)
                    {  // Create a new IDE controller.
                        ManagementObject newIdeController =
                            RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetResourceAllocationsettingDataDefault(
                            scope, 5, "Microsoft:Hyper-V:Emulated IDE Controller", null);
                        AddVirtualSystemResource(scope, computerSystem, newIdeController);
                    }
                }

                // Find the IDE controller
                using (ManagementObject ideController =
                    RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetResourceAllocationsettingData(computerSystem,
                    5, "Microsoft:Hyper-V:Emulated IDE Controller", null))
                {
                    // The controller is looked up again instead of using the result of the
                    // addition above, so one lookup covers both the existing and the newly added
                    // case. If it is still missing, the ArgumentException goes to the catch below.
                    if (ideController == null)
                        throw new ArgumentException(string.Format("No IDE controller!"));

                    // Create a new virtual hard disk
                    using (ManagementObject newHardDisk =
                        RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetResourceAllocationsettingDataDefault(scope,
                        21, "Microsoft:Hyper-V:Synthetic Disk Drive", null))
                    {
                        // The drive is parented to the controller's WMI path and placed at address
                        // 0 with a limit of 1 before it is added.
                        newHardDisk["Parent"] = ideController.Path;
                        newHardDisk["Address"] = 0;
                        newHardDisk["Limit"] = 1;

                        // The returned object is built from the first string that
                        // AddVirtualSystemResources returns, and it becomes the Parent of the
                        // storage resource below. It is null when the service reported neither 0
                        // nor a completed job.
                        ManagementObject disk = AddVirtualSystemResource(scope, computerSystem, newHardDisk);


                        // Mount the vhd
                        ManagementObject storage =
                            RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetResourceAllocationsettingDataDefault(scope,
                            21, "Microsoft:Hyper-V:Synthetic Disk Drive", null);
                        storage["Parent"] = disk;
                        // Connection takes an array of strings; here it holds exactly one entry,
                        // the vhdToMount value.
                        storage["Connection"] = new string[] { vhdToMount.Get(context) };
                        AddVirtualSystemResource(scope, computerSystem, storage);
                        // Reached only after the drive and storage additions have returned without
                        // throwing.
                        vhdCreated = true;
                    }
                }

                // track output data
                this.TrackData("Added", vhdCreated.ToString(), context);

                // Close Connection (destroys connection just for this activity, if not persistent)
                RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Helper.CloseConnection(connection.Get(context), scope);
            }
            catch (Exception ex)
            {
                // track data to chain
                string me = "";
                // Builds the tracked message from the exception text and, when present, the inner
                // exception's full string form. Example: an ArgumentException "No IDE controller!"
                // with no inner exception gives: An error has occurred. The error is "No IDE
                // controller!".
                me = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    me = me + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // The message is tracked under an empty key, so it reaches the chain even when the
                // activity does not stop.
                this.TrackData("", me, context);

                // if Stop on error is enabled then break out of the sequence and fail
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // The new exception carries only the formatted message text, so it is what the
                    // failing workflow reports.
                    throw new System.Exception(me);
                }
            }
        }



        /// <summary>
        /// Numeric job states as the Hyper-V job object reports them. IsJobComplete and
        /// IsJobSuccessful cast the raw value to this type, so each member must keep the number the
        /// service uses.
        /// </summary>
        private enum JobState
        {
            New = 2,
            Starting = 3,
            Running = 4,
            Suspended = 5,
            ShuttingDown = 6,
            Completed = 7,
            Terminated = 8,
            Killed = 9,
            Exception = 10,
            CompletedWithWarnings = 32768
        };
        /// <summary>
        /// Count is checked first, so an empty collection throws ArgumentException instead of
        /// returning null. Otherwise the first item produced by enumeration is returned.
        /// </summary>
        public static ManagementObject GetFirstObjectFromCollection(ManagementObjectCollection collection)
        {
            if (collection.Count == 0)
                throw new System.ArgumentException("The collection contains no objects", "collection");

            foreach (System.Management.ManagementObject managementObject in collection)
                return managementObject;

            return null;
        }
        // Mounts a virtual hard drive
        internal static void AttachVirtualHardDisk(string ServerName, string VirtualHardDiskPath, string AssignDriveLetters, string ReadOnly)
        {
            // Get current scope
            ManagementScope ms = new ManagementScope(@"\\" + ServerName + @"\root\virtualization\v2");

            // Get Service from scope 
            using (ManagementObject imageManagementService = GetImageManagementService(ms))
            {
                // Get the method parameters
                using (ManagementBaseObject inParams =
                    imageManagementService.GetMethodParameters("AttachVirtualHardDisk"))
                {
                    // All three inputs go into the method's in-parameters as given, including the
                    // two option values, which are passed as strings.
                    inParams["Path"] = VirtualHardDiskPath;
                    inParams["AssignDriveLetter"] = AssignDriveLetters;
                    inParams["ReadOnly"] = ReadOnly;

                    using (ManagementBaseObject outParams =
                        imageManagementService.InvokeMethod("AttachVirtualHardDisk", inParams, null))
                    {
                        // Because throwIfFailed is true, a failed call or a failed job throws
                        // here; the Boolean result is not used.
                        ValidateOutput(outParams, ms, true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Binds the service class to the given scope and returns its first instance, throwing
        /// through GetFirstObjectFromCollection when there is none. The class object is disposed
        /// here, and the returned instance is owned by the caller, which disposes it in
        /// AttachVirtualHardDisk.
        /// </summary>
        internal static ManagementObject GetImageManagementService(ManagementScope scope)
        {
            using (ManagementClass classInstance = new ManagementClass("Msvm_ImageManagementService"))
            {
                classInstance.Scope = scope;
                return GetFirstObjectFromCollection(classInstance.GetInstances());
            }
        }

        public static bool ValidateOutput(ManagementBaseObject outputParameters, ManagementScope scope, bool throwIfFailed, bool printErrors)
        {
            // This function checks a method's return value in various ways and throws an exception
            // if the method failed and throwing is requested.
            bool success = true;
            string errorMessage = "The method call failed.";

            // 4096 means the method started an asynchronous job; its path is read from the Job
            // output and bound to the same scope before polling.
            if ((uint)outputParameters["ReturnValue"] == 4096) // Hyper-V rv for "Method Started" 
            {
                // Wait for the asynchronous job to finish
                using (ManagementObject job = new ManagementObject((string)outputParameters["Job"]))
                {
                    job.Scope = scope;
                    // Each pass waits one second and then re-reads the job with Get, and the loop
                    // ends only when IsJobComplete reports a terminal state.
                    while (!IsJobComplete(job["JobState"]))
                    {
                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1.0));
                        job.Get();
                    }

                    // Example: a job that ends in Killed (9) ends the loop but fails this check.
                    // Success becomes false, and a non-empty ErrorDescription replaces the default
                    // message.
                    if (!IsJobSuccessful(job["JobState"]))
                    {
                        success = false;
                        if (!string.IsNullOrEmpty((string)job["ErrorDescription"]))
                        {
                            errorMessage = (string)job["ErrorDescription"];
                        }

                        // Either flag being true throws the same ManagementException; with both
                        // false the method returns false.
                        if (printErrors)
                            throw new ManagementException(errorMessage);

                        if (throwIfFailed)
                            throw new ManagementException(errorMessage);
                    }
                }
            }
            else if ((uint)outputParameters["ReturnValue"] != 0) //Method did not complete
            {
                // A return value other than 0 and 4096 fails at once with no job to inspect, so
                // only the default message is available.
                success = false;
                if (throwIfFailed)
                {
                    throw new ManagementException(errorMessage);
                }
            }

            // A return value of 0 leaves success true without any waiting.
            return success;
        }

        /// <summary>
        /// Terminated, Exception and Killed count as complete alongside the two completed states,
        /// so polling stops on failure as well as on success. New, Starting, Running, Suspended and
        /// ShuttingDown keep it going.
        /// </summary>
        private static bool IsJobComplete(object jobStateObj)
        {
            // The boxed value is unboxed to ushort before the enum cast; unboxing it directly as
            // JobState, whose underlying type is int, would throw InvalidCastException.
            JobState jobState = (JobState)(ushort)jobStateObj;
            switch (jobState)
            {
                case JobState.Completed:
                case JobState.CompletedWithWarnings:
                case JobState.Terminated:
                case JobState.Exception:
                case JobState.Killed:
                    return true;
                default:
                    return false;
            }
        } // End of IsJobComplete()

        /// <summary>
        /// Only Completed and CompletedWithWarnings count as success, so a completion with warnings
        /// is treated the same as a clean one.
        /// </summary>
        private static bool IsJobSuccessful(object jobStateObj)
        {
            JobState jobState = (JobState)(ushort)jobStateObj;
            return (jobState == JobState.Completed || jobState == JobState.CompletedWithWarnings);
        } // End of IsJobSuccessful()

        /// <summary>
        /// Wraps a single resource for AddVirtualSystemResources and turns the first returned
        /// string into a ManagementObject in the same scope. It returns null when the batch call
        /// returned null.
        /// </summary>
        private ManagementObject AddVirtualSystemResource(ManagementScope scope, ManagementObject virtualMachine,
        ManagementObject resourceToAdd)
        {
            ManagementObject[] resourcesToAdd = {resourceToAdd};
            string[] resources = AddVirtualSystemResources(scope, virtualMachine, resourcesToAdd);

            if (resources != null)
                return new ManagementObject(scope, new ManagementPath(resources[0]), null);
            else
                return null;
        }

        /// <summary>
        /// Serializes each resource setting to CIM DTD 2.0 text in input order and passes the
        /// array, with the VM's path, to AddResourceSettings.
        /// </summary>
        private string[] AddVirtualSystemResources(ManagementScope scope, ManagementObject virtualMachine, ManagementObject[] resourcesToAdd)
        {
            using (ManagementObject virtualSystemManagementService =
                RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService"))
            using (ManagementBaseObject inParams =
                virtualSystemManagementService.GetMethodParameters("AddResourceSettings"))
            {
                // The counter first sizes the array and is then reset to zero to serve as the
                // write index.
                int resourceCount = resourcesToAdd.GetLength(0);
                string[] resourceSettings = new string[resourceCount];
                resourceCount = 0;

                foreach (ManagementObject resourceSetting in resourcesToAdd)
                {
                    resourceSettings[resourceCount] = resourceSetting.GetText(TextFormat.CimDtd20);
                    resourceCount++;
                }

                inParams["ResourceSettings"] = resourceSettings;
                inParams["AffectedConfiguration"] = virtualMachine.Path.Path;

                using (ManagementBaseObject outParams = virtualSystemManagementService.InvokeMethod("AddResourceSettings", inParams, null))
                {
                    // A null result from InvokeMethod becomes an ArgumentException, which
                    // Execute's catch reports.
                    if (outParams == null)
                        throw new ArgumentException(string.Format("Could not add new resource to virtual system!"));

                    // With 4096 the result depends on Utility.JobCompleted: the Job output is
                    // returned only when it reports completion, and null otherwise.
                    if ((uint) outParams["ReturnValue"] == (uint) 4096)
                    {
                        // WMI-V2 Convention = 4096
                        if (RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.JobCompleted(outParams, scope))
                        {
                            return new string[] {(string) outParams["Job"]};
                        }

                        return null;
                    }

                    // With 0 the call finished synchronously, and the Job output is returned as
                    // the single element.
                    if ((uint) outParams["ReturnValue"] == (uint) 0)
                    {
                        // WMI-V1 Convention = 0
                        return new string[] {(string) outParams["Job"]};
                    }

                    // Any other return value yields null rather than an exception, and
                    // AddVirtualSystemResource passes it on as a null object.
                    return null;
                }
            }
        }

    }
}
