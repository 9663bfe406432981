/*
 * Reads one file's metadata through FileInfo and passes it to the workflow as a string-to-string
 * dictionary keyed by property name. Execute runs only when the inherited Enabled setting is
 * "Yes". It fills the dictionary only if the file exists, and may report each entry through
 * TrackData. It always assigns Output, so a missing file gives an empty dictionary rather than an
 * error. Exceptions become a tracked error message and are rethrown only when StopOnError is
 * "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.DisplayName("Get File Information")]
    [CustomDescriptionAttribute("Return the information of file.")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers.GetOldestYoungestFilePathDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetFileInformation : RALVIDORActivityBase
    {
        public GetFileInformation()
        {

        }

        /// <summary>
        /// Required path of the file to inspect; FileInfo resolves a relative path against the
        /// process's current directory.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("File")]
        [System.ComponentModel.Description("Specify the full path (including the filename) of the file.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }


        /// <summary>
        /// Receives the dictionary built by Execute. Keys are the fixed names added below and
        /// values are ToString results, so dates follow the current culture's format.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output")]
        [System.ComponentModel.Description("Outputs the Fileinformation as Dictionary <String,String>. You can access the Key directly via Var(Key)")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        /// <summary>
        /// Enabled, TrackOutputs and StopOnError come from RALVIDORActivityBase as text and are
        /// compared with the "Yes" name of the YesNo enum; any other value skips that behaviour.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    // Created before the existence check so that Output gets an empty dictionary,
                    // not null, when the file is missing.
                    Dictionary<string, string> fileInformation = new Dictionary<string, string>();
                    FileInfo info = new FileInfo(this.FilePath.Get(context));
                    // Building a FileInfo does not touch the disk. Exists is false both for a
                    // missing path and for a directory, so only real files reach the reads below.
                    if (info.Exists)
                    {
                        fileInformation.Add("Attributes", info.Attributes.ToString());
                        // Each timestamp is stored twice, once as local time and once through its
                        // Utc variant, both as culture-formatted strings.
                        fileInformation.Add("CreationTime", info.CreationTime.ToString());
                        fileInformation.Add("CreationTimeUtc", info.CreationTimeUtc.ToString());
                        fileInformation.Add("LastAccessTime", info.LastAccessTime.ToString());
                        fileInformation.Add("LastAccessTimeUtc", info.LastAccessTimeUtc.ToString());
                        fileInformation.Add("LastWriteTime", info.LastWriteTime.ToString());
                        fileInformation.Add("LastWriteTimeUtc", info.LastWriteTimeUtc.ToString());
                        fileInformation.Add("Directory", info.DirectoryName.ToString());
                        fileInformation.Add("Name", info.Name.ToString());
                        fileInformation.Add("FullName", info.FullName.ToString());
                        fileInformation.Add("Extension", info.Extension.ToString());
                        // Length is the size in bytes as decimal text, e.g. a 2 KiB file gives
                        // "2048".
                        fileInformation.Add("Length", info.Length.ToString());
                        fileInformation.Add("IsReadOnly", info.IsReadOnly.ToString());


                        // Tracking happens only for existing files and only when TrackOutputs is
                        // "Yes"; each key/value pair becomes one tracked record.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            foreach (KeyValuePair<string, string> kvp in fileInformation)
                            {
                                this.TrackData(kvp.Key, kvp.Value, context);
                            }
                        }
                    }
                    else
                    {
                        // A missing file is not treated as an error. It is logged with an empty
                        // label, and execution goes on to set Output.
                        this.TrackData("", "File doesn't exist!", context);
                    }

                    Output.Set(context, fileInformation);



                }
                catch (System.Exception ex)
                {
                    // Example: a message of "Access denied" gives: An error has occurred. The
                    // error is "Access denied". An inner exception adds its full ToString text,
                    // including its stack trace, on a new line.
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", "Error : " + sError, context);
                    // When StopOnError is anything but "Yes", the error is only tracked and the
                    // workflow continues with Output unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new System.Exception(sError);
                }
            }
        }
    }
}
