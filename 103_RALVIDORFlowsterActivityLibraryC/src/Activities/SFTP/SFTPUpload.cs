/*
 * Copies a local file or a whole local directory tree to a folder on an SFTP server, using a
 * session that an earlier connection activity produced. Execute resolves the connection and
 * returns early if it is booted. It uploads only when the client is connected and a local path is
 * given, handing the client and both paths to UploadDirectory. That method recurses through local
 * subdirectories, creating missing remote ones and uploading each file. The returned path list
 * becomes Output, and OutputResultCode is 0 or 1 depending on whether the upload threw. Errors are
 * rethrown only when StopOnError is Yes, and nothing runs unless Enabled reads Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities.SFTP
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("SFTP Upload")]
    [CustomDescription("Upload files to a sftp server.")]
    [ActivityTreePath("Flowster Solutions/Communication/SFTP")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.UploadFileDesigner))]
    [ShowInToolbox(true)]
    sealed public class SFTPUpload : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {


        public SFTPUpload()
        {

        }

        /// <summary>
        /// For a directory, its contents are placed in the remote folder, not the directory itself.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Local File or Folder Path")]
        [Description("Enter the local file or folder path")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> filePath { get; set; }

        /// <summary>
        /// Only subfolders below this path are created. Paths are joined with a forward slash, so a
        /// value ending in a slash produces a double slash, such as /home/user//a.txt.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Remote folder Path")]
        [Description("Enter the folder path where the file/folder will be uploaded e.g. /home/user/")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> filePathRemote { get; set; }

        [Category("Connection")]
        [DisplayName("SFTP Connection")]
        [Description("SFTP connection. Use the output from an SFTP Connection activity.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        /// <summary>
        /// This holds the local path given as input, followed by each local subdirectory path
        /// visited. Individual file paths inside a directory are not added.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("List of transfered Files")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }



        /// <summary>
        /// Returns the local paths it handled: localPath first, then the results of each recursive
        /// call. For example, uploading C:\data, which holds a.txt and sub\b.txt, to /in uploads
        /// /in/a.txt, creates /in/sub when it is missing, uploads /in/sub/b.txt and returns C:\data
        /// and C:\data\sub.
        /// </summary>
        private static List<string> UploadDirectory(SftpClient client, string localPath, string remotePath, NativeActivityContext context)
        {
            // use List as container to the file names
            List<string> items = new List<string>();

            items.Add(localPath);

            // This throws for a local path that does not exist. Execute catches it, sets result
            // code 1 and passes the exception on.
            FileAttributes attr = File.GetAttributes(localPath);

            if (attr.HasFlag(FileAttributes.Directory))
            {
                foreach (var fsi in new DirectoryInfo(localPath).EnumerateFileSystemInfos())
                {
                    if ((fsi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        var newRemotePath = remotePath + "/" + fsi.Name;
                        // Existing remote folders are reused, so repeating an upload into the same
                        // target does not fail on CreateDirectory.
                        if (!client.Exists(newRemotePath))
                        {
                            client.CreateDirectory(newRemotePath);
                        }
                        // The recursive call gets the subdirectory's local full path and the
                        // matching remote path, so the remote tree mirrors the local one level by
                        // level.
                        items.AddRange(UploadDirectory(client, fsi.FullName, remotePath + "/" + fsi.Name, context));
                    }
                    else
                    {
                        // Each file is read fully into memory before upload, so memory use grows
                        // with the largest single file.
                        var fileStream = new MemoryStream(File.ReadAllBytes(fsi.FullName));
                        client.UploadFile(fileStream, remotePath + "/" + fsi.Name);
                        fileStream.Close();
                    }
                }
            }
            else
            {
                byte[] bytes = File.ReadAllBytes(localPath);
                string filename = new FileInfo(localPath).Name;
                var fileStream = new MemoryStream(bytes);

                try
                {
                    // Any failure of this single-file upload is replaced by a message about the
                    // remote folder, and the original exception is not kept as InnerException.
                    client.UploadFile(fileStream, remotePath + "/" + filename);
                }
                catch
                {
                    throw new Exception("Remotefolder doesn't exist. Please check the Remotepath.");
                }
                fileStream.Close();
            }
            return items;
        }


        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                SftpClient sClient = null;

                try
                {
                    Classes.LinuxConnection con = null;

                    // Check the Connection
                    try
                    {
                        // If this throws, con stays null and the following line throws, which the
                        // outer catch reports as a generic error.
                        con = Classes.Helper.CheckPersistanceConnection(InputConnection.Get(context));
                        sClient = con.SftpClient;
                    }
                    catch { }
                    SshClient sshClient = con.SshClient;

                    // Check if Disconnected from LINUX machine
                    if (con.IsBooted)
                    {
                        // A booted session returns here before CloseConnection, leaving Output and
                        // the result code unset.
                        this.TrackData("Error", "Disconnected", context);
                        return;
                    }

                    List<string> items = null;
                    // A null local path skips the upload entirely, so no output or result code is
                    // set, yet CloseConnection still runs.
                    if (sClient != null && sClient.IsConnected && this.filePath.Get(context) != null)
                    { // Check if the connection is valid
                        string localdir = this.filePath.Get(context);
                        string remotedir = this.filePathRemote.Get(context);

                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("Uploading File or directory", localdir + " to " + remotedir, context);
                        }
                        try
                        {
                            // A single file yields a one-item list. For example, C:\x.csv to /in
                            // uploads /in/x.csv and returns C:\x.csv.
                            items = UploadDirectory(sClient, localdir, remotedir, context);


                            if (items != null)
                            {
                                this.OutputResultCode.Set(context, 0);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("Output Result Code", "1", context);
                            }
                            // The code is set before rethrowing. With StopOnError not Yes, the
                            // activity completes with OutputResultCode 1 and Output left unset,
                            // and CloseConnection is skipped.
                            this.OutputResultCode.Set(context, 1);
                            throw ex;
                        }
                        // The list is tracked only after a successful upload, with one Uploaded
                        // entry per returned path.
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && items != null && items.Count > 0)
                        {
                            this.TrackData("Output Result Code", "0", context);
                            foreach (string element in items)
                            {
                                this.TrackData("Uploaded", element, context);
                            }
                        }

                        // MOVE the results to the Output
                        this.Output.Set(context, items);
                    }

                    Classes.Helper.CloseConnection(InputConnection.Get(context), con);
                }
                catch (Exception ex)
                { // Generic error handling
                    this.TrackData("", "Error: " + ex.Message, context);

                    // The wrapped message includes the full inner exception text when there is
                    // one. The rethrown Exception holds only this text.
                    String message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", message, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }

                }
            }
        }
    }
}
