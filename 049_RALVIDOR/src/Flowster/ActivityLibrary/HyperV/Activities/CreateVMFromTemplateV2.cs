/*
 * Creates a Hyper-V virtual machine over WMI by basing it on the configuration of an existing
 * template VM, and runs as a workflow activity. Execute turns the connection argument into a
 * ManagementScope and looks up the template VM. It then builds a settings instance for the new
 * name and generation with GetVirtualSystemGlobalSettingDataInstance and calls DefineSystem on
 * Msvm_VirtualSystemManagementService with the template's path as the reference. The returned code
 * decides whether a job has to be waited on, and the outcome goes to OutputCreated and the
 * tracking log. Errors are tracked, and they are rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using ActivityDesigner = RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.CreateVMFromTemplateDesigner;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create VM From Template")]
    [CustomDescription("Creates a vm on a HyperV host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [Designer(typeof(ActivityDesigner))]
    public sealed class CreateVMFromTemplateV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// The generation defaults to Generation1, so a newly dropped activity defines a generation
        /// 1 machine unless the designer changes it.
        /// </summary>
        public CreateVMFromTemplateV2()
            : base()
        {
            Generations = GenerationsEditor.Generations.Generation1.ToString();
        }

        /// <summary>
        /// Holds the object that Helper.PersistanceConnectionCheck turns into a ManagementScope and
        /// that Helper.CloseConnection releases at the end of a run that raises no exception.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm to be created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> VMName { get; set; }

        /// <summary>
        /// Resolved through Utility.GetTargetComputer, and a null result aborts the run with an
        /// exception before DefineSystem is called.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Source Template Name")]
        [Description("The name of the virtual machine Template used to create the virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> TemplateVMName { get; set; }

        /// <summary>
        /// A plain string rather than a workflow argument, so it is fixed at design time, and only
        /// the exact text "Generation2" selects generation 2.
        /// </summary>
        [RequiredArgument]
        [Description("Virtual machine generation 1 (Provides the same virtual hardware to the virtual machine as in previous versions of Hyper-V) / generation 2 ( Provides the following new functionality on a virtual machine: " +
                     "\r\nSecure Boot (enabled by default), Boot from a SCSI virtual hard disk, Boot from a SCSI virtual DVD, PXE boot by using a standard network adapter, UEFI firmware support ) ")]
        [Category("Parameters")]
        [DisplayName("VM Set Generation Type")]
        [Editor(typeof(GenerationsEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Generations { get; set; }

        /// <summary>
        /// Set only on paths that reach the DefineSystem result, and left unset when Enabled is not
        /// "Yes" or an exception is caught.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("A bool value indicating if the vm was successfully created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Boolean> OutputCreated { get; set; }

        /// <summary>
        /// Gets the virtual system global setting data instance.
        /// </summary>  
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname, string generation = "")
        {
            ManagementPath objPath;
            ManagementClass vSysGSettingDataClass;
            ManagementObject vSysGSettingData;
            string returnValue;

            // get global setting data for service
            objPath = new ManagementPath("Msvm_VirtualSystemSettingData");
            // The instance is created in the host's scope but is never put to WMI; it exists only
            // to be serialized into the DefineSystem parameters.
            vSysGSettingDataClass = new ManagementClass(scope, objPath, null);
            vSysGSettingData = vSysGSettingDataClass.CreateInstance();
            vSysGSettingData["ElementName"] = vmname;

            // "Generation2" gives SubType:2, and any other non-empty value gives SubType:1,
            // including the default "Generation1", a misspelling or null (null is not equal to
            // ""). An empty string leaves VirtualSystemSubtype unset.
            if (generation != "")
                vSysGSettingData["VirtualSystemSubtype"] = (generation == "Generation2") ? "Microsoft:Hyper-V:SubType:2" : "Microsoft:Hyper-V:SubType:1";
            // DefineSystem takes SystemSettings as an embedded instance string, so the object is
            // turned into CIM-XML text before the local WMI objects are disposed.
            returnValue = vSysGSettingData.GetText(TextFormat.CimDtd20);

            // cleanup objects
            vSysGSettingData.Dispose();
            vSysGSettingDataClass.Dispose();

            return returnValue;
        }

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than "Yes" makes the activity do nothing: no WMI call, no tracking
            // and no output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope scope;
                    ManagementObject definedVmObject = null;

                    // check the persisted WMI connection
                    scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // Get the virtual machine management service object
                    ManagementObject msvms = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                    // The template is looked up by name in the same scope before any parameters
                    // are built, so a missing template fails before DefineSystem is called.
                    var templateVmObject = Utility.GetTargetComputer(TemplateVMName.Get(context), scope);
                    if (templateVmObject == null)
                    {
                        throw new Exception("The VM template could not be found");
                    }
                    // ResourceSettings is null, so no separate resource definitions are passed
                    // with the call.
                    ManagementBaseObject vsmsd = msvms.GetMethodParameters("DefineSystem");
                    vsmsd["ResourceSettings"] = null;
                    // The template's full WMI object path goes in as ReferenceConfiguration, while
                    // the new name and subtype come from SystemSettings.
                    vsmsd["ReferenceConfiguration"] = templateVmObject.Path.Path;
                    vsmsd["SystemSettings"] = GetVirtualSystemGlobalSettingDataInstance(scope, VMName.Get(context), Generations);

                    // Invoke the method on the ManagementObject to define the virtual system
                    ManagementBaseObject outMethodObject = msvms.InvokeMethod("DefineSystem", vsmsd, null);

                    // In the Hyper-V WMI API, 4096 means an asynchronous job was started, and
                    // Utility.JobCompleted decides whether that job succeeded before
                    // ResultingSystem is read.
                    if ((uint)outMethodObject["ReturnValue"] == 4096u)
                    {
                        if (Utility.JobCompleted(outMethodObject, scope)) //// Check if the job is completed
                        {
                            // ResultingSystem holds the WMI path of the new system; opening it
                            // lets the log show the ElementName read back from the created VM.
                            definedVmObject = new ManagementObject(outMethodObject["ResultingSystem"].ToString());
                            TrackData("", string.Format("{0} was created successfully.", definedVmObject["ElementName"]), context);
                            OutputCreated.Set(context, true);
                        }
                        else
                        {
                            TrackData("", "Failed to define virtual system", context);
                            OutputCreated.Set(context, false);
                        }

                    }
                    else if ((uint)outMethodObject["ReturnValue"] == 0u)
                    {
                        // A return value of 0 means the system was defined synchronously, so
                        // ResultingSystem can be read without waiting on a job.
                        definedVmObject = new ManagementObject(outMethodObject["ResultingSystem"].ToString());
                        TrackData("", string.Format("{0} was created successfully.", definedVmObject["ElementName"]), context);
                        OutputCreated.Set(context, true);
                    }
                    else
                    {
                        // Any other return code is logged as is and reported as false.
                        TrackData("", string.Format("Define virtual system failed with error {0}", outMethodObject["ReturnValue"]), context);
                        OutputCreated.Set(context, false);
                    }

                    // Reads back the value just set, so the tracked "Created" entry always matches
                    // the output argument on these paths.
                    TrackData("Created", OutputCreated.Get(context).ToString(), context);

                    // Cleanup
                    vsmsd.Dispose();
                    outMethodObject.Dispose();
                    msvms.Dispose();

                    // cleanup the persisted WMI connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // Combines the exception message with the full text of any inner exception, so
                    // WMI details wrapped by helpers still reach the log.
                    string strErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", strErrorMessage, context);

                    // With StopOnError set to "Yes", the combined message is rethrown so the
                    // workflow faults. Otherwise the error is only tracked and the workflow
                    // continues with OutputCreated unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strErrorMessage);
                    }
                }
            }
        }

        #endregion
    }
}
