/*
 * Uploads a local file to a remote path over SFTP, as a workflow activity that takes its
 * connection from the InputConnection argument. Execute does work only when Enabled is "Yes". It
 * first decrypts a password, taken from PasswordBinding if that is set and from Password
 * otherwise. It then returns early on the Linux execution agent path; otherwise it resolves the
 * connection through Helper.CheckPersistanceConnection, uploads the file and hands the connection
 * to Helper.CloseConnection. Exceptions are tracked as text and rethrown only when StopOnError is
 * "Yes".
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using Renci.SshNet.Sftp;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(RunBashScriptDesigner))]
    [ActivityTreePathAttribute("Flowster Solutions/UNIX Server")]
    [CustomDescriptionAttribute("Transfers file to linux O.S.")]
    [DisplayName("File Transfer Linux")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    public sealed class FileTransferOS : RALVIDORActivityBase
    {
        /// <summary>
        /// Stores the enum member's name as a string, so the property editor shows Replace until
        /// the user picks another mode.
        /// </summary>
        public FileTransferOS() : base()
        {
            this.FileUploadType = FileTransferEditor.enumFileTransferEditor.Replace.ToString();
        }


        /// <summary>
        /// Read from the machine running the workflow with File.ReadAllBytes; if it evaluates to
        /// null, no upload is attempted.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("LocalFile")]
        [Category("Parameters")]
        [Description("Enter the local file path")]
        public InArgument<string> filePath
        {
            get;
            set;
        }

        /// <summary>
        /// Passed unchanged to SftpClient.UploadFile as the full destination path, so it must
        /// include the file name as well as the directory.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("RemoteFilePath")]
        [Category("Parameters")]
        [Description("Enter the file path where the file will be uploaded e.g. /home/user/MyScript.sh")]
        public InArgument<string> filePathRemote
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as object so it can be bound to any variable, but Execute casts it to
        /// LinuxConnection; a value of another type throws InvalidCastException, which the outer
        /// catch handles.
        /// </summary>
        [Browsable(true)]
        [DisplayName("Input")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        public InArgument<object> InputConnection
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the name of a FileTransferEditor enum member as a plain string rather than the
        /// enum itself.
        /// </summary>
        [Browsable(true)]
        [DefaultValueAttribute("")]
        [DisplayName("File Upload Type")]
        [Category("Parameters")]
        [Description("Specify the upload type replace, delete, empty")]
        [Editor(typeof(FileTransferEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [ShowDropDown(true)]
        public string FileUploadType
        {
            get;
            set;
        }

        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [Category("Parameters")]
        [Description("Enter Unix machine username.")]
        public InArgument<string> Username
        {
            get;
            set;
        }

        /// <summary>
        /// Expected to be TripleDES-encrypted, because Execute passes it to Decrypt.TripleDES; it
        /// is used only when PasswordBinding evaluates to null.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DisplayName("Agent Password")]
        [Category("Parameters")]
        [Description("Enter the password for the Unix machine username provided")]
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to a non-null value, including an
        /// empty string.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Agent Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        public InArgument<string> PasswordBinding
        {
            get;
            set;
        }

        [Browsable(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Output Result Code")]
        [Category("Read-Only Output")]
        [Description("Outputs the execution's result code")]
        public OutArgument<int> OutputResultCode
        {
            get;
            set;
        }

        /// <summary>
        /// The order is fixed: decrypt the password, check the agent path, resolve the connection,
        /// check IsBooted, upload, then close.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // This is an exact string comparison with "Yes"; any other value skips everything, and
            // no output argument is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Load security settings.
                    if (this.PasswordBinding.Get(context) == null)
                    {
                        // A decryption failure here, for example from malformed ciphertext, goes
                        // to the outer catch before any connection is touched.
                        Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // When a Linux execution agent connection is present and no SSH connection is
                    // bound, the activity returns at once without uploading anything.
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && this.InputConnection.Get(context) == null)
                    {
                        return;
                    }
                    else
                    {
                        // Check if connection exists already, otherwise, create new

                        SftpClient myScp_client = null;
                        LinuxConnection myConnection = null;
                        // Failures during lookup are swallowed here and leave myConnection and
                        // myScp_client null. The dereference on the next statement then throws,
                        // and the outer catch reports it.
                        try
                        {
                            myConnection = Helper.CheckPersistanceConnection(this.InputConnection.Get(context));
                            myScp_client = myConnection.SftpClient;
                        }
                        catch
                        {

                        }

                        SshClient mySsh_client = myConnection.SshClient;

                        // A booted connection is reported as "Disconnected" and the method
                        // returns. Because this return comes before the call to
                        // Helper.CloseConnection, that call is skipped.
                        if (((LinuxConnection)this.InputConnection.Get(context)).IsBooted)
                        {
                            TrackData("Error", "Disconnected", context);
                            return;
                        }

                        SshCommand result = null;
                        // If the SFTP client is missing or not connected, or the local path is
                        // null, the upload is skipped without any error being tracked.
                        if (myScp_client != null && myScp_client.IsConnected && this.filePath.Get(context) != null)
                        {
                            // The entire file is buffered in memory before sending, so memory use
                            // grows with the file size.
                            var stream = new MemoryStream(File.ReadAllBytes(this.filePath.Get(context)));

                            myScp_client.UploadFile(stream, this.filePathRemote.Get(context));

                            stream.Close();
                        }

                        if (result != null)
                        {
                            OutputResultCode.Set(context, result.ExitStatus);
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result != null)
                        {
                            TrackData("Output", result.Result, context);
                            TrackData("Output Result Code", result.ExitStatus.ToString(), context);
                        }

                        // This is reached only on the full path; the earlier returns above skip
                        // it.
                        Helper.CloseConnection(this.InputConnection.Get(context), myConnection);
                    }
                }
                catch (Exception ex)
                {
                    // Every error is tracked twice: first as the bare message, then as the fuller
                    // message built below.
                    TrackData("", "Error: " + ex.Message, context);
                    var msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception details are appended only when one exists and its text is
                    // non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData(string.Empty, msg, context);
                    // When StopOnError is not "Yes", the exception is swallowed after tracking and
                    // the workflow continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
