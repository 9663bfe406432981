/*
 * Puts an ESX host into or takes it out of maintenance mode as a workflow step. Execute resolves
 * the connection object, then finds the host in one of two ways: directly from its managed object
 * ID, or by looking up its IP address. It then gets a HostSystem view and starts
 * EnterMaintenanceMode_Task or ExitMaintenanceMode_Task, depending on MaintenanceModeOption. When
 * Wait is "true", it polls the task until it finishes and keeps any fault text. Otherwise it
 * returns right after starting the task. A status message, a timing line and closing the
 * connection follow, and any exception becomes a tracked message that is rethrown only when
 * StopOnError is Yes.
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
	[ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[DisplayName(@"Maintenance Mode")]
	[CustomDescription(@"Enters and exits maintenance mode for an ESX host")]
	[ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
	[ShowInToolbox(true)]
	[Designer(typeof(MaintananceModeDesigner))]
	public sealed class MaintenanceMode : RALVIDORActivityBase
	{
		/// <summary>
		/// Defaults are to wait for the task, enter maintenance mode and evacuate powered-off CynoTec.
		/// EvacuatePoweredOffCynoTec holds the enum name "True" or "False" because it is later read
		/// with bool.Parse.
		/// </summary>
		public MaintenanceMode()
		{
			this.Wait = (InArgument<string>)"true";
			this.MaintenanceModeOption = "Enter";
			this.EvacuatePoweredOffCynoTec = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
		}

		/// <summary>
		/// The same argument value is passed to PersistanceConnectionCheck at the start of Execute
		/// and again to CloseConnection at the end.
		/// </summary>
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

		/// <summary>
		/// A non-empty value wins over Location and is used as the HostSystem reference value
		/// without any lookup, so a wrong ID is first noticed when GetView uses it.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("HostID")]
		[Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<string> LocationID { get; set; }

		/// <summary>
		/// Compared as exact, case-sensitive strings against "Enter" and "Exit" in both switch
		/// statements of Execute.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Maintenance Mode")]
		[Description("The action that is to be performed. 'Enter' causes the host to enter maintenance mode, 'Exit' causes the host to exit maintenance mode")]
		[Editor(typeof(MaintenanceModeEditor), typeof(PropertyValueEditor))]
		[Browsable(true)]
		public string MaintenanceModeOption { get; set; }

		/// <summary>
		/// Passed unchanged as the timeout argument to both EnterMaintenanceMode_Task and
		/// ExitMaintenanceMode_Task.
		/// </summary>
		[RequiredArgument]
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Timeout (seconds)")]
		[Description("Enter the time in seconds for the operation to complete")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<int> Timeout { get; set; }

		/// <summary>
		/// Read with bool.Parse only when entering, so it must hold "True" or "False" (case and
		/// surrounding whitespace are ignored); any other text throws a FormatException, which the
		/// catch block reports.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Evacuate Powered Off CynoTec")]
		[Description("If true, the activity will not succeed on a non-DRS cluster unless all powered-off virtual machines have been manually reregistered. On a DRS-enabled cluster, vCenter will automatically reregister powered-off virtual machines")]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
		[Browsable(true)]
		public string EvacuatePoweredOffCynoTec { get; set; }

		[DefaultValue("true")]
		[Category("Parameters")]
		[DisplayName("Wait")]
		[Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		public InArgument<string> Wait { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			// A disabled activity returns before the connection is resolved, so nothing is tracked
			// and the host is not contacted.
			if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
				return;

			try
			{
				string strOutVal = "";
				DateTime dtStart = DateTime.Now;

				// Turns the workflow's connection value into the object whose client and sic
				// members are used for every host call below.
				var objConnection = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.PersistanceConnectionCheck(
				this.connection.Get(context));

				ManagedObjectReference searchRef = new ManagedObjectReference();
				ManagedObjectReference sRef = objConnection.sic.SearchIndex;

				ManagedObjectReference hsRef = new ManagedObjectReference();
				// Both null and empty string count as "no ID given", which sends control to the IP
				// lookup.
				if (this.LocationID.Get(context) != null && this.LocationID.Get(context) != string.Empty)
				{
					hsRef.Type = "HostSystem";
					hsRef.Value = this.LocationID.Get(context);
				}
				else
				{
					// With neither an ID nor an IP, the activity fails before any search is made.
					if (this.Location.Get(context) == null || this.Location.Get(context) == string.Empty)
						throw new Exception(@"The specified location is invalid or it was not found.");
					// A failed IP lookup returns null here and is handled by the check that
					// follows.
					hsRef = VMwareSVC.findByIp(objConnection.client, null, this.Location.Get(context), false);
				}

				if (hsRef == null)
				{
					this.TrackData("", "The specified location was not found", context);
					throw new Exception(@"The specified location is invalid or it was not found.");
				}
				// The view wraps the reference so that the maintenance-mode calls below go to that
				// host.
				HostSystem hs = (HostSystem)objConnection.client.GetView(hsRef, null);

				// Wait is an InArgument<string>, and after Trim and ToLower, values such as "True"
				// or " TRUE " also select the waiting branch; if it evaluates to null, Trim throws
				// and the catch block reports it.
				if (this.Wait.Get(context).Trim().ToLower() == "true")
				{
					ManagedObjectReference morTask = new ManagedObjectReference();

					switch (this.MaintenanceModeOption)
					{
						case "Enter":
							bool evacuatePoweredOffCynoTec = bool.Parse(this.EvacuatePoweredOffCynoTec);
							HostMaintenanceSpec spec = new HostMaintenanceSpec();
							// ObjectAction "noAction" asks vSAN to leave the host's vSAN data
							// where it is when it enters maintenance mode.
							spec.VsanMode = new VsanHostDecommissionMode();
							spec.VsanMode.ObjectAction = "noAction";

							morTask = hs.EnterMaintenanceMode_Task(this.Timeout.Get(context), evacuatePoweredOffCynoTec, spec);
							break;
						case "Exit":
							morTask = hs.ExitMaintenanceMode_Task(this.Timeout.Get(context));
							break;
					}


					// Seeding the state with running makes the loop body run at least once before
					// any real task state is known.
					TaskInfo tinfo = new TaskInfo();
					tinfo.State = TaskInfoState.running;

					// Polls getTaskInfo with no pause between calls; queued and running states
					// keep the loop going until the task reaches success or error.
					while (tinfo.State != TaskInfoState.success && tinfo.State != TaskInfoState.error)
					{
						tinfo = VMwareSVC.getTaskInfo(objConnection, morTask);
					}
					// Only a fault with both Error and Fault present is recorded; its localized
					// message and fault message are joined on separate lines.
					if (tinfo.Error != null && tinfo.Error.Fault != null)
					{
						strOutVal = tinfo.Error.LocalizedMessage + Environment.NewLine + tinfo.Error.Fault.FaultMessage?.ToString();
					}


				}
				else
				{
					// Without waiting, the task references are discarded and no task state is
					// read, so strOutVal stays empty and the generic success text is what gets
					// tracked; any option other than Enter or Exit starts no task.
					switch (this.MaintenanceModeOption)
					{
						case "Enter":
							bool evacuatePoweredOffCynoTec = bool.Parse(this.EvacuatePoweredOffCynoTec);
							HostMaintenanceSpec spec = new HostMaintenanceSpec();
							spec.VsanMode = new VsanHostDecommissionMode();
							spec.VsanMode.ObjectAction = "noAction";

							 hs.EnterMaintenanceMode_Task(this.Timeout.Get(context), evacuatePoweredOffCynoTec, spec);
							break;
						case "Exit":
							hs.ExitMaintenanceMode_Task(this.Timeout.Get(context));
							break;
					}
				}

				// An empty or whitespace strOutVal means no fault was recorded, so the fixed
				// success message is tracked instead.
				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					if (string.IsNullOrWhiteSpace(strOutVal))
						this.TrackData("", "Maintenance operation succeeded", context);
					else
						this.TrackData("", strOutVal, context);
				}

				//benchmark
				DateTime dtStop = DateTime.Now;
				// Adds the milliseconds and seconds parts of the elapsed time; for example, 2 s
				// and 345 ms gives 345 / 1000.0 + 2 = 2.345.
				double result = ((dtStop - dtStart).Milliseconds / 1000.0) + (dtStop - dtStart).Seconds;
				this.TrackData("", @"benchmark: " + result.ToString() + @" seconds", context);

				// Receives both the original argument value and the resolved connection object.
				RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.CloseConnection(this.connection.Get(context),objConnection);
			}
			catch (Exception ex)
			{
				// The message wraps ex.Message in quotes and, when present, appends the full inner
				// exception text on a new line.
				string message = @"An error has occurred. The error is """ + ex.Message.ToString() + @"""";
				if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

				this.TrackData("", message, context);

				// Rethrows a fresh Exception carrying only the composed text, so the original
				// stack trace is not passed on; with StopOnError off, the workflow simply
				// continues.
				if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					throw new Exception(message);
			}
		}
	}
}
