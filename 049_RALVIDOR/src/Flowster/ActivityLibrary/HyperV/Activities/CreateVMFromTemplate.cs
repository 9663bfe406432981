/*
 * Defines a workflow activity that creates a Hyper-V virtual machine from an existing template
 * machine through WMI. Execute gets a ManagementScope from the connection input and looks up the
 * virtual system management service and the template machine. It then calls DefineSystem with two
 * inputs: the template's WMI path as the reference configuration, and a settings instance carrying
 * the new name, built by GetVirtualSystemGlobalSettingDataInstance. The return code decides
 * OutputCreated, and each outcome is written through TrackData. Exceptions become a tracked error
 * message and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.Activities.Presentation.ViewState;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.Services;
using System.Security;
using System.Windows.Controls;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// These attributes place the activity under the base Microsoft HyperV tree path in the toolbox
    /// and bind CreateVMFromTemplateDesigner as its designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create VM From Template")]
    [CustomDescriptionAttribute("Creates a vm on a HyperV host")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateVMFromTemplateDesigner))]
    public sealed class CreateVMFromTemplate : RALVIDORActivityBase
    {
        #region Constructor
        /// <summary>
        /// Keeps a public parameterless constructor, which XAML loading of activities relies on; it
        /// adds nothing beyond the base constructor.
        /// </summary>
        public CreateVMFromTemplate()
            : base()
        {
        }
        #endregion 
        #region Properties

        #region Inputs 

        /// <summary>
        /// Typed as object so the output of the connect activity can be passed through unchanged.
        /// Helper.PersistanceConnectionCheck turns it into a ManagementScope at run time, and
        /// Helper.CloseConnection receives the same value at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }


        /// <summary>
        /// Only written to ElementName of the new settings instance; nothing here checks that the
        /// name is unused on the host.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm to be created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName
        {
            get;
            set;
        }

        /// <summary>
        /// Resolved with Utility.GetTargetComputer; a null result throws before DefineSystem is
        /// called, so no machine is defined.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Source Template Name")]
        [Description("The name of the virtual machine Template used to create the virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TemplateVMName
        {
            get;
            set;
        }
        #endregion

        #region Outputs
        /// <summary>
        /// Becomes true on return code 0, or on 4096 when Utility.JobCompleted returns true, and
        /// false for any other code. It is left unset when Enabled is not Yes or when an exception
        /// is caught.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("A bool value indicating if the vm was successfully created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputCreated
        {
            get;
            set;
        }
        #endregion

        #endregion

        /// <summary>
        /// Creates an unsaved Msvm_VirtualSystemSettingData instance in the given scope with only
        /// ElementName filled in. It returns the instance as CIM DTD 2.0 XML text, the
        /// embedded-instance form that DefineSystem accepts for SystemSettings. Both WMI objects
        /// are disposed before returning, so the caller holds only the string.
        /// </summary>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
         {
            ManagementPath managementPath = new ManagementPath("Msvm_VirtualSystemSettingData");
            ManagementClass managementClass = new ManagementClass(scope, managementPath, null);
            ManagementObject Instance = managementClass.CreateInstance();
            Instance["ElementName"] = vmname;

            // The text must be taken before Dispose, because the instance exists only locally and
            // is never written to the host.
            string vsInstanceCimDtd20 = Instance.GetText(TextFormat.CimDtd20); 
            Instance.Dispose();
            managementClass.Dispose();
            return vsInstanceCimDtd20;
         }

        #region Execution Method
        /// <summary>
        /// Does nothing and leaves OutputCreated unset unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {

                ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                //get the virtual system management service instance
                ManagementObject vsms = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                //get the template instance
                ManagementObject templateVM = Utility.GetTargetComputer(TemplateVMName.Get(context), scope);

                if (templateVM == null)
                {
                    throw new Exception("The VM template could not be found");
                }

                //invoking the vsms.DefineSystem method
                ManagementBaseObject VSMethodParameters = vsms.GetMethodParameters("DefineSystem");

                // No extra resource settings are passed, so the resources come from the referenced
                // template configuration and from defaults.
                VSMethodParameters["ResourceSettings"] = null;
                VSMethodParameters["ReferenceConfiguration"] = templateVM.Path.Path;
                VSMethodParameters["SystemSettings"] = GetVirtualSystemGlobalSettingDataInstance(scope, VMName.Get(context));

                ManagementBaseObject result = vsms.InvokeMethod("DefineSystem", VSMethodParameters, null);

                // In Hyper-V WMI, 4096 means the call started a job, so the result is decided by
                // Utility.JobCompleted on the returned parameters. For example, 4096 with a
                // completed job gives true, while a code such as 5 falls through to the last
                // branch and is tracked as "Define virtual system failed with error 5".
                if ((UInt32)result["ReturnValue"] == 4096)
                {
                    if (Utility.JobCompleted(result, scope))
                    {
                        // ResultingSystem holds the WMI path of the new machine; binding a
                        // ManagementObject to it lets its ElementName be read for the message.
                        ManagementObject newVM = new ManagementObject(result["ResultingSystem"].ToString());
                        TrackData("", string.Format("{0} was created successfully.", newVM["ElementName"]), context);

                        OutputCreated.Set(context, true);
                    }
                    else
                    {
                        TrackData("", "Failed to define virtual system", context);
                        OutputCreated.Set(context, false);
                    }
                }
                else if ((UInt32)result["ReturnValue"] == 0)
                {
                    // Code 0 means DefineSystem finished at once, so ResultingSystem is read
                    // without the job check.
                    ManagementObject newVM = new ManagementObject(result["ResultingSystem"].ToString());
                    TrackData("", string.Format("{0} was created successfully.", newVM["ElementName"]), context);

                    OutputCreated.Set(context, true);
                }
                else
                {
                    TrackData("", string.Format("Define virtual system failed with error {0}", result["ReturnValue"]), context);

                    OutputCreated.Set(context, false);
                }
                // Read back from the context so the tracked value matches whichever branch set it.
                TrackData("Created", OutputCreated.Get(context).ToString(), context);

                //cleanup
                VSMethodParameters.Dispose();
                // The template and service objects come from Utility helpers; only vsms among them
                // is disposed here.
                result.Dispose();
                vsms.Dispose();
                // Runs last, after every WMI call on this scope has finished.
                Helper.CloseConnection(connection.Get(context), scope);
            }
            catch (Exception e)
            {
                // The message wraps the exception text and, if present, the inner exception's full
                // ToString, including its stack trace.
                string ErrorString = "An error has occurred. The error is \""
                                     + e.Message.ToString()
                                     + "\"";
                if ((e.InnerException != null)
                    && (e.InnerException.ToString().Length > 0))
                {
                    ErrorString = ErrorString
                                  + "\nAdditional error info: \""
                                  + e.InnerException.ToString()
                                  + "\"";
                }
                TrackData("", ErrorString, context);
                // If StopOnError is not Yes, the error is only tracked and the activity completes
                // normally, so the workflow continues with OutputCreated unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(ErrorString);
            }

        }
        #endregion


    }
}
