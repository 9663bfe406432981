/*
 * Workflow activity that moves a directory into a destination directory under its own name, with
 * an option to refuse to move a non-empty source. Execute derives the target path from the
 * destination plus the last segment of the source path. It then either moves unconditionally or
 * first checks that the source holds no files or subfolders. The new location is published through
 * PathOfMovedFolder, and failures are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Activities;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System.ComponentModel.DataAnnotations;
using System.Windows.Automation;
using System.Activities.Presentation.PropertyEditing;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.next_16x16.png")]
    [DisplayName("Move Folder")]
    [CustomDescription("Moves a folder from a given path to destination path")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [Designer(typeof(folderMoveDesigner))]
    [ShowInToolbox(true)]
    public sealed class folderMove : RALVIDORActivityBase
    {
        string[] m_boolVals = new string[2] { "True", "False" };

        public folderMove()
            : base()
        {
            // The MoveIfNotEmpty flag defaults to the text "True", so new instances move folders
            // together with their contents.
            this.boolFlag = "True";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("SourcePath"), Description("Enter the original path of the folder you want to move")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// This is the parent to move into, not the final path; Execute appends the source folder's
        /// name to it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("DestinationPath"), Description("Enter destination path for the folder")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        public InArgument<string> DestinationFolderPath { get; set; }

        [DefaultValue("")]
        [Category("Parameters"), DisplayName("MoveIfNotEmpty"), Description("Set this to true if you wish to move the folder (and it's contents) even if the folder is not empty. A value of False means the move is aborted if the source folder is not empty.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> boolFlag { get; set; }

        [Category("Read-Only Output"), DisplayName("PathOfMovedFolder"), Description("Outputs the new path of the moved folder")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> PathOfMovedFolder { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled.Equals(YesNo.Yes.ToString()))
            {
                try
                {
                    // Takes the last segment of the source path: "C:\work\reports" gives
                    // "reports", and with "D:\archive" as destination the target becomes
                    // "D:\archive\reports".
                    var directoryName = new DirectoryInfo(FolderPath.Get(context)).Name;
                    // Computed before the flag is checked, so both move branches use the same
                    // target.
                    string destinationFolder = Path.Combine(DestinationFolderPath.Get(context), directoryName);
                    // Only the exact, case-sensitive text "True" moves regardless of contents; any
                    // other value requires an empty source.
                    if (boolFlag.Get(context).CompareTo("True") == 0)
                    {
                        // Directory.Move throws an IOException if the target path already exists;
                        // the catch block handles it.
                        Directory.Move(FolderPath.Get(context), destinationFolder);
                        PathOfMovedFolder.Set(context, destinationFolder);
                        if (base.TrackOutputs.Equals(YesNo.Yes.ToString()))
                            base.TrackData("PathOfMovedFolder", destinationFolder, context);
                    }
                    else
                    {
                        // Emptiness is judged from the top level only; a single file or subfolder
                        // directly inside blocks the move.
                        string[] directories = Directory.GetDirectories(FolderPath.Get(context));
                        string[] files = Directory.GetFiles(FolderPath.Get(context));
                        if (directories.Length == 0 && files.Length == 0)
                        {
                            Directory.Move(FolderPath.Get(context), destinationFolder);
                            PathOfMovedFolder.Set(context, destinationFolder);
                            if (base.TrackOutputs.Equals(YesNo.Yes.ToString()))
                                base.TrackData("PathOfMovedFolder", destinationFolder, context);
                        }
                        else
                        {
                            // The refusal is logged whatever TrackOutputs says, and
                            // PathOfMovedFolder is left unset; no exception is raised.
                            base.TrackData("", "Source folder not empty, MoveIfNotEmpty is false, move operation not executed.", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Joins the exception text with the inner exception's full text; the result is
                    // tracked under an empty key and thrown as a new Exception only when
                    // StopOnError is Yes.
                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                        if (ex.InnerException.ToString().Length > 0)
                            Error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    base.TrackData("", "Error : " + Error, context);
                    if (base.StopOnError.Equals(YesNo.Yes.ToString()))
                    {
                        throw new Exception(Error);
                    }
                }
            }
        }
    }
}
