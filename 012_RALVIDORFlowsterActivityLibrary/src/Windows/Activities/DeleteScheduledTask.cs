/*
 * Deletes a named task from Windows Task Scheduler, either locally or, when a machine name is
 * given, on a remote machine reached with the supplied user and password. Execute resolves the
 * password with the binding first and the stored Password second, both through Decrypt.TripleDES.
 * It then asks the scheduler whether the task exists and afterwards deletes it, using a separate
 * Configure call for each. Both booleans go to the output arguments, and also to tracking when
 * TrackOutputs is "Yes". Exceptions are tracked, force OutputStatus to false, and are rethrown
 * only under StopOnError.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    [CustomDescription("Deletes a scheduled task on Windows Task Scheduler.")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Delete Scheduled Task")]
    [Designer(typeof(DeleteScheduledTaskDesigner))]
    public sealed class DeleteScheduledTask : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// An unset or whitespace value selects the parameterless Configure overload, and then user
        /// and password are not passed on.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the remote computer name. Not needed for local connections")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> machineName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Username used to connect to remote machine. Not needed for local connections")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> user { get; set; }

        /// <summary>
        /// Decrypted in Execute only when PasswordBinding is null. This happens on local runs too,
        /// even though the local path never uses the result.
        /// </summary>
        [Description("Enter password for user")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Task Name")]
        [Description("Enter the name of the scheduled task you want to delete")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> taskName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Exists")]
        [Description("Outputs if the task exists or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputExists { get; set; }

        #endregion Properties

        /// <summary>
        /// Nothing to initialise; all inputs come from designer properties and workflow arguments.
        /// </summary>
        public DeleteScheduledTask()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string _machineName = machineName.Get(context);
                    string _user = user.Get(context);
                    string _password = "";
                    // Decryption runs before the machine name is checked, so any exception from it
                    // aborts even a local deletion.
                    if (PasswordBinding.Get(context) == null)
                    {
                        _password = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.lsb));
                    }
                    else
                    {
                        _password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.lsb));
                    }
                    string _taskname = taskName.Get(context);
                    bool result = false;
                    bool resultExists = false;
                    if (String.IsNullOrWhiteSpace(_machineName))
                    {
                        // The existence check runs before the delete, so OutputExists reports
                        // whether the task was present beforehand. For example, a missing task
                        // gives OutputExists false alongside whatever DeleteTask returns.
                        resultExists = JalraTix.WindowsTaskScheduler.WindowTaskScheduler.Configure().CheckTaskExists(_taskname);
                        result = JalraTix.WindowsTaskScheduler.WindowTaskScheduler.Configure().DeleteTask(_taskname);
                    }
                    else
                    {
                        // Configure is called twice with the same credentials, giving separate
                        // scheduler objects for the check and the delete.
                        resultExists = JalraTix.WindowsTaskScheduler.WindowTaskScheduler.Configure(_machineName, _user, _password).CheckTaskExists(_taskname);
                        result = JalraTix.WindowsTaskScheduler.WindowTaskScheduler.Configure(_machineName, _user, _password).DeleteTask(_taskname);
                    }
                    // Both outputs are set only after both scheduler calls have returned without
                    // throwing.
                    OutputStatus.Set(context, result);
                    OutputExists.Set(context, resultExists);

                    // Tracking these two booleans is optional, while the error path below tracks
                    // regardless of TrackOutputs.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Status", result.ToString(), context);
                        TrackData("Output Exists", resultExists.ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // Only OutputStatus is set on this path; OutputExists is not assigned here.
                    OutputStatus.Set(context, false);
                    var actualStatus = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        actualStatus += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + actualStatus, context);
                    // Without StopOnError the workflow continues, with OutputStatus false and the
                    // error visible only in tracking.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(actualStatus);
                    }
                }
            }
        }
    }
}
