/*
 * Exports a Hyper-V virtual machine to a folder through the WMI ExportSystemDefinition method.
 * Execute resolves the scope from the connection argument and finds the management service and the
 * target machine. It makes sure the folder exists, builds export settings as CIM DTD 2.0 text
 * through GetVirtualSystemExportSettingDataInstance, and invokes the export. The outcome goes only
 * to TrackData, and errors are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
	[DisplayName("HyperV Export VM")]
	[CustomDescriptionAttribute("Exports a virtual computer system, or a checkpoint(snapshot) of a virtual computer system, in the 'powered off' or 'saved' state to a file.")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
	[ShowInToolbox(true)]
	[Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.HyperVExportVMDesigner))]
	public sealed class HyperVExportVMV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		public HyperVExportVMV2() : base()
		{

		}

		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"),
		 Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here"),
		 ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<Object> connection { get; set; }

		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("VM Name"),
		 Description("Enter the name of virtual machine to export"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<String> vmName { get; set; }

		[DefaultValue(""), Category("Parameters"), DisplayName("Folder"),
		 Description("Enter the folder path from the HyperV host machine to which to save the exported vm"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<String> exportDirectory { get; set; }


		/// <summary>
		/// Retrieve an instance of the embedded class to be used as a parameter for "ExportSystemDefinition".
		/// </summary>
		string GetVirtualSystemExportSettingDataInstance(ManagementScope scope)
		{
			// The method creates a fresh instance of the class in the given scope and fills four
			// fixed export flags. It returns the instance as text because the method parameter
			// receives the embedded instance serialized as XML.
			ManagementPath path = new ManagementPath("Msvm_VirtualSystemExportSettingData");

			ManagementClass mgmtClass = new ManagementClass(scope, path, null);
			ManagementObject settings = mgmtClass.CreateInstance();
			// CopySnapshotConfiguration gets the number 0, while the other three flags are
			// booleans set to true. None of these is exposed as an activity argument.
			settings["CopySnapshotConfiguration"] = 0;
			settings["CopyVmRuntimeInformation"] = true;
			settings["CopyVmStorage"] = true;
			settings["CreateVmExportSubdirectory"] = true;
			// The text is captured before disposal, so the returned string outlives both WMI
			// objects.
			string text = settings.GetText(TextFormat.CimDtd20);
			settings.Dispose();
			mgmtClass.Dispose();
			return text;
		}

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope scope = Classes.Helper.PersistanceConnectionCheck(connection.Get(context));
					string ExportSettings = GetVirtualSystemExportSettingDataInstance(scope);
					ManagementObject virtualSystemManagementService =
		Classes.Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");
					ManagementBaseObject inParams = virtualSystemManagementService.GetMethodParameters("ExportSystemDefinition");
					ManagementObject computer = Classes.Utility.GetTargetComputer(vmName.Get(context), scope);
					inParams["ComputerSystem"] = computer.Path.Path;
					// Directory.Exists and CreateDirectory act on the machine running the
					// workflow, using the path exactly as given. A null or empty folder makes
					// CreateDirectory throw, which lands in the catch block.
					if (!Directory.Exists(exportDirectory.Get(context)))
					{
						Directory.CreateDirectory(exportDirectory.Get(context));
					}

					inParams["ExportDirectory"] = exportDirectory.Get(context);
					inParams["ExportSettingData"] = GetVirtualSystemExportSettingDataInstance(scope);

					ManagementBaseObject outParams = virtualSystemManagementService.InvokeMethod("ExportSystemDefinition", inParams, null);
					// For 4096, the result goes through Utility.JobCompleted. A value of 0 is
					// logged as success, and anything else logs the raw code.
					if ((UInt32)outParams["ReturnValue"] == 4096)
					{
						if (Classes.Utility.JobCompleted(outParams, scope))
						{
							// ElementName comes from the machine object fetched before the export.
							TrackData("", string.Format("VM '{0}' was exported successfully.", computer["ElementName"]), context);
						}
						else
						{
							TrackData("", "Failed to export VM", context);
						}
					}
					else if ((UInt32)outParams["ReturnValue"] == 0)
					{
						TrackData("", string.Format("VM '{0}' was exported successfully.", computer["ElementName"]), context);
					}
					else
					{
						TrackData("", string.Format("Export virtual system failed with error:{0}", outParams["ReturnValue"]), context);
					}

					// Cleanup and CloseConnection run only when no exception occurred.
					inParams.Dispose();
					outParams.Dispose();
					computer.Dispose();
					virtualSystemManagementService.Dispose();
					Classes.Helper.CloseConnection(connection.Get(context), scope);
				}
				catch (Exception exp)
				{
					string errorMsg = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
					if (exp.InnerException != null && exp.InnerException.ToString().Length > 0)
					{
						errorMsg += "\nAdditional error info: \"" + exp.InnerException.ToString() + "\"";
					}

					TrackData("", errorMsg, context);
					// Unless StopOnError is Yes, the error is only tracked and the workflow
					// continues.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errorMsg);
					}
				}
			}
		}
	}
}
