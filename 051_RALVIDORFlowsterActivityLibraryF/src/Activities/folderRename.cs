/*
 * Workflow activity that renames a directory in place by moving it to a sibling path under the
 * same parent. The new path is built from the parent's full name and the requested name, passed to
 * Directory.Move and published through PathOfRenamedFolder. Failures are tracked and rethrown only
 * when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Rename Folder")]
    [CustomDescription("Renames a folder from a specified path")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [Designer(typeof(folderRenameDesigner))]
    [ShowInToolbox(true)]
    public sealed class folderRename : RALVIDORActivityBase
    {
        /// <summary>
        /// No defaults are set; both inputs are required arguments.
        /// </summary>
        public folderRename()
            : base()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Path"), Description("Enter folder full path")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// Only the new folder name is expected here; Execute supplies the parent directory.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("FolderNewName"), Description("Enter folder new name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FolderName { get; set; }

        [Category("Read-Only Output"), DisplayName("PathOfRenamedFolder"), Description("Outputs the path of the renamed folder")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> PathOfRenamedFolder { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled.Equals(YesNo.Yes.ToString()))
            {
                try
                {
                    var directory = new DirectoryInfo(FolderPath.Get(context));
                    // "C:\data\old" with the name "new" gives "C:\data\new". A root folder has no
                    // parent, so Parent is null and this throws into the catch block; an absolute
                    // FolderName makes Path.Combine return it unchanged, so the folder moves
                    // there.
                    string newPath = Path.Combine(directory.Parent.FullName, FolderName.Get(context));
                    // Throws an IOException if a folder or file already exists at the new path.
                    Directory.Move(FolderPath.Get(context), newPath);
                    PathOfRenamedFolder.Set(context, newPath);
                    if (base.TrackOutputs.Equals(YesNo.Yes.ToString()))
                        base.TrackData("PathOfRenamedFolder", newPath, context);
                }
                catch (Exception ex)
                {
                    // Joins the exception message with the inner exception's full text, tracks it
                    // under an empty key, and rethrows only when StopOnError is Yes; otherwise
                    // PathOfRenamedFolder stays unset.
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
