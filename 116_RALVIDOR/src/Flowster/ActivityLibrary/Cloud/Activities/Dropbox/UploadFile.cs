/*
 * Uploads one local file to a Dropbox folder. The connection object is turned into a client
 * through Helper.CheckPersistanceConnection, a given destination folder is checked with
 * GetMetadataAsync, and the whole file is read into memory. Files up to 52428800 bytes go up in
 * one UploadAsync call. Larger files go through an upload session that starts with the first
 * chunk, appends the middle ones and commits with the last. The lower-case Dropbox path of the
 * result becomes Output, and Helper.CloseConnection is called after success and after a rejected
 * destination folder.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.DropBox.Classes;
using Dropbox.Api;
using Dropbox.Api.Files;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Dropbox;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Dropbox
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Dropbox")]
    [DisplayName(displayName: "Upload File")]
    [CustomDescription("Uploads a selected file to the specified Dropbox Account")]
    [ShowInToolbox(true)]
    [Designer(typeof(UploadFileDesigner))]
    public sealed class UploadFile : RALVIDORActivityBase
    {
        // Define activity inputs/outputs
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Dropbox Connection. The Output from Connect To Dropbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Joined to the file name with a "/", so "/Folder/SubFolder" gives
        /// "/Folder/SubFolder/name.ext" and an empty value gives "/name.ext".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Destination Folder")]
        [Description("Choose the directory on Dropbox where you wish to upload the file. If left blank it will upload the file to the Home directory. E.g. /Folder/SubFolder")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> path { get; set; }

        /// <summary>
        /// Supplies only the name part, because the source file's extension is always appended;
        /// "summary" with C:\data\report.pdf gives summary.pdf.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("File Name")]
        [Description("Specify the name for the new file that will be uploaded. If left blank it will set the original file name")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> fileName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("Enter the full path of the file that you wish to upload")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// A plain string compared with the TrueFalse names. Only "True" selects
        /// WriteMode.Overwrite; any other value leaves CommitInfo with its default write mode.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Overwrite")]
        [Description("Specify whether to overwrite the file if it already exists")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public String Overwrite { get; set; }

        /// <summary>
        /// Set from the PathLower that Dropbox returns, so it is lower-case even when the inputs
        /// were not.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the path to the uploaded file")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }

        public UploadFile()
            : base()
        {
            Overwrite = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        // Begin Execution of the Activity
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var sessionHelper= Helper.CheckPersistanceConnection(session.Get(context));
                    // A null destination becomes the empty string, which skips the folder check
                    // and puts the file in the root.
                    string _destinationFolder = path.Get(context)==null?"":path.Get(context);
                    var filePath = FilePath.Get(context).ToString();
                    var _fileName = String.IsNullOrWhiteSpace(fileName.Get(context)) ? Path.GetFileNameWithoutExtension(filePath) : fileName.Get(context);
                    var extension = Path.GetExtension(filePath);
                    //check if the destinationFolder exists
                    try
                    {
                        // Only whether the path exists is checked. Any failure of GetMetadataAsync
                        // closes the connection and is reported as an invalid Destination Folder.
                        if (_destinationFolder != "")
                        {
                            sessionHelper.Files.GetMetadataAsync(_destinationFolder).Wait();
                        }
                    }
                    catch
                    {
                        Helper.CloseConnection(session.Get(context), sessionHelper);
                        throw new Exception("Please specify a valid Destination Folder");
                    }
                    // The whole file is loaded into memory before any upload starts. The stream
                    // begins at position 0, and both branches rely on that.
                    using (var mem = new MemoryStream(File.ReadAllBytes(filePath)))
                    {
                        // The chunk size is 52428800 bytes (50 × 1024 × 1024). For example, a
                        // 125829120-byte file gives ceiling(2.4) = 3 chunks of 52428800, 52428800
                        // and 20971520 bytes.
                        int numChunks = (int)Math.Ceiling((double)mem.Length / (double)52428800);
                        // One buffer is reused for every chunk. Each call finishes through .Result
                        // or .Wait before the next Read overwrites the buffer.
                        byte[] buffer = new byte[52428800];
                        string sessionId = null;
                        if (numChunks == 1)
                        {
                            CommitInfo commitInfo=null;
                            if (Overwrite==TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                            {
                                commitInfo = new CommitInfo(_destinationFolder + "/" + _fileName + extension, WriteMode.Overwrite.Instance);
                            }
                            else
                            {
                                commitInfo = new CommitInfo(_destinationFolder + "/" + _fileName + extension);
                            }
                            // UploadAsync reads mem from its current position, which is still 0
                            // here, so the whole file is sent.
                            var uploadStatus = sessionHelper.Files.UploadAsync(commitInfo, mem).Result;
                            Output.Set(context, uploadStatus.PathLower);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("The file has been successfully uploaded", uploadStatus.PathLower, context);
                            }
                        }
                        else
                        {
                            for (int idx = 0; idx < numChunks; idx++)
                            {
                                var byteRead = mem.Read(buffer, 0, 52428800);
                                using (var stream = new MemoryStream(buffer, 0, byteRead))
                                {
                                    if (idx == 0)
                                    {
                                        // The first chunk opens the session, and its SessionId
                                        // ties the later append and finish calls together.
                                        sessionId = sessionHelper.Files.UploadSessionStartAsync(stream).Result.SessionId;
                                    }
                                    else
                                    {
                                        // The cursor offset is the number of bytes already sent,
                                        // chunk size times index, because every chunk except the
                                        // last is full. In the 3-chunk example the finish call
                                        // uses offset 104857600.
                                        var cursor = new UploadSessionCursor(sessionId, (ulong)(52428800 * idx));
                                        // The last chunk is sent together with the commit instead
                                        // of being appended, so a 2-chunk file makes one start
                                        // call, one finish call and no append.
                                        if (idx == numChunks - 1)
                                        {
                                            CommitInfo commitInfo = null;
                                            if (Overwrite == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                                            {
                                               commitInfo = new CommitInfo(_destinationFolder + "/" + _fileName + extension, WriteMode.Overwrite.Instance);
                                            }
                                            else
                                            {
                                                commitInfo = new CommitInfo(_destinationFolder + "/" + _fileName + extension);
                                            }
                                            var finalResult = sessionHelper.Files.UploadSessionFinishAsync(cursor, commitInfo, stream).Result;
                                            Output.Set(context, finalResult.PathLower);
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                TrackData("The file has been successfully uploaded", finalResult.PathLower, context);
                                            }
                                        }
                                        else
                                        {
                                            sessionHelper.Files.UploadSessionAppendAsync(cursor, stream).Wait();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reached only after a successful upload; errors thrown after the folder check
                    // go straight to the catch below.
                    Helper.CloseConnection(session.Get(context), sessionHelper);
                }
                catch (Exception exc)
                {
                    // Gather information about the error
                    string exception = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // The error text is built the same way as in the other Dropbox activities: the
                    // inner exception is added only when present and non-empty, and the exception
                    // is rethrown only when StopOnError is Yes.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        exception += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    TrackData("", exception, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exception);
                    }
                }
            }
        }
    }
}
