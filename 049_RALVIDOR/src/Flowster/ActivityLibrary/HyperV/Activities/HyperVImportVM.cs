/*
 * Imports a Hyper-V virtual machine from an exported folder using two WMI calls on
 * Msvm_VirtualSystemManagementService. ImportSystemDefinition is first run on the import directory
 * and yields an ImportedSystem settings object. Its fields are then overwritten so the import
 * makes a copy with a new identifier, the chosen name, and the chosen root directory for VM,
 * snapshot and VHD data. The edited settings are serialized to CIM DTD 2.0 text and passed, with
 * the same directory, to ImportVirtualSystemEx. Both calls treat a return value of 0 as done and
 * 4096 as a started job, and outcomes are reported only through TrackData.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using System.Management;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
	/// <summary>
	/// Imports a virtual computer system. The resulting virtual computer system will be in the Disabled state
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
	[DisplayName("HyperV Import VM")]
	[CustomDescription("Imports a virtual computer system. The resulting virtual computer system will be in the Disabled state.")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[ShowInToolbox(true), Designer(typeof(HyperVImportVMDesigner))]
	public sealed class HyperVImportVM : RALVIDORActivityBase
	{
		public HyperVImportVM()
			: base()
		{

		}

		/// <summary>
		/// Read twice in Execute, once for each WMI call, and passed to Helper.CloseConnection at
		/// the end together with the first scope.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<object> connection { get; set; }

		[Category("Parameters")]
		[DisplayName("Target Connection")]
		[Description("Hyper-V Host connection to which the specified VM will be imported. The Output from Connect to Hyper-V activity should be used as Input here")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<object> targetConnection { get; set; }

		[Category("Parameters")]
		[DisplayName("Import Directory")]
		[Description("Choose the folder from which to import the vm (path relative to the HyperV Host machine)")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<string> importDirectory { get; set; }

		/// <summary>
		/// Not marked RequiredArgument; whatever it yields, including null, is written to all three
		/// Target*DataRoot settings.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Root Directory")]
		[Description("Choose the folder to which to store the imported vm")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
		public InArgument<string> rootDirectoryToCopy { get; set; }

		[Category("Parameters")]
		[DisplayName("Import VM Name")]
		[Description("Name for the imported VM")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<string> importVMName { get; set; }


		/// <summary>
		/// Runs only when Enabled holds the string form of YesNo.Yes. Any exception inside the try
		/// block is logged, and it is rethrown only when StopOnError is Yes, so by default a failed
		/// import lets the workflow continue.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope mScope = Helper.PersistanceConnectionCheck(connection.Get(context));

					ManagementObject virtSys = Utility.GetServiceObject(mScope, "Msvm_VirtualSystemManagementService");

					ManagementBaseObject settingData = null;

					ManagementBaseObject inParams = virtSys.GetMethodParameters("ImportSystemDefinition");
					// The exported folder path goes into the SnapshotFolder parameter of
					// ImportSystemDefinition.
					inParams["SnapshotFolder"] = importDirectory.Get(context);

					ManagementBaseObject outParams = virtSys.InvokeMethod("ImportSystemDefinition", inParams, null);

					// 4096 marks a started job, so ImportedSystem is read only if
					// Utility.JobCompleted returns true for it on this scope. A 0 means the
					// settings are already in outParams.
					if ((uint)outParams["ReturnValue"] == 4096)
					{
						if (Utility.JobCompleted(outParams, mScope))
						{
							settingData = (ManagementBaseObject)outParams["ImportedSystem"];
							TrackData("", string.Format("Import Setting Data for the ImportDirectory '{0}' was retrieved successfully.", importDirectory.Get(context)), context);
						}
						else
						{
							TrackData("", "Failed to get the Import Setting Data", context);
						}
					}
					else if ((uint)outParams["ReturnValue"] == 0)
					{
						settingData = (ManagementBaseObject)outParams["ImportedSystem"];
						TrackData("", string.Format("Import Setting Data for the ImportDirectory '{0}' was retrieved successfully.", importDirectory.Get(context)), context);
					}
					else
					{
						// With any other code settingData stays null, so the assignments below
						// throw and the catch block reports the error.
						TrackData("", string.Format("Failed to get the Import Setting Data for the Import Directory :{0}", (uint)outParams["ReturnValue"]), context);
					}

					//clean up
					inParams.Dispose();
					outParams.Dispose();
					virtSys.Dispose();

					//Set All the Settings
					settingData["GenerateNewId"] = true;
					settingData["CreateCopy"] = true;
					settingData["Name"] = importVMName.Get(context);
					settingData["TargetVmDataRoot"] = rootDirectoryToCopy.Get(context);
					settingData["TargetSnapshotDataRoot"] = rootDirectoryToCopy.Get(context);
					settingData["TargetVhdDataRoot"] = rootDirectoryToCopy.Get(context);

					// A fresh scope and service object are fetched for the second call, because
					// the first service object was disposed above.
					ManagementScope mScope1 = Helper.PersistanceConnectionCheck(connection.Get(context));

					ManagementObject virtSys1 = Utility.GetServiceObject(mScope1, "Msvm_VirtualSystemManagementService");

					ManagementBaseObject inParams1 = virtSys1.GetMethodParameters("ImportVirtualSystemEx");
					inParams1["ImportDirectory"] = importDirectory.Get(context);
					// The settings travel as a CIM DTD 2.0 text string, not as an embedded object.
					inParams1["ImportSettingData"] = settingData.GetText(TextFormat.CimDtd20);

					ManagementBaseObject outParams1 = virtSys1.InvokeMethod("ImportVirtualSystemEx", inParams1, null);

					// Same return-code handling as the first call: 4096 waits on
					// Utility.JobCompleted, 0 is immediate success, and any other value is logged
					// with its code.
					if ((uint)outParams1["ReturnValue"] == 4096)
					{
						if (Utility.JobCompleted(outParams1, mScope1))
						{
							TrackData("", "VM were Imported successfully.", context);
						}
						else
						{
							TrackData("", "Failed to Imported VM", context);
						}
					}
					else if ((uint)outParams1["ReturnValue"] == 0)
					{
						TrackData("", "VM were Imported successfully.", context);
					}
					else
					{
						TrackData("", string.Format("Import virtual system failed with error:{0}", outParams1["ReturnValue"]), context);
					}
					//clean up
					inParams1.Dispose();
					outParams1.Dispose();
					virtSys1.Dispose();
					// Reached only when no exception was thrown; a non-zero import code is logged
					// but still ends here.
					Helper.CloseConnection(connection.Get(context), mScope);
				}
				catch (Exception ex)
				{
					// Joins ex.Message with the full InnerException.ToString(), which includes its
					// type and stack trace; the exception thrown below carries only this text.
					string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", err, context);
					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(err);
					}
				}

			}
		}
	}
}
