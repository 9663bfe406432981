/*
 * Runs the PowerShell DSC cmdlet Start-DscConfiguration with -Wait and -Force against a folder of
 * compiled configuration files, locally or against a remote computer with credentials. Execute
 * reads the workflow arguments, decrypts the password and creates a bookmark. It then hands
 * runPsScript to BookmarkThread, so the cmdlet runs off the workflow thread while the workflow
 * waits on that bookmark. runPsScript reports back only through the bookmark helpers: it sets
 * Output, tracks a message, and then either resumes the bookmark or passes an exception to it.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Designers;
using System.Linq.Expressions;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.psscript.png")]
    [DesignerAttribute(typeof(PowershellDSCDesigner))]
    [CustomDescriptionAttribute("Sends the compiled configuration files (.mof) to the MS Configuration Service for execution")]
    [DisplayName("Powershell DSC")]
    [ActivityTreePathAttribute("Flowster Solutions/Powershell")]
    [ShowInToolboxAttribute(true)]
    public sealed class PowershellDSC : RALVIDORActivityBase
    {
        public PowershellDSC()
        {
            // Enabled because Execute creates a bookmark and leaves the workflow waiting on it; a
            // native activity that creates bookmarks must be allowed to go idle.
            this._CanInduceIdle = true;
        }

        [DefaultValue("")]
        [DisplayName("Computer Name")]
        [Description("Enter the machine name for the remote connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        [DefaultValue("")]
        [DisplayName("Remote Username")]
        [Description("Enter the user name for the remote connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Set at design time through the password editor and stored encrypted; when it is not
        /// blank it takes precedence over PasswordBindingRemote.
        /// </summary>
        [DisplayName("Remote Password")]
        [Description("Enter the password for the remote connection")]
        [Browsable(true)]
        [Category("Parameters")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string PasswordRemote { get; set; }

        /// <summary>
        /// Read only when PasswordRemote is null or whitespace; the bound value must also be
        /// TripleDES-encrypted with the same key, because it is decrypted the same way.
        /// </summary>
        [DisplayName("Remote Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the PS machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBindingRemote { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Configuration Files")]
        [Description("Specifies a file path of a folder that contains configuration settings files. This cmdlet publishes and applies these configuration settings to computers that have settings files in the specified path. Each target node must have a settings file of the following format: NetBIOS Name.mof")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Parameters")]
        public InArgument<string> ConfigurationFilesPath { get; set; }

        /// <summary>
        /// Set to true by the worker after a run with no PowerShell errors, and to false when
        /// Execute itself fails.
        /// </summary>
        [DisplayName("Output")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Nothing runs unless Enabled is the string form of YesNo.Yes; when disabled, Output is
        /// left unset and no bookmark is created.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                string username;
                string computerName;
                string configurationFilesPath;
                string pass;
                string bookmarkId;
                try
                {
                    // The bookmark is created before anything else that can throw, so the catch
                    // below can always remove it instead of leaving the workflow waiting on a
                    // bookmark no one will resume.
                    bookmarkId = CreateBookmark(context);

                    // If both password sources are blank, pass keeps the raw PasswordRemote value
                    // (null or whitespace); runPsScript then checks it to choose between a
                    // credentialed or a plain local call.
                    pass = PasswordRemote;
                    if (!string.IsNullOrWhiteSpace(PasswordRemote))
                    {
                        pass = Decrypt.TripleDES(PasswordRemote, Globals.GetString(Globals.lsb));
                    }else if (!string.IsNullOrWhiteSpace(PasswordBindingRemote.Get(context)))
                    {
                        pass = Decrypt.TripleDES(PasswordBindingRemote.Get(context), Globals.GetString(Globals.lsb));
                    }
                    username = this.Username.Get(context);
                    computerName = this.ComputerName.Get(context);
                    configurationFilesPath = this.ConfigurationFilesPath.Get(context);

                    // All argument values are read into locals first and captured by the lambda,
                    // because the NativeActivityContext is only valid during Execute and cannot be
                    // used from the worker thread.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, (() => runPsScript(username, computerName, configurationFilesPath, pass, bookmarkId)) );
                }
                catch (Exception e)
                {
                    // Clears the bookmark created above so the workflow does not stay idle after a
                    // setup failure such as a failed decryption.
                    context.RemoveAllBookmarks();
                    Output.Set(context, false);

                    TrackData("", "Error: " + e.Message, context);

                    string err = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        err += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", err, context);
                    // When StopOnError is not Yes, the error is only tracked and the activity
                    // completes with Output false.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the bookmark thread with values captured in Execute; it must end in either
        /// ResumeBookmark or BookmarkThrowException so the waiting workflow continues.
        /// </summary>
        private void runPsScript(string username, string computerName, string configurationFilesPath, string pass, string bookmarkId)
        {
            try
            {
                using (Runspace runspace = RunspaceFactory.CreateRunspace())
                {
                    runspace.Open();
                    using (PowerShell psInstance = PowerShell.Create())
                    {
                        psInstance.Runspace = runspace;
                        // This check runs after the runspace is opened; the exception goes to the
                        // outer catch and reaches the workflow through BookmarkThrowException.
                        if (string.IsNullOrWhiteSpace(configurationFilesPath))
                        {
                            throw new Exception("Please specify the Path to the Directory containing the configuration settings file");
                        }
                        // The remote form is used only when both names are non-null and pass is
                        // non-empty; an empty-string computerName still qualifies. Otherwise the
                        // cmdlet runs with only -Path, and the computer name and user are ignored.
                        if (computerName != null && username != null && !string.IsNullOrEmpty(pass))
                        {
                            var secString = new System.Security.SecureString();
                            // PSCredential needs a SecureString, so the plain password is copied
                            // into one character by character and then sealed read-only.
                            pass.ToCharArray().ToList().ForEach(c => secString.AppendChar(c));
                            secString.MakeReadOnly();

                            psInstance.AddCommand("Start-DscConfiguration").AddParameter("Wait").AddParameter("Force").AddParameter("Path", configurationFilesPath).AddParameter("ComputerName", computerName).AddParameter("Credential", new PSCredential(username, secString));
                        }
                        else
                        {
                            psInstance.AddCommand("Start-DscConfiguration").AddParameter("Wait").AddParameter("Force").AddParameter("Path", configurationFilesPath);
                        }

                        psInstance.Invoke();
                        if (psInstance.HadErrors)
                        {
                            // Exception messages are joined with no separator; for example,
                            // messages "A." and "B." become "A.B.". The throw is caught below and
                            // sent to the workflow as the activity's exception.
                            if (psInstance.Streams.Error.Count > 0)
                            {
                                string error = "";
                                foreach (ErrorRecord a in psInstance.Streams.Error)
                                {
                                    error += a.Exception.Message;
                                }
                                throw new Exception(error);
                            }
                        }
                        else
                        {
                            // Output is set through the bookmark helper because the activity
                            // context from Execute is no longer available on this thread.
                            BookmarkSetValue(bookmarkId, Output, true);

                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Output ", "Operation succeeded");
                            }
                        }
                        // Reached after success, and also when HadErrors is true but the Error
                        // stream is empty; in that case Output is not set.
                        ResumeBookmark(bookmarkId);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here, including a runspace that cannot open or the path check above,
                // is handed to the bookmark so it surfaces in the workflow instead of being lost
                // on the worker thread.
                BookmarkThrowException(bookmarkId, e);
            }
        }
    }
}
