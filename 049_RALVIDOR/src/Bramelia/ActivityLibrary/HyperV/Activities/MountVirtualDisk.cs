/*
 * Mounts a disk image file on a Hyper-V host by calling Mount on Msvm_ImageManagementService and
 * reports the outcome in Output. The disk counts as mounted only when the call returns 4096 and
 * Utility.JobCompleted then reports success for the returned parameters. Exceptions are tracked
 * and rethrown only under StopOnError.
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
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[DisplayName("Mount Virtual Disk")]
	[CustomDescriptionAttribute("Mounts a virtual disk image file")]
	[ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[ShowInToolboxAttribute(true)]
	[DesignerAttribute(typeof(MountVirtualDiskDesigner))]
	public sealed class MountVirtualDisk : RALVIDORActivityBase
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
		/// False for any outcome other than a completed job. It is left unset when the activity is
		/// disabled or an exception occurs.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs 'true' if the specified virtual disk was mounted, otherwise 'false'")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<bool> Output
		{
			get;
			set;
		}
		#endregion

		#region Constructor

		public MountVirtualDisk()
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
					// Stays false unless the job branch below sets it.
					bool returnOutput = false;
					ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
					ManagementObject service = Utility.GetServiceObject(scope, "Msvm_ImageManagementService");
					ManagementBaseObject inParams = service.GetMethodParameters("Mount");
					inParams["Path"] = path.Get(context);
					ManagementBaseObject results = service.InvokeMethod("Mount", inParams, null);
					// Any ReturnValue other than 4096, zero included, skips this branch, leaving
					// the output false with no status tracked.
					if ((UInt32)results["ReturnValue"] == 4096u)
					{
						if (Utility.JobCompleted(results, scope))
						{
							returnOutput = true;
						}
						else
							if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
							{
								// Tracked only when TrackOutputs is Yes. Inside this branch
								// results["ReturnValue"] is 4096, so that is the number the
								// message shows.
								base.TrackData("Status", String.Format("Mount operation for {0} failed with error {1}.", path.Get(context), results["ReturnValue"]), context);
							}
					}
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
