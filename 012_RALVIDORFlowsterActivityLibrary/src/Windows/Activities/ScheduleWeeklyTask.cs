/*
 * Defines a workflow activity that registers a program in the Windows Task Scheduler with a weekly
 * trigger, locally or on a named remote machine. The inputs are a week interval and a repeat in
 * minutes. Execute reads the arguments, decrypts the password from the binding or the design-time
 * value, and chooses the connection by whether a machine name is present. It builds the weekly
 * trigger and copies the scheduler response to the outputs and, optionally, to tracking. On an
 * exception, status is set false and a formatted message is tracked, then rethrown when
 * StopOnError is set.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using JalraTix.WindowsTaskScheduler;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Runtime.ConstrainedExecution;

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    /// <summary>
    /// Same toolbox path and icon as the monthly activity, but bound to its own weekly designer.
    /// </summary>
    [CustomDescription("Creates a new weekly scheduled task on Windows Task Scheduler")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Schedule Weekly Task")]
    [Designer(typeof(ScheduleWeeklyTaskDesigner))]
    public sealed class ScheduleWeeklyTask : RALVIDORActivityBase
    {
        public ScheduleWeeklyTask() {
        }

        /// <summary>
        /// A blank or whitespace value means a local connection, which ignores user and password.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the remote computer name. Not needed for local connections")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> machineName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Username used to connect to remote machine. Not needed for local connections")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> user { get; set; }

        /// <summary>
        /// Design-time encrypted value, decrypted in Execute and used only if PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter password for user")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null value here overrides Password and is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Task Name")]
        [Description("Enter the name of the scheduled task")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> taskName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Program Path")]
        [Description("Enter the path for the program to be executed. Example: 'C:\\Test.bat'")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> taskPath { get; set; }

        /// <summary>
        /// Passed as the second argument of SetWeeksToRun, after the week interval.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Minutes")]
        [Description("Run every X minutes. 0 to disable")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> minutes { get; set; }

        /// <summary>
        /// Passed unchanged, with no range check here, as the first argument of SetWeeksToRun.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Run Every X Week")]
        [Description("Run on every X Week. 1 to run every week")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> runOnXWeek { get; set; }

        /// <summary>
        /// Filled only from a scheduler response; an exception leaves it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Error Message")]
        [Description("Outputs the error message if any")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputErrorMessage { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        
        /// <summary>
        /// Completes within this call; no child activities are scheduled.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the text of the Yes value, the activity returns without touching
            // outputs or tracking.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string sMachineName = machineName.Get(context);
                    string sUser = user.Get(context);
                    string sPassword = "";
                    // The binding wins when it yields a value; otherwise the design-time Password
                    // is decrypted, so decryption happens even when the connection turns out to be
                    // local.
                    if (PasswordBinding.Get(context) == null)
                    {
                        sPassword = Decrypt.TripleDES(Password, Classes.Globals.GetString(Classes.Globals.lsb));
                    }
                    else
                    {
                        sPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Classes.Globals.GetString(Classes.Globals.lsb));
                    }
                    string sTaskName = taskName.Get(context);
                    string sTaskPath = taskPath.Get(context);
                    int iMinutes = minutes.Get(context);
                    int iRunOnXWeek = runOnXWeek.Get(context);

                    // Both are assigned on every branch before use.
                    JalraTix.WindowsTaskScheduler.Models.SchedulerResponse scheduleResult = null;
                    JalraTix.WindowsTaskScheduler.Interface.IScheduleTrigger createTaskCore = null;
                    // string.IsNullOrWhiteSpace treats null, "" and "  " alike, so each one
                    // selects the local scheduler.
                    if (string.IsNullOrWhiteSpace(sMachineName))
                    {
                        createTaskCore = WindowTaskScheduler.Configure().CreateTask(sTaskName, sTaskPath);
                    }
                    else
                    {
                        createTaskCore = WindowTaskScheduler.Configure(sMachineName, sUser, sPassword).CreateTask(sTaskName, sTaskPath);
                    }
                    // The week interval is passed first and the minutes second. No day-of-week
                    // argument exists, so the call passes a new one-element WeekDays array whose
                    // only element is that type's default value.
                    scheduleResult = createTaskCore.RunWeekly().SetWeeksToRun(iRunOnXWeek, iMinutes, new JalraTix.WindowsTaskScheduler.Models.WeekDays[1]).Execute();

                    // A failure reported by the library, not thrown, arrives here with IsSuccess
                    // false and its own error message.
                    OutputStatus.Set(context, scheduleResult.IsSuccess);
                    OutputErrorMessage.Set(context, scheduleResult.ErrorMessage);

                    // Each output is tracked under its display name; the bool is tracked as text.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Status", scheduleResult.IsSuccess.ToString(), context);
                        TrackData("Output Error Message", scheduleResult.ErrorMessage, context);
                    }
                }
                catch (Exception ex)
                {
                    // Covers exceptions from argument reading, decryption, connection and
                    // registration alike.
                    OutputStatus.Set(context, false);
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // An inner exception is appended in full through ToString, after a newline.
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            sError = sError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }
                    // The error is always tracked, with an empty key, before the StopOnError
                    // decision.
                    TrackData("", "Error : " + sError, context);

                    // When StopOnError is off, the workflow continues with OutputStatus false.
                    // When it is on, a plain Exception holding only the message text is thrown,
                    // without the original as its inner exception.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sError);
                    }
                }
            }
        }
   }
}
