/*
 * Pauses one Hyper-V virtual machine chosen by display name. Every Msvm_ComputerSystem instance on
 * the connected host is listed. The first one whose ElementName equals vmName exactly is passed to
 * RequestStateChangeClass.RequestStateChange with the keyword "pause", and the outcome is reported
 * through TrackData. Errors are logged, and they are rethrown only when StopOnError is Yes.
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
	/// Pauses a specified virtual machine on a Hyper-V Host
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.pause_16x16.png")]
	[DisplayName("Pause VM on Hyper-V")]
	[CustomDescription("Pauses a specified virtual machine on a Hyper-V Host")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[Designer(typeof(HyperVPauseDesigner))]
	[ShowInToolbox(true)]
	public sealed class HyperVPause : RALVIDORActivityBase
	{
		public HyperVPause()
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
		[Description("Enter the name of virtual machine to Pause")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<string> vmName { get; set; }

		/// <summary>
		/// Runs only when Enabled holds the string form of YesNo.Yes; otherwise the activity
		/// completes without contacting the host.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope mScope = Helper.PersistanceConnectionCheck(connection.Get(context));
					// The query has no WHERE clause, so matching is done client side over every
					// computer system the scope returns.
					ObjectQuery oq = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
					ManagementObjectSearcher mos = new ManagementObjectSearcher(mScope, oq);
					ManagementObjectCollection moc = mos.Get();
					bool foundVm = false;
					foreach (ManagementObject mo in moc)
					{
						// Ordinal, case-sensitive comparison. vmName is compared as a plain
						// string, so a null name matches nothing and ends in "VM not found" rather
						// than an exception.
						if (mo["ElementName"].ToString() == vmName.Get(context))
						{
							// Only the matched name and the state keyword are passed on; the
							// ManagementObject itself is not.
							RequestStateChangeClass.RequestStateChange(mScope, mo["ElementName"].ToString(), "pause");
							TrackData("", "VM Pause: " + mo["ElementName"].ToString(), context);
							foundVm = true;
							// Only the first match is paused.
							break;
						}
					}
					// Not finding the VM is only logged; the activity still completes normally.
					if (!foundVm)
					{
						TrackData("", "VM not found", context);
					}
					Helper.CloseConnection(connection.Get(context), mScope);
				}
				catch (Exception ex)
				{
					TrackData("", "Error pausing requested VM", context);
					// Full inner exception text, including its stack trace, is appended; the
					// rethrown exception keeps only this string.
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
