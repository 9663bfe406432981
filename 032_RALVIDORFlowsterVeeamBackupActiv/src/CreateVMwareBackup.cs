/*
 * Creates a backup job for one virtual machine on a remote backup server by building a PowerShell
 * script and running it there through invoke-command, then returns the new job's id and a success
 * flag. Execute reads the arguments and maps the chosen backup mode to cmdlet switches. It
 * decrypts the password and wraps it in a credential through ConvertToSecureString. The script
 * comes from one of two scheduler fragments and one of two repository variants, and the
 * user-supplied values travel as $args rather than inside the script text. Any failure lands in
 * one catch, which sets OutputStatus to false, tracks the message and rethrows only when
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
    /// A designer-visible workflow activity: the properties below are set at design time or bound
    /// to workflow variables, and all remote work happens in Execute when the workflow runs.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("VMware Backup")]
    [CustomDescriptionAttribute("Creates a VMware Backup Job")]
    [ActivityTreePathAttribute("Flowster Solutions/Veeam Backup")]
    [Designer(typeof(CreateVMwareBackupDesigner))]
    [ShowInToolbox(true)]
    public sealed class CreateVMwareBackup : RALVIDORActivityBase
    {
        public CreateVMwareBackup() : base()
        {
            // The "g" format yields the enum member name, which is the same string Execute
            // compares backupMode against, so a new activity starts in forward incremental mode.
            backupMode = VeeamBackupModeEditor.BackupModes.ForwardIncremental.ToString("g");
        }

        #region Properties

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("The Name or IP of the Veeam Backup Server")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServerName
        {
            get; set;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("The name of the VM for which a backup will be created")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Backup Job Name")]
        [Description("The name of the Backup Job which will be created")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BackupJobName { get; set; }

        /// <summary>
        /// A plain string fixed at design time, not a workflow argument. A value matching none of
        /// the three mode names leaves the switch text empty, so Set-VBRJobAdvancedBackupOptions
        /// runs with no mode switches.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Backup Mode")]
        [Description("The backup method that you want to use to create the backup chain on the backup repository.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(VeeamBackupModeEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public string backupMode { get; set; }

        /// <summary>
        /// Written into the script text through ToString as the job's RetainCycles; for example 7
        /// becomes "RetainCycles = 7;".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Retention Policy")]
        [Description("Specify the number of restore points that you want to store on the backup repository.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> RetentionPolicy { get; set; }

        /// <summary>
        /// When null or empty, the script variant without Get-VBRBackupRepository is used; the
        /// value is still passed as $args[2] either way.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Repository Name")]
        [Description("The IP or the name of the repository where the backup will be created. You can leave empty and the default backup will be selected")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Repository { get; set; }

        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the Domain and the Username with rights on the Veeam Backup Server. E.g. 'DemoDomain\\Username'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// Expected to hold encrypted text, which Execute decrypts with the same TripleDES key as
        /// PasswordBinding. It is used only when PasswordBinding is blank.
        /// </summary>
        [Description("Enter the password for the specified user")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for the specified user. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// A non-blank value selects the scheduled script and is passed unchanged as $args[3] to
        /// Set-VBRJobSchedule -At. In that case the job is not started, and OutputStatus stays true
        /// after a run without errors.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Backup Time")]
        [Description("Time in the following format: 'HH:mm' on the Veeam Backup Server when to schedule the new backup creation. E.g. '20:18' If left empty, it will run the backup at the current time without scheduling")]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> BackupTime { get; set; }

        /// <summary>
        /// Only the Monthly member name selects -Monthly; any other value, including null,
        /// schedules daily.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Scheduler Frequency")]
        [Description("Specify whether to schedule the job daily or monthly at the given time. If the 'Backup Time' is not specified, this parameter will be ignored")]
        [System.ComponentModel.Editor(typeof(VeeamSchedulerEditor), typeof(PropertyValueEditor))]
        public string SchedulerType
        {
            get; set;
        }
                
        /// <summary>
        /// Receives the first object the remote script emits, which is $res.Id from the job
        /// creation.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the ID of the backup job which was executed")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus
        {
            get; set;
        }

        #endregion

        #region Methods

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, the whole body is skipped and neither output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString("g"))
            {
                try
                {
                    // Get Parameters
                    string _serverName = ServerName.Get(context);
                    string _vmName = VMName.Get(context);
                    string _backupJobName = BackupJobName.Get(context);
                    string _repository = Repository.Get(context);
                    string _jobId = "";
                    string _jobResult = "";
                    string _password = "";
                    int _retentionPolicy = RetentionPolicy.Get(context);
                    string _backupModeCli = "";

                    // Each mode maps to a fixed switch string that is appended to
                    // Set-VBRJobAdvancedBackupOptions in both scheduler fragments.
                    if (backupMode == VeeamBackupModeEditor.BackupModes.ForwardIncremental.ToString("g"))
                    {
                        _backupModeCli = "-Algorithm Incremental -TransformFullToSyntethic $False -EnableFullBackup";
                    }
                    else if (backupMode == VeeamBackupModeEditor.BackupModes.ReverseIncremental.ToString("g"))
                    {
                        _backupModeCli = "-Algorithm ReverseIncremental";
                    }
                    else if (backupMode == VeeamBackupModeEditor.BackupModes.Incremental.ToString("g"))
                    {
                        _backupModeCli = "-Algorithm Incremental";
                    }

                    // password may be defined by configuration parameters (encrypted password) or Password (unenscrypted)
                    if (String.IsNullOrWhiteSpace(PasswordBinding.Get(context)) && !String.IsNullOrWhiteSpace(Password))
                        _password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else if (!String.IsNullOrWhiteSpace(PasswordBinding.Get(context)))
                        _password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // Create a runspace and add the required snap-in and the command invocation
                    using (var myRunSpace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault()))
                    {
                        myRunSpace.Open();
                        PowerShell myPowerShell = PowerShell.Create();
                        myPowerShell.Runspace = myRunSpace;

                        // Add the Invoke Command
                        myPowerShell.AddCommand("invoke-command");
                        // Set parameter for machine
                        myPowerShell.AddParameter("ComputerName", _serverName);

                        // Set credentials if required
                        if (!String.IsNullOrWhiteSpace(User.Get(context)))
                        {
                            // A credential is attached only when User is non-blank; otherwise
                            // invoke-command runs under the identity of the current process.
                            PSCredential creds = new PSCredential(User.Get(context), ConvertToSecureString(_password));
                            myPowerShell.AddParameter("Credential", creds);
                        }

                        // set if you want to schedule the job. Not applicable for tape jobs
                        string _scheduler = "";
                        if (!String.IsNullOrWhiteSpace(BackupTime.Get(context)))
                        {
                            // Anything other than the Monthly name, including an unset
                            // SchedulerType, gives " -Daily".
                            string schedulerType = (SchedulerType == VeeamSchedulerEditor.TrueFalse.Monthly.ToString("g") ? " -Monthly" : " -Daily");
                            // In the scheduled fragment, RunManually is turned off, retention and
                            // mode are applied, and then the job is scheduled at $args[3]. Nothing
                            // starts the job now, so the script emits only the job id.
                            _scheduler = @"$NewJobOption = New-VBRJobOptions; 
                            $NewJobOption.JobOptions.RunManually = $false;
                             $job | Set-VBRJobOptions -Options $NewJobOption;
                             $Options = $job.GetOptions();
                             $Options.BackupStorageOptions.RetainCycles = " + _retentionPolicy.ToString() + @"; $job.SetOptions($Options); $job | Set-VBRJobAdvancedBackupOptions " + _backupModeCli + @"; $job | Set-VBRJobSchedule -At $args[3]" + schedulerType + ";";
                        }
                        else
                        {
                            // In the unscheduled fragment, periodic and daily scheduling are
                            // disabled, retention and mode are applied, and the job is started.
                            // The script then emits whether the last result is not 'Failed', which
                            // Execute parses from the output.
                            _scheduler = @"$NewScheduleOption = New-VBRJobScheduleOptions; 
$NewScheduleOption.OptionsPeriodically.Enabled = $false; 
$NewScheduleOption.OptionsDaily.Enabled=$false; 
$job |  Set-VBRJobScheduleOptions -Options $NewScheduleOption ;
$Options = $job.GetOptions(); 
$Options.BackupStorageOptions.RetainCycles = " + _retentionPolicy.ToString() + @"; $job.SetOptions($Options); $job | Set-VBRJobAdvancedBackupOptions " + _backupModeCli + @"; $job | Start-VBRJob; $job.GetLastResult() -ne 'Failed'; ";
                        }

                        string theScript = "";

                        // build command script
                        if (String.IsNullOrEmpty(_repository))
                        {
                            // $res.Id is emitted before any scheduler output, which is why
                            // PSOutput[0] is read as the job id. Get-VBRJob looks the job up again
                            // by name, so later steps act on the job just created under $args[1].
                            theScript = String.Format(@"Add-PSSnapin VeeamPSSnapin; $entity = Find-VBRViEntity -Name $args[0];  $res = Add-VBRViBackupJob -Name $args[1] -Entity $entity ; $res.Id; $job = Get-VBRJob -Name $args[1];{0}", _scheduler);
                        }
                        else
                        {
                            // This variant is the same except that the repository is resolved from
                            // $args[2] and passed to Add-VBRViBackupJob.
                            theScript = String.Format(@"Add-PSSnapin VeeamPSSnapin; $entity = Find-VBRViEntity -Name $args[0]; $repository = Get-VBRBackupRepository -Name $args[2]; $res = Add-VBRViBackupJob -Name $args[1] -Entity $entity -BackupRepository $repository; $res.Id; $job = Get-VBRJob -Name $args[1];{0}", _scheduler);
                        }

                        // Create a script block from the command string
                        ScriptBlock myScriptBlock = ScriptBlock.Create(theScript);
                        myPowerShell.AddParameter("ScriptBlock", myScriptBlock);
                        // The order must match the $args indices used in the script: 0 is the VM,
                        // 1 the job name, 2 the repository and 3 the backup time.
                        myPowerShell.AddParameter("ArgumentList", new object[] { _vmName, _backupJobName, _repository, BackupTime.Get(context) });

                        // Execute the command
                        Collection<PSObject> PSOutput = myPowerShell.Invoke();

                        // Test for an error
                        if (myPowerShell.HadErrors)
                        {
                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString("g"))
                            {
                                string ErrorOuput = string.Join(";", myPowerShell.Streams.Error);
                                TrackData("Output Error", ErrorOuput, context);
                                throw (new Exception(ErrorOuput));
                            }
                        }
                        else //no errors
                        {
                            // The index is the first emitted object, the $res.Id written right
                            // after job creation.
                            _jobId = PSOutput[0].ToString();
                            bool jobResult = true;

                            // Index 2 is read as the success flag. bool.TryParse sets jobResult to
                            // false when the text is neither "True" nor "False", so an unexpected
                            // object reports failure.
                            if (String.IsNullOrWhiteSpace(BackupTime.Get(context))) // if run manually , PSOutput has 3 values
                            {
                                bool.TryParse(PSOutput[2].ToString(), out jobResult);
                            }

                            OutputStatus.Set(context, jobResult);
                            Output.Set(context, _jobId);

                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString("g"))
                            {
                                TrackData("Output", "Job id: "+ _jobId, context);
                                TrackData("Output Status", jobResult.ToString(), context);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This is set first so the status is false even when the exception is
                    // swallowed below.
                    OutputStatus.Set(context, false);

                    string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The full ToString of the inner exception, including its stack trace, is
                    // appended rather than just its message.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        ExceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + ExceptionMessage, context);

                    // With StopOnError set to anything but Yes, the activity completes normally,
                    // and only OutputStatus and the tracked message show the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString("g"))
                    {
                        throw new Exception(ExceptionMessage);
                    }
                }
            }
        }
        /// <summary>
        /// The incoming scriptCMD is replaced, not extended. scriptInit runs first in the same
        /// pipeline and must define $Computer and $Credential, which the remote command references.
        /// The method throws when the pipeline reports errors and otherwise returns true.
        /// </summary>
        private static bool CheckBackupJob(string scriptInit, string scriptCMD, string scheduledTaskName)
        {
            using (Runspace myRunSpace = RunspaceFactory.CreateRunspace())
            {
                myRunSpace.Open();

                using (Pipeline pipeline = myRunSpace.CreatePipeline())
                {
                    // Single quotes are doubled so the name stays a literal inside the quoted
                    // string; for example O'Neil becomes 'O''Neil'. A null name becomes an empty
                    // string.
                    scriptCMD =($"$ScheduledTaskName='{(scheduledTaskName ?? "").Replace("'", "''")}' ; ");
                    scriptCMD += @"Invoke-Command -ComputerName $Computer -credential $Credential -Args $ScheduledTaskName -ScriptBlock { Get-ScheduledJob -Name $args[0] }";
                    pipeline.Commands.AddScript(scriptInit);
                    pipeline.Commands.AddScript(scriptCMD);                    
                    pipeline.Invoke();

                    // Test for an error
                    if (pipeline.HadErrors)
                    {
                        throw new Exception("The Scheduled Task could not be found. Please check if the machine is still running or the parameters are set correctly.");
                    }
                }

                myRunSpace.Close();
            }

            return true;
        }

        /// <summary>
        /// The characters are copied one at a time into the SecureString. Blank input returns null
        /// instead of an empty SecureString.
        /// </summary>
        public SecureString ConvertToSecureString(string Source)
        {            
            if(String.IsNullOrWhiteSpace(Source))
            {
                return null;
            }

            SecureString securePwd = new SecureString();
            foreach (char c in Source.ToCharArray())
            {
                securePwd.AppendChar(c);
            }

            return securePwd;
        }

        #endregion
    }
}
