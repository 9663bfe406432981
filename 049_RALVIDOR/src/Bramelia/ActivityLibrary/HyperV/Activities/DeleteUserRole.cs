/*
 * Clears the ScopeOfResidence of a Hyper-V virtual machine through WMI and reports whether the
 * host accepted the change. It follows the same path as CreateUserRole: resolve the scope, stop
 * the VM if it is running, and pause. It then writes null into the setting data and submits it to
 * ModifyVirtualSystem. The return code is mapped to the OutputStatus flag before the objects are
 * disposed and the connection is closed.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("Delete User Role")]
    [CustomDescription("Deletes a user role on a HyperV virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.DeleteUserRoleDesigner))]
    public sealed class DeleteUserRole : RALVIDORActivityBase
    {
        /// <summary>
        /// The connection value is read at the start to build the scope and again at the end to
        /// close it.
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
        /// This is set only on the normal path. It is true when ModifyVirtualSystem returns 0 or
        /// its job completes, and false for any other code.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("A bool value indicating if the user role was successfully deleted")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        public DeleteUserRole()
            : base()
        {
        }

        /// <summary>
        /// Nothing is changed unless Enabled is Yes. Errors are tracked, and are rethrown only
        /// under StopOnError.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                Boolean Status = false;
                string output = string.Empty;
                // All later lookups, the method calls and the JobCompleted waits run against this
                // scope.
                ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                ManagementObject vmms = RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");
                ManagementBaseObject input = vmms.GetMethodParameters("ModifyVirtualSystem");
                ManagementObject vm = RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetTargetComputer(VMName.Get(context), scope);
                // An EnabledState of 2 (CIM Enabled) triggers a stop. VMs in any other state go
                // straight to the modification.
                if ((UInt16)vm["EnabledState"] == 2)
                {
                    ManagementBaseObject changeState = vm.GetMethodParameters("RequestStateChange");
                    // Requests CIM state 3 (Disabled), which powers the VM off.
                    changeState["RequestedState"] = 3;
                    ManagementBaseObject outParams = vm.InvokeMethod("RequestStateChange", changeState, null);
                    // A 4096 result is a host job that JobCompleted waits on, while 0 is immediate
                    // success. A failure here is tracked but does not prevent the scope change
                    // below.
                    if ((uint)outParams["ReturnValue"] == 4096u)
                    {
                        if (RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.JobCompleted(outParams, scope))
                        {
                            this.TrackData("", "VM stopped successfully", context);
                        }
                        else
                        {
                            this.TrackData("", "Failed to stop VM", context);
                        }
                    }
                    else if ((uint)outParams["ReturnValue"] == 0u)
                    {
                        this.TrackData("", "VM stopped successfully", context);
                    }
                    else
                    {
                        this.TrackData("", string.Format("Failed to stop vm with error {0}", outParams["ReturnValue"]), context);
                    }
                    // The thread waits a fixed ten seconds after the stop request, whatever its
                    // outcome.
                    Thread.Sleep(10 * 1000);
                }
                input["ComputerSystem"] = vm.Path.Path;
                ManagementObject vmSettingData = null;
                // Only the last setting object from Msvm_SettingsDefineState is kept. An empty
                // result leaves vmSettingData null, which makes the next line throw into the
                // catch.
                foreach (ManagementBaseObject ob in vm.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SettingsDefineState", null, null, "SettingData", "ManagedElement", false, null))
                {
                    vmSettingData = (ManagementObject)ob;
                }
                // Assigning null is the only difference from CreateUserRole. The serialized
                // setting data then carries no ScopeOfResidence value.
                vmSettingData["ScopeOfResidence"] = null;
                // The setting data is sent to the host as embedded CIM-XML DTD 2.0 text.
                input["SystemsettingData"] = vmSettingData.GetText(TextFormat.CimDtd20);
                ManagementBaseObject outParams2 = vmms.InvokeMethod("ModifyVirtualSystem", input, null);
                // Status becomes true on 0 or on a completed 4096 job. Every other code keeps it
                // false.
                if ((uint)outParams2["ReturnValue"] == 4096u)
                {
                    if (RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.JobCompleted(outParams2, scope))
                    {
                        output = "Scope has been deleted";
                        Status = true;
                    }
                    else
                    {
                        output = "Failed to delete scope";
                    }
                }
                else if ((uint)outParams2["ReturnValue"] == 0u)
                {
                    output = "Scope has been deleted";
                    Status = true;
                }
                else
                {
                    output = "Failed to delete scope";
                }

                OutputStatus.Set(context, Status);
                // The result message is tracked only when TrackOutputs is Yes.
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    this.TrackData("", output, context);
                }
                // The WMI objects are disposed before Helper.CloseConnection receives the scope.
                input.Dispose();
                outParams2.Dispose();
                vm.Dispose();
                vmms.Dispose();
                //Close Connection
                Helper.CloseConnection(connection.Get(context), scope);
            }
            catch (Exception OutEx)
            {
                // The tracked message holds the exception message plus the inner exception's full
                // text, if there is one.
                string ErrorMes = "An error has occurred. The error is \"" + OutEx.Message.ToString() + "\"";
                if (OutEx.InnerException != null && OutEx.InnerException.ToString().Length > 0)
                    ErrorMes += "\nAdditional error info: \"" + OutEx.InnerException.ToString() + "\"";
                this.TrackData("", ErrorMes, context);
                // When StopOnError is not Yes, the failure stays in tracking only and the workflow
                // goes on.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(ErrorMes);
                }
            }
        }
    }
}
