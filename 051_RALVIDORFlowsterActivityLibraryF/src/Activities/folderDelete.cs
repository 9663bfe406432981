/*
 * Workflow activity that deletes a directory, either with all its contents or only when it is
 * empty, depending on the DeleteIfNotEmpty flag. Execute reads the flag, picks recursive or
 * guarded deletion, and writes a result message to ExecutionResultString. Exceptions, such as
 * those from a missing path or denied access, are tracked and rethrown only when StopOnError is
 * Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Delete Folder")]
    [CustomDescription("Deletes a folder from a specified path")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [Designer(typeof(folderDeleteDesigner))]
    [ShowInToolbox(true)]
    public sealed class folderDelete : RALVIDORActivityBase
    {
        string[] m_boolVals = new string[2] { "True", "False" };

        public folderDelete()
            : base()
        {
            // Defaults the flag to the text "True", so a new activity deletes non-empty folders
            // unless the designer changes it.
            this.boolFlag = "True";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Path"), Description("Enter the folders full path")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// A string argument rather than a bool; Execute tests it against the exact text "True".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("DeleteIfNotEmpty"), Description("Set this to true if you wish to delete the folder (and it's contents) even if the folder is not empty. A value of False means the delete operation is aborted if the source folder is not empty.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> boolFlag { get; set; }

        [Category("Read-Only Output"), DisplayName("Execution Result"), Description("Outputs the execution result. If the execution was succesfull the Execution result parameter should yield \"Folder deleted\"")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ExecutionResultString { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing is deleted and no result is set unless Enabled is "Yes".
            if (base.Enabled.Equals(YesNo.Yes.ToString()))
            {
                try
                {
                    // Only the exact text "True" selects recursive deletion; "true", "False" or
                    // any other text takes the guarded branch, and a null value throws into the
                    // catch block.
                    if (boolFlag.Get(context).CompareTo("True") == 0)
                    {
                        // Recursive delete removes subfolders and files along with the folder
                        // itself.
                        Directory.Delete(FolderPath.Get(context), true);
                        ExecutionResultString.Set(context, "Folder Deleted");
                    }
                    else
                    {
                        // Only the top level is inspected: any file or subfolder directly inside
                        // counts as non-empty. A missing folder throws here, before anything is
                        // deleted.
                        string[] directories = Directory.GetDirectories(FolderPath.Get(context));
                        string[] files = Directory.GetFiles(FolderPath.Get(context));
                        if (directories.Length == 0 && files.Length == 0)
                        {
                            // Non-recursive delete, reached only after the emptiness check has
                            // passed.
                            Directory.Delete(FolderPath.Get(context));
                            ExecutionResultString.Set(context, "Folder Deleted");
                            if (base.TrackOutputs.Equals(YesNo.Yes.ToString()))
                                base.TrackData("Execution Result", "Folder Deleted", context);
                        }
                        else
                        {
                            // A non-empty folder is not an error: the folder stays, the message
                            // explains why, and no exception is raised even with StopOnError set.
                            ExecutionResultString.Set(context, "Folder not empty, DeleteIfNotEmpty is false, delete operation not executed.");
                            if (base.TrackOutputs.Equals(YesNo.Yes.ToString()))
                                base.TrackData("Execution Result", "Folder not empty, DeleteIfNotEmpty is false, delete operation not executed.", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Combines the exception message with the inner exception's full text, tracks
                    // it under an empty key and rethrows a new Exception only when StopOnError is
                    // Yes; otherwise ExecutionResultString stays unset.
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
