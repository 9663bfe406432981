/*
 * Reads the ScopeOfResidence of a Hyper-V virtual machine through WMI without changing anything.
 * Execute resolves the scope and the VM, then walks the setting data linked by
 * Msvm_ElementSettingData. The first non-empty scope becomes OutputScope, and the connection is
 * then closed. Errors are tracked, and are rethrown only under StopOnError.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management;

using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get User Role")]
    [CustomDescription("Gets the user role of a HyperV virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.GetUserRoleDesigner))]
    public sealed class GetUserRole : RALVIDORActivityBase
    {
        /// <summary>
        /// Used both to open the scope and, at the end, to close it through Helper.CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// The value is an empty string when no linked setting object has a non-empty
        /// ScopeOfResidence.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Scope")]
        [Description("Outputs the 'ScopeOfResidence' value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputScope { get; set; }

        public GetUserRole()
            : base()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, OutputScope is never set.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                ManagementObject objVMOperationalStatus = RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetTargetComputer(VMName.Get(context), scope);
                 // This uses the Msvm_ElementSettingData association. The create and delete
                 // activities use Msvm_SettingsDefineState instead.
                 ManagementObjectCollection objOS = objVMOperationalStatus.GetRelated("Msvm_VirtualSystemsettingData", "Msvm_ElementSettingData", null, null, "SettingData", "ManagedElement", false, null);
                String VmScope = string.Empty;
                foreach (ManagementObject ob in objOS)
                {
                    // Both null and empty scopes are skipped. For example, if the first object is
                    // empty and the second holds "Finance", "Finance" is returned.
                    if (ob["ScopeOfResidence"] != null && !string.IsNullOrEmpty(ob["ScopeOfResidence"].ToString()))
                    {
                        VmScope = ob["ScopeOfResidence"].ToString();
                        // The loop stops at the first non-empty scope, so later setting objects
                        // are never read.
                        break;
                    }
                }
                 // An empty result is reported the same way as a real scope; no exception is
                 // raised for it.
                 OutputScope.Set(context, VmScope);
                 if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                 {
                     this.TrackData("Scope", VmScope, context);
                 }
                 // Only the VM object is disposed here before the connection is closed.
                 objVMOperationalStatus.Dispose();
                //Close Connection
                 Helper.CloseConnection(connection.Get(context), scope);
            }
            catch (Exception OutEx)
            {
                string ErrorMes = "An error has occurred. The error is \"" + OutEx.Message.ToString() + "\"";
                if (OutEx.InnerException != null && OutEx.InnerException.ToString().Length > 0)
                    ErrorMes += "\nAdditional error info: \"" + OutEx.InnerException.ToString() + "\"";
                this.TrackData("", ErrorMes, context);
                // If StopOnError is not Yes, a failure leaves OutputScope unset and is only
                // recorded through TrackData.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(ErrorMes);
                }
            }
        }
    }
}
