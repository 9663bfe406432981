/*
 * Removes a named synthetic network adapter from a virtual machine on a Hyper-V host. Execute
 * finds the VM through Utility.GetTargetComputer. It walks the VM's Msvm_SyntheticEthernetPort
 * objects and their Msvm_SyntheticEthernetPortSettingData to find a setting whose ElementName
 * equals the adapter name. It then passes that setting's CIM-DTD 2.0 text to
 * RemoveVirtualSystemResources on Msvm_VirtualSystemManagementService. Results are reported only
 * through TrackData; the activity has no output argument.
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
	[DisplayName("Remove Network Adapter")]
	[CustomDescriptionAttribute("Removes the specified Network Adapter of the specified VM")]
	[ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
	[ShowInToolboxAttribute(true)]
	[DesignerAttribute(typeof(RemoveNetworkAdapterDesigner))]
	public sealed class RemoveNetworkAdapterV2 : RALVIDORActivityBase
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
		[DisplayName("VM Name")]
		[Description("Enter the name of virtual machine")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> vmName
		{
			get;
			set;
		}

		/// <summary>
		/// Compared with each setting's ElementName using string Equals, which is ordinal and
		/// case-sensitive.
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Network Adapter Name")]
		[Description("The Network Adapter Name")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> NetworkAdapterName
		{
			get;
			set;
		}
		#endregion

		#region Constructor

		public RemoveNetworkAdapterV2()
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
					// Stays null when no setting matches, which selects the not-found branch.
					ManagementBaseObject ResourceSetting = null;

					ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
					// get an Msvm_VirtualSystemManagementService object
					ManagementObject service = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

					// get the target VM
					ManagementObject vm = Utility.GetTargetComputer(vmName.Get(context), scope);

					// get the vm resources
					foreach (ManagementBaseObject vmSettings in vm.GetRelated("Msvm_SyntheticEthernetPort"))
					{
						// The break leaves only this inner loop, so the outer loop goes on through
						// the remaining ports and a later match replaces an earlier one. A setting
						// with a null ElementName throws here and ends in the catch block.
						foreach (ManagementBaseObject vmResource in ((ManagementObject)vmSettings).GetRelated("Msvm_SyntheticEthernetPortSettingData"))
						{
							if (((string)vmResource.GetPropertyValue("ElementName")).Equals(NetworkAdapterName.Get(context)))
							{
								ResourceSetting = vmResource;
								break;
							}
						}
					}
					ManagementBaseObject inParams = service.GetMethodParameters("RemoveVirtualSystemResources");

					// Check if the adapter is not located
					if (ResourceSetting == null)
					{
						// Not finding the adapter is tracked as a message rather than thrown, so
						// StopOnError does not apply to this case.
						base.TrackData("", "No Network Adapter named " + NetworkAdapterName.Get(context) + " was found.", context);
					}
					else
					{
						// For the network adapters the instance path has to be used as the rasd values are
						// volatile and cannot be used to specify a network adapter route
						inParams["ResourceSettingData"] = new string[] { ResourceSetting.GetText(TextFormat.CimDtd20) };
						ManagementBaseObject outParams = service.InvokeMethod("RemoveVirtualSystemResources", inParams, null);

						// A 4096 return is settled by Utility.JobCompleted on the returned
						// parameters. A zero return is taken as immediate success, and any other
						// value is tracked with its number.
						if ((UInt32)outParams["ReturnValue"] == 4096u)
						{
							if (Utility.JobCompleted(outParams, scope))
							{
								base.TrackData("", "Network Adapter was removed successfully.", context);
							}
							else
							{
								base.TrackData("", "Failed to remove Network Adapter from VM", context);
							}
						}
						else if ((UInt32)outParams["ReturnValue"] == 0u)
						{
							base.TrackData("", "Network Adapter was removed successfully.", context);
						}
						else
						{
							base.TrackData("", string.Format("Remove virtual system Network Adapter failed with error {0}", outParams["ReturnValue"]), context);
						}
						// Clean-up
						inParams.Dispose();
						outParams.Dispose();
						vm.Dispose();
						service.Dispose();
						Helper.CloseConnection(connection.Get(context), scope);
					}
				}
				catch (Exception ex)
				{
					// The message quotes ex.Message and, when present, the inner exception's full
					// text on a second line.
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
