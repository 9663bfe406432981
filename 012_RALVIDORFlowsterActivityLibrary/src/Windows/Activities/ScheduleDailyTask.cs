/*
 * Creates a daily Windows scheduled task that runs a program every few minutes, with an optional
 * duration, start date and start time. The task goes on the local machine or on a remote one
 * reached with supplied credentials. Execute reads every input and decrypts the password, then
 * parses the "H,m,s" duration and start-time strings and the start date. It then configures the
 * scheduler and chains trigger settings onto the new task. The library's response fills
 * OutputStatus and OutputErrorMessage, and exceptions set OutputStatus to false and are rethrown
 * only when StopOnError is "Yes".
 */
using JalraTix.WindowsTaskScheduler;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Utils;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{

	[CustomDescription("Creates a new daily scheduled task on Windows Task Scheduler. For example if all parameters are filled this will create a Daily trigger to run every X minutes for a duration of Y hours")]
	[ActivityTreePath("Flowster Solutions/Windows Server")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[ShowInToolbox(true)]
	[DisplayName("Schedule Daily Task")]
	[Designer(typeof(ScheduleDailyTaskDesigner))]
	public sealed class ScheduleDailyTask : RALVIDORActivityBase
	{

		/// <summary>
		/// Constructor
		/// </summary>
		public ScheduleDailyTask()
			: base()
		{
		}

		/// <summary>
		/// param machineName
		/// </summary>
		/// <value>The machine name.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("Machine Name"), Description("Enter the remote computer name. Not needed for local connections")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> machineName
		{
			get;
			set;
		}
		/// <summary>
		/// param user
		/// </summary>
		/// <value>The user name.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("User"), Description("Username used to connect to remote machine. Not needed for local connections")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> user
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password being set.</value>
		[Description("Enter password for user")]
		[Category("Parameters")]
		[Browsable(true), DisplayName("Password"), Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
		public String Password { get; set; }

		/// <summary>
		/// Gets or sets the password binding.
		/// </summary>
		/// <value>The password binding being set.</value>
		[Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
		[Category("Parameters"), DisplayName("Password Binding")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> PasswordBinding { get; set; }

		/// <summary>
		/// param taskName
		/// </summary>
		/// <value>The task name.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("Task Name"), Description("Enter the name of the scheduled task"), RequiredArgument]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> taskName
		{
			get;
			set;
		}

		/// <summary>
		/// param taskPath
		/// </summary>
		/// <value>The task path.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("Program Path"), Description("Enter the path for the program to be executed. Example: 'C:\\\\Test.bat'"), RequiredArgument]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> taskPath
		{
			get;
			set;
		}

		/// <summary>
		/// param minutes
		/// </summary>
		/// <value>The minutes.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("Minutes"), Description("Run every X minutes")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<int?> minutes
		{
			get;
			set;
		}

		/// <summary>
		/// param duration
		/// </summary>
		/// <value>The repetition duration.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("Duration"), Description("Run for X duration. Please enter in a timespan format: 'HH,mm,ss'")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> duration
		{
			get;
			set;
		}

		/// <summary>
		/// param startDate
		/// </summary>
		/// <value>The start date.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("Start Date"), Description("Please enter the start date in the following format: 'dd/MM/yyyy HH:mm:ss'")]
		[Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> startDate
		{
			get;
			set;
		}

		/// <summary>
		/// param startTime
		/// </summary>
		/// <value>The start time.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("Start Time"), Description("Please enter the start time in a timespan format: 'HH,mm,ss'")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> startTime
		{
			get;
			set;
		}

		/// <summary>
		/// OutputErrorMessage
		/// </summary>
		[Category("Read-Only Output"), DisplayName("Output Error Message"), Description("Outputs the error message if any")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<String> OutputErrorMessage
		{
			get;
			set;
		}

		/// <summary>
		/// OutputStatus
		/// </summary>
		[Category("Read-Only Output"), DisplayName("Output Status"), Description("Outputs the status of the operation")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<Boolean> OutputStatus
		{
			get;
			set;
		}

		/// <summary>
		/// Execute
		/// </summary>
		/// <param name="context">NativeActivityContext</param>
		protected override void Execute(NativeActivityContext context)
		{
			// Enabled is a string setting compared with the enum name "Yes"; any other value skips
			// the whole activity.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// if all parameters have values then set them up.
					String serverName = machineName.Get(context);
					String userName = user.Get(context);
					String passwordString = "";
					// A bound value takes precedence over the Password property, and both are
					// decrypted with the same key string from Globals. Decryption happens before
					// the local/remote choice, so a failing decrypt stops even a local schedule.
					if (PasswordBinding.Get(context) == null)
					{
						passwordString = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
					}
					else
					{
						passwordString = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
					}

					String _taskName = taskName.Get(context);
					String _taskPath = taskPath.Get(context);
					Int32? _minutes = minutes.Get(context);
					String durationString = duration.Get(context);
					TimeSpan _duration = new TimeSpan();
					// "1,30,0" splits into 1, 30 and 0, giving a TimeSpan of 1 hour 30 minutes. A
					// string without a comma leaves TimeSpan.Zero, while fewer than three parts or
					// a non-numeric part throws and ends in the outer catch.
					if (durationString != null && durationString.Contains(","))
					{
						_duration = new TimeSpan(Convert.ToInt32(durationString.Split(',')[0].Trim()), Convert.ToInt32(durationString.Split(',')[1].Trim()), Convert.ToInt32(durationString.Split(',')[2].Trim()));
					}
					DateTime? _startDate = null;
					// Any exception from date parsing is swallowed and leaves _startDate null.
					// That shortens the trigger chain chosen below instead of failing the
					// activity.
					try
					{
						_startDate = Date.formatedStringToDate(startDate.Get(context));
					}
					catch { }

					String startTimeString = startTime.Get(context);
					TimeSpan _startTime = new TimeSpan();
					// Parsed the same way as the duration: "8,15,0" becomes 08:15:00, and a string
					// with no comma leaves zero.
					if (startTimeString != null && startTimeString.Contains(","))
					{
						_startTime = new TimeSpan(Convert.ToInt32(startTimeString.Split(',')[0].Trim()), Convert.ToInt32(startTimeString.Split(',')[1].Trim()), Convert.ToInt32(startTimeString.Split(',')[2].Trim()));
					}

					// Exactly one branch below assigns this. The tests run in order, so each later
					// setting is added only when every earlier input is present. For example,
					// minutes 15, duration "2,0,0" and a valid start date with a blank start time
					// take the fourth branch: a 15-minute repeat for 2 hours from that date, with
					// no start time.
					JalraTix.WindowsTaskScheduler.Models.SchedulerResponse response = null;

					//create needed scheduling object
					JalraTix.WindowsTaskScheduler.Interface.IScheduleTrigger createTask = null;
					// A blank or whitespace machine name configures the local scheduler without
					// credentials, so user and password take effect only for a remote machine.
					if (String.IsNullOrWhiteSpace(serverName))
					{
						createTask = WindowTaskScheduler.Configure().CreateTask(_taskName, _taskPath);
					}
					else
					{
						createTask = WindowTaskScheduler.Configure(serverName, userName, passwordString).CreateTask(_taskName, _taskPath);
					}

					//Execute Action
					if (_minutes == null)
					{
						// When minutes is null, RunEveryXMinutes receives that null and nothing
						// else is added, even if a duration, start date or start time was given.
						response = createTask.RunDaily().RunEveryXMinutes(_minutes).Execute();
					}
					else if (String.IsNullOrWhiteSpace(durationString))
					{
						// Minutes are set but the duration string is blank, so only the repeat
						// interval is applied.
						response = createTask.RunDaily().RunEveryXMinutes(_minutes).Execute();
					}
					else if (_startDate == null)
					{
						// Reached when the duration is present but the start date is missing or
						// failed to parse.
						response = createTask.RunDaily().RunEveryXMinutes(_minutes).RunDurationFor(_duration).Execute();
					}
					else if (String.IsNullOrWhiteSpace(startTimeString))
					{
						response = createTask.RunDaily().RunEveryXMinutes(_minutes).RunDurationFor(_duration).SetStartDate((DateTime)_startDate).Execute();
					}
					else
					{
						// Every input is present, so the full chain runs, ending with the parsed
						// start time.
						response = createTask.RunDaily().RunEveryXMinutes(_minutes).RunDurationFor(_duration).SetStartDate((DateTime)_startDate).SetStartTime(_startTime).Execute();
					}

					//Output Results
					OutputStatus.Set(context, response.IsSuccess);
					// Both outputs come straight from the library's response, and they are also
					// tracked only when TrackOutputs is "Yes".
					OutputErrorMessage.Set(context, response.ErrorMessage);
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						TrackData("Output Status", response.IsSuccess.ToString(), context);
						TrackData("Output Error Message", response.ErrorMessage, context);
					}
				}
				catch (Exception ex)
				{
					// Only the status is written on failure. OutputErrorMessage is left unset
					// here, and the error text goes to TrackData prefixed with "Error : ".
					OutputStatus.Set(context, false);
					String errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						errMessage = errMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", "Error : " + errMessage, context);
					// Without StopOnError set to "Yes", the failure is reported only through
					// OutputStatus and tracking, and the workflow continues.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errMessage);
					}
				}
			}
		}
	}
}
