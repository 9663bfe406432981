/*
 * Defines a new, empty Hyper-V virtual machine over WMI as a workflow activity, with no template.
 * Execute resolves the host scope from the connection argument and gets
 * Msvm_VirtualSystemManagementService. It fills the DefineSystem parameters with a serialized
 * settings instance that carries only the VM name and generation subtype, and invokes the method.
 * The return code, either an asynchronous job or an immediate result, decides what OutputCreated
 * and the tracking log get. Failures are tracked and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using ActivityDesigner = RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.CreateVMDesigner;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create VM")]
    [CustomDescription("Creates a vm on a HyperV host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [Designer(typeof(ActivityDesigner))]
    public sealed class CreateVMV2 : RALVIDORActivityBase
    {

        /// <summary>
        /// Starts with Generation1 selected, so the VM is defined as SubType:1 unless the designer
        /// picks another value.
        /// </summary>
        public CreateVMV2()
            : base()
        {
            Generations = GenerationsEditor.Generations.Generation1.ToString();
        }

        /// <summary>
        /// Passed to Helper.PersistanceConnectionCheck to get the scope, and to
        /// Helper.CloseConnection afterwards to release it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }

        /// <summary>
        /// Becomes the ElementName of the new VM's settings; no check is made here for an existing
        /// VM with the same name.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm to be created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> VMName { get; set; }

        /// <summary>
        /// Read at design time as a string. "Generation2" is the only value that yields generation
        /// 2, and an empty string leaves the subtype to the host.
        /// </summary>
        [RequiredArgument]
        [Description("Virtual machine generation 1 (Provides the same virtual hardware to the virtual machine as in previous versions of Hyper-V) / generation 2 ( Provides the following new functionality on a virtual machine: " +
                     "\r\nSecure Boot (enabled by default), Boot from a SCSI virtual hard disk, Boot from a SCSI virtual DVD, PXE boot by using a standard network adapter, UEFI firmware support ) ")]
        [Category("Parameters")]
        [DisplayName("VM Set Generation Type")]
        [Editor(typeof(GenerationsEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Generations { get; set; }

        /// <summary>
        /// Written on every path that gets a DefineSystem result; the catch block does not touch
        /// it.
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
            // Creates an unsaved Msvm_VirtualSystemSettingData instance in the host namespace; it
            // is used only as a template for the text below.
            vSysGSettingDataClass = new ManagementClass(scope, objPath, null);
            vSysGSettingData = vSysGSettingDataClass.CreateInstance();
            vSysGSettingData["ElementName"] = vmname;

            // For example, the default "Generation1" takes the else branch and yields
            // "Microsoft:Hyper-V:SubType:1", and "Generation2" yields SubType:2.
            if (generation != "")
                vSysGSettingData["VirtualSystemSubtype"] = (generation == "Generation2") ? "Microsoft:Hyper-V:SubType:2" : "Microsoft:Hyper-V:SubType:1";
            // The text form is what DefineSystem expects for SystemSettings, so the WMI objects
            // can be disposed as soon as it is produced.
            returnValue = vSysGSettingData.GetText(TextFormat.CimDtd20);

            // cleanup objects
            vSysGSettingData.Dispose();
            vSysGSettingDataClass.Dispose();

            return returnValue;
        }

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // Anything but "Yes" skips the whole body, so a disabled activity sets no output and
            // tracks nothing.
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

                    // Get an empty define 
                    ManagementBaseObject vsmsd = msvms.GetMethodParameters("DefineSystem");
                    // Both ReferenceConfiguration and ResourceSettings are null, so the machine is
                    // defined from SystemSettings alone, with no template and no extra resources.
                    vsmsd["ReferenceConfiguration"] = null;
                    vsmsd["ResourceSettings"] = null;
                    vsmsd["SystemSettings"] = GetVirtualSystemGlobalSettingDataInstance(scope, VMName.Get(context), Generations);

                    // Invoke the method on the ManagementObject to define the virtual system
                    ManagementBaseObject outMethodObject = msvms.InvokeMethod("DefineSystem", vsmsd, null);

                    // 4096 means Hyper-V started a job for the request, so success is known only
                    // after Utility.JobCompleted has followed the job in the same scope.
                    if ((uint)outMethodObject["ReturnValue"] == 4096u)
                    {
                        if (Utility.JobCompleted(outMethodObject, scope)) //// Check if the job is completed
                        {
                            // Opens the created computer system by the path in ResultingSystem, so
                            // the success message names the VM as the host recorded it.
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
                        // A return value of 0 is an immediate success, with ResultingSystem
                        // already filled in.
                        definedVmObject = new ManagementObject(outMethodObject["ResultingSystem"].ToString());
                        TrackData("", string.Format("{0} was created successfully.", definedVmObject["ElementName"]), context);
                        OutputCreated.Set(context, true);
                    }
                    else
                    {
                        // Other return codes are treated as failure and logged with the raw value.
                        TrackData("", string.Format("Define virtual system failed with error {0}", outMethodObject["ReturnValue"]), context);
                        OutputCreated.Set(context, false);
                    }

                    // Always tracked under the key "Created", whatever the TrackOutputs setting
                    // is.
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
                    // The message carries the exception message and, when present, the inner
                    // exception's full ToString output.
                    string strErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", strErrorMessage, context);

                    // Only with StopOnError set to "Yes" does the error leave the activity as a
                    // new Exception; otherwise the run ends quietly after tracking.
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
