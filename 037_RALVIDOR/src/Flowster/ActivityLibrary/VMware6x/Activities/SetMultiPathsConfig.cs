/*
 * Sets the path selection policy of one multipathed storage logical unit on an ESXi host through
 * the vSphere API as a workflow activity. Execute checks that the fixed policy comes with a
 * preferred path and resolves the host from an ID or an IP address. It then reaches the host's
 * storage system through its ConfigManager and calls SetMultipathLunPolicy. The fixed policy gets
 * a policy object carrying the preferred path, and every other policy gets a plain policy object.
 * Output is set to true only after that call returns, and errors are tracked and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;
using VMPolicyResult = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.MultipathInfoLogicalUnitPolicyEditor.policy;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
	[ShowInToolbox(true)]
	[ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
	[DisplayName(@"Set Multipaths")]
	[CustomDescription(@"Updates the selected multipath for a specified Host")]
	[Designer(typeof(SetMultiPathsConfigDesigner))]
	public sealed class SetMultiPathsConfig : RALVIDORActivityBase
	{
		#region Constructor
		public SetMultiPathsConfig()
		{
			// Defaults to the fixed policy, which makes Prefered Path mandatory at run time unless
			// another policy is chosen.
			this.MultipathPolicy = VMPolicyResult.VMW_PSP_FIXED.ToString();
		}
		#endregion

		#region Properties
		[RequiredArgument]
		[DefaultValue("")]
		[DisplayName("Connection")]
		[Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<object> connection { get; set; }

		[DefaultValue("")]
		[DisplayName("HostIP")]
		[Description("Enter the Host IP")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> Location { get; set; }

		/// <summary>
		/// When non-empty, used directly as the host's managed object ID and Location is ignored.
		/// </summary>
		[DefaultValue("")]
		[DisplayName("HostID")]
		[Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> LocationID { get; set; }

		/// <summary>
		/// Passed as the logical unit identifier to SetMultipathLunPolicy.
		/// </summary>
		[RequiredArgument]
		[DefaultValue("")]
		[DisplayName("Multipath ID")]
		[Description("Specify the ID of the multipath")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

		public InArgument<string> MultipathID { get; set; }

		/// <summary>
		/// Read only when the policy is VMW_PSP_FIXED, and ignored for every other policy.
		/// </summary>
		[DefaultValue("")]
		[DisplayName("Prefered Path")]
		[Description("Specify the Name of the prefered path")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

		public InArgument<string> PreferedPath { get; set; }

		[RequiredArgument]
		[DefaultValue("")]
		[DisplayName("Multipath Policy")]
		[Description("Select the logical unit policy of the multipath. The following parameters are available: \r\n" +
					"'VMW_PSP_FIXED'-Use a preferred path whenever possible (in order to use this option you must enter a prefered path Name)\r\n" +
					"'VMW_PSP_RR'-Load balance\r\n" +
					"'VMW_PSP_MRU'-Use the most recently used path")]
		[Category("Parameters")]
		[Browsable(true)]
		[Editor(typeof(MultipathInfoLogicalUnitPolicyEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> MultipathPolicy { get; set; }
            
		/// <summary>
		/// Only ever set to true; on any failure the outer handler runs and Output is left unset.
		/// </summary>
		[DisplayName("Output")]
		[Description("Outputs the result status")]
		[Category("Read-Only Output")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<bool> Output { get; set; }

		#endregion

		#region Methods
		/// <summary>
		/// When overridden runs the activity execution logic
		/// </summary>
		/// 
		protected override void Execute(NativeActivityContext context)
		{
			// The activity does nothing unless Enabled equals the string "Yes".
			if (Enabled == YesNo.Yes.ToString())
			{
				try
				{
					VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

					ManagedObjectReference host = new ManagedObjectReference();

					var policy = MultipathPolicy.Get(context).ToString();
					// Checks the fixed-policy requirement before the host is resolved, so a
					// missing preferred path fails without any host lookup.
					if (policy.Equals(VMPolicyResult.VMW_PSP_FIXED.ToString())  && string.IsNullOrEmpty(PreferedPath.Get(context)) )
					{
						throw new Exception("You must enter a prefered path Name in order to set the fixed policy");
					}

					// An ID wins over an IP address, and with neither the activity fails.
					if ((LocationID.Get(context) != null) && (LocationID.Get(context) != String.Empty))
					{
						host.Type = "HostSystem";
						host.Value = LocationID.Get(context);
					}
					else if ((Location.Get(context) != null) && (Location.Get(context) != String.Empty))
					{
						//find host
						host = VMwareSVC.findByIp(conn.client, null, Location.Get(context), false);
					}
					else
					{
						throw new Exception("The specified location is invalid or it was not found.");
					}
					// findByIp can return null for an unknown IP, which is reported here rather
					// than as a failed GetView.
					if (host == null)
					{
						TrackData("", "The specified location was not found", context);
						throw new Exception("The specified location is invalid or it was not found.");
					}

					HostConfigManager manager = ((HostSystem)conn.client.GetView(host, null)).ConfigManager;
					// The host's storage system view is the object that exposes
					// SetMultipathLunPolicy.
					HostStorageSystem hostStorageSystem = (HostStorageSystem)conn.client.GetView(manager.StorageSystem, null);

					var pol = MultipathPolicy.Get(context).ToString();
					// Example: VMW_PSP_FIXED with preferred path P sends a fixed policy object
					// whose Prefer is P, while VMW_PSP_RR or VMW_PSP_MRU sends only the policy
					// name.
					if (pol.Equals(VMPolicyResult.VMW_PSP_FIXED.ToString()))
					{
						HostMultipathInfoFixedLogicalUnitPolicy lun = new HostMultipathInfoFixedLogicalUnitPolicy();
						lun.Policy = MultipathPolicy.Get(context);
						lun.Prefer = PreferedPath.Get(context);

						hostStorageSystem.SetMultipathLunPolicy(MultipathID.Get(context).ToString(), lun);
					}
					else
					{
						HostMultipathInfoLogicalUnitPolicy lun = new HostMultipathInfoLogicalUnitPolicy();
						lun.Policy = MultipathPolicy.Get(context);

						hostStorageSystem.SetMultipathLunPolicy(MultipathID.Get(context).ToString(), lun);
					}
					// Reached only if SetMultipathLunPolicy did not throw.
					Output.Set(context, true);
					if (TrackOutputs == YesNo.Yes.ToString())
					{
						TrackData("", "The set operation succeeded", context);
					}

					// Reached only when every step above succeeded.
					Classes.Utils.CloseConnection(connection.Get(context), conn);
				}
				catch (Exception ex)
				{
					//// Handle other exceptions
					// Generate exception message
					var exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					// Appends the full inner exception text when there is one.
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					// Track the exception message
					TrackData("", exceptionMessage, context);
					// Check the stopwhenerror indicator state
					if (StopOnError == YesNo.Yes.ToString())
					{
						// Throw exception
						throw new Exception(exceptionMessage);
					}
				}
			}
		}
		#endregion
	}
}
