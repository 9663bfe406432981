/*
 * Records a custom file in a central storage area so that it can later be downloaded. When the
 * activity is enabled and the CentralStorageExtension supplies both a storage path and a
 * WfExtension value, it appends a "<WfExtension>--<FileName>" line to DownloadApps.bin in the
 * ProgramData storage folder. It then copies the chosen file into a DownloadFiles subfolder under
 * the central path. Output reports success, and any exception is turned into tracked error text
 * that is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// This activity stores a custom file in the central storage so that it can be downloaded
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Storage Custom File")]
    [CustomDescription("Choose a custom file to be downloaded from storage")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [Designer(typeof(LogTrackDataDesigner))]
    [ShowInToolbox(true)]
    public sealed class SetStorageCustomFile : RALVIDORActivityBase
    {
        #region Constructor

        public SetStorageCustomFile() : base()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// The value is read only at copy time and used as the source path for File.Copy, so it
        /// must name an existing file that the running process can read.
        /// </summary>
        [Description("Choose the file path which will be downloaded from storage")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Storage File")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// The same value is used twice: as the tail of the line appended to DownloadApps.bin and
        /// as the tail of the copied file's name, so the log entry and the stored file carry the
        /// same name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the filename which will appear in storage log e.g. test.pdf")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FileName { get; set; }

        /// <summary>
        /// Set to True if the file was stored, False otherwise.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Execution Result")]
        [Description("Outputs the result of the execution: True if the execution was succesfull or False otherwise")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Resolves to "&lt;CommonApplicationData&gt;\Flowster Solutions\Flowster
        /// Studio\Designer\CentralStorage". Returns "" if the folder cannot be resolved.
        /// </summary>
        private static string GetStorageProgramdata()
        {
            // Any exception while resolving the special folder is turned into an empty string here
            // instead of reaching Execute.
            try
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                    "Flowster Solutions",
                                    "Flowster Studio",
                                    "Designer",
                                    "CentralStorage");
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region Activity Implementation

        /// <summary>
        /// Copies the selected file into the central storage download folder
        /// </summary>
        /// <param name="context">The execution context of the activity.</param>
        protected override void Execute(NativeActivityContext context)
        {
            //check if the activity is enabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Nothing is written to disk unless this extension is registered; it supplies
                    // the central root (Path) and the WfExtension tag used in both the log line
                    // and the target file name.
                    var extension = context.GetExtension<CentralStorageExtension>();
                    if (extension != null)
                    {
                        var central = extension.Path;
                        // Both values must be non-empty; otherwise the else branch reports the
                        // missing path and sets Output to false without touching the disk.
                        if(!string.IsNullOrEmpty(central) && !string.IsNullOrEmpty(extension.WfExtension))
                        {

                            // The folder must exist first, because File.AppendAllText creates a
                            // missing file but not missing directories.
                            if (!Directory.Exists(GetStorageProgramdata()))
                            {
                                Directory.CreateDirectory(GetStorageProgramdata());
                            }
                            // Each run appends one line and keeps earlier ones, e.g. WfExtension
                            // "abc" with FileName "test.pdf" adds "abc--test.pdf"; this happens
                            // before the copy, so a copy that then fails still leaves its line
                            // here.
                            File.AppendAllText(Path.Combine(GetStorageProgramdata(), "DownloadApps.bin"), extension.WfExtension + "--" + FileName.Get(context) + Environment.NewLine);

                            string downloads = Path.Combine(central, "DownloadFiles");
                            if (!Directory.Exists(downloads))
                            {
                                Directory.CreateDirectory(downloads);
                            }
                            // The target is DownloadFiles\File_<WfExtension>_<FileName>, e.g.
                            // DownloadFiles\File_abc_test.pdf; File.Copy without overwrite throws
                            // if that file already exists, and the catch below then sets Output to
                            // false.
                            File.Copy(FilePath.Get(context),
                                        Path.Combine(downloads, "File_" + extension.WfExtension) + "_" + FileName.Get(context));
                            // Output becomes true only after the copy has returned without
                            // throwing.
                            Output.Set(context, true);

                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", "File has been stored", context);
                                // The tracked value is the source path, not the name under which
                                // the file was stored.
                                TrackData("Output", FilePath.Get(context), context);
                            }
                        }
                        else
                        {
                            TrackData("Error", "Please set the Central Storage Path", context);
                            Output.Set(context, false);
                        }
                    }
                    else
                    {
                        // A missing extension produces the same message as empty extension values.
                        TrackData("Error", "Please set the Central Storage Path", context);
                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Output is set before it is read back, so the tracked result string is always
                    // "False".
                    Output.Set(context, false);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("ExecutionResultString", Output.Get(context).ToString(), context);

                    string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + info, context);

                    // With StopOnError set to Yes, a new exception that carries only the composed
                    // text is thrown; otherwise the activity completes normally with Output false.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(info);
                }
            }
        }

        #endregion

    }
}
