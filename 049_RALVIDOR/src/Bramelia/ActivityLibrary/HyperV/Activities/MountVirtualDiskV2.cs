/*
 * Attaches a virtual disk image on a Hyper-V host through the AttachVirtualHardDisk WMI method and
 * reports whether the call was accepted. Execute gets the scope from the connection argument and
 * calls AttachVirtualHardDisk. That method finds the image management service through
 * GetImageManagementService and GetFirstObjectFromCollection, passes the path, drive-letter and
 * read-only flags, and disposes the WMI objects it creates. The result goes into Output and, when
 * TrackOutputs is Yes, into a status line.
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
	[ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
	[ShowInToolboxAttribute(true)]
	[DesignerAttribute(typeof(MountVirtualDiskDesigner))]
	public sealed class MountVirtualDiskV2 : RALVIDORActivityBase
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
		/// True only when AttachVirtualHardDisk saw ReturnValue 4096; the resulting job is not
		/// waited on here.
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

		public MountVirtualDiskV2()
			: base()
		{
		}
		#endregion

		#region Functions

		// Gets an Msvm_ImageManagementService object for the specified scope.
		internal static ManagementObject GetImageManagementService(ManagementScope scope)
		{
			// Lists the instances of the class in the given scope and keeps the first one. The
			// ManagementClass is disposed here, while the returned object belongs to the caller.
			using (var mc = new ManagementClass("Msvm_ImageManagementService"))
			{
				mc.Scope = scope;

				return GetFirstObjectFromCollection(mc.GetInstances());
			}
		}

		// Gets the first Management object from a collection.
		public static ManagementObject GetFirstObjectFromCollection(ManagementObjectCollection collection)
		{
			// An empty collection throws ArgumentException naming the parameter; otherwise the
			// loop returns the first object enumerated.
			if (collection.Count == 0)
				throw new ArgumentException("The collection contains no objects", "collection");

			foreach (ManagementObject AdapterConfigurationObject in collection)
				return AdapterConfigurationObject;

			return null;
		}

		// Attaches a virtual hard disk. 
		internal static bool AttachVirtualHardDisk(ManagementScope scope, string ServerName, string VirtualHardDiskPath, string AssignDriveLetters, string ReadOnly)
		{
			// The using blocks dispose the service and its in- and out-parameters even when
			// InvokeMethod throws.
			using (ManagementObject ImageManagementService = GetImageManagementService(scope))
			using (ManagementBaseObject inParams = ImageManagementService.GetMethodParameters("AttachVirtualHardDisk"))
			{
				inParams["Path"] = VirtualHardDiskPath;
				inParams["AssignDriveLetter"] = AssignDriveLetters;
				inParams["ReadOnly"] = ReadOnly;

				using (ManagementBaseObject outParams = ImageManagementService.InvokeMethod("AttachVirtualHardDisk", inParams, null))
				{
					// Only 4096 yields true; zero and every other code fall through to false, and
					// the job's completion is not checked.
					if ((UInt32)outParams["ReturnValue"] == 4096u)
					{
						return true;
					}
				}
			}
			return false;
		}
		#endregion

		#region Overrides

		protected override void Execute(NativeActivityContext context)
		{
			if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
					ManagementObject service = Utility.GetServiceObject(scope, "Msvm_ImageManagementService");
					// Passes "true" as text for both AssignDriveLetter and ReadOnly, so every call
					// from this activity requests drive letters and read-only access.
					var returnOutput = AttachVirtualHardDisk(scope, scope.Path.Server, path.Get(context), "true", "true");
					Output.Set(context, returnOutput);

					// track output word is ON
					if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						// The status text only says failed or succeeded; no return code is
						// reported.
						if (!returnOutput)
						{
							base.TrackData("Status", "Mount operation failed", context);
						}
						else
						{
							base.TrackData("Status", "Mount operation succeded", context);
						}
					}
					// Clean-up
					service.Dispose();
					Helper.CloseConnection(connection.Get(context), scope);
				}
				catch (Exception ex)
				{
					// Same message shape as elsewhere: ex.Message, plus the inner exception's full
					// text on a new line when present.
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
