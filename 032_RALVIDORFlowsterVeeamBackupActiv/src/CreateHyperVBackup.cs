/*
 * Creates a Hyper-V backup job on a remote backup server as a workflow activity, by running a
 * PowerShell script there through invoke-command. Execute reads the activity arguments and
 * decrypts the password from either the Password property or PasswordBinding. It builds a script
 * whose param block receives the VM name, job name, repository and time in that order, then adds
 * either schedule settings or an immediate run. From the script's output objects it takes the job
 * id and, for an immediate run, a success flag. Failures are tracked and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.VeeamBackup.Designers;
namespace RALVIDOR.Flowster.VeeamBackup.Activities
{
    /// <summary>
    /// The designer and property editors are bound through attributes; runtime behaviour is
    /// entirely in Execute.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Veeam Backup")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [Designer(typeof(CreateHyperVBackupDesigner))]
    [DisplayName("HyperV Backup")]
    [CustomDescription("Creates a HyperV Backup Job")]
    [ShowInToolbox(true)]
    public sealed class CreateHyperVBackup : RALVIDORActivityBase
    {
        public CreateHyperVBackup() : base()
        {
        }

        #region Properties
        /// <summary>
        /// Passed to invoke-command as ComputerName, so the script runs on this host.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("The Name or IP of the Veeam Backup Server")]
        [DisplayName("Server")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServerName { get; set; }

        /// <summary>
        /// Sent as the first ArgumentList entry, which binds to $vmName for the Hyper-V entity
        /// lookup.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("The name of the VM for which a backup will be created")]
        [DisplayName("VM Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Used twice in the script: to create the job and to fetch it again with Get-VBRJob so the
        /// schedule steps act on it.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("The name of the Backup Job which will be created")]
        [DisplayName("Backup Job Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BackupJobName { get; set; }

        /// <summary>
        /// Only a null or empty value selects the script without Get-VBRBackupRepository; any other
        /// value, whitespace included, is looked up by name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("The IP or the name of the repository where the backup will be created. You can leave empty and the default backup will be selected")]
        [DisplayName("Repository Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Repository { get; set; }

        /// <summary>
        /// When blank, no Credential parameter is added and the Password values are ignored.
        /// </summary>
        [Category("Parameters")]
        [Description ("Enter the Domain and the Username with rights on the Veeam Backup Server. E.g. 'DemoDomain\\Username'")]
        [DefaultValue("")]
        [Browsable(true)]
        [DisplayName("User")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// Holds the TripleDES-encrypted text, not the plain password; it is read only when
        /// PasswordBinding yields a blank value.
        /// </summary>
        [Category("Parameters")]
        [Description("Enter the password for the specified user")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever its value is not blank; it must hold text
        /// encrypted the same way.
        /// </summary>
        [Category("Parameters")]
        [Description("Bind to a variable containing the encrypted password for the specified user. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Its presence decides between a scheduled job and an immediate run, and it also decides
        /// whether OutputStatus is parsed from the script output.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Time in the following format: 'HH:mm' on the Veeam Backup Server when to schedule the new backup creation. E.g. '20:18' If left empty, it will run the backup at the current time without scheduling")]
        [DisplayName("Backup Time")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BackupTime { get; set; }

        /// <summary>
        /// Only the exact Monthly enum name gives -Monthly; any other value, including null, gives
        /// -Daily.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Specify whether to schedule the job daily or monthly at the given time. If the 'Backup Time' is not specified, this parameter will be ignored")]
        [DisplayName("Scheduler Frequency")]
        [ShowDropDown(true)]
        [Editor(typeof(VeeamSchedulerEditor), typeof(PropertyValueEditor))]
        public string SchedulerType { get; set; }

        /// <summary>
        /// Receives the first object the script writes, which is $res.Id from the job creation.
        /// </summary>
        [Category("Read-Only Output")]
        [Description("Outputs the ID of the backup job which was executed")]
        [DisplayName("Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Always true for a scheduled job that raised no errors; for an immediate run it comes
        /// from the script's comparison result.
        /// </summary>
        [Category("Read-Only Output")]
        [Description ("Outputs the status of the operation")]
        [DisplayName ("Output Status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        # endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string, so any value other than "Yes" makes the activity a
            // no-op that sets no outputs.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }


            try
            {
                //Getting input from properties and variables;              
                String ServerName = this.ServerName.Get(context);
                String VMName = this.VMName.Get(context);
                String BackupJobName = this.BackupJobName.Get(context);
                String Repository = this.Repository.Get(context);
                // Holds the full script text; despite the name it is built for both the scheduled
                // and the unscheduled case.
                String Scheduler = "";
                String Id = "";
                String passwordDecypted = "";

                // get the password from password field if password binding is not set
                if ((String.IsNullOrWhiteSpace(this.PasswordBinding.Get(context))) && !(String.IsNullOrWhiteSpace(this.Password)))
                {
                    // If both password sources are blank, passwordDecypted stays empty and the
                    // credential gets a null SecureString.
                    passwordDecypted = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                } // get the password from password binding variable
                else if (!(String.IsNullOrWhiteSpace(this.PasswordBinding.Get(context))))
                {
                    passwordDecypted = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                }

                // The using block disposes the runspace after Invoke, so the PowerShell object
                // must not be reused past it.
                using (Runspace rs = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault()))
                {
                    rs.Open();                    
                    PowerShell ps = PowerShell.Create();
                    ps.Runspace = rs;                   
                    ps.AddCommand("invoke-command");
                    ps.AddParameter("ComputerName", ServerName);

                    // With a user set, the credential pairs it with the decrypted password
                    // converted by ConvertToSecureString.
                    if (!String.IsNullOrWhiteSpace(this.User.Get(context)))
                    {
                        System.Management.Automation.PSCredential credential =
                            new System.Management.Automation.PSCredential(this.User.Get(context),
                            ConvertToSecureString(passwordDecypted));

                        ps.AddParameter("Credential", credential);
                    }

                    String schedulerPart = "";                   
                    if (!String.IsNullOrWhiteSpace(this.BackupTime.Get(context)))
                    {
                        // For example SchedulerType "Monthly" and BackupTime "20:18" yield a
                        // schedule line ending in "-At $backupTime -Monthly;".
                        String schedulerFreqquency = this.SchedulerType == VeeamSchedulerEditor.TrueFalse.Monthly.ToString() ? " -Monthly" : " -Daily";
                        // RunManually is switched off first so that the schedule set on the next
                        // line takes effect.
                        schedulerPart = @"$NewJobOption = New-VBRJobOptions; 
                            $NewJobOption.JobOptions.RunManually = $false;
                             $job | Set-VBRJobOptions -Options $NewJobOption
                             $job | Set-VBRJobSchedule -At $backupTime" + schedulerFreqquency + ";";
                    }

                    else
                    {
                        // The immediate branch disables periodic and daily schedules, starts the
                        // job, and writes the comparison of the last result with 'Failed'. Execute
                        // reads that True/False value as the third output object.
                        schedulerPart = @"$NewScheduleOption = New-VBRJobScheduleOptions; 
$NewScheduleOption.OptionsPeriodically.Enabled = $false; 
$NewScheduleOption.OptionsDaily.Enabled=$false; 
$job |  Set-VBRJobScheduleOptions -Options $NewScheduleOption  | Start-VBRJob; $job.GetLastResult() -ne 'Failed'; ";
                    }

                    // Both variants share the same param block, so the four arguments always bind
                    // in the same order even when $repositoryName goes unused.
                    if (String.IsNullOrEmpty(Repository))
                    {                        
                        Scheduler = "param($vmName, $backupJobName, $repositoryName, $backupTime)\nAdd-PSSnapin VeeamPSSnapin; $entity = Find-VBRHvEntity -Name $vmName; $res = Add-VBRHvBackupJob -Name $backupJobName -Entity $entity; $res.Id; $job = Get-VBRJob -Name $backupJobName; " + schedulerPart;
                    }
                    else
                    {                        
                        Scheduler = "param($vmName, $backupJobName, $repositoryName, $backupTime)\nAdd-PSSnapin VeeamPSSnapin; $entity = Find-VBRHvEntity -Name $vmName; $repository = Get-VBRBackupRepository -Name $repositoryName" +
                            "; $res = Add-VBRHvBackupJob -Name $backupJobName -Entity $entity -BackupRepository $repository; $res.Id; $job = Get-VBRJob -Name $backupJobName; " + schedulerPart;
                    }

                    // The script is compiled locally and shipped as a ScriptBlock; the values
                    // reach it only through ArgumentList, not through string concatenation.
                    ScriptBlock scriptBlock = ScriptBlock.Create(Scheduler);
                    ps.AddParameter("ScriptBlock", scriptBlock);
                    // The array order must match the param order; swapping entries would, for
                    // example, create a job named after the VM.
                    ps.AddParameter("ArgumentList", new object[] { VMName, BackupJobName, Repository, this.BackupTime.Get(context) });
                    Collection<PSObject> psOutput = ps.Invoke();

                    // HadErrors is true when any error record was written, even if the script also
                    // produced output.
                    if (ps.HadErrors)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Error records are joined with ";" into one message; the thrown
                            // exception is then handled by the catch below, which sets
                            // OutputStatus to false.
                            string error = String.Join(";", ps.Streams.Error);
                            TrackData("Output Error", error, context);
                            throw new Exception(error);
                        }
                    }
                    else
                    {
                        // Index 0 is the job id written right after Add-VBRHvBackupJob.
                        Id = psOutput[0].ToString();
                        bool isSuccess = true;
                        if (String.IsNullOrWhiteSpace(this.BackupTime.Get(context)))
                        {
                            // TryParse leaves isSuccess false when the text is not "True" or
                            // "False", so unparsable output counts as failure.
                            Boolean.TryParse(psOutput[2].ToString(), out isSuccess);
                        }

                        OutputStatus.Set(context, isSuccess);

                        Output.Set(context, Id);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // if debug, then show output                           
                            TrackData("Output", "Job id: " + Id , context);                            
                            TrackData("Output Status", isSuccess.ToString(), context);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown from the error branch above, marks the
                // operation as failed before it is reported.
                OutputStatus.Set(context, false);
                // For example, a message "Access denied" with no inner exception gives: An error
                // has occurred. The error is "Access denied".
                string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                {
                    // The inner exception's full ToString, including its stack trace, is appended
                    // rather than just its message.
                    errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", "Error : " + errorMessage, context);

                // When StopOnError is not Yes, the error is only tracked and the workflow
                // continues with OutputStatus false and Output unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errorMessage);
                }
            }
        }

        /// <summary>
        /// Returns null for a null, empty or whitespace-only input, and otherwise copies each
        /// character in order. For example "ab" gives a two-character SecureString.
        /// </summary>
        public SecureString ConvertToSecureString(string Source)
        {
            if (String.IsNullOrWhiteSpace(Source))
                return null;
            else
            {
                SecureString res = new SecureString();
                foreach (char c in Source.ToCharArray())
                    res.AppendChar(c);
                return res;
            }
        }
    }
}
