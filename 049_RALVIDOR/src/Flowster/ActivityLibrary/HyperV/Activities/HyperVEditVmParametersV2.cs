/*
 * Renames a Hyper-V virtual machine through WMI. Execute resolves a ManagementScope from the
 * connection argument and looks up the virtual system management service and the target machine.
 * If the machine reports EnabledState 2, it requests state 3 and then waits ten seconds. It then
 * takes a Msvm_VirtualSystemSettingData instance related to the machine, sets ElementName when a
 * non-blank new name is given, and passes the settings to ModifySystemSettings as serialized text.
 * Results are reported only through TrackData, and exceptions are rethrown only when StopOnError
 * is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{

	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[DisplayName("HyperV Edit Vm Parameters")]
	[CustomDescriptionAttribute("Modify a specified VM's parameters")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
	[ShowInToolbox(true)]
	[Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.HyperVEditVmParametersDesigner))]
	public sealed class HyperVEditVmParametersV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		public HyperVEditVmParametersV2() : base()
		{

		}

		[RequiredArgument, Category("Parameters"), DisplayName("Connection"),
		 Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here"),
		 ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<Object> connection { get; set; }

		[RequiredArgument, Category("Parameters"), DisplayName("VM name"),
		 Description("Name of the vm to be edited"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<String> VMName { get; set; }

		[Category("Parameters"), DisplayName("New VM name"),
		 Description("New name for the vm, if you do not wish to edit it, leave empty"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<String> NewVMName { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			// Enabled and StopOnError are compared with the string form of the YesNo enum, so any
			// other value makes the activity do nothing.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope scope = Classes.Helper.PersistanceConnectionCheck(connection.Get(context));

					ManagementObject virtualSystemManagementService =
		Classes.Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

					ManagementBaseObject inParams = virtualSystemManagementService.GetMethodParameters("ModifySystemSettings");
					ManagementObject computer = Classes.Utility.GetTargetComputer(VMName.Get(context), scope);
					ManagementObject systemSettings = null;


					// The unboxing cast needs EnabledState to be a UInt16. Only state 2 triggers
					// the stop request; any other state goes straight to the edit.
					if ((UInt16)computer["EnabledState"] == 2)
					{
						ManagementBaseObject VMState = computer.GetMethodParameters("RequestStateChange");
						// Turning off the system
						VMState["RequestedState"] = 3;
						ManagementBaseObject oVMStateRet = computer.InvokeMethod("RequestStateChange", VMState, null);
						// For 4096, the result goes to Utility.JobCompleted, whose answer picks
						// the message. A value of 0 counts as immediate success, and any other
						// code is only logged. None of these branches prevents the edit that
						// follows.
						if ((UInt32)oVMStateRet["ReturnValue"] == 4096)
						{
							if (Classes.Utility.JobCompleted(oVMStateRet, scope))
							{
								TrackData("", "VM stopped successfully", context);
							}
							else
							{
								TrackData("", "Failed to stop VM", context);
							}
						}
						else if ((UInt32)oVMStateRet["ReturnValue"] == 0)
						{
							TrackData("", "VM stopped successfully", context);
						}
						else
						{
							TrackData("", string.Format("Failed to stop vm with error {0}", oVMStateRet["ReturnValue"]), context);
						}
						// This fixed ten-second pause happens whatever the stop outcome was.
						System.Threading.Thread.Sleep(10000);
					}

					inParams["SystemSettings"] = computer.Path.Path;
					systemSettings = null;
					// Each related settings instance overwrites systemSettings, so the last one
					// enumerated is the one edited. If none comes back, systemSettings stays null
					// and the GetText call below throws into the catch block.
					foreach (ManagementObject setting in computer.GetRelated(
		"Msvm_VirtualSystemSettingData",
		"Msvm_SettingsDefineState",
		null,
		null,
		"SettingData",
		"ManagedElement",
		false,
		null))
					{
						systemSettings = setting;
					}

					// A null, empty or whitespace-only new name leaves ElementName unchanged, and
					// ModifySystemSettings still runs with the current settings.
					if (NewVMName.Get(context) != null && NewVMName.Get(context).Trim().Length > 0)
					{
						systemSettings["ElementName"] = NewVMName.Get(context);
					}

					// Save the embedded instance to XML.
					inParams["SystemSettings"] = systemSettings.GetText(TextFormat.CimDtd20);

					ManagementBaseObject outParams = virtualSystemManagementService.InvokeMethod("ModifySystemSettings", inParams, null);
					if ((UInt32)outParams["ReturnValue"] == 4096)
					{
						if (Classes.Utility.JobCompleted(outParams, scope))
						{
							// computer was fetched before the modify call, so the logged name is
							// the ElementName read at lookup.
							TrackData("", string.Format("VM '{0}' was renamed successfully.", computer["ElementName"]), context);
						}
						else
						{
							TrackData("", "Failed to Modify VM", context);
						}
					}
					else if ((UInt32)outParams["ReturnValue"] == 0)
					{
						TrackData("", string.Format("VM '{0}' was renamed successfully.", computer["ElementName"]), context);
					}
					else
					{
						TrackData("", string.Format("Failed to modify VM. Error {0}", outParams["ReturnValue"]), context);
					}

					// These disposals and CloseConnection sit inside the try, so they are skipped
					// when an exception is thrown.
					inParams.Dispose();
					outParams.Dispose();
					computer.Dispose();
					virtualSystemManagementService.Dispose();
					Classes.Helper.CloseConnection(connection.Get(context), scope);
				}
				catch (Exception exp)
				{
					// InnerException.ToString adds the inner exception's type and stack trace, not
					// just its message.
					string errorMsg = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
					if (exp.InnerException != null && exp.InnerException.ToString().Length > 0)
					{
						errorMsg += "\nAdditional error info: \"" + exp.InnerException.ToString() + "\"";
					}

					TrackData("", errorMsg, context);
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errorMsg);
					}
				}
			}
		}
	}
}
