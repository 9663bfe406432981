/*
 * Uploads a local file to a remote path over SFTP, using the SftpClient of the connection object
 * resolved from InputConnection. Execute checks Enabled and decrypts the agent password. It then
 * returns without uploading when a Linux Execution Agent connection is available and
 * InputConnection is null, so uploads happen only through a bound connection. The file is read
 * fully into memory and sent to filePathRemote, after which the connection goes back to
 * Helper.CloseConnection. Exceptions are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using System.IO;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// ShowInToolbox(false) keeps this activity out of the designer toolbox; the other attributes
    /// only affect how it is presented.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ShowInToolbox(false), Designer(typeof(RunBashScriptDesigner)), DisplayName("File Transfer"),
        ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png"),
        CustomDescription("Transfers file to linux O.S.")]
    public sealed class FileTransfer : RALVIDORActivityBase
    {
        public FileTransfer()
        {

            // Because the property's DefaultValue is the empty string, designer serialization does
            // not treat this start value as the default.
            FileUploadType = "Append"; // FileTransferEditor lists Replace, Delete, Empty; Append is this activity's own start value
        }

        /// <summary>
        /// Read in full with File.ReadAllBytes at execution time; a null value skips the upload
        /// without tracking anything.
        /// </summary>
        [Category("Parameters"),
        DisplayName("LocalFile"),
        Description("Enter the local file path"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> filePath { get; set; }

        /// <summary>
        /// Passed unchanged to SftpClient.UploadFile as the destination path, e.g.
        /// /home/user/MyScript.sh.
        /// </summary>
        [Category("Parameters"),
        DisplayName("RemoteFilePath"),
        Description("Enter the file path where the file will be uploaded e.g. /home/user/MyScript.sh"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> filePathRemote { get; set; }


        /// <summary>
        /// Must hold a connection object for an upload to happen. Null with an available agent
        /// makes Execute return early, and any value is resolved by
        /// Helper.CheckPersistanceConnection.
        /// </summary>
        [Category("Parameters"),
        DisplayName("Input"),
        Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used"),
        Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
        
        ShowDropDown(true)]
        public InArgument<System.Object> InputConnection { get; set; }

        [Category("Parameters"),
            DisplayName("File Upload Type"),
            Description("Specify the upload type replace, delete, empty"),
            Browsable(true),
            DefaultValue(""),
            Editor(typeof(FileTransferEditor), typeof(PropertyValueEditor)),
        ShowDropDown(true)]

        public string FileUploadType { get; set; }

        /// <summary>
        /// Consulted only to detect the agent route; the upload itself authenticates through the
        /// connection in InputConnection.
        /// </summary>
        [Description("Enter Unix machine username."),
        Category("Parameters"),
        Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        DisplayName("Agent Username"), ShowDropDown(true)]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Stored encrypted, and decrypted in Execute only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided"),
        Category("Parameters"),
        Browsable(true),
        DisplayName("Agent Password"),
        Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null value here is decrypted instead of Password, using the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"),
        Category("Parameters"),
        Browsable(true),
        DisplayName("Agent Password Binding"),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
        ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }



        [Category("Read-Only Output"), DisplayName("Output"),
        Description("Output of SSH command execution"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor)),
        ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }

        [Category("Read-Only Output"), DisplayName("Output Result Code"),
        Description("Outputs the execution's result code"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor)),
        ShowDropDown(true)]
        public OutArgument<int> OutputResultCode { get; set; }

  
        #region " Activity Overrides "

        protected override void Execute(NativeActivityContext context)
        {

            // Unless Enabled is the string form of Yes, nothing is uploaded or tracked.
            if (base.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {


                string password = "";

                // Both sources are decrypted with TripleDES using the key string returned by
                // Globals.GetString(Globals.lsb).
                if (PasswordBinding.Get(context) == null)
                {
                    password = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                }
                else
                {
                    password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                }

                // Both conditions must hold for this early return; binding a connection always
                // leads to the SFTP path below.
                if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                {
                    return;

                }


                //sftp - prepare to upload
                SftpClient sftp = null;
                // The resolved object supplies SftpClient, SshClient and IsBooted, and is passed
                // back to Helper.CloseConnection after the upload.
                var connectionInput = RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Helper.CheckPersistanceConnection(InputConnection.Get(context));

                // Any failure while reading SftpClient leaves sftp null, so the upload is skipped
                // rather than reaching the outer catch.
                try
                {
                     sftp = connectionInput.SftpClient;
                }
                catch
                {
                }
                var ssh = connectionInput.SshClient;

                // When IsBooted is true, only Disconnected is tracked, and the method returns
                // before uploading or closing the connection.
                if (connectionInput.IsBooted == true)
                {
                    base.TrackData("Error", "Disconnected", context);
                    return;
                }

                // Upload file via "SFTP"
                if (sftp != null)
                {
                    // Uploading needs a client that is already connected and a non-null local
                    // path; otherwise the step is skipped and nothing is reported.
                    if (sftp.IsConnected && filePath.Get(context) != null)
                    {
                        // The whole file is loaded into memory first; a missing or unreadable file
                        // throws here and is handled by the outer catch.
                        var fileStream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filePath.Get(context)));

                        //upload
                        sftp.UploadFile(fileStream, filePathRemote.Get(context));
                        //close stream
                        fileStream.Close();
                    }
                }


                // Reached whether or not an upload took place, but not when an exception is thrown
                // above.
                RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Helper.CloseConnection(InputConnection.Get(context), connectionInput);

            }
            catch (Exception ex)
            {
                // The error is tracked twice, first as the bare message and then with any inner
                // exception text. Without StopOnError set to Yes, the activity completes normally.
                base.TrackData("", "Error: " + ex.Message, context);

                string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                base.TrackData("", errorMessage, context);

                if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errorMessage);
                }
            }
        }
        #endregion
    }
}
