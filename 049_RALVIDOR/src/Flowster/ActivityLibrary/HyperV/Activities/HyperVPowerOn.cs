/*
 * Powers on one Hyper-V virtual machine chosen by display name. Every Msvm_ComputerSystem instance
 * on the connected host is fetched. The first whose ElementName matches vmName exactly is passed
 * to RequestStateChangeClass.RequestStateChange with the keyword "start". Results go to TrackData,
 * and failures are rethrown only when StopOnError is Yes.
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

	[ActivityTreeIcon("TalveNix.Common.Resources.Images.up_16x16.png")]
	[DisplayName("PowerOn VM on Hyper-V")]
	[CustomDescription("PowerOn a specified virtual machine on a Hyper-V Host")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[Designer(typeof(HyperVPowerOnDesigner))]
	[ShowInToolbox(true)]
	public sealed class HyperVPowerOn : RALVIDORActivityBase
	{
		public HyperVPowerOn()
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
		[Description("Enter the name of virtual machine to power on")]
		[ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument, DefaultValue("")]
		public InArgument<string> vmName { get; set; }

		/// <summary>
		/// Does nothing unless Enabled holds the string form of YesNo.Yes.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{

			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope mScope = Helper.PersistanceConnectionCheck(connection.Get(context));
					// Unfiltered query; the name match is done in the loop below.
					ObjectQuery oq = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
					ManagementObjectSearcher mos = new ManagementObjectSearcher(mScope, oq);
					ManagementObjectCollection moc = mos.Get();
					bool foundVm = false;
					foreach (ManagementObject mo in moc)
					{
						// Case-sensitive ordinal match. Because of ToString, a null vmName throws
						// once an instance is compared, and the exception is handled by the catch
						// block.
						if (mo["ElementName"].ToString() == vmName.Get(context).ToString())
						{
							// "start" is the state keyword RequestStateChangeClass receives along
							// with the matched name.
							RequestStateChangeClass.RequestStateChange(mScope, mo["ElementName"].ToString(), "start");
							TrackData("", "VM PoweredOn: " + mo["ElementName"].ToString(), context);
							foundVm = true;
							// Only the first VM with the name is started.
							break;
						}
					}
					// A missing VM is logged, not treated as an error.
					if (!foundVm)
					{
						TrackData("", "VM not found", context);
					}
					// Closing happens only on this success path.
					Helper.CloseConnection(connection.Get(context), mScope);
				}
				catch (Exception ex)
				{
					TrackData("", "Error Powering On requested VM", context);
					// Combines ex.Message with the whole inner exception text; only this string
					// survives in the rethrown exception.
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
