/*
 * Extracts every entry of a zip archive with the DotNetZip library and outputs the folder it
 * extracted into. After checking that FilePath names a file DotNetZip can read as a zip, Execute
 * takes its destination from ExtractTo: Here uses the archive's folder, and NewFolderName uses
 * FolderPath. Files already present at the destination are overwritten. Any failure, including the
 * validation throws inside the method, is tracked as one message and rethrown only when
 * StopOnError is "Yes".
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
using Ionic.Zip;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    /// <summary>
    /// Unzips an archive either into the folder that holds it (Here) or into a separate
    /// folder (NewFolderName), and outputs the folder used.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.icon_zip_16x16.png")]
    [DisplayName("Unzip File")]
    [CustomDescription("Unzips file to a specified path")]

    //set the path of activity in the general activity tool box
    [ActivityTreePath("Flowster Solutions/File Operations")]

    //set this property to true if you want the activity to appear in Flowster Studio Tool Box
    [ShowInToolbox(true)]

    //set the designer of the activity
    [Designer(typeof(UnZipFileDesigner))]
    public sealed class UnZipFile : RALVIDORActivityBase
    {
        public UnZipFile()
        {

            // Here (extract into the zip's own folder) is the default; the string becomes a literal InArgument through
            // implicit conversion.
            this.ExtractTo = UnzipExtractToEditor.UnzipExtractTo.Here.ToString();

        }

        #region ActivityProperties

        #region Parameters

        /// <summary>
        /// IsZipFile examines the file itself, so a file with a .zip name that is not a valid
        /// archive is rejected here.
        /// </summary>
        [DefaultValue("")]

        [RequiredArgument]

        [Category("Parameters")]

        [DisplayName("Zip File Path")]

        [Description("Enter the full path of the zip file")]

        [Browsable(true)]

        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Compared case-sensitively with the ToString names of the UnzipExtractTo members Here and
        /// NewFolderName.
        /// </summary>
        [DefaultValue("")]

        [RequiredArgument]

        [Category("Parameters")]

        [DisplayName("Extract To")]

        [Description("Select the extraction method")]

        [Browsable(true)]

        [Editor(typeof(UnzipExtractToEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]

        [ShowDropDown(true)]
        public InArgument<string> ExtractTo
        {
            get;
            set;
        }

        /// <summary>
        /// Read only when ExtractTo is NewFolderName. With Here it is ignored, and any other
        /// ExtractTo value does not use it as a destination either.
        /// </summary>
        [Category("Parameters")]

        [DisplayName("New Folder FullName")]

        [Description("Desired path with the NewFolderName for the unzipped files. It is optional, only if user chooses extract to new folder. E.g. C:/Folder/NewFolderName ")]

        [DefaultValue("")]

        [Browsable(true)]

        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        [ShowDropDown(true)]
        public InArgument<string> FolderPath
        {
            get;
            set;
        }

        #endregion

        #region ReadOnly

        [Category("Read-Only Output")]

        [DisplayName("Path Of unzipped contents")]

        [Description("Outputs the path of the unzipped contents")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> PathOfUnZippedFile { get; set; }

        #endregion

        #endregion

        #region Activity_Methods

        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // FileInfo resolves a relative path against the process's current directory,
                    // and file.Directory gives the folder that holds the archive.
                    FileInfo file = new FileInfo(this.FilePath.Get(context));
                    if (!Ionic.Zip.ZipFile.IsZipFile(file.FullName))
                    {
                        // Thrown inside the try block, so it reaches the catch like any other
                        // error instead of leaving Execute directly.
                        throw new System.IO.FileLoadException("The selected Zip File cannot be read");
                    }
                    string extractDestination = file.Directory.FullName;

                    // Example: "C:\data\report.zip" gives extractDestination "C:\data" and
                    // extractNewFolderName "report", so the derived folder is "C:\data\report".
                    string extractNewFolderName = Path.GetFileNameWithoutExtension(file.Name);
                    // Rejects NewFolderName without a target path before any folder is created or
                    // any entry is extracted.
                    if (String.Equals(this.ExtractTo.Get(context), UnzipExtractToEditor.UnzipExtractTo.NewFolderName.ToString()) && string.IsNullOrEmpty(this.FolderPath.Get(context)))
                    {
                        throw new System.ArgumentException("Parameter 'New Folder FullName' cannot be null or empty because you have chosen 'NewFolderName' extract method ");
                    }
                    string fullPathOFNewFolder;
                    // Because of the check above, the else branch runs only for NewFolderName with
                    // a given path. Any other ExtractTo value except Here extracts into
                    // the archive-named folder beside the zip.
                    if (string.IsNullOrEmpty(this.FolderPath.Get(context)) || (!String.Equals(this.ExtractTo.Get(context), UnzipExtractToEditor.UnzipExtractTo.NewFolderName.ToString())))
                    {
                        fullPathOFNewFolder = Path.Combine(extractDestination, extractNewFolderName);
                    }
                    else
                    {
                        fullPathOFNewFolder = this.FolderPath.Get(context);
                    }
                    if (String.Equals(this.ExtractTo.Get(context), UnzipExtractToEditor.UnzipExtractTo.Here.ToString()))
                    {
                        using (Ionic.Zip.ZipFile zip = new ZipFile(file.FullName))
                        {
                            // Entries go straight into the zip's own folder. OverwriteSilently
                            // overwrites files that already exist there.
                            zip.ExtractAll(extractDestination, ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                    else
                    {
                        // CreateDirectory also creates missing parents, so FolderPath may point
                        // several levels below an existing folder.
                        if (!Directory.Exists(fullPathOFNewFolder))
                        {
                            Directory.CreateDirectory(fullPathOFNewFolder);
                        }
                        using (Ionic.Zip.ZipFile zip = new ZipFile(file.FullName))
                        {
                            zip.ExtractAll(fullPathOFNewFolder, ExtractExistingFileAction.OverwriteSilently);
                        }
                        // The output now reports the folder actually used. With Here it stays the
                        // archive's own folder.
                        extractDestination = fullPathOFNewFolder;
                    }
                    PathOfUnZippedFile.Set(context, extractDestination);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("PathOfUnZippedFile", extractDestination, context);
                    }
                }
                catch (Exception ex)
                {
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((null != ex.InnerException) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The message is tracked as it is, without an "Error : " prefix.
                    TrackData("", errorMessage, context);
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
