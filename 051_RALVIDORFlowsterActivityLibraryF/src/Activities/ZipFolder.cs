/*
 * Workflow activity that compresses a folder into a new .zip archive with the Ionic.Zip library
 * and returns the archive's full path. When the inherited Enabled setting is Yes, Execute resolves
 * the destination folder and base name from the optional inputs, falling back to the source
 * folder's parent and name. It then appends a numeric suffix until the file name is unused, so an
 * existing archive is never overwritten. The result goes to PathOfZippedFolder; errors are tracked
 * and rethrown only when StopOnError is Yes.
 */
#region Using declarations
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using Ionic.Zip;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System.Activities.Presentation.Model;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    #region Class Definition

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.icon_zip_16x16.png")]
    [DisplayName("Zip Folder")]
    [CustomDescription("Zips folder from a specified path")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ShowInToolbox(true)]
    [Designer(typeof(ZipFolderDesigner))]
    public sealed class ZipFolder : RALVIDORActivityBase
    {
        #region Class Methods

        // A constructor for our class
        public ZipFolder()
        {
            // To keep things short.
            // Other common properties are set inside the base class
        }

        #endregion

        #region Input Properties

        [Category("Parameters")]
        [DisplayName("Folder Path")]
        [Description("Enter the path of the folder")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        [Category("Parameters")]
        [DisplayName("Destination Path")]
        [Description("Destination Path of the Zipped Folder (Optional) If not set it will automatically save the zip in the parent folder. ")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        public InArgument<string> DestinationFolderPath { get; set; }

        [Category("Parameters")]
        [DisplayName("Zip Name")]
        [Description("Desired name for the zipped file (Optional) If not set it will name the ZipFile as the name of the chosen folder. ")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> zipFileName { get; set; }

        #endregion

        #region Output Properties

        /// <summary>
        /// Assigned only on success; the catch block leaves it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Path Of Zipped Folder")]
        [Description("Outputs the full path of the zipped folder")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> PathOfZippedFolder { get; set; }

        #endregion

        #region Inherited Methods

        // Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Get the value of Enabled property
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get input parameters value here
                    DirectoryInfo SelectedFolderInfo = new DirectoryInfo(FolderPath.Get(context));
                    // The parent is read even when a destination is given. For a root folder such
                    // as C:\ Parent is null, so this line throws and the catch block runs.
                    string ParentPath = SelectedFolderInfo.Parent.FullName;
                    string ZipPath;
                    string ZipNameFile;
                    if (String.IsNullOrEmpty(DestinationFolderPath.Get(context)))
                    {
                        ZipPath = ParentPath;
                    }
                    else
                    {
                        // FullName turns a relative destination into an absolute path based on the
                        // current directory; the folder is not created here.
                        ZipPath = new DirectoryInfo(DestinationFolderPath.Get(context)).FullName;
                    }
                    if (String.IsNullOrEmpty(zipFileName.Get(context)))
                    {
                        ZipNameFile = SelectedFolderInfo.Name;
                    }
                    else
                    {
                        // The given name is used as is and .zip is always added, so a name of
                        // "report.zip" produces "report.zip.zip".
                        ZipNameFile = zipFileName.Get(context);
                    }
                    string ZipFilePath = Path.Combine(ZipPath, ZipNameFile + ".zip");
                    int NewFileIndex = 1;
                    // Only files are checked. If "Data.zip" exists, the loop tries "Data(1).zip",
                    // then "Data(2).zip", and so on; each suffix is built from the base name,
                    // never stacked onto the previous attempt.
                    while (File.Exists(ZipFilePath))
                    {
                        string NewFileName = String.Format("{0}({1})", ZipNameFile, NewFileIndex++);
                        ZipFilePath = Path.Combine(ZipPath, NewFileName + ".zip");
                    }
                    ZipFile ContentZip = new ZipFile(ZipFilePath);
                    // The second argument places the folder's contents under a top-level directory
                    // named after the folder inside the archive, so extracting the archive
                    // recreates that folder.
                    ContentZip.AddDirectory(SelectedFolderInfo.FullName, SelectedFolderInfo.Name);
                    // Save writes the archive to ZipFilePath; Dispose then releases the object
                    // before the path is reported.
                    ContentZip.Save();
                    ContentZip.Dispose();
                    // Set the output
                    PathOfZippedFolder.Set(context, ZipFilePath);
                    // Set result (track output if defined)
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Track the output message
                        TrackData("PathOfZippedFile", ZipFilePath, context);
                    }
                }
                catch (Exception exc)
                {
                    string msgError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        msgError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    // Unlike the text-file activities, the message is tracked without an "Error :
                    // " prefix and no output is set.
                    TrackData("", msgError, context);
                    // With StopOnError set to Yes, the composed text is rethrown as a plain
                    // Exception that faults the workflow.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msgError);
                    }
                }
            }
        }
        #endregion

        #region Class Helpers
        #endregion
    }
    #endregion
}
