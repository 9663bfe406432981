/*
 * Imports a Hyper-V virtual machine using two WMI calls across two connections. First it calls
 * ImportSystemDefinition on the source connection's management service with the import folder, and
 * takes the ImportedSystem object from the result. It then sets that object to generate a new ID
 * and create a copy under the given name and root folder. The object is serialized to CIM DTD 2.0
 * text and passed, with the same folder, to ImportVirtualSystemEx on the target connection's
 * service. Results go to TrackData, and errors are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
	[DisplayName("HyperV Import VM")]
	[CustomDescriptionAttribute("Imports a virtual computer system. " +
		"The resulting virtual computer system will be in the Disabled state.")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
	[ShowInToolbox(true)]
	[Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.HyperVImportVMDesigner))]
	public sealed class HyperVImportVMV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		public HyperVImportVMV2() : base()
		{

		}

		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"),
		 Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here"),
		 ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<Object> connection { get; set; }

		/// <summary>
		/// This can be the same connection as the source. The definition call always runs on
		/// connection, and the actual import always runs on this one.
		/// </summary>
		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Target Connection"),
		 Description("Hyper-V Host connection to which the specified VM will be imported. " +
		 "The Output from Connect to Hyper-V activity should be used as Input here"),
		 ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<Object> targetConnection { get; set; }

		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Import Directory"),
		 Description("Choose the folder from which to import the vm (path relative to the HyperV Host machine)"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<String> importDirectory { get; set; }

		/// <summary>
		/// This argument is optional, so when it is unset the three data-root properties below
		/// receive null.
		/// </summary>
		[DefaultValue(""), Category("Parameters"), DisplayName("Root Directory"),
		 Description("Choose the folder to which to store the imported vm"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<String> rootDirectoryToCopy { get; set; }

		/// <summary>
		/// The value is written into the import settings' Name property.
		/// </summary>
		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Import VM Name"),
		 Description("Name for the imported VM"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> importVMName { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope scope = Classes.Helper.PersistanceConnectionCheck(connection.Get(context));

					ManagementObject virtualSystemManagementService = Classes.Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");
					ManagementBaseObject importedSystem = null;

					ManagementBaseObject inValues = virtualSystemManagementService.GetMethodParameters("ImportSystemDefinition");

					// Specify the folder to import from properties of the parameters object.
					inValues["SnapshotFolder"] = importDirectory.Get(context);

					// Invoke method and save results in outValues.
					ManagementBaseObject outValues =
		virtualSystemManagementService.InvokeMethod("ImportSystemDefinition", inValues, null);
					// importedSystem is assigned in two cases: on 4096 when JobCompleted returns
					// true, or on 0. Otherwise it stays null, and the first property assignment
					// below throws into the catch block.
					if ((UInt32)outValues["ReturnValue"] == 4096)
					{
						if (Classes.Utility.JobCompleted(outValues, scope))
						{
							importedSystem = (ManagementBaseObject)outValues["ImportedSystem"];
							TrackData("", string.Format("Import Setting Data for the ImportDirectory '{0}' was retrieved successfully.", importDirectory.Get(context)), context);
						}
						else
						{
							TrackData("", "Failed to get the Import Setting Data", context);
						}
					}
					else if ((UInt32)outValues["ReturnValue"] == 0)
					{
						importedSystem = (ManagementBaseObject)outValues["ImportedSystem"];
						TrackData("", string.Format("Import Setting Data for the ImportDirectory '{0}' was retrieved successfully.", importDirectory.Get(context)), context);
					}
					else
					{
						TrackData("", string.Format("Failed to get the Import Setting Data for the Import Directory :{0}", (UInt32)outValues["ReturnValue"]), context);
					}
					// The source-side objects are released before the target-side call, but the
					// source scope stays open until the end.
					inValues.Dispose();
					outValues.Dispose();
					virtualSystemManagementService.Dispose();

					// All six settings are written onto the object returned by the first call, and
					// all three data-root properties get the same rootDirectoryToCopy value.
					importedSystem["GenerateNewId"] = true;
					importedSystem["CreateCopy"] = true;
					importedSystem["Name"] = importVMName.Get(context);
					importedSystem["TargetVmDataRoot"] = rootDirectoryToCopy.Get(context);
					importedSystem["TargetSnapshotDataRoot"] = rootDirectoryToCopy.Get(context);
					importedSystem["TargetVhdDataRoot"] = rootDirectoryToCopy.Get(context);

					// Call the "Import Virtual System" method with the appropriate parameters.
					ManagementScope targetScope = Classes.Helper.PersistanceConnectionCheck(targetConnection.Get(context));

					ManagementObject VSMS = Classes.Utility.GetServiceObject(targetScope, "Msvm_VirtualSystemManagementService");
					ManagementBaseObject inParams = VSMS.GetMethodParameters("ImportVirtualSystemEx");
					// The same importDirectory string used for the source-side call is passed
					// unchanged to the target service.
					inParams["ImportDirectory"] = importDirectory.Get(context);
					inParams["ImportSettingData"] = importedSystem.GetText(TextFormat.CimDtd20);
					ManagementBaseObject outParams = VSMS.InvokeMethod("ImportVirtualSystemEx", inParams, null);

					if ((UInt32)outParams["ReturnValue"] == 4096)
					{
						// Job completion is checked in targetScope, the scope where
						// ImportVirtualSystemEx was invoked.
						if (Classes.Utility.JobCompleted(outParams, targetScope))
						{
							TrackData("", "VM were Imported successfully.", context);
						}
						else
						{
							TrackData("", "Failed to Imported VM", context);
						}
					}
					else if ((UInt32)outParams["ReturnValue"] == 0)
					{
						TrackData("", "VM were Imported successfully.", context);
					}
					else
					{
						TrackData("", string.Format("Import virtual system failed with error:{0}", outParams["ReturnValue"]), context);
					}

					inParams.Dispose();
					outParams.Dispose();
					VSMS.Dispose();
					// The source connection is closed only after the target-side import returns,
					// and only on the success path.
					Classes.Helper.CloseConnection(connection.Get(context), scope);
				}
				catch (Exception exp)
				{
					string errorMsg = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
					// InnerException.ToString includes the inner exception's type and stack trace
					// in the tracked and rethrown message.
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
