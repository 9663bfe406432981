/*
 * Unmounts a disk image file on a Hyper-V host by calling Unmount on Msvm_ImageManagementService
 * and sets Output to whether the call reported success. No job is waited on; the return code alone
 * decides the result. Errors are tracked and rethrown only under StopOnError.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
	[DisplayName("Unmount Virtual Disk")]
	[CustomDescriptionAttribute("Unmounts a virtual disk image file")]
	[ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[ShowInToolboxAttribute(true)]
	[DesignerAttribute(typeof(UnmountVirtualDiskDesigner))]
	public sealed class UnmountVirtualDisk : RALVIDORActivityBase
	{
		#region Public Variables

		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<Object> connection
		{
			get;
			set;
		}

		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Path")]
		[Description("Specify A fully qualified path that specifies the location of the disk image file")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> path
		{
			get;
			set;
		}

		/// <summary>
		/// True only for a zero ReturnValue; every other code, 4096 included, gives false.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs 'true' if the specified virtual disk was deleted, otherwise 'false'")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<bool> Output
		{
			get;
			set;
		}
		#endregion

		#region Constructor

		public UnmountVirtualDisk()
			: base()
		{
		}
		#endregion

		#region Overrides

		protected override void Execute(NativeActivityContext context)
		{
			if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// Stays false unless the call returns zero.
					bool returnOutput = false;
					ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
					ManagementObject service = Utility.GetServiceObject(scope, "Msvm_ImageManagementService");
					ManagementBaseObject inParams = service.GetMethodParameters("Unmount");
					inParams["Path"] = path.Get(context);
					ManagementBaseObject results = service.InvokeMethod("Unmount", inParams, null);
					// The code is read as UInt32. A failure is tracked only when TrackOutputs is
					// Yes, and the message carries the path and the returned number.
					if ((UInt32)results["ReturnValue"] == 0u)
					{
						returnOutput = true;
					}
					else
						if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							base.TrackData("Status", String.Format("Unmount operation for {0} failed with error {1}.", path.Get(context), results["ReturnValue"]), context);
						}
					// Set before clean-up, so Output keeps its value even if a later disposal or
					// CloseConnection throws and the catch block runs.
					Output.Set(context, returnOutput);
					// Clean-up
					inParams.Dispose();
					results.Dispose();
					service.Dispose();
					// Releases the connection using both the original argument and the scope it
					// produced.
					Helper.CloseConnection(connection.Get(context), scope);
				}
				catch (Exception ex)
				{
					// The message quotes ex.Message, plus the inner exception's full text on a new
					// line when present.
					string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
					{
						errMessage = errMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					base.TrackData("", errMessage, context);
					if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errMessage);
					}
				}
			}
		}
		#endregion
	}
}
