/*
 * Appends a line "<WfExtension>--<url>" to StorageProgramdata.bin in a fixed folder under the
 * machine's common application data, and reports through Output whether the line was written. It
 * needs a CentralStorageExtension whose Path and WfExtension are both non-empty. Path is only
 * tested for being empty, because the file location comes from GetStorageProgramdata. A missing
 * extension or empty field logs an error and sets Output to false, while exceptions set it false,
 * are logged and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Write URL To Log")]
    [CustomDescription("Writes URL to Flowster Studio History log")]
    [ShowInToolbox(true)]
    [Designer(typeof(LogTrackDataDesigner))]
    public sealed class WriteInputURL : RALVIDORActivityBase
    {
        public WriteInputURL() : base()
        {
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input URL")]
        [Description("Enter the url to be logged e.g. http://portal.example")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> URLLog { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Execution Result")]
        [Description("Outputs the result of the execution: True if the execution was succesfull or False otherwise")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Builds CommonApplicationData\Flowster Solutions\Flowster Studio\Designer\CentralStorage
        /// and returns "" if that fails; Execute calls it again for each use.
        /// </summary>
        private static string GetStorageProgramdata()
        {
            try
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "CentralStorage");
            }
            catch { return ""; }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    CentralStorageExtension extension = context.GetExtension<CentralStorageExtension>();
                    if (extension != null)
                    {
                        if ((!String.IsNullOrEmpty(extension.Path))&&(!String.IsNullOrEmpty(extension.WfExtension)))
                        {
                            // Creates the folder on first use so that AppendAllText has a folder
                            // to write into.
                            if (!Directory.Exists(GetStorageProgramdata()))
                                Directory.CreateDirectory(GetStorageProgramdata());

                            var url = URLLog.Get(context);
                            File.AppendAllText(Path.Combine(GetStorageProgramdata(), "StorageProgramdata.bin"), extension.WfExtension + "--" + url + Environment.NewLine);
                            Output.Set(context, true);
                            if (TrackOutputs == YesNo.Yes.ToString())
                                TrackData("URL", url, context);
                        }
                        else
                        {
                            // This is logged even when TrackOutputs is off.
                            TrackData("Error", "Please set the Central Storage Path", context);
                            Output.Set(context, false);
                        }
                    }
                    else
                    {
                        TrackData("Error", "Please set the Central Storage Path", context);
                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Output is set before it is tracked, so the logged result reads "False".
                    Output.Set(context, false);
                    if (TrackOutputs == YesNo.Yes.ToString())
                        TrackData("ExecutionResultString", Output.Get(context).ToString(), context);

                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + errMessage, context);

                    // Only StopOnError decides whether the failure stops the workflow; otherwise
                    // Output false is the only sign of it.
                    if (StopOnError == YesNo.Yes.ToString())
                        throw new Exception(errMessage);
                }
            }
        }
    }
}
