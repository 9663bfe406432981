/*
 * Removes one iSCSI send target entry from a host's iSCSI adapter discovery list as a workflow
 * step. Execute resolves the connection and finds the host either from its managed object ID or by
 * looking up its IP address. It then reaches the host's HostStorageSystem through ConfigManager
 * and builds a single send target from Address and Port. It calls RemoveInternetScsiSendTargets
 * for the given Device. Output is set to true after that call returns and to false in the catch
 * block, and StopOnError decides whether the error is rethrown.
 */
#region Imports

using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
	[ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
	[DisplayName(@"Remove Target Entry")]
	[CustomDescription(@"Removes send target entries from the host bus adapter descovery list")]
	[ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
	[ShowInToolbox(true)]
	[Designer(typeof(RemoveScsiTargetDesigner))]
	public sealed class RemoveScsiSendTargetServer : RALVIDORActivityBase
	{

		public RemoveScsiSendTargetServer()
		{
			// 3260 is the standard iSCSI TCP port, so a newly placed activity targets it unless
			// the user changes Port.
			this.Port = 3260;
		}

		[RequiredArgument]
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<object> connection { get; set; }

		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("HostIP")]
		[Description("Enter the Host IP")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<string> Location { get; set; }

		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("HostID")]
		[Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<string> LocationID { get; set; }

		[RequiredArgument]
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("iSCSI Server")]
		[Description("Specify the IP address or hostname of the storage device")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<string> Address { get; set; }

		/// <summary>
		/// Passed as the adapter device argument of RemoveInternetScsiSendTargets; the entry is
		/// removed from that adapter only.
		/// </summary>
		[RequiredArgument]
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Device")]
		[Description("Specify the device of the Internet SCSI HBA adapter")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<string> Device { get; set; }

		/// <summary>
		/// A value of 0 is treated as "not specified" in Execute, and the target's Port is then not
		/// assigned.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Port")]
		[Description("Specify the TCP port of the storage device. If not specified, the standard default of 3260 is used")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<int> Port { get; set; }

		/// <summary>
		/// True only once the remove call has returned without throwing; any exception sets it to
		/// false.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs the result status")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<bool> Output { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			// A disabled activity returns at once and leaves Output unset.
			if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
				return;

			try
			{
				var objConnection = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.PersistanceConnectionCheck(
				this.connection.Get(context));

				ManagedObjectReference hsRef = new ManagedObjectReference();
				// A non-empty ID is used directly as the HostSystem reference value, and Location
				// is not read in that case.
				if (this.LocationID.Get(context) != null && this.LocationID.Get(context) != string.Empty)
				{
					hsRef.Type = "HostSystem";
					hsRef.Value = this.LocationID.Get(context);
				}
				else
				{
					if (this.Location.Get(context) == null || this.Location.Get(context) == string.Empty)
						throw new Exception(@"The specified location is invalid or it was not found.");
					// A failed lookup yields null, which is reported by the check below.
					hsRef = VMwareSVC.findByIp(objConnection.client, null, this.Location.Get(context), false);
				}

				if (hsRef == null)
				{
					this.TrackData("", "The specified location was not found", context);
					throw new Exception(@"The specified location is invalid or it was not found.");
				}
				HostSystem hs = (HostSystem)objConnection.client.GetView(hsRef, null);


				HostConfigManager configMgr = hs.ConfigManager;
				// The storage system is a separate managed object, so it needs its own view built
				// from the host's ConfigManager reference.
				HostStorageSystem ss = (HostStorageSystem)objConnection.client.GetView(configMgr.StorageSystem, null);

				// The entry to remove is described by address and port; with the default port of
				// 3260, only Address needs to be given.
				HostInternetScsiHbaSendTarget iscsiHbaSendTarget = new HostInternetScsiHbaSendTarget();
				iscsiHbaSendTarget.Address = this.Address.Get(context);
				if (this.Port.Get(context) != 0)
					iscsiHbaSendTarget.Port = this.Port.Get(context);

				// Wraps the single target in a one-element array, so each run removes at most one
				// entry.
				ss.RemoveInternetScsiSendTargets(this.Device.Get(context), new HostInternetScsiHbaSendTarget[] { iscsiHbaSendTarget });

				this.Output.Set(context, true);

				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					this.TrackData("", "The Target has been removed", context);
				}

				// Closing happens only after Output and the tracked message are set.
				RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.CloseConnection(this.connection.Get(context), objConnection);
			}
			catch (Exception ex)
			{
				// Output is set to false before the message is built, so it is already false when
				// the exception is rethrown under StopOnError.
				Output.Set(context, false);
				string message = @"An error has occurred. The error is """ + ex.Message.ToString() + @"""";
				if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

				this.TrackData("", message, context);

				// The rethrown exception carries only the composed text, not the original
				// exception object.
				if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					throw new Exception(message);
			}
		}
	}
}
