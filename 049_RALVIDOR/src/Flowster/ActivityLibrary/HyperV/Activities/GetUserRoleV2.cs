/*
 * Looks up a Hyper-V virtual machine by name over an existing WMI connection and reports the
 * ScopeOfResidence of its related virtual system setting data. Execute gets the scope from the
 * connection argument and resolves the VM through Utility.GetTargetComputer. It walks the
 * Msvm_ElementSettingData association to the related settings and stores the first non-empty value
 * in OutputScope. Errors are tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.Management;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
    
    // Use the "ActivityTreePath" attribute to show the created activity in different activtiy groups in Visual Studio.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")] // The icon represented in the Visual Studio toolbox tree
    [DisplayName("Get User Role")] // The name that is displayed under the Visual Studio Activities toolbox node.
    [CustomDescription("Gets the user role of a HyperV virtual machine")] // The description that is displayed under the Visual Studio Activities toolbox node.
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")] // Defines where the activity appears in the Flowster Toolbox
    [ShowInToolbox(true)]
    [Designer(typeof(GetUserRoleDesigner))]
    public sealed class GetUserRoleV2 : RALVIDORActivityBase
    {
        public GetUserRoleV2()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Scope")]
        [Description("Outputs the 'ScopeOfResidence' value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputScope { get; set; }

        #region chk
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than Yes skips execution, and OutputScope is not set in this run.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope connectionscope;

                    connectionscope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    ManagementObject vmObject1 = Utility.GetTargetComputer(VMName.Get(context), connectionscope);
                    // These GetRelated arguments return related Msvm_VirtualSystemSettingData
                    // objects through the Msvm_ElementSettingData association. The VM takes the
                    // ManagedElement role and the settings take the SettingData role. No
                    // qualifiers are used, false asks for instances rather than class definitions,
                    // and null means default enumeration options.
                    ManagementObjectCollection collection = vmObject1.GetRelated("Msvm_VirtualSystemsettingData", "Msvm_ElementSettingData", null, null, "SettingData", "ManagedElement", false, null);
                    string scope = String.Empty;
                    foreach (ManagementObject settingObject in collection)
                    {
                        // The first setting object with a non-empty ScopeOfResidence wins. If none
                        // has one, scope stays empty and an empty string is output. A null
                        // property value makes ToString throw, which the catch block below
                        // handles.
                        if (!string.IsNullOrEmpty(settingObject["ScopeOfResidence"].ToString()))
                        {
                            scope = settingObject["ScopeOfResidence"].ToString();
                            break;
                        }
                    }

                    OutputScope.Set(context, scope);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Scope", scope, context);
                    }

                    // Releases the VM object before the connection is passed to
                    // Helper.CloseConnection.
                    vmObject1.Dispose();

                    Helper.CloseConnection(connection.Get(context), connectionscope);
                }
                catch (Exception ex)
                {
                    string outputMessage;

                    // Combines the exception text with the inner exception's full ToString, type
                    // and stack trace included, when there is one.
                    outputMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        outputMessage = outputMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", outputMessage, context);
                    // The error faults the workflow only when StopOnError is Yes, and the rethrown
                    // exception carries only the message text.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(outputMessage);
                    }
                }
            }
        }
        #endregion
    }
}
