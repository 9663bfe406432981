/*
 * Installs missing Windows updates on a local or remote machine from a workflow activity, using
 * PowerShell remoting under supplied credentials. Execute builds a shared credential preamble,
 * checks that it can reach the target, then registers a one-shot elevated scheduled job there that
 * downloads and installs updates and writes a results file. A background thread bound to a
 * workflow bookmark polls for that job and file, reads the results into the two outputs, removes
 * the job and its folder, and resumes the bookmark. Every PowerShell call runs in its own fresh
 * runspace with the preamble prepended, so no remote session state is kept between polls.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.ComponentModel;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Threading;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    /// <summary>
    /// Workflow activity that hands the long-running install to a background thread and waits on a
    /// bookmark instead of blocking Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Install Missing Updates")]
    [CustomDescription("Installs all the missing updates")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [Designer(typeof(InstallMissingUpdatesDesigner))]
    [ShowInToolbox(true)]
    public sealed class InstallMissingUpdates : RALVIDORActivityBase
    {
        #region Constructor
        /// <summary>
        /// Execute returns before installation completes and leaves a bookmark pending, so the
        /// activity is flagged here as able to go idle.
        /// </summary>
        public InstallMissingUpdates()
            : base()
        {
            _CanInduceIdle = true;
            // Defaults to installing every missing update; Execute handles this value in its final
            // branch, which sets the update-type flag to null.
            UpdateType = UpdateTypeEditor.UpdateType.All.ToString();
        }
        #endregion

        #region Parameters
        #region In Parameters
        /// <summary>
        /// Must be non-blank, and a password must also resolve, or Execute throws the credentials
        /// error.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username with domain (example: \"domain\\\\user\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Stored encrypted; Execute decrypts it only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter password for connection")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to a non-null value, and is
        /// decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Blank or whitespace falls back to "localhost", which is still reached through
        /// Invoke-Command.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer name")]
        [Description("Enter computer name or IP, if not specified localhost will be used. E.g. '10.10.10.10'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        /// <summary>
        /// Compared by name against the UpdateTypeEditor values Important and Optional; any other
        /// string is handled like All.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Update Type")]
        [Description("Choose from the drop down list the type of updates you want to install")]
        [Browsable(true)]
        [Editor(typeof(UpdateTypeEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public string UpdateType { get; set; }
        #endregion

        #region OutArgument
        /// <summary>
        /// Set to false at once on any failure inside Execute; otherwise the polling thread sets it
        /// to true only when the results file contains a "Finished Installing" line, which is
        /// written only when at least one update was found.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Set by the polling thread when the results file contains a "Restart is needed" line,
        /// meaning some installed update reported a reboot behaviour greater than zero.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output restart needed")]
        [Description("Outputs TRUE if a system restart is needed for the update to be finished, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputRestartNeeded { get; set; }
        #endregion Parameters
        #endregion

        #region Execute
        /// <summary>
        /// Does nothing unless Enabled is Yes. On success it returns after starting the polling
        /// thread, and the workflow continues when that thread resumes the bookmark. On failure it
        /// sets Output to false, resumes the bookmark, tracks the message, and rethrows only when
        /// StopOnError is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Created before any remote work so that the error path below always has a
                // bookmark to resume.
                var bookmarkId = CreateBookmark(context);
                try
                {
                    var restartNeeded = false;
                    var finishedInstalling = false;
                    var runningUser = username.Get(context);
                    var runningUserPass = string.Empty;
                    // The password is decrypted only when a username is present; with a blank
                    // username it stays empty and the check below rejects it.
                    if (!string.IsNullOrWhiteSpace(username.Get(context)))
                    {
                        runningUserPass = "";
                        if (PasswordBinding.Get(context) == null)
                        {
                            runningUserPass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            runningUserPass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                    }

                    // Also catches a password that decrypts to an empty or whitespace string.
                    if (string.IsNullOrWhiteSpace(username.Get(context)) || string.IsNullOrWhiteSpace(runningUserPass))
                    {
                        throw new Exception("Please specify the user credentials");
                    }

                    var computerName = string.IsNullOrWhiteSpace(ComputerName.Get(context)) ? "localhost" : ComputerName.Get(context);

                    try
                    {
                        string scriptInit;
                        string scriptCMD;
                        string scheduledTaskName;
                        // Produces the credential and computer preamble used by every later call,
                        // and the script that registers the scheduled job.
                        CreateUpdateScript(runningUser, runningUserPass, computerName, out scriptInit, out scriptCMD);
                        // Runs before anything is registered remotely, so wrong credentials or an
                        // unreachable host fail fast without leaving a job behind.
                        if (CheckUserCredentialsAndServer(scriptInit))
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Check user access rights on the specified server: OK", context);
                            }
                        }
                        else
                        {
                            throw new Exception("Please check the user credentials and Computer Name");
                        }

                        // Registration runs in its own runspace, and the preamble must come first
                        // in the same pipeline because it defines $Credential and $Computer.
                        using (Runspace runspace = RunspaceFactory.CreateRunspace())
                        {
                            runspace.Open();
                            using (Pipeline pipeline = runspace.CreatePipeline())
                            {
                                //getting the update type
                                if (UpdateType.Equals(UpdateTypeEditor.UpdateType.Important.ToString()))
                                {
                                    // Prepended so that $updatesType is assigned in the same
                                    // script that registers the job. The values are $false for
                                    // Important, $true for Optional and $null for All; the job's
                                    // filter compares them with each update's BrowseOnly flag.
                                    scriptCMD = "$updatesType= $false; " + scriptCMD;
                                }
                                else if (UpdateType.Equals(UpdateTypeEditor.UpdateType.Optional.ToString()))
                                {
                                    scriptCMD = "$updatesType=$true; " + scriptCMD;
                                }
                                else
                                {
                                    scriptCMD = "$updatesType=$null; " + scriptCMD;
                                }

                                pipeline.Commands.AddScript(scriptInit);
                                pipeline.Commands.AddScript(scriptCMD);

                                Collection<PSObject> results = pipeline.Invoke();
                                // Errors are tolerated as long as the script printed its task-name
                                // line, because that line shows the job was registered; otherwise
                                // the collected error records become the exception message.
                                if (pipeline.HadErrors && !results.Any(x => x.ToString().Contains("ScheduledTaskName: ")))
                                {
                                    Collection<object> stdErrBuffer = pipeline.Error.ReadToEnd();
                                    throw new Exception(string.Join(Environment.NewLine, stdErrBuffer));
                                }

                                // Strips the 19-character prefix "ScheduledTaskName: ", so
                                // "ScheduledTaskName: InstallUpdates ddMMMyyyy-HH.mm" yields
                                // "InstallUpdates ddMMMyyyy-HH.mm". First throws if no such line
                                // exists, which lands in the outer catch.
                                scheduledTaskName = results.Where(x => x.ToString().Contains("ScheduledTaskName: "))
                                                            .Select(x => x.ToString().Remove(0, 19)).First();
                            }

                            runspace.Close();
                        }

                        // The locals are captured by the delegate, so the thread works on them and
                        // reports results through the bookmark rather than through this method's
                        // return.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, (ThreadStart)delegate { CheckScheduledTaskThread(ref restartNeeded, ref finishedInstalling, computerName, scriptInit, ref scriptCMD, scheduledTaskName, bookmarkId); });
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
                catch (Exception e)
                {
                    // Reached for both validation and remoting failures; the bookmark is resumed
                    // here so the workflow does not wait for a thread that was never started.
                    Output.Set(context, false);
                    ResumeBookmark(bookmarkId);
                    var messageTitle = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null)
                    {
                        if (e.InnerException.ToString().Length > 0)
                        {
                            messageTitle += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                        }
                    }

                    TrackData("", "Error : " + messageTitle, context);

                    // With StopOnError off, the failure is only tracked and the activity finishes
                    // with Output false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(messageTitle);
                    }
                }
            }
        }
        #endregion

        #region Custom functions
        /// <summary>
        /// Runs $env:ComputerName remotely with the preamble's credential. It returns true only
        /// when the pipeline reported no errors and exactly one object came back; otherwise it
        /// returns false rather than throwing.
        /// </summary>
        private bool CheckUserCredentialsAndServer(string scriptInit)
        {
            var returnResult = false;
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    var scriptCMD = @"Invoke-Command -ComputerName $Computer -credential $Credential -ScriptBlock { 
                        $env:ComputerName
                        }";

                    pipeline.Commands.AddScript(scriptInit);
                    pipeline.Commands.AddScript(scriptCMD);

                    Collection<PSObject> results = pipeline.Invoke();
                    //there may be errors even if the connection succeeds. If other errors appear this method needs to be modified to only specific errors
                    if (!pipeline.HadErrors && results.Count == 1)
                    {
                        returnResult = true;
                    }
                }

                runspace.Close();
            }
            return returnResult;
        }

        /// <summary>
        /// Loops until the job exists and the results file is present. CheckScheduledTask either
        /// returns true or throws, so a missing job ends polling through BookmarkThrowException. A
        /// missing file means another 30-second wait. Once the file exists, it rereads every 10
        /// seconds until a "TheEnd" line appears, publishes both outputs, attempts cleanup, and
        /// resumes the bookmark.
        /// </summary>
        private void CheckScheduledTaskThread(ref bool restartNeeded, ref bool finishedInstalling, string computerName, string scriptInit, ref string scriptCMD, string scheduledTaskName, string bookmarkId)
        {
            try
            {
                var finished = false;
                while (!finished)
                {

                    // The && short-circuits, so the file check runs only after the job lookup has
                    // succeeded.
                    if (CheckScheduledTask(scriptInit, ref scriptCMD, scheduledTaskName) && CheckUpdatesFile(scriptInit, computerName))
                    {
                        var results = ReadResults(scriptInit, computerName);
                        // The job writes "TheEnd" as its last line, so waiting for it avoids
                        // acting on a partially written file. If the file keeps lacking that line,
                        // this loop does not end.
                        while (!results.Any(x => x.Equals("TheEnd")))
                        {
                            Thread.Sleep(10000);
                            results = ReadResults(scriptInit, computerName);
                        }

                        // List.Contains matches whole lines exactly, which works because
                        // Get-Content returns the job's CRLF-separated messages as separate lines.
                        if (results.Contains("Restart is needed"))
                        {
                            restartNeeded = true;
                        }

                        if (results.Contains("Finished Installing"))
                        {
                            finishedInstalling = true;
                        }

                        // Outputs are set through the bookmark because this thread has no
                        // NativeActivityContext.
                        BookmarkSetValue(bookmarkId, OutputRestartNeeded, restartNeeded);
                        BookmarkSetValue(bookmarkId, Output, finishedInstalling);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            if (restartNeeded)
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Output", "Restart is needed");
                            }
                            if (finishedInstalling)
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Output", "Finished installing");
                            }
                        }


                        // A cleanup failure is only tracked, and only when TrackOutputs is Yes, so
                        // the install result still stands and the bookmark is still resumed.
                        try
                        {
                            RemoveScheduledTask(scriptInit, ref scriptCMD, scheduledTaskName);
                        }
                        catch (Exception e)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackData(bookmarkId, e.Message);
                            }
                        }

                        finished = true;
                    }
                    else
                    {
                        // Covers the 15-second delay before the job starts and the time it spends
                        // searching, downloading and installing.
                        Thread.Sleep(30000);
                    }
                }
                ResumeBookmark(bookmarkId);
            }
            catch (Exception ex)
            {
                // Any other failure, including a vanished scheduled job, is passed to the workflow
                // through the bookmark.
                BookmarkThrowException(bookmarkId, ex);
            }
        }

        /// <summary>
        /// Returns the results file's lines, or an empty list if the file is absent or the remote
        /// call reported errors, so the caller just keeps polling.
        /// </summary>
        private List<string> ReadResults(string scriptInit, string computerName)
        {
            var results = new List<string>();
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    var scriptCMD = @"Invoke-Command -ComputerName $Computer -credential $Credential -ScriptBlock { 
                                            $resultsPath= $env:ProgramData + ""\FlowsterUpdateFiles\InstallUpdatesResult.txt"" 
                                            if(Test-Path $resultsPath){ Get-Content $resultsPath }
                                            }";

                    pipeline.Commands.AddScript(scriptInit);
                    pipeline.Commands.AddScript(scriptCMD);

                    Collection<PSObject> pipelineResults = pipeline.Invoke();
                    if (!pipeline.HadErrors)
                    {
                        foreach (var line in pipelineResults)
                        {
                            results.Add(line.ToString());
                        }
                    }
                }
                runspace.Close();
            }
            return results;
        }

        /// <summary>
        /// True only when the remote Test-Path returned a single object that converts to true;
        /// remoting errors count as "not there yet".
        /// </summary>
        private bool CheckUpdatesFile(string scriptInit, string computerName)
        {
            var returnResult = false;
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    var scriptCMD = @"Invoke-Command -ComputerName $Computer -credential $Credential -ScriptBlock { 
                        $resultsPath= $env:ProgramData + ""\FlowsterUpdateFiles\InstallUpdatesResult.txt"" 
                        Test-Path $resultsPath
                        }";

                    pipeline.Commands.AddScript(scriptInit);
                    pipeline.Commands.AddScript(scriptCMD);

                    Collection<PSObject> results = pipeline.Invoke();
                    if (!pipeline.HadErrors && results.Count == 1)
                    {
                        returnResult = Convert.ToBoolean(results[0].BaseObject);
                    }
                }
                runspace.Close();
            }
            return returnResult;
        }

        /// <summary>
        /// Overwrites the caller's scriptCMD through the ref parameter. It never returns false:
        /// Get-ScheduledJob failing for the name, or any other pipeline error, throws instead.
        /// </summary>
        private static bool CheckScheduledTask(string scriptInit, ref string scriptCMD, string scheduledTaskName)
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    // The job name goes into a single-quoted literal without escaping; the name
                    // comes from the job script's own timestamp format.
                    scriptCMD = $"$ScheduledTaskName='{scheduledTaskName}' ; ";
                    scriptCMD += "Invoke-Command -ComputerName $Computer -credential $Credential -Args $ScheduledTaskName -ScriptBlock { Get-ScheduledJob -Name $args[0] }";

                    pipeline.Commands.AddScript(scriptInit);
                    pipeline.Commands.AddScript(scriptCMD);
                    pipeline.Invoke();
                    if (pipeline.HadErrors)
                    {
                        throw new Exception("The Scheduled Task could not be found. Please check if the machine is still running or the parameters are set correctly.");
                    }
                }
                runspace.Close();
            }

            return true;
        }

        /// <summary>
        /// Unregisters the job and deletes the whole FlowsterUpdateFiles folder, so the next run
        /// starts without an old results file. It throws if the pipeline reports any error.
        /// </summary>
        private void RemoveScheduledTask(string scriptInit, ref string scriptCMD, string scheduledTaskName)
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    scriptCMD = $"$ScheduledTaskName='{scheduledTaskName}' ; ";
                    scriptCMD += @"Invoke-Command -ComputerName $Computer -credential $Credential -Args $ScheduledTaskName -ScriptBlock { 
                        Get-ScheduledJob -Name $args[0] |  Unregister-ScheduledJob ;  
                        $resultsPath= $env:ProgramData + ""\FlowsterUpdateFiles"" 
                        if(Test-Path $resultsPath){ Remove-Item $resultsPath -force -Recurse }
                        }";

                    pipeline.Commands.AddScript(scriptInit);
                    pipeline.Commands.AddScript(scriptCMD);
                    pipeline.Invoke();
                    if (pipeline.HadErrors)
                    {
                        throw new Exception($"The Scheduled Task: {scheduledTaskName} could not be removed. Please remove it manually");
                    }
                }
                runspace.Close();
            }
        }

        /// <summary>
        /// The job script first deletes any earlier results folder, then registers an elevated job
        /// under the same credential that fires once 15 seconds later. It collects updates that are
        /// not installed, are of type Software and are not hidden, filtered by BrowseOnly unless
        /// $updatesType is null. It downloads them, accepts EULAs, installs the ones that
        /// downloaded, and writes the status lines ending with "TheEnd". Its final expression emits
        /// the task-name line that Execute searches for.
        /// </summary>
        private static void CreateUpdateScript(string user, string pwd, string computerName, out string scriptInit, out string scriptCMD)
        {
            // Each value is escaped for a single-quoted PowerShell literal, so a quote inside the
            // password, user or host cannot end the string early.
            scriptInit = $"$secpasswd = ConvertTo-SecureString '{CodeGeneration.EscapeSingleQuotedStringContent(pwd)}' -AsPlainText –Force;";
            scriptInit += $"$Credential = New-object -typename System.Management.Automation.PSCredential('{CodeGeneration.EscapeSingleQuotedStringContent(user)}',$secpasswd);";
            scriptInit += $"  $Computer = '{CodeGeneration.EscapeSingleQuotedStringContent(computerName)}';";

            //creating and triggering a scheduled task
            scriptCMD = @"
 $NameDateAndTime =""InstallUpdates ""+(Get-Date -format ddMMMyyyy-HH.mm);
Invoke-Command -ComputerName $Computer -credential $Credential -Args $NameDateAndTime, $Credential -ScriptBlock{
    $resultsPath= $env:ProgramData + ""\FlowsterUpdateFiles"" 
    if(Test-Path $resultsPath){ Remove-Item $resultsPath -force -Recurse}
    $ST_A = New-ScheduledJobOption –RunElevated
    $ST_T = New-JobTrigger -Once -At (Get-Date).AddSeconds(15)
    Register-ScheduledJob –Name $args[0] -ScheduledJobOption  $ST_A –Trigger $ST_T -Credential $args[1] -ArgumentList $args[0] -ScriptBlock{
        $objSession = New-Object -ComObject 'Microsoft.Update.Session'
        $objSearcher= $objSession.CreateUpdateSearcher()
        $SearchResult = $objSearcher.Search(""IsInstalled=0 and Type='Software' and IsHidden=0"") 
        $UpdatesToDownload = New-Object -ComObject 'Microsoft.Update.UpdateColl'
        if($updatesType -eq $null)
        {	
	        foreach( $Update in $SearchResult.Updates)
	        {
		        $UpdatesToDownload.Add($Update) | Out-Null
	        }
        }
        else 
        {
	        foreach( $Update in $SearchResult.Updates)
	        {
		        if($Update.BrowseOnly -eq $updatesType)
		        {
			        $UpdatesToDownload.Add($Update) | Out-Null
		        }
	        }
        }	
        $RebootRequired = $false
	    if($UpdatesToDownload.Count -ne 0)
	    {
		    $Downloader = $objSession.CreateUpdateDownloader()
		    $Downloader.Updates = $UpdatesToDownload
		    $Downloader.Download()
		    $UpdatesToInstall = New-Object -ComObject 'Microsoft.Update.UpdateColl'
		    foreach ($Update in $UpdatesToDownload)
		    {
			    if (!($Update.EulaAccepted))
			    {
				    $Update.AcceptEula()
			    }
			    if ($Update.IsDownloaded)
			    {
				    $UpdatesToInstall.Add($Update)  | Out-Null
				    if ($Update.InstallationBehavior.RebootBehavior -gt 0)
				    {
					    $RebootRequired = $true
				    }
			    }
		    }
		    $Installer = $objSession.CreateUpdateInstaller()
		    $Installer.Updates = $UpdatesToInstall
		    $InstallationResult = $Installer.Install()
		    If ($RebootRequired)
		    {
			    $results+= ""Restart is needed"" + ""`r`n"" 
		    }
            $results+= ""Finished Installing"" + ""`r`n""  
	    } 	
        $results+= ""TheEnd""
        $filePath= $env:ProgramData + ""\FlowsterUpdateFiles\InstallUpdatesResult.txt""; 
        New-item $filePath -Type file -force ;
	    $results | Out-File $filePath
    }
}; ""ScheduledTaskName: "" + $NameDateAndTime";
        }
        #endregion
    }
}
