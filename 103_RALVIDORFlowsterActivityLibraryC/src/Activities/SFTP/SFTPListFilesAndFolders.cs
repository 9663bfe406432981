/*
 * Lists the entries of one remote directory over an SFTP session that an earlier connection
 * activity produced. The connection argument is resolved through
 * Helper.CheckPersistanceConnection. The SFTP client's ListDirectory result is split into three
 * outputs (full paths, bare names, and a name-to-type map) plus a result code, and
 * Helper.CloseConnection is called afterwards. A listing failure sets the result code to 1 and
 * lets the workflow continue. Other failures are tracked, and rethrown only when StopOnError is
 * Yes. Nothing happens unless the Enabled property reads Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities.SFTP
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [DisplayName("SFTP List Files and Folders")]
    [CustomDescription("Return a list of all Files and folders of the target.")]
    [ActivityTreePath("Flowster Solutions/Communication/SFTP")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.DownloadFileDesigner))]
    [ShowInToolbox(true)]
    sealed public class SFTPListFilesAndFolders : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public SFTPListFilesAndFolders()
        {
            _CanInduceIdle = true;
        }

        /// <summary>
        /// The value is passed unchanged to ListDirectory, and only that directory's own entries
        /// are collected, with no recursion into subfolders.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Remote file / folder Path")]
        [Description("Enter the remote path of the file or folder for the download e.g. /home/user/")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> filePathRemote { get; set; }

        /// <summary>
        /// This argument is read twice, once to resolve the connection and once more for
        /// CloseConnection at the end.
        /// </summary>
        [Category("Connection")]
        [DisplayName("SFTP Connection")]
        [Description("SFTP connection. The output of the SFTPConnection must be used to connect to the sftp server.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output Fullnames")]
        [Description("List Files and Folders as Fullname")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputFullName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Names")]
        [Description("List Files and Folders as Name")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputName { get; set; }

        /// <summary>
        /// Keys are entry names, so two entries with the same name make Dictionary.Add throw, and
        /// the listing falls to its error path with result code 1.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Names with type")]
        [Description("Dictionary of Files and Folders as Name with there type. File / Foldername = Key and type = value.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Outputtype { get; set; }

        /// <summary>
        /// The code is 0 after a successful listing and 1 when listing or collecting entries threw.
        /// It stays unset when the client is missing or not connected, or when the session is
        /// booted.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }



        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                SftpClient sClient = null;

                try
                {
                    Classes.LinuxConnection con = null;

                    // Get the SFTP Client
                    try
                    {
                        // A failure here is swallowed and con stays null, so reading con.SshClient
                        // on the next line throws, and the outer catch reports it as a generic
                        // error.
                        con = Classes.Helper.CheckPersistanceConnection(InputConnection.Get(context));
                        sClient = con.SftpClient;
                    }
                    catch { }
                    SshClient ssClient = con.SshClient;

                    // Check if Disconnected from LINUX machine
                    if (con.IsBooted)
                    {
                        // A booted session returns before CloseConnection, with no outputs or
                        // result code set.
                        this.TrackData("Error", "Disconnected", context);
                        return;
                    }

                    // When the client is null or not connected, nothing is listed and no output is
                    // written, but CloseConnection still runs.
                    if (sClient != null && sClient.IsConnected)
                    {
                        string remotedir = this.filePathRemote.Get(context);
                        List<string> items = new List<string>();
                        List<string> nameitems = new List<string>();
                        Dictionary<string, string> types = new Dictionary<string, string>();
                        try
                        {
                            IEnumerable<ISftpFile> list = sClient.ListDirectory(remotedir);

                            if (list != null)
                            {
                                // Each entry feeds all three collections in the same order, so
                                // position i in the full-name list and in the name list is the
                                // same entry. For example, /home/u/a.txt gives full name
                                // /home/u/a.txt, name a.txt and the pair a.txt mapped to file.
                                foreach (ISftpFile file in list)
                                {
                                    items.Add(file.FullName);
                                    nameitems.Add(file.Name);
                                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        this.TrackData("Content", file.FullName, context);
                                    }
                                    if (file.IsDirectory)
                                    {
                                        types.Add(file.Name, "directory");
                                    }
                                    else
                                    {
                                        types.Add(file.Name, "file");
                                    }
                                }

                            }

                            if (items != null)
                            {
                                // Outputs are written only after the whole loop has finished, so a
                                // failure part way through leaves all three collections unset
                                // rather than partly filled.
                                this.OutputResultCode.Set(context, 0);
                                this.OutputFullName.Set(context, items);
                                this.OutputName.Set(context, nameitems);
                                this.Outputtype.Set(context, types);
                            }
                        }
                        catch (Exception)
                        {
                            // The exception itself is neither tracked nor rethrown here. Only the
                            // result code reports it, and execution continues to CloseConnection.
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("Output Result Code", "1", context);
                            }
                            this.OutputResultCode.Set(context, 1);
                        }
                    }

                    // This is reached only when no exception escaped the block above and the
                    // booted check did not return.
                    Classes.Helper.CloseConnection(InputConnection.Get(context), con);
                }
                catch (Exception ex)
                { // Generic error handling
                    this.TrackData("", "Error: " + ex.Message, context);

                    // The message wraps the original text and, when present, the full inner
                    // exception text. The rethrown Exception carries only this text.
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
