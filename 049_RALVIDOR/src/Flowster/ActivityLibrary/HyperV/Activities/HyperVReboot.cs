/*
 * Reboots the guest of one Hyper-V virtual machine chosen by display name. The code lists all
 * Msvm_ComputerSystem instances on the connected host. It passes the ElementName of the first
 * exact match to RequestStateChangeClass.RequestStateChange with the keyword "reboot", and reports
 * the outcome through TrackData. Exceptions are logged, and they are rethrown only when
 * StopOnError is Yes.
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
	/// Reboots the guest operating system of a specified virtual machine on a Hyper-V Host.
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
	[DisplayName("Reboot VM on Hyper-V")]
	[CustomDescription("Reboots the guest operating system of a specified virtual machine on a Hyper-V Host")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[Designer(typeof(HyperVRebootDesigner))]
	[ShowInToolbox(true)]
	public sealed class HyperVReboot : RALVIDORActivityBase
	{
		public HyperVReboot()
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
		[Description("Enter the name of virtual machine to reboot")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<string> vmName { get; set; }

		/// <summary>
		/// Runs only when Enabled holds the string form of YesNo.Yes; any other value makes the
		/// activity a no-op.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{

			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope mScope = Helper.PersistanceConnectionCheck(connection.Get(context));
					// No WHERE clause: every computer system on the scope is returned and filtered
					// locally.
					ObjectQuery oq = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
					ManagementObjectSearcher mos = new ManagementObjectSearcher(mScope, oq);
					ManagementObjectCollection moc = mos.Get();
					bool foundVm = false;
					foreach (ManagementObject mo in moc)
					{
						// vmName is compared as a plain string, so a null name matches nothing and
						// leads to "VM not found". The comparison is case-sensitive.
						if (mo["ElementName"].ToString() == vmName.Get(context))
						{
							// "reboot" is the keyword handed to RequestStateChangeClass with the
							// matched name.
							RequestStateChangeClass.RequestStateChange(mScope, mo["ElementName"].ToString(), "reboot");
							TrackData("", "VM Reboot: " + mo["ElementName"].ToString(), context);
							foundVm = true;
							// If several CynoTec share the name, only the first one enumerated is
							// rebooted.
							break;
						}
					}
					// Absence is only logged; the workflow is not stopped.
					if (!foundVm)
					{
						TrackData("", "VM not found", context);
					}
					// Closes the connection through Helper only after the search finished without
					// an exception.
					Helper.CloseConnection(connection.Get(context), mScope);
				}
				catch (Exception ex)
				{
					TrackData("", "Error rebooting requested VM", context);
					// ex.Message is followed by the full inner exception text, including its stack
					// trace when present.
					string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", "Error : " + err, context);
					// With StopOnError set to Yes, a new exception holding only the message text
					// is thrown; otherwise the activity ends normally after logging.
					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(err);
					}
				}
			}
		}
	}
}
