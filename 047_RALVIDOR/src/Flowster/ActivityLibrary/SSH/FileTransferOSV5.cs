/*
 * Uploads a local file or a whole local directory tree over SFTP into a remote folder, using the
 * SFTP client of a bound Linux connection. Execute resolves the connection, stops if it reports
 * being booted, and then passes the paths to the recursive UploadDirectory. That method creates
 * missing remote subfolders, writes each file from an in-memory copy, and returns the local paths
 * it walked. The list becomes Output, and the result code is 0 on success or 1 when the upload
 * throws. Errors are tracked, and they are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using Renci.SshNet.Sftp;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Uploads a local file or folder to a linux machine using sftp.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("File Transfer Linux")]
    [CustomDescription("Transfers file to linux O.S.. ATTENTION - Existing Files or Folders will be replaced without any request.")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [Designer(typeof(RunBashScriptDesigner))]
    [ShowInToolbox(true)]
    public sealed class FileTransferOSV5 : RALVIDORActivityBase
    {
        #region Constructor
        public FileTransferOSV5()
        {
        }
        #endregion

        #region Properties

        #region Parameters

        /// <summary>
        /// May name either a file or a directory; UploadDirectory tells them apart by the file
        /// system attributes at run time.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Local File or Folder Path")]
        [Description("Enter the local file or folder path")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> filePath { get; set; }

        /// <summary>
        /// Files are placed under this folder by joining names with "/"; a top-level local
        /// directory's contents land directly here, without a folder of the directory's own name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Remote folder Path")]
        [Description("Enter the folder path where the file/folder will be uploaded e.g. /home/user/")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> filePathRemote { get; set; }

        [Category("Connection")]
        [DisplayName("SSH Connection")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        #endregion

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("List of transfered Files")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Returns the starting path plus every subdirectory visited, but not the individual files.
        /// Example: C:\a holding x.txt and sub\y.txt uploads remote/x.txt and remote/sub/y.txt,
        /// creating remote/sub if needed, and returns [C:\a, C:\a\sub].
        /// </summary>
        private static List<String> UploadDirectory(SftpClient client, string localPath, string remotePath, NativeActivityContext context)
        {
            List<String> filesTransfered = new List<string>();
            filesTransfered.Add(localPath);
            // Throws when the local path does not exist, which Execute turns into result code 1.
            FileAttributes attr = File.GetAttributes(localPath);
            if (attr.HasFlag(FileAttributes.Directory))
            {
                DirectoryInfo d = new DirectoryInfo(localPath);
                foreach (var file in d.EnumerateFileSystemInfos())
                {
                    if (file.Attributes.HasFlag(FileAttributes.Directory))
                    {
                        String path = remotePath + "/" + file.Name;
                        // An existing remote subfolder is reused rather than recreated, so
                        // repeated transfers merge into it.
                        if (!client.Exists(path))
                            client.CreateDirectory(path);
                        // The recursive call's list already starts with this subdirectory's path,
                        // so each folder is listed exactly once.
                        filesTransfered.AddRange(UploadDirectory(client, file.FullName, remotePath + "/" + file.Name, context));
                    }
                    else
                    {
                        // The whole file is read into memory before upload, so peak memory grows
                        // with the largest single file.
                        MemoryStream m = new MemoryStream(File.ReadAllBytes(file.FullName));

                        // This UploadFile overload replaces an existing remote file of the same
                        // name.
                        client.UploadFile(m, remotePath + "/" + file.Name);
                        m.Close();
                    }
                }
            }
            else
            {
                // For a single file, only its name is kept, so it lands as remotePath/name
                // whatever local folders it came from.
                byte[] m = File.ReadAllBytes(localPath);
                FileInfo info = new FileInfo(localPath);
                String fileName = info.Name;

                MemoryStream d = new MemoryStream(m);
                client.UploadFile(d, remotePath + "/" + fileName);
                d.Close();
            }
            return filesTransfered;
        }

        #endregion

        #region Execution

        /// <summary>
        /// When overridden runs the activity's execution logic 
        /// </summary>
        /// <param name="context">The context to be used. </param>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                LinuxConnection connection = null;
                try
                {
                    SftpClient sftpClient = null;
                    SshClient sshClient = null;
                    // A failure to resolve the connection is swallowed here; connection then stays
                    // null, and the next line throws into the outer catch.
                    try
                    {
                        connection = Helper.CheckPersistanceConnection(InputConnection.Get(context));
                        sftpClient = connection.SftpClient;
                    }
                    catch { }

                    sshClient = connection.SshClient;

                    // The raw input is cast directly, so an input that is not a LinuxConnection
                    // raises an InvalidCastException, handled by the outer catch.
                    if (((LinuxConnection)InputConnection.Get(context)).IsBooted)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }

                    List<String> uploadedFilesOrFolder = null;

                    // When the SFTP client is missing or disconnected, or no local path is given,
                    // nothing is uploaded and no output is set, but the connection is still closed
                    // below.
                    if (sftpClient != null)
                        if (sftpClient.IsConnected)
                            if (filePath.Get(context) != null)
                            {

                                String localPath = filePath.Get(context);
                                String remotePath = filePathRemote.Get(context);

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    TrackData("Uploading File or directory", localPath + " to " + remotePath, context);
                                
                                try
                                {
                                    uploadedFilesOrFolder = UploadDirectory(sftpClient, localPath, remotePath, context);
                                    // UploadDirectory always returns a list, so reaching this line
                                    // means every upload succeeded and the code becomes 0.
                                    if (uploadedFilesOrFolder != null)
                                        OutputResultCode.Set(context, 0);
                                    
                                }
                                catch (Exception error)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        TrackData("Output Result Code", "1", context);
                                    OutputResultCode.Set(context, 1);
                                    throw error;
                                }

                                // The code 0 entry and the per-path entries are tracked only when
                                // at least one path was collected.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) 
                                    if (uploadedFilesOrFolder != null)
                                        if (uploadedFilesOrFolder.Count > 0)
                                        {
                                            TrackData("Output Result Code", "0", context);
                                            foreach (String path in uploadedFilesOrFolder)
                                                TrackData("Uploaded", path, context);
                                        }

                                Output.Set(context, uploadedFilesOrFolder);
                            }

                    // Skipped when an exception propagates from above.
                    Helper.CloseConnection(InputConnection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Unless StopOnError is Yes, the error is only tracked and the workflow
                    // continues.
                    TrackData("", "Error: " + ex.Message, context);
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }

        #endregion
    }
}
