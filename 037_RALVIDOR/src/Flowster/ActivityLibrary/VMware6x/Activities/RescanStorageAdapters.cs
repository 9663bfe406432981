/*
 * Rescans a host's storage as a workflow step: its host bus adapters, its VMFS volumes, or both.
 * Execute resolves the connection and finds the host either by its managed object ID or by its IP.
 * It opens the host's HostStorageSystem and chooses the rescan calls from RescanType. Output
 * becomes true once those calls return. An exception is tracked, leaves Output unset, and is
 * rethrown when StopOnError is Yes.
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
	[ActivityTreeIcon(@"TalveNix.Common.Resources.Images.refresh_16x16.png")]
	[DisplayName(@"Rescan adapters")]
	[CustomDescription(@"Rescans vmfs devices and all host bus adapters")]
	[ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
	[ShowInToolbox(true)]
	[Designer(typeof(RescanStorageAdaptersDesigner))]
	public sealed class RescanStorageAdapters : RALVIDORActivityBase
	{
		public RescanStorageAdapters()
		{
			// Defaults to the enum name of All, which runs both the adapter rescan and the VMFS
			// rescan.
			this.RescanType = (InArgument<string>)RescanStorageAdaptersEditor.RescanType.All.ToString();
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

		/// <summary>
		/// Holds an enum name from RescanStorageAdaptersEditor, and Execute matches it with
		/// case-sensitive Equals; if it evaluates to null, Equals throws and the catch block
		/// reports it.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Rescan")]
		[Description("Specify the desired rescan type")]
		[Editor(typeof(RescanStorageAdaptersEditor), typeof(ExtendedPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		public InArgument<string> RescanType { get; set; }

		/// <summary>
		/// Set to true after the rescan calls succeed; the catch block does not assign it.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs the resulting status")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<bool> Output { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			// Returns before any host contact when the activity is disabled.
			if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
				return;

			try
			{
				bool bRescanResult = false;
				var objConnection = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.PersistanceConnectionCheck(
				this.connection.Get(context));

				ManagedObjectReference hsRef = new ManagedObjectReference();
				// Null and empty ID both fall through to the IP lookup.
				if (this.LocationID.Get(context) != null && this.LocationID.Get(context) != string.Empty)
				{
					hsRef.Type = "HostSystem";
					hsRef.Value = this.LocationID.Get(context);
				}
				else
				{
					if (this.Location.Get(context) == null || this.Location.Get(context) == string.Empty)
						throw new Exception(@"The specified location is invalid or it was not found.");
					hsRef = VMwareSVC.findByIp(objConnection.client, null, this.Location.Get(context), false);
				}

				if (hsRef == null)
				{
					this.TrackData("", "The specified location was not found", context);
					throw new Exception(@"The specified location is invalid or it was not found.");
				}
				// The HostSystem view is needed only to read ConfigManager.StorageSystem on the
				// next lines.
				HostSystem hs = (HostSystem)objConnection.client.GetView(hsRef, null);


				HostConfigManager configMgr = hs.ConfigManager;
				HostStorageSystem ss = (HostStorageSystem)objConnection.client.GetView(configMgr.StorageSystem, null);
				// The comparison is an exact, case-sensitive match on enum names. Any value other
				// than "All" or "StorageDevices" falls through to a VMFS-only rescan.
				if (this.RescanType.Get(context).Equals(RescanStorageAdaptersEditor.RescanType.All.ToString()))
				{
					// Adapters are rescanned first, so devices they discover can be picked up by
					// the VMFS rescan that follows.
					ss.RescanAllHba();
					ss.RescanVmfs();
				}
				else if (this.RescanType.Get(context).Equals(RescanStorageAdaptersEditor.RescanType.StorageDevices.ToString()))
				{
					// StorageDevices rescans the adapters only, and VMFS volumes are not
					// rescanned.
					ss.RescanAllHba();
				}
				else
				{
					ss.RescanVmfs();
				}

				// Reaching this line means every chosen rescan call returned without throwing.
				bRescanResult = true;
				this.Output.Set(context, bRescanResult);

				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					// This activity tracks under the name "Output", while its error messages below
					// use an empty name.
					if (bRescanResult)
						this.TrackData("Output", "Rescan completed", context);
					else
						this.TrackData("Output", "Rescan failed", context);
				}

				// Closing runs only after Output has been set and the tracked message written.
				RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.CloseConnection(this.connection.Get(context), objConnection);
			}
			catch (Exception ex)
			{
				string message = @"An error has occurred. The error is """ + ex.Message.ToString() + @"""";
				if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

				// The composed error text is tracked before any rethrow, so it is recorded whether
				// or not StopOnError is Yes.
				this.TrackData("", message, context);

				if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					throw new Exception(message);
			}
		}
	}
}
