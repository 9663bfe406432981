/*
 * Reports whether a path names an existing directory by setting Output to true or false. When
 * TrackOutputs is Yes, it also tracks a message with the folder's name. Failures are tracked as
 * errors and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    /// <summary>
    /// Uses the same designer as the file search activity.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Folder Exist")]
    [CustomDescription("Checks if folder exists.")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers.fileSearchDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class folderExist : RALVIDORActivityBase
    {
        public folderExist()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Folder")]
        [Description("Specify the full path of the folder.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Return true if file exist, else false as boolean.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // DirectoryInfo.Exists is false for a missing path, for a path that names a
                    // file rather than a folder, and when the check itself fails. A null or empty
                    // path throws in the constructor instead, which goes to the catch and leaves
                    // Output unset.
                    DirectoryInfo exDirectories = new DirectoryInfo(@FolderPath.Get(context));
                    if (exDirectories.Exists)
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("", "Folder " + exDirectories.Name + " exist!", context);
                        }

                        this.Output.Set(context, true);
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("", "Folder " + exDirectories.Name + " doesn't exist!", context);
                        }

                        this.Output.Set(context, false);
                    }
                }
                catch (Exception e)
                {
                    // The error text includes the inner exception's full text when present, and
                    // Output is not set on this path.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", "Error : " + errorMessage, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
