/*
 * Asks a Windows host, over PowerShell remoting with the supplied credentials, which software
 * updates are not installed, as a workflow activity. Execute decrypts the password and builds a
 * credential preamble (scriptInit) that every later pipeline runs first. It checks the credentials
 * with a trivial remote call, then registers an elevated scheduled job on the target that writes
 * update titles to a results file ending in a TheEnd marker. The workflow then idles on a bookmark
 * while a background thread polls the job and file, fills the output arguments, removes the job
 * and its folder, and resumes the bookmark. Each remote step opens its own runspace, so no
 * PowerShell state carries over except what scriptInit recreates.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Threading;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    /// <summary>
    /// These attributes feed the workflow designer: display name, description, toolbox path, icon
    /// and a custom designer type.
    /// </summary>
    [DisplayName("Check For Updates")]
    [CustomDescription("Checks for Windows Updates")]
    [ActivityTreePath(@"Flowster Solutions/Windows Server")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.CheckForUpdatesDesigner))]
    [ShowInToolbox(true)]
    public sealed class CheckForUpdates : RALVIDORActivityBase
    {
        public CheckForUpdates()
        {
            // Set so the activity can leave the bookmark created in Execute pending and let the
            // workflow go idle while the polling thread runs.
            this._CanInduceIdle = true;
            // Defaults to All, which in Execute falls to the else branch and prepends
            // $updatesType=$null.
            UpdateType = (Common.ActivityLibrary.ParameterEditors.UpdateTypeEditor.UpdateType.All).ToString();
        }

        /// <summary>
        /// Credentials are mandatory at run time: an empty or whitespace value makes Execute throw
        /// before any remote call.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username with domain (example: \"domain\\\\user\")")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Holds the password in encrypted form; Execute decrypts it with TripleDES and uses it
        /// only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter password for connection")]
        [Category("Parameters")]
        [System.ComponentModel.Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When bound and non-null at run time this takes precedence over Password, so it must
        /// carry text encrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. " +
            "(This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [System.ComponentModel.Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Compared by exact string match against the UpdateTypeEditor names Important and
        /// Optional; any other value, including an empty string, is handled like All.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Update Type")]
        [Description("Choose from the drop down list the type of updates you want to search for")]
        [System.ComponentModel.Browsable(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.UpdateTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [ShowDropDown(true)]
        public string UpdateType { get; set; }


        /// <summary>
        /// Empty or whitespace becomes localhost; the value is escaped and assigned to $Computer in
        /// the script preamble.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer name")]
        [Description("Enter computer name or IP, if not specified localhost will be used. E.g. '10.10.10.10'")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }


        /// <summary>
        /// Set to false whenever Execute catches an error; on success the polling thread sets it
        /// only when TrackOutputs is Yes, true if at least one title came back.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If any missing updates were found then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Receives one entry per line of the results file, with the TheEnd marker removed.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Updates")]
        [Description("Outputs an array of strings containing the names of the updates")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputUpdates { get; set; }


        /// <summary>
        /// Equals the number of entries in OutputUpdates, for example 2 when the file holds two
        /// titles and the marker.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of updates found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Does nothing unless Enabled is Yes. The bookmark is created first so that the success
        /// path, which hands it to the polling thread, and the catch block, which resumes it, both
        /// have an id.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                string scriptInit;
                string scriptCMD;
                string scheduledTaskName;

                var bookmarkId = CreateBookmark(context);

                var un = username.Get(context);
                var pwd = "";
                // Decryption runs only when a username is present; with no username pwd stays
                // empty and the check below throws.
                if (String.IsNullOrWhiteSpace(username.Get(context)) == false)
                {
                    pwd = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Both password sources go through the same decryption and key, and the
                        // plain-text result is embedded in the PowerShell preamble.
                        pwd = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        pwd = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                }
                // This throw sits outside the try block, so StopOnError does not apply to it and
                // Output is not set to false.
                if (String.IsNullOrWhiteSpace(username.Get(context)) || String.IsNullOrWhiteSpace(pwd))
                {
                    throw new Exception("Please specify the user credentials");
                }

                string computerName = String.IsNullOrWhiteSpace(ComputerName.Get(context)) ? "localhost" : ComputerName.Get(context);


                try
                {
                    // scriptInit defines $secpasswd, $Credential and $Computer; since every call
                    // uses a fresh runspace, each later pipeline must run it first.
                    CreateUpdateScript(un, pwd, computerName, out scriptInit, out scriptCMD);
                    // Only the command script is tracked; the preamble holding the password is not
                    // part of this message.
                    TrackData("", "scriptCMD: " + scriptCMD, context);


                    // A failed check throws into the catch below, so StopOnError decides whether
                    // the activity fails.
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

                    using (Runspace runspace = RunspaceFactory.CreateRunspace())
                    {
                        runspace.Open();

                        using (Pipeline pipeline = runspace.CreatePipeline())
                        {
                            // Prepends an assignment of $updatesType: $false for Important, $true
                            // for Optional, $null otherwise. The job's search code tests a
                            // variable of that name against each update's BrowseOnly flag.
                            if (UpdateType.Equals(Common.ActivityLibrary.ParameterEditors.UpdateTypeEditor.UpdateType.Important.ToString()))
                            {
                                scriptCMD = "$updatesType= $false; " + scriptCMD;
                            }
                            else if (UpdateType.Equals(Common.ActivityLibrary.ParameterEditors.UpdateTypeEditor.UpdateType.Optional.ToString()))
                            {
                                scriptCMD = "$updatesType=$true; " + scriptCMD;
                            }
                            else
                            {
                                scriptCMD = "$updatesType=$null; " + scriptCMD;
                            }
                            // scriptInit is added before scriptCMD so $Credential and $Computer
                            // are already defined when the command script runs.
                            pipeline.Commands.AddScript(scriptInit);
                            pipeline.Commands.AddScript(scriptCMD);


                            // Registration ends its output with the ScheduledTaskName line. Errors
                            // abort only when that line is missing, so error records from an
                            // otherwise successful registration are tolerated.
                            var results = pipeline.Invoke();
                            if (pipeline.HadErrors)
                            {
                                if (results.Any(x => x.ToString().Contains("ScheduledTaskName: ")) == false)
                                {
                                    var cerms = pipeline.Error.ReadToEnd();
                                    throw new Exception(string.Join(Environment.NewLine, cerms));
                                }

                            }

                            // Strips the 19-character prefix "ScheduledTaskName: " from the first
                            // matching line, so "ScheduledTaskName: InstallUpdates X" yields
                            // "InstallUpdates X". First throws if no line matched, which lands in
                            // the catch block.
                            scheduledTaskName = results.Where(x => x.ToString().Contains("ScheduledTaskName: ")).Select(x => x.ToString().Remove(0, "ScheduledTaskName: ".Length)).First();
                        }
                        runspace.Close();
                    }


                    // Execute returns after handing the bookmark to this thread. The workflow
                    // stays idle until CheckForUpdatesThread resumes the bookmark or reports an
                    // exception through it.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        CheckForUpdatesThread(computerName, scriptInit, scriptCMD, scheduledTaskName, bookmarkId);
                    });

                }
                catch (Exception exMain)
                {
                    // On any failure Output is false and the bookmark is resumed at once, so the
                    // workflow does not stay idle waiting for polling. The message is tracked and
                    // rethrown only when StopOnError is Yes.
                    Output.Set(context, false);
                    ResumeBookmark(bookmarkId);
                    var exMessage = "An error has occurred. The error is \"" + exMain.Message.ToString() + "\"";
                    // The inner exception is appended with ToString rather than Message, so its
                    // full text, stack trace included, ends up in the tracked message.
                    if (exMain.InnerException != null && exMain.InnerException.ToString().Length > 0)
                    {
                        exMessage += "\nAdditional error info: \"" + exMain.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exMessage);
                }

            }
        }

        /// <summary>
        /// Returns true only when the remote block ran without errors and produced exactly one
        /// object, the remote machine name. A connection or authentication failure shows up as
        /// errors and gives false.
        /// </summary>
        private bool CheckUserCredentialsAndServer(string scriptInit)
        {
            bool result = false;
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


                        var results = pipeline.Invoke();
                        if (!pipeline.HadErrors && results.Count == 1)
                        {
                            result = true;
                        }
                }
                runspace.Close();
            }

            return result;
        }

        /// <summary>
        /// Runs off the workflow thread. The outer loop waits 30 seconds between checks until the
        /// results file exists. The inner loop rereads the file every 10 seconds until the TheEnd
        /// line appears, because the job creates the file empty before Out-File writes to it.
        /// </summary>
        private void CheckForUpdatesThread(string computerName, string scriptInit, string scriptCMD, string scheduledTaskName, string bookmarkId)
        {
            try
            {

                bool finished = false;
                while (finished == false)
                {
                    // CheckScheduledTask never returns false: it returns true or throws, and a
                    // throw ends polling through the outer catch, which reports the error on the
                    // bookmark.
                    if (CheckScheduledTask(scriptInit, scriptCMD, scheduledTaskName) && CheckUpdatesFile(scriptInit, computerName))
                    {
                        List<string> results = ReadUpdates(scriptInit, computerName);
                        while (results.Any(x => x.Equals("TheEnd")) == false)
                        {
                            Thread.Sleep(10000);
                            results = ReadUpdates(scriptInit, computerName);
                        }

                        // Example: lines "Title A", "Title B", "TheEnd" leave two titles, so
                        // OutputCount is 2 and, when tracking is on, Output is true.
                        results = results.Where(x => (x.Equals("TheEnd") == false)).ToList();

                        BookmarkSetValue(bookmarkId, OutputCount, results.Count);
                        BookmarkSetValue(bookmarkId, OutputUpdates, results);

                        // Output and the tracked titles are set only inside this branch, so when
                        // TrackOutputs is not Yes, Output is left unset on success.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            if (results.Count() == 0)
                            {
                                BookmarkSetValue(bookmarkId, Output, false);
                                BookmarkTrackDataWithTitle(bookmarkId, "Output", "No missing updates were found.");
                            }
                            else
                            {
                                BookmarkSetValue(bookmarkId, Output, true);
                                BookmarkTrackDataForEnumerable(bookmarkId, "Update", results);
                            }
                        }

                        // A cleanup failure is not fatal: its message is tracked when TrackOutputs
                        // is Yes, and the outputs already set stand.
                        try
                        {
                            RemoveScheduledTask(scriptInit, scriptCMD, scheduledTaskName);
                        }
                        catch (Exception ex1)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackData(bookmarkId, ex1.Message);
                            }
                        }
                        finished = true;
                    }
                    else
                    {
                        Thread.Sleep(30 * 1000);
                    }
                }
                // Resumes only after the results are stored, so the workflow continues with the
                // outputs in place.
                ResumeBookmark(bookmarkId);
            }
            catch (Exception ex)
            {
                // Errors here, including a missing job, return to the workflow through the
                // bookmark rather than through the StopOnError handling in Execute.
                BookmarkThrowException(bookmarkId, ex);
            }
        }


        /// <summary>
        /// Reports whether the job's results file exists on the target. Any remote error or
        /// unexpected result count counts as "not yet present".
        /// </summary>
        private bool CheckUpdatesFile(string scriptInit, string computerName)
        {
            bool res = false;
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    var scriptCMD = @"Invoke-Command -ComputerName $Computer -credential $Credential -ScriptBlock { 
                        $resultsPath= $env:ProgramData + ""\FlowsterUpdateFiles\CheckUpdatesResult.txt"" 
                        Test-Path $resultsPath
                        }";


                        pipeline.Commands.AddScript(scriptInit);
                        pipeline.Commands.AddScript(scriptCMD);


                        var results = pipeline.Invoke();
                        if (!pipeline.HadErrors && results.Count == 1)
                        {
                            res = Convert.ToBoolean(results[0].BaseObject);
                        }
                }
                runspace.Close();
            }
            return res;
        }

        /// <summary>
        /// Returns each line of the results file as a string. If the file is absent or the remote
        /// call has errors, the list is empty, which the caller reads as no TheEnd yet.
        /// </summary>
        private List<string> ReadUpdates(string scriptInit, string computerName)
        {
            List<string> results = new List<string>();

            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();

                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    var scriptCMD = @"Invoke-Command -ComputerName $Computer -credential $Credential -ScriptBlock { 
                                            $resultsPath= $env:ProgramData + ""\FlowsterUpdateFiles\CheckUpdatesResult.txt"" 
                                            if(Test-Path $resultsPath){ Get-Content $resultsPath }
                                            }";


                    pipeline.Commands.AddScript(scriptInit);
                    pipeline.Commands.AddScript(scriptCMD);


                    var res = pipeline.Invoke();
                    if (!pipeline.HadErrors)
                    {
                        foreach (var result in res)
                        {
                            results.Add(result.ToString());
                        }
                    }

                }
                runspace.Close();

            }
            return results;
        }

        /// <summary>
        /// Unregisters the scheduled job by name and deletes the whole results folder on the
        /// target. Any error raises an exception asking for manual removal.
        /// </summary>
        private void RemoveScheduledTask(string scriptInit, string scriptCMD, string scheduledTaskName)
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    // The incoming scriptCMD is discarded and rebuilt here. The job name is
                    // escaped for the local single-quoted literal and passed to the remote block
                    // through -Args rather than spliced into it.
                    scriptCMD = $"$ScheduledTaskName='{EscapeForPowerShell(scheduledTaskName)}' ; ";
                    scriptCMD += @"Invoke-Command -ComputerName $Computer -credential $Credential -Args $ScheduledTaskName -ScriptBlock { 
                        Get-ScheduledJob -Name $args[0] |  Unregister-ScheduledJob ;  
                        $resultsPath= $env:ProgramData + ""\FlowsterUpdateFiles"" 
                        if(Test-Path $resultsPath){ Remove-Item $resultsPath -force -Recurse}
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
        /// Any error from Get-ScheduledJob, such as an unknown name or an unreachable host, throws;
        /// otherwise it returns true.
        /// </summary>
        private static bool CheckScheduledTask(string scriptInit, string scriptCMD, string scheduledTaskName)
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                runspace.Open();
                using (Pipeline pipeline = runspace.CreatePipeline())
                {
                    scriptCMD = $"$ScheduledTaskName='{EscapeForPowerShell(scheduledTaskName)}' ; ";
                    scriptCMD += @"Invoke-Command -ComputerName $Computer -credential $Credential -Args $ScheduledTaskName -ScriptBlock { Get-ScheduledJob -Name $args[0] }";
                    pipeline.Commands.AddScript(scriptInit);
                    pipeline.Commands.AddScript(scriptCMD);


                    pipeline.Invoke();
                    if (pipeline.HadErrors)
                    {
                        throw new Exception($"The Scheduled Task could not be found. Please check if the machine is still running or the parameters are set correctly.");
                    }

                }
                runspace.Close();

            }

            return true;

        }

        /// <summary>
        /// Doubles every single quote, including the typographic variants PowerShell also treats as
        /// quotes, so the value stays one literal inside single quotes; O'Brien becomes O''Brien.
        /// Null is returned unchanged.
        /// </summary>
        private static string EscapeForPowerShell(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value
                .Replace("'", "''")
                .Replace("\u2018", "\u2018\u2018")
                .Replace("\u2019", "\u2019\u2019")
                .Replace("\u201A", "\u201A\u201A")
                .Replace("\u201B", "\u201B\u201B");
        }


        /// <summary>
        /// scriptInit builds a PSCredential from the plain-text password and sets $Computer.
        /// scriptCMD clears any earlier results folder on the target, then registers an elevated
        /// job due 15 seconds later. That job searches the Windows Update COM API for uninstalled,
        /// non-hidden software updates and writes their titles, then TheEnd, to
        /// CheckUpdatesResult.txt under ProgramData.
        /// </summary>
        private static void CreateUpdateScript(string user, string pwd, string computerName, out string scriptInit, out string scriptCMD)
        {

            scriptInit = $@"$secpasswd = ConvertTo-SecureString '{EscapeForPowerShell(pwd)}' -AsPlainText –Force;";
            scriptInit += $@"$Credential = New-object -typename System.Management.Automation.PSCredential('{EscapeForPowerShell(user)}',$secpasswd);";
            scriptInit += $@"  $Computer = '{EscapeForPowerShell(computerName)}';";

            // The job is named "InstallUpdates " plus a minute-resolution timestamp and runs under
            // the same credential, passed via -Args. The script's last output is
            // "ScheduledTaskName: " plus that name, which Execute parses.
            scriptCMD = @"
 $NameDateAndTime =""InstallUpdates ""+(Get-Date -format ddMMMyyyy-HH.mm);
Invoke-Command -ComputerName $Computer -credential $Credential -Args $NameDateAndTime, $Credential -ScriptBlock {
$resultsPath= $env:ProgramData + ""\FlowsterUpdateFiles"" 
if(Test-Path $resultsPath){ Remove-Item $resultsPath -force -Recurse}
$ST_A = New-ScheduledJobOption –RunElevated
$ST_T = New-JobTrigger -Once -At (Get-Date).AddSeconds(15)
Register-ScheduledJob –Name $args[0] -ScheduledJobOption  $ST_A –Trigger $ST_T -Credential $args[1] -ScriptBlock {
$objSession = New-Object -ComObject 'Microsoft.Update.Session'
 $objSearcher= $objSession.CreateUpdateSearcher()
 $SearchResult = $objSearcher.Search(""IsInstalled=0 and Type='Software' and IsHidden=0"") 
 $UpdatesToDownload = New-Object -ComObject 'Microsoft.Update.UpdateColl'
if($updatesType -eq $null)
{	
	foreach( $Update in $SearchResult.Updates)
	{
        $titles+= $Update.Title + ""`r`n""
	}
}
else 
{
	foreach( $Update in $SearchResult.Updates)
	{
		if($Update.BrowseOnly -eq $updatesType)
		{
		     $titles+= $Update.Title + ""`r`n""
        }
	}
}	
$titles+=""TheEnd""
    $filePath= $env:ProgramData + ""\FlowsterUpdateFiles\CheckUpdatesResult.txt""; 
    New-item $filePath -Type file -force ;
	$titles | Out-File $filePath
}
}; ""ScheduledTaskName: "" + $NameDateAndTime
";
        }
    }
}
