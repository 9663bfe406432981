/*
 * Downloads either one remote file or a whole remote folder tree over an SFTP connection passed in
 * from an earlier activity, writing it into a local folder. Execute resolves the connection,
 * checks that it is usable and normalises both paths. It then hands the transfer to a bookmarked
 * background thread, so the workflow can go idle until that thread resumes it. DownloadDirectory
 * walks the remote tree recursively, and IsInsideFolder rejects any entry whose name would place
 * the local file outside the target folder. Results are reported through Output and through
 * OutputResultCode, where 0 means success and 1 means failure.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities.SFTP
{
    using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Communication.ParameterEditors;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;

    [ActivityTreePath("Flowster Solutions/Communication/SFTP")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.DownloadFileDesigner))]
    [DisplayName("SFTP Download")]
    [CustomDescription("SFTP Download.")]
    [ShowInToolbox(true)]
    public sealed class SFTPDownload : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults to single-file mode and sets _CanInduceIdle, so the activity may go idle while
        /// the bookmark created in Execute waits for the download thread.
        /// </summary>
        public SFTPDownload()
        {
            FileOrFolder = "File";
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Execute appends the platform directory separator when it is missing, then joins the file
        /// name to it by plain concatenation.
        /// </summary>
        [Category("Parameters"), DisplayName("Local Folder Path"), Description("Enter the local destinatation path for the downloaded file. the path should end with a /."), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true), Browsable(true)]
        public InArgument<string> filePath { get; set; }

        /// <summary>
        /// In Folder mode Execute appends "/" when it is missing; in File mode the value is used
        /// exactly as entered.
        /// </summary>
        [Category("Parameters"), DisplayName("Remote file / folder Path"), Description("Enter the remote path of the file or folder for the download e.g. /home/user/"), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true), Browsable(true)]
        public InArgument<string> filePathRemote { get; set; }

        /// <summary>
        /// Execute acts only on the exact values "File" and "Folder". Any other value skips the
        /// transfer and still sets Output to an empty list.
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("File or Folder download"), Description("What should be downloaded? A single file or a folder?"), Editor(typeof(FileOrFolderEditor), typeof(PropertyValueEditor)), ShowDropDown(true), Browsable(true)]
        public string FileOrFolder { get; set; }

        /// <summary>
        /// Resolved through Helper.CheckPersistanceConnection, and later passed to
        /// Helper.CloseConnection together with the resolved connection.
        /// </summary>
        [Category("Connection"), DisplayName("SFTP Connection"), Description("SFTP connection. The output of the SFTPConnection must be used to connect to the sftp server."), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true), Browsable(true)]
        public InArgument<System.Object> InputConnection { get; set; }

        [Category("Read-Only Output"), DisplayName("Output"), Description("List of transfered Files"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true)]
        public OutArgument<List<string>> Output { get; set; }

        [Category("Read-Only Output"), DisplayName("Output Result Code"), Description("Outputs the execution's result code"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true)]
        public OutArgument<int> OutputResultCode { get; set; }

        /// <summary>
        /// Mirrors a remote directory by creating the local folder (which also succeeds when it
        /// already exists), skipping "." and "..", recursing into subdirectories and downloading
        /// files. It returns the local path of every file it attempted; for example, remote "/data"
        /// holding a.txt and sub/b.txt, copied into "C:\in", yields "C:\in\a.txt" and
        /// "C:\in\sub\b.txt".
        /// </summary>
        List<string> DownloadDirectory(Renci.SshNet.SftpClient sftpClient, string sourceRemotePath, string destLocalPath)
        {
            List<string> Filelist = new List<string>();
            System.IO.Directory.CreateDirectory(destLocalPath);

            foreach (Renci.SshNet.Sftp.ISftpFile file in sftpClient.ListDirectory(sourceRemotePath))
            {
                if ((file.Name != ".") && (file.Name != ".."))
                {
                    // Remote paths are joined with "/" because SFTP uses it on every platform,
                    // while local paths go through Path.Combine.
                    string sourceFilePath = sourceRemotePath + "/" + file.Name;
                    string destFilePath = Path.Combine(destLocalPath, file.Name);

                    // A rooted name makes Path.Combine return that name unchanged, and a name with
                    // ".." segments can climb upward; entries that resolve outside destLocalPath
                    // are skipped.
                    if (!IsInsideFolder(destLocalPath, destFilePath))
                        continue;

                    if (file.IsDirectory)
                    {
                        List<string> templist = DownloadDirectory(sftpClient, sourceFilePath, destFilePath);
                        Filelist.AddRange(templist);
                    }
                    else
                    {
                        // A file whose creation or download throws is skipped silently and the
                        // walk continues. Because its path is added before DownloadFile runs, a
                        // failed file still appears in the returned list.
                        try
                        {
                            using (Stream fileStream = File.Create(destFilePath))
                            {
                                Filelist.Add(destFilePath);
                                sftpClient.DownloadFile(sourceFilePath, fileStream);
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            return Filelist;
        }

        /// <summary>
        /// Resolves both paths to full form and forces exactly one trailing separator onto the
        /// base, so "C:\in" does not match "C:\inbox\x". The comparison ignores case, an empty
        /// folder means the current directory, and the folder path itself returns false. For
        /// example, "C:\in\..\x" resolves to "C:\x", which does not start with "C:\in\".
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }



        /// <summary>
        /// Does anything only when Enabled equals the name of YesNo value 0; otherwise the activity
        /// completes without setting any output.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (((YesNoEditor.YesNo)0).ToString() == Enabled)
            {
                try
                {
                    Renci.SshNet.SftpClient sshFtpCLient = null;

                    LinuxConnection ss = null;

                    // If resolving the connection throws, ss stays null, so the ss.SshClient
                    // access below throws and the outer catch reports it.
                    try
                    {
                        ss = Helper.CheckPersistanceConnection(InputConnection.Get(context));
                        sshFtpCLient = ss.SftpClient;

                    }
                    catch (Exception)
                    {

                    }

                    var _Client = ss.SshClient;


                    // A booted connection is tracked as disconnected and the method returns early,
                    // without setting any output or closing the connection.
                    if (ss.IsBooted)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }

                    List<string> FilelistResult = null;

                    // Without a connected client or a local path, no transfer happens, and control
                    // moves straight to closing the connection.
                    if (sshFtpCLient != null && sshFtpCLient.IsConnected && filePath.Get(context) != null)
                    {
                        var localPath = filePath.Get(context);
                        var remotePath = filePathRemote.Get(context);

                        // Guarantees a trailing separator for the plain concatenation below, e.g.
                        // "C:\in" becomes "C:\in\". An empty path makes Substring throw, which the
                        // outer catch handles.
                        if ((localPath.Substring(localPath.Length - 1, 1) != Path.DirectorySeparatorChar.ToString()))
                            localPath += Path.DirectorySeparatorChar;



                        var Filelist = new List<string>();
                        if (FileOrFolder == "File")
                        {
                            // Fetches the remote file's attributes synchronously, so a missing
                            // file throws into the outer catch before any bookmark exists; its
                            // Name becomes the local file name.
                            var localfile = sshFtpCLient.Get(remotePath);

                            if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                            {
                                TrackData("Downlaod File", remotePath + " to " + localPath, context);
                            }


                            // The download runs on a separate thread tied to this bookmark, and
                            // the workflow stays idle until ResumeBookmark is called. The result
                            // code is set through BookmarkSetValue rather than through the
                            // context.
                            var bookmarkId = CreateBookmark(context);
                            BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                            {
                                try
                                {
                                    string localTarget = localPath + localfile.Name;
                                    if (!IsInsideFolder(localPath, localTarget))
                                        throw new IOException("The file name \"" + localfile.Name + "\" does not resolve to a path inside the local folder.");
                                    using (Stream fileStream = File.Create(localTarget))
                                    {
                                        sshFtpCLient.DownloadFile(remotePath, fileStream);
                                    }
                                    BookmarkSetValue(bookmarkId, OutputResultCode, 0);
                                }
                                catch (Exception ee)
                                {
                                    BookmarkTrackData(bookmarkId, "Exception -> " + ee.Message);
                                    BookmarkSetValue(bookmarkId, OutputResultCode, (int)1);
                                }
                                finally
                                {
                                    // Resuming in finally lets the workflow continue whether the
                                    // download succeeded or failed.
                                    ResumeBookmark(bookmarkId);
                                }
                            });

                            // Added as soon as the thread is started, so Output names the file
                            // whether or not its download later succeeds.
                            Filelist.Add(localfile.Name);
                        }
                        else if (FileOrFolder == "Folder")
                        {
                            try
                            {
                                // An empty remote path makes Substring throw, which the catch
                                // below turns into result code 1.
                                if ((remotePath.Substring(remotePath.Length - 1, 1) != "/"))
                                    remotePath += ("/");

                                // Listing is done up front, so a missing remote folder fails here,
                                // on this thread, and is reported by the catch below.
                                var list = sshFtpCLient.ListDirectory(remotePath);
                                if (list != null)
                                {
                                    var bookmarkId = CreateBookmark(context);
                                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                                    {
                                        try
                                        {
                                            FilelistResult = DownloadDirectory(sshFtpCLient, remotePath, localPath);
                                        }
                                        catch (Exception ee)
                                        {
                                            BookmarkTrackData(bookmarkId, "Exception -> " + ee.Message);
                                            BookmarkSetValue(bookmarkId, OutputResultCode, (int)1);
                                        }
                                        finally
                                        {

                                            ResumeBookmark(bookmarkId);
                                        }
                                    });
                                }

                                if ((FilelistResult != null))
                                {
                                    OutputResultCode.Set(context, (int)0);
                                }
                            }
                            catch (Exception)
                            {
                                if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                                {
                                    TrackData("Output Result Code", "1", context);
                                }
                                OutputResultCode.Set(context, 1);
                            }
                        }

                        Output.Set(context, Filelist);

                    }

                    // Skipped on the early disconnected return and whenever an exception reaches
                    // the outer catch.
                    Helper.CloseConnection(InputConnection.Get(context), ss);


                }
                catch (Exception e)
                {
                    TrackData("", "Error: " + e.Message, context);

                    // Appends the inner exception's full text, when there is one, so the tracked
                    // message keeps the underlying cause.
                    string err = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    TrackData("", err, context);

                    // Rethrows only when StopOnError equals the name of YesNo value 0; otherwise
                    // the failure is only tracked and the workflow continues.
                    if (((YesNoEditor.YesNo)0).ToString() == StopOnError)
                    {
                        throw new Exception((err));
                    }
                }
            }
        }



    }
}
