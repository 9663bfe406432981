/*
 * Powers off one Hyper-V virtual machine chosen by display name. All Msvm_ComputerSystem instances
 * on the connected host are enumerated. The first whose ElementName equals vmName is handed to
 * RequestStateChangeClass.RequestStateChange with the keyword "stop". Success, absence and errors
 * are reported through TrackData, and an error is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
	/// <summary>
	/// PowerOff a specified virtual machine in HyperV Host
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
	[DisplayName("PowerOff VM on Hyper-V")]
	[CustomDescription("PowerOff a specified virtual machine on a Hyper-V Host")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[Designer(typeof(HyperVPowerOffDesigner))]
	[ShowInToolbox(true)]
	public sealed class HyperVPowerOff : RALVIDORActivityBase
	{
		public HyperVPowerOff()
			: base()
		{
		}

		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<object> connection { get; set; }

		[Category("Parameters")]
		[DisplayName("VM Name")]
		[Description("Enter the name of virtual machine to power off")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<string> vmName { get; set; }

		/// <summary>
		/// Runs only when Enabled holds the string form of YesNo.Yes.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope mScope = Helper.PersistanceConnectionCheck(connection.Get(context));
					// No filter in the query; every computer system on the scope is fetched and
					// compared locally.
					ObjectQuery oq = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
					ManagementObjectSearcher mos = new ManagementObjectSearcher(mScope, oq);
					ManagementObjectCollection moc = mos.Get();
					bool foundVm = false;

					foreach (ManagementObject mo in moc)
					{
						// vmName is converted with ToString here, so a null name throws on the
						// first instance compared and the catch block reports it. With no
						// instances, the loop body never runs and "VM not found" is logged.
						if (mo["ElementName"].ToString() == vmName.Get(context).ToString())
						{
							// "stop" is the keyword given to RequestStateChangeClass; how it maps
							// to a Hyper-V state is decided there.
							RequestStateChangeClass.RequestStateChange(mScope, mo["ElementName"].ToString(), "stop");
							TrackData("", "VM PoweredOff: " + mo["ElementName"].ToString(), context);
							foundVm = true;
							// Stops at the first match, so only one VM with that name is powered
							// off.
							break;
						}
					}
					if (!foundVm)
					{
						TrackData("", "VM not found", context);
					}
					// Reached only when nothing threw; an exception goes straight to the catch
					// block.
					Helper.CloseConnection(connection.Get(context), mScope);
				}
				catch (Exception ex)
				{
					TrackData("", "Error Powering Off requested VM", context);
					// Message built from ex.Message plus the full inner exception text; the
					// rethrown exception carries only this string.
					string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", "Error : " + err, context);
					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(err);
					}

				}
			}
		}
	}
}
