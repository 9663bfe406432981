/*
 * Moves a file, optionally into another folder and under a new name, and reports one of three
 * result strings. The destination folder is FolderPath when it is given, and otherwise the source
 * file's own folder; that folder is created if it is missing, before any move. OverwriteFile
 * decides what happens when the destination file already exists: with "Yes" the existing file is
 * deleted and replaced, and otherwise nothing is moved and the result says so. Errors are gathered
 * into one tracked message, which is rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms.Design;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [DisplayName("Move File")]
    [CustomDescription("Moves or renames a file")]

    //set the path of activity in the general activity tool box
    [ActivityTreePath("Flowster Solutions/File Operations")]

    //set the designer of the activity
    [Designer(typeof(MoveFileDesigner))]

    //set this property to true if you want the activity to appear in Flowster Studio Tool Box
    [ShowInToolbox(true)]
    public sealed class MoveFile : RALVIDORActivityBase
    {
        /// <summary>
        /// Index 0 is "No" and index 1 is "Yes". OverwriteFile is compared exactly with index 1, so
        /// only the text "Yes" turns overwriting on, and any other value behaves as "No".
        /// </summary>
        private string[] sBooleanString = new string[] { "No", "Yes" };
        /// <summary>
        /// Index 0 means moved, 1 means overwritten and 2 means not overwritten. These exact texts
        /// are what ExecutionResultString receives.
        /// </summary>
        private string[] sExecResString = new string[] { "File Moved", "File Overwritten", "File Not Overwritten" };
        public MoveFile()
        {
            // Overwriting stays off unless the designer changes this value.
            OverwriteFile = sBooleanString[0];
        }
        #region ActivityProperties

        #region Parameters
        /// <summary>
        /// Optional. When it is null or empty, Execute uses the directory of the source file, so
        /// the activity renames the file in place.
        /// </summary>
        [DefaultValue("")]

        [Category("Parameters")]

        [DisplayName("Destination Folder")]

        [Description("Enter the destination folder for the file (optional)")]

        [Browsable(true)]

        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        [ShowDropDown(true)]
        public InArgument<string> FolderPath
        {
            get;
            set;
        }
        [DefaultValue("")]

        [RequiredArgument]

        [Category("Parameters")]

        [DisplayName("Source File")]

        [Description("Enter the initial name of the file")]

        [Browsable(true)]

        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Joined to the destination folder with Path.Combine. A rooted value replaces the folder
        /// entirely, so a full path given here makes FolderPath irrelevant.
        /// </summary>
        [DefaultValue("")]

        [RequiredArgument]

        [Category("Parameters")]

        [DisplayName("Destination File")]

        [Description("Enter the final name of the file")]

        [Browsable(true)]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DestinationFile
        {
            get;
            set;
        }

        [DefaultValue("")]

        [Category("Parameters")]

        [DisplayName("Overwrite File")]

        [Description("Option for overwriting if another file with the same name exists")]

        [Browsable(true)]

        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string OverwriteFile { get; set; }
        #endregion

        #region ReadOnly
        [Category("Read-Only Output")]

        [DisplayName("Execution Result")]

        [Description("Outputs the result of execution. Possible values: 'File Moved', 'File Overidden', 'File Not Overidden'")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> ExecutionResultString { get; set; }
        #endregion

        #endregion

        #region Activity_Methods

        /// <summary>
        /// The members are in the same order as sExecResString.
        /// </summary>
        private enum ExecResult
        {
            FILE_MOVED,
            FILE_OVER,
            FILE_NOTOVER
        }

        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string sourceFile = FilePath.Get(context);
                    string destfolder = "";
                    // Example: FilePath "C:\in\a.txt" with an empty FolderPath and DestinationFile
                    // "b.txt" gives destfolder "C:\in" and destFile "C:\in\b.txt".
                    if (string.IsNullOrEmpty(FolderPath.Get(context)))
                    {
                        destfolder = Path.GetDirectoryName(sourceFile);
                    }
                    else
                    {
                        destfolder = FolderPath.Get(context);
                    }
                    string destFile = Path.Combine(destfolder, DestinationFile.Get(context));

                    // CreateDirectory also creates any missing parent folders. This step runs
                    // before either overwrite branch.
                    if (!Directory.Exists(destfolder))
                    {
                        Directory.CreateDirectory(destfolder);
                    }
                    if (OverwriteFile == sBooleanString[1])
                    {
                        if (!File.Exists(destFile))
                        {
                            // The result is written before the move, so if File.Move then throws,
                            // the output keeps this value.
                            ExecutionResultString.Set(context, sExecResString[0]);

                        }
                        else
                        {
                            ExecutionResultString.Set(context, sExecResString[1]);
                            // The existing file is deleted first because File.Move fails when the
                            // destination already exists.
                            File.Delete(destFile);
                        }
                        File.Move(sourceFile, destFile);

                    }
                    else
                    {
                        if (!File.Exists(destFile))
                        {
                            ExecutionResultString.Set(context, sExecResString[0]);
                            File.Move(sourceFile, destFile);
                        }
                        else
                        {
                            // When the destination exists and overwriting is off, the source stays
                            // where it is and no exception is raised.
                            ExecutionResultString.Set(context, sExecResString[2]);
                        }
                    }


                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the value set above, so the tracked text is always one of the
                        // three result strings.
                        TrackData("ExecutionResultString", ExecutionResultString.Get(context), context);
                    }

                }
                catch (Exception ex)
                {
                    // Combines ex.Message with the inner exception's full text, when there is one,
                    // into the single message that is both tracked and thrown.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((null != ex.InnerException) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }

            }

        }

        #endregion
    }
}
