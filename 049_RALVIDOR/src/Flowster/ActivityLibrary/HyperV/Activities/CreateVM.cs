/*
 * Defines a new Hyper-V virtual machine through WMI as one workflow step. Execute turns the
 * connection argument into a ManagementScope and calls DefineSystem on
 * Msvm_VirtualSystemManagementService. The settings string it passes comes from
 * GetVirtualSystemGlobalSettingDataInstance and sets nothing but the VM name. The method's return
 * value is sorted into three outcomes, and each one sets OutputCreated and tracks it. An exception
 * anywhere in the step becomes a tracked message and is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(CreateVMDesigner))]
    [DisplayName("Create VM")]
    [CustomDescription("Creates a vm on a HyperV host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    public sealed class CreateVM : RALVIDORActivityBase
    {
        public CreateVM() { }

        /// <summary>
        /// Passed to Helper.PersistanceConnectionCheck to get the scope, and passed again, with
        /// that scope, to Helper.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        public InArgument<object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("VM name")]
        [Description("Name of the vm to be created")]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Set on every path that reads a ReturnValue. It is left unset when the step is disabled
        /// or when an exception is caught.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Created")]
        [Description("A bool value indicating if the vm was successfully created")]
        public OutArgument<bool> OutputCreated { get; set; }

        /// <summary>
        /// Builds the SystemSettings argument for DefineSystem. It creates a fresh
        /// Msvm_VirtualSystemSettingData instance that is never committed, sets ElementName to
        /// vmname and serializes it as CIM DTD 2.0 XML text. Only the returned string is used
        /// afterwards, so both WMI objects are disposed before returning.
        /// </summary>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {
            ManagementPath managementpath = new ManagementPath("Msvm_VirtualSystemSettingData");
            ManagementClass manageclass = new ManagementClass(scope, managementpath, null);
            ManagementObject vssd = manageclass.CreateInstance();

            vssd["ElementName"] = vmname;

            string result = vssd.GetText(TextFormat.CimDtd20);

            vssd.Dispose();
            manageclass.Dispose();

            return result;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the string form of YesNo.Yes skips the step entirely,
            // and nothing is tracked.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope scope =
                        Helper.PersistanceConnectionCheck(connection.Get((ActivityContext)context));

                    ManagementObject newVM = null;

                    ManagementObject virtualSystemManagementService =
                        Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                    ManagementBaseObject inParams =
                                virtualSystemManagementService.GetMethodParameters("DefineSystem");
                    // With no reference configuration and no resource settings, the settings
                    // string is the only description of the new system that DefineSystem receives.
                    inParams["ReferenceConfiguration"] = null;
                    inParams["ResourceSettings"] = null;
                    inParams["SystemSettings"] = GetVirtualSystemGlobalSettingDataInstance(scope,VMName.Get((ActivityContext)context));
                    
                    ManagementBaseObject outParams = virtualSystemManagementService.InvokeMethod("DefineSystem", inParams, null);

                    // Unboxing to uint throws if ReturnValue holds another type, and that
                    // exception lands in the catch. 4096 goes through Utility.JobCompleted, whose
                    // bool decides the outcome. 0 is immediate success. Any other value is a
                    // failure logged with its number, e.g. 5 yields "Define virtual system failed
                    // with error 5".
                    if ((uint)outParams["ReturnValue"] == 4096)
                    {
                        if (Utility.JobCompleted(outParams, scope))
                        {
                            // ResultingSystem holds the path of the created system. Binding a
                            // ManagementObject to that path lets the message read back the name
                            // stored by the host.
                            newVM = new ManagementObject(outParams["ResultingSystem"].ToString());
                            TrackData("", string.Format("{0} was created successfully.", newVM["ElementName"]),context);
                            OutputCreated.Set((ActivityContext)context, true);
                        }
                        else
                        {
                            TrackData("", "Failed to define virtual system",context);
                            OutputCreated.Set((ActivityContext)context, false);
                        }
                    }
                    else if ((uint)outParams["ReturnValue"] == 0)
                    {
                        newVM = new ManagementObject(outParams["ResultingSystem"].ToString());
                        TrackData("", string.Format("{0} was created successfully.", newVM["ElementName"]),context);
                        OutputCreated.Set((ActivityContext)context, true);
                    }
                    else
                    {
                        TrackData("", string.Format("Define virtual system failed with error {0}", outParams["ReturnValue"]),context);
                        OutputCreated.Set((ActivityContext)context, false);
                    }

                    // Reads back the value just set, so the tracked output always matches
                    // OutputCreated.
                    TrackData("Created", OutputCreated.Get((ActivityContext)context).ToString(),context);

                    // Disposal and the connection close come after the result is tracked. An
                    // exception thrown earlier goes straight to the catch and skips them.
                    inParams.Dispose();
                    outParams.Dispose();
                    virtualSystemManagementService.Dispose();
                    Helper.CloseConnection(connection.Get((ActivityContext)context), scope);
                }
                catch (System.Exception ex)
                {
                    // The tracked text holds the message plus the full inner-exception ToString,
                    // including its stack trace. The rethrown Exception carries only this text,
                    // not the original exception object.
                    string errMess = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMess = errMess + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errMess,context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMess);
                    }
                }
            }
        }
    }
}
