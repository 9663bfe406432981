/*
 * Resets one Hyper-V virtual machine chosen by display name. All Msvm_ComputerSystem instances on
 * the connected host are enumerated. The first whose ElementName equals vmName exactly goes to
 * RequestStateChangeClass.RequestStateChange with the keyword "reset", and the result is reported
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
	/// Resets a virtual machine on a Hyper-V Host
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
	[DisplayName("Reset VM on Hyper-V")]
	[CustomDescription("Resets a virtual machine on a Hyper-V Host")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[Designer(typeof(HyperVResetDesigner))]
	[ShowInToolbox(true)]
	public sealed class HyperVReset : RALVIDORActivityBase
	{
		public HyperVReset()
			: base()
		{
		}

		[Category("Parameters")]
		[RequiredArgument]
		[DisplayName("Connection")]
		[Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
		public InArgument<object> connection { get; set; }

		[Category("Parameters")]
		[DisplayName("VM Name")]
		[Description("Enter the name of virtual machine to reset")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<string> vmName { get; set; }

		/// <summary>
		/// Executes only when Enabled holds the string form of YesNo.Yes.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope mScope = Helper.PersistanceConnectionCheck(connection.Get(context));
					// The query fetches every computer system on the host; the loop does the name
					// filtering.
					ObjectQuery oq = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
					ManagementObjectSearcher mos = new ManagementObjectSearcher(mScope, oq);
					ManagementObjectCollection moc = mos.Get();
					bool foundVm = false;
					foreach (ManagementObject mo in moc)
					{
						// ToString on vmName means a null name throws at the first comparison, and
						// the catch block handles it. With no instances returned, "VM not found"
						// is logged instead.
						if (mo["ElementName"].ToString() == vmName.Get(context).ToString()) 
						{
							// "reset" is the state keyword passed along with the matched
							// ElementName.
							RequestStateChangeClass.RequestStateChange(mScope, mo["ElementName"].ToString(), "reset");
							TrackData("", "VM Reset: " + mo["ElementName"].ToString(), context);
							foundVm = true;
							// Only the first VM with that name is reset.
							break;
						}
					}
					// A missing VM is reported, and the activity still completes.
					if (!foundVm)
					{
						TrackData("", "VM not found", context);
					}
					// Connection closing happens only on this path, after the loop.
					Helper.CloseConnection(connection.Get(context), mScope);
				}
				catch (Exception ex)
				{
					TrackData("", "Error reseting requested VM", context);
					// Message is ex.Message plus the whole inner exception text; the rethrown
					// exception keeps only this string.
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
