/*
 * Copies one file into a folder while logged on as another Windows account, as a workflow
 * activity. Execute takes the encrypted password from the binding or from the designer property
 * and decrypts it. It then opens a logon through impersonationStart, copies the file, and closes
 * the logon through impersonationStop. The impers field carries the logon session between those
 * two calls. The result is reported through Output, OutputDestination and tracking, and failures
 * are logged, then rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Cryptography = RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox and tree, and bind it to
    /// copyFileDesigner for its canvas layout.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.snapshot_16x16.png")]
    [DisplayName("Copy File As Different User")]
    [CustomDescription("Copies a file as a different user")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers.copyFileDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class CopyFileAsDifferentUser : RALVIDORActivityBase
    {
        private string logonType;
        private string logonTypeProvider;
        /// <summary>
        /// Session created by impersonationStart and closed by impersonationStop. It stays null
        /// until impersonationStart gets past parsing the username, so a stop with no session
        /// returns false.
        /// </summary>
        private Impersonation impers;
        public CopyFileAsDifferentUser()
        {
            // Sets the overwrite flag's default to the text "True", which Execute turns into a
            // bool with Convert.ToBoolean.
            this.boolFlag = TrueFalseEditor.TrueFalse.True.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Destination File")]
        [Description("Enter destination file name, including file extension e.g. script.ps1")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationFile { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Destination Folder")]
        [Description("Enter destination folder for the file")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Source File")]
        [Description("Select source file")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Held as text rather than a bool. Execute passes it through Convert.ToBoolean, so any
        /// value other than True or False (in any letter case) raises FormatException inside the
        /// try and is reported as an error.
        /// </summary>
        [DefaultValue(TrueFalseEditor.TrueFalse.True)]
        [Category("Parameters")]
        [DisplayName("Overwrite File")]
        [Description("Option for overwriting if another file with the same name exists")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> boolFlag { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter username in format domain\\username for domain users or machinename\\user for local users e.g. localmachine\\localuser, domainname\\user.  Please note that the user must have permissions to both locations, destination and source folders for a succesfull execution")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RemoteUsername { get; set; }

        /// <summary>
        /// Designer-set password, expected to be already encrypted. Execute decrypts it only when
        /// RemotePasswordBinding yields null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter username's password")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string RemotePassword { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RemotePasswordBinding { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesfull or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the destination file path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputDestination { get; set; }

        public bool impersonationStart(string username, string password)
        {
            try
            {
                // get user's name and domain
                string user = username.Substring(username.IndexOf("\\") + 1);
                string domain = username.Substring(0, username.IndexOf("\\"));

                // hard coded values
                string logonType = ADLogonTypeEditor.ADLogonType.INTERACTIVE.ToString();
                string logonProviderType = ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();

                // create instance of Impersonation class
                impers = new Impersonation();

                // Each enum member is written to text and parsed back, which yields its integer
                // value for the logon call.
                int logonT = (int)(Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), logonType));
                int logonP = (int)(Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), logonProviderType));

                // start impersonation
                return impers.start(user, domain, password, logonT, logonP, impers.accessToken);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Ends the session opened by impersonationStart and returns false when no session object
        /// exists or stop throws. Execute calls it on both the success and the error path.
        /// </summary>
        public bool impersonationStop()
        {
            try
            {
                if (impers != null)
                {
                    return impers.stop();
                }
                else
                {
                    return false;
                }
            }
            catch
            {

                return false;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled, nothing runs and no output is set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string remotePassword = "";
                    // A bound value takes precedence over the designer-set password, and both are
                    // decrypted with the same TripleDES key taken from Globals.
                    if (RemotePasswordBinding.Get(context) == null)
                    {
                        remotePassword = Cryptography.Decrypt.TripleDES(this.RemotePassword, RALVIDOR.Flowster.ActivityLibrary.FileOperations.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Classes.Globals.lsb));
                    }
                    else{
                        remotePassword = Cryptography.Decrypt.TripleDES(this.RemotePasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.FileOperations.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Classes.Globals.lsb));
                    }              
                    
                    // start impersonation
                    string remoteUsername = RemoteUsername.Get(context);
                    // A failed logon is fatal only when a username was given. With a null or empty
                    // username, parsing in impersonationStart fails and returns false, and the
                    // copy below runs under the process's own account.
                    if (!impersonationStart(remoteUsername, remotePassword) && !string.IsNullOrEmpty(remoteUsername))
                    {
                        throw new Exception("Logon as user \"" + remoteUsername + "\" failed.");
                    }
                    // The copy runs between start and stop so that it happens while the logon is
                    // open. When the third argument is false, File.Copy throws IOException if the
                    // destination file already exists.
                    System.IO.File.Copy(FilePath.Get(context), System.IO.Path.Combine(FolderPath.Get(context), DestinationFile.Get(context)), Convert.ToBoolean(this.boolFlag.Get(context)));
                    // stop impersonation
                    impersonationStop();

                    // Set only after File.Copy has returned, so true means the copy call
                    // completed.
                    Output.Set(context, true);

                    // Built with the same Combine as the copy target, e.g. "D:\out" and "a.txt"
                    // give "D:\out\a.txt".
                    string destinationPath = System.IO.Path.Combine(FolderPath.Get(context), DestinationFile.Get(context));
                    OutputDestination.Set(context, destinationPath);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output", true.ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    // Calling stop here means an exception thrown between start and stop still
                    // reaches impersonationStop. OutputDestination is not set on this path.
                    impersonationStop();
                    Output.Set(context, false);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output", false.ToString(), context);
                    }

                    // The message includes the inner exception's full text when there is one. With
                    // StopOnError set to Yes it is rethrown as a new Exception; otherwise the
                    // workflow goes on with Output false.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", "Error : " + errorMessage, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
