/*
 * Workflow activity that attaches a virtual hard disk file to a Hyper-V virtual machine over WMI.
 * Execute resolves the host scope and the target VM, then makes sure the VM has an emulated IDE
 * controller, adding the host's default controller settings when none is found. It then adds a
 * synthetic disk drive on that controller and a virtual hard disk on that drive pointing at the
 * vhdToMount path. Each add goes through AddVirtualSystemResource and AddVirtualSystemResources,
 * which serialize the resource, call the management service and wait on any job it starts.
 * Failures are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Security;
using Designers = RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using ParamEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Attributes = RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using ActivityClasses = RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using HyperV = RALVIDOR.Flowster.ActivityLibrary.HyperV;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// The attributes only shape how the activity appears in the designer; all runtime work is in
    /// Execute, which reads connection, VMName and vhdToMount.
    /// </summary>
    [Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Virtual Harddrive")]
    [Attributes.CustomDescriptionAttribute("Creates a virtual harddrive for the specified VM")]
    [Attributes.ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Attributes.ShowInToolbox(true)]
    [Designer(typeof(Designers.AddVirtualHarddriveDesigner))]
    public sealed class AddVirtualHarddrive : ActivityClasses.RALVIDORActivityBase
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AddVirtualHarddrive()
            : base()
        {

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Connection object produced upstream; Execute hands it to PersistanceConnectionCheck to
        /// get the WMI scope and later back to CloseConnection.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [Attributes.ShowDropDown(true)]
        [Editor(typeof(ParamEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        
        /// <summary>
        /// Name passed to GetTargetComputer to find the VM that receives the controller, drive and
        /// disk.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm to be created")]
        [Attributes.ShowDropDown(true)]
        [Editor(typeof(ParamEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Network Adapter Name")]
        [Description("Name of the network adapter")]
        [Attributes.ShowDropDown(true)]
        [Editor(typeof(ParamEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NetworkAdapterName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Address")]
        [Description("Specify the MAC Address")]
        [Attributes.ShowDropDown(true)]
        [Editor(typeof(ParamEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Address { get; set; }

        /// <summary>
        /// Path of the disk file; Execute places it as the single element of the disk's Connection
        /// array.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VHD Name")]
        [Description("The name of the virtual hard drive")]
        [Attributes.ShowDropDown(true)]
        [Editor(typeof(ParamEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vhdToMount { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("A bool value indicating if the vm was successfully created")]
        [Attributes.ShowDropDown(true)]
        [Editor(typeof(ParamEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputCreated { get; set; }

        /// <summary>
        /// Builds a Msvm_VirtualSystemGlobalSettingData instance with ElementName set to vmname and
        /// returns it as CIM DTD 2.0 text, the embedded-instance string form Hyper-V management
        /// methods accept.
        /// </summary>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {
            ManagementPath path = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            ManagementClass managementClass = new ManagementClass(scope, path, null);
            // CreateInstance makes a local instance only, so setting ElementName writes nothing to
            // the host.
            ManagementObject instance = managementClass.CreateInstance();

            instance["ElementName"] = vmname;

            string settingData = instance.GetText(TextFormat.CimDtd20);

            // Both WMI objects are disposed once the text is captured, since the returned string
            // no longer depends on them.
            instance.Dispose();
            managementClass.Dispose();

            return settingData;
        }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds the string name of the YesNo enum value; any other value makes the
            // activity a no-op that tracks nothing.
            if (this.Enabled == ParamEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool actSuccess = false;

                    // Converts the connection argument into the ManagementScope used by every WMI
                    // call below.
                    ManagementScope scope = HyperV.Classes.Helper.PersistanceConnectionCheck(connection.Get(context));

                    // The VM's ManagementObject; its path becomes the TargetSystem of every add
                    // request.
                    ManagementObject targetVm = HyperV.Classes.Utility.GetTargetComputer(VMName.Get(context), scope);

                    // Looks for an existing controller by resource type 5 together with the
                    // Emulated IDE Controller subtype; when none is found, the host's default
                    // controller settings are added to the VM so the drive below has a parent.
                    using (ManagementObject vmSettings = HyperV.Classes.Utility.GetResourceAllocationsettingData(targetVm, 5, "Microsoft:Hyper-V:Emulated IDE Controller", null))
                    {
                        if (vmSettings == null)
                        {
                            ManagementObject controllerDefault = HyperV.Classes.Utility.GetResourceAllocationsettingDataDefault(scope, 5, "Microsoft:Hyper-V:Emulated IDE Controller", null);
                            AddVirtualSystemResource(scope, targetVm, controllerDefault);
                        }
                    }

                    // The lookup is repeated rather than reusing the first result, because that
                    // result is null exactly when a controller was just added; if it is still
                    // missing, the ArgumentException ends the run through the catch block.
                    using (ManagementObject IdeController = HyperV.Classes.Utility.GetResourceAllocationsettingData(targetVm, 5, "Microsoft:Hyper-V:Emulated IDE Controller", null))
                    {
                        if (IdeController == null)
                        {
                            throw new ArgumentException("No IDE controller!");
                        }
                        // Starts from the host's default Synthetic Disk Drive settings (type 22)
                        // and points their Parent at the controller's WMI path, so the drive is
                        // created on that controller.
                        using (ManagementObject driveDefault = HyperV.Classes.Utility.GetResourceAllocationsettingDataDefault(scope, 22, "Microsoft:Hyper-V:Synthetic Disk Drive", null))
                        {
                            // Set the properties for this new drive.
                            driveDefault["Parent"] = IdeController.Path;
                            // Address 0 is the drive's location on the controller; these values
                            // are set on the template before it is serialized, so they travel with
                            // the add request.
                            driveDefault["Address"] = 0;
                            driveDefault["Limit"] = 1;

                            // The result is bound to the first path in NewResources, the drive as
                            // stored on the host; the disk below names it as its Parent.
                            ManagementObject drive = AddVirtualSystemResource(scope, targetVm, driveDefault);

                            // Default Virtual Hard Disk settings (type 21) are linked to the new
                            // drive and given the file path; adding them is the step that attaches
                            // the file.
                            ManagementObject diskDefault = HyperV.Classes.Utility.GetResourceAllocationsettingDataDefault(scope, 21, "Microsoft:Hyper-V:Virtual Hard Disk", null);
                            diskDefault["Parent"] = drive;
                            diskDefault["Connection"] = new string[] { vhdToMount.Get(context) };
                            AddVirtualSystemResource(scope, targetVm, diskDefault);
                        }
                    }
                    TrackData("Added", actSuccess.ToString(), context);
                    
                    HyperV.Classes.Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // The message is built by placeholder replacement; when an inner exception
                    // exists, its full ToString, stack trace included, is appended on a new line.
                    string execError = @"An error has occurred. The error is ""{errorMessage}""".Replace("{errorMessage}", ex.Message.ToString());
                    if (ex.InnerException != null &&
                        ex.InnerException.ToString().Length > 0)
                    {
                        execError += "\nAdditional error info: \"{additonalError}\"".Replace("{additonalError}", ex.InnerException.ToString());
                    }
                    TrackData("", execError, context);
                    // When StopOnError is not Yes, the exception is swallowed after tracking and
                    // the workflow continues.
                    if (this.StopOnError == ParamEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Stop the workflow
                        throw new Exception(execError);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one resource by wrapping it in a one-element array; returns a new ManagementObject
        /// for the first created resource path, or null when the batch call reported a failure code
        /// or an unfinished job.
        /// </summary>
        private ManagementObject AddVirtualSystemResource(ManagementScope scope,
            ManagementObject virtualMachine,
            ManagementObject resourceToAdd)
        {

            ManagementObject[] newResources = new ManagementObject[]{resourceToAdd};

            string[] resourceCollection = AddVirtualSystemResources(scope, virtualMachine, newResources);
            if (resourceCollection != null)
            {
                return new ManagementObject(scope, new ManagementPath(resourceCollection[0]), null);
            }
            return null;
        }

        /// <summary>
        /// Calls AddVirtualSystemResources on the host's Msvm_VirtualSystemManagementService,
        /// sending each resource as CIM DTD 2.0 text and naming the VM by its WMI path. Return
        /// value 0 means the resources were added synchronously, and 4096 means a job was started
        /// and JobCompleted decides the outcome; both success cases return the NewResources paths,
        /// any other code returns null, and a null result object throws.
        /// </summary>
        private string[] AddVirtualSystemResources(ManagementScope scope, ManagementObject virtualMachine, ManagementObject[] resourcesToAdd)
        {
            using (ManagementObject managementService = HyperV.Classes.Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService"))
            {
                using (ManagementBaseObject inParams = managementService.GetMethodParameters("AddVirtualSystemResources"))
                {


                    // GetLength(0) equals Length for this one-dimensional array; count is then
                    // reset and reused as the write index.
                    int count = resourcesToAdd.GetLength(0);
                    string[] resources = new string[count];
                    count = 0;

                    foreach (ManagementObject resource in resourcesToAdd)
                        resources[count++] = resource.GetText(TextFormat.CimDtd20);

                    inParams["ResourcesettingData"] = resources;
                    inParams["TargetSystem"] = virtualMachine.Path.Path;

                    // The using blocks dispose the result, parameter and service objects whether
                    // the method returns or throws.
                    using (ManagementBaseObject outParams = managementService.InvokeMethod("AddVirtualSystemResources", inParams, null))
                    {
                        // The (uint) casts unbox ReturnValue, so they throw InvalidCastException
                        // if the property holds any other type.
                        if (outParams == null)
                            throw new ArgumentException("Could not add new resource to virtual system!");
                        else if ((uint)outParams["ReturnValue"] == 4096)
                        {
                            // NewResources is read only after JobCompleted reports success;
                            // otherwise the caller gets null.
                            if (HyperV.Classes.Utility.JobCompleted(outParams, scope))
                                return (string[])outParams["NewResources"];
                            else
                                return null;
                        }
                        else if ((uint)outParams["ReturnValue"] == 0)
                            return (string[])outParams["NewResources"];
                        else
                            return null;
                    }
                }
            }
        }
    }
}
