/*
 * Workflow activity that clears the authorization scope (ScopeOfResidence) of a Hyper-V virtual
 * machine over WMI. Execute resolves the host scope, the management service and the target VM.
 * When EnabledState is 2, it requests state 3, which the tracked messages report as stopping the
 * VM, and waits ten seconds. It then sets ScopeOfResidence to null on the VM's setting data,
 * passes the serialized data with the VM path to ModifyVirtualSystem, and reports the result
 * through OutputStatus. Exceptions are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Linq;
using System.Security;
using System.Threading;

using Designers = RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using ParamEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Attributes = RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using ActivityClasses = RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using HyperV = RALVIDOR.Flowster.ActivityLibrary.HyperV;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("Delete User Role")]
    [Attributes.CustomDescriptionAttribute("Deletes a user role on a HyperV virtual machine")]
    [Attributes.ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [Attributes.ShowInToolbox(true)]
    [Designer(typeof(Designers.DeleteUserRoleDesigner))]
    public sealed class DeleteUserRoleV2 : ActivityClasses.RALVIDORActivityBase
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DeleteUserRoleV2()
            : base()
        {

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Connection object from an upstream connect activity; turned into a ManagementScope at
        /// the start of Execute and handed back to CloseConnection at the end.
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
        /// Name given to GetTargetComputer; the matching VM is the one whose scope is cleared.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm")]
        [Attributes.ShowDropDown(true)]
        [Editor(typeof(ParamEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// True only when ModifyVirtualSystem returned 0, or 4096 with a completed job; left unset
        /// if an exception is caught.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("A bool value indicating if the user role was successfully deleted")]
        [Attributes.ShowDropDown(true)]
        [Editor(typeof(ParamEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes name skips all work.
            if (this.Enabled == ParamEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool actSuccess = false;
                    string outputMessage = string.Empty;

                    ManagementScope scope = HyperV.Classes.Helper.PersistanceConnectionCheck(connection.Get(context));
                    
                    ManagementObject virtualSystemManagementService = HyperV.Classes.Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                    // Input parameters for ModifyVirtualSystem; ComputerSystem and
                    // SystemsettingData are filled in below before the call.
                    ManagementBaseObject settingToChange = virtualSystemManagementService.GetMethodParameters("ModifyVirtualSystem");

                    ManagementObject targetVm = HyperV.Classes.Utility.GetTargetComputer(VMName.Get(context), scope);

                    // A stop is requested only when EnabledState, unboxed as a ushort, is 2; in
                    // any other state the settings are modified directly.
                    if ((ushort)targetVm["EnabledState"] == 2)
                    {
                        ManagementBaseObject stateChangeInParams = targetVm.GetMethodParameters("RequestStateChange");
                        stateChangeInParams["RequestedState"] = 3;

                        ManagementBaseObject outParams = targetVm.InvokeMethod("RequestStateChange", stateChangeInParams, null);

                        // 4096 means a job was started and JobCompleted picks the message, and 0
                        // means done at once. These messages are always tracked, and a failed stop
                        // does not end the run.
                        if ((uint)outParams["ReturnValue"] == 4096)
                        {
                            if (HyperV.Classes.Utility.JobCompleted(outParams, scope))
                            {
                                TrackData(string.Empty, "VM stopped successfully", context);
                            }
                            else
                            {
                                TrackData(string.Empty, "Failed to stop VM", context);
                            }
                        }
                        else if ((uint)outParams["ReturnValue"] == 0)
                        {
                            TrackData(string.Empty, "VM stopped successfully", context);
                        }
                        else
                        {
                            TrackData(string.Empty, string.Format("Failed to stop vm with error {0}", outParams["ReturnValue"]), context);
                        }

                        // Waits 10000 ms (10 s) after any stop attempt, successful or not, before
                        // touching the settings.
                        System.Threading.Thread.Sleep(10000);
                    }

                    // ComputerSystem takes the VM's full WMI path string.
                    settingToChange["ComputerSystem"] = targetVm.Path.Path;

                    ManagementObject vssd = null;
                    // The loop keeps the last setting data related through
                    // Msvm_SettingsDefineState; with no result, vssd stays null and the next line
                    // throws NullReferenceException, which the catch block reports.
                    foreach (ManagementObject setting in targetVm.GetRelated(
                        "Msvm_VirtualSystemSettingData",
                        "Msvm_SettingsDefineState",
                        null,
                        null,
                        "SettingData",
                        "ManagedElement", false, null))
                    {
                        vssd = setting;
                    }

                    // Assigning null clears the property on the local copy, so the serialized
                    // instance sent below carries no scope.
                    vssd["ScopeOfResidence"] = null;

                    settingToChange["SystemsettingData"] = vssd.GetText(TextFormat.CimDtd20);

                    ManagementBaseObject outputs = virtualSystemManagementService.InvokeMethod("ModifyVirtualSystem", settingToChange, null);

                    // Success is a return of 0, or 4096 with a completed job; any other code
                    // leaves actSuccess false.
                    if ((uint)outputs["ReturnValue"] == 4096)
                    {
                        if (HyperV.Classes.Utility.JobCompleted(outputs, scope))
                        {
                            outputMessage = "Scope has been deleted";
                            actSuccess = true;
                        }
                        else
                        {
                            outputMessage = "Failed to delete scope";
                        }
                    }
                    else if ((uint)outputs["ReturnValue"] == 0)
                    {
                        outputMessage = "Scope has been deleted";
                        actSuccess = true;
                    }
                    else
                    {
                        outputMessage = "Failed to delete scope";
                    }

                    OutputStatus.Set(context, actSuccess);

                    // The outcome message is tracked only when TrackOutputs is Yes, unlike the
                    // stop messages above.
                    if (this.TrackOutputs == ParamEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData(string.Empty, outputMessage, context);
                    }

                    // Releases the service, VM and call objects before the connection is closed.
                    settingToChange.Dispose();
                    outputs.Dispose();
                    targetVm.Dispose();
                    virtualSystemManagementService.Dispose();

                    HyperV.Classes.Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // Builds the error text, appending the inner exception's full text when
                    // present; the workflow stops only when StopOnError is Yes, otherwise it
                    // continues with OutputStatus unset.
                    string execError = @"An error has occurred. The error is ""{errorMessage}""".Replace("{errorMessage}", ex.Message.ToString());
                    if (ex.InnerException != null &&
                        ex.InnerException.ToString().Length > 0)
                    {
                        execError += "\nAdditional error info: \"{additonalError}\"".Replace("{additonalError}", ex.InnerException.ToString());
                    }
                    TrackData(string.Empty, execError, context);
                    if (this.StopOnError == ParamEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Stop the workflow
                        throw new Exception(execError);
                    }
                }
            }
        }
    }
}
