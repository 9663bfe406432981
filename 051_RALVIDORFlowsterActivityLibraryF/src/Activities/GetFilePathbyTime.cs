/*
 * Picks one file from a folder by creation time. Execute lists the files directly inside
 * SourcePath and keeps a running candidate. It replaces the candidate whenever a file is at least
 * as old (for "Oldest") or at least as new (for "Latest"), then writes that path to FilePath. An
 * empty folder is tracked as a message and leaves FilePath unset. Any other retrieveOptions value
 * is tracked once and stops the scan, but FilePath still receives the first listed file.
 * Exceptions are tracked and rethrown only when StopOnError is "Yes".
 */
using System;

using System.Windows.Forms;
using System.Activities;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;
using System.Activities.Expressions;
using System.IO;

using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Get file by time")]
    [CustomDescriptionAttribute("Get the filepath of the oldest (or latest) file at a given folder path. The attribute being checked is Creation Date")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetOldestYoungestFilePathDesigner))]
    public sealed class GetFilePathbyTime : RALVIDORActivityBase
    {

        public GetFilePathbyTime()
            : base()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SourcePath")]
        [Description("Enter the path of the folder (or a variable binding) in which you wish to search for the oldest(latest) file")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SourcePath { get; set; }



        /// <summary>
        /// Compared with exact, case-sensitive string equality, so "oldest" or "LATEST" falls into
        /// the invalid-value branch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Retrieve Options")]
        [Description("Enter 'Oldest' if you wish to retrieve the oldest file. Enter 'Latest' if you wish to retrieve the latest file")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> retrieveOptions { get; set; }




        
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("FilePath")]
        [Description("Retrieves the filepath for the file corresponding to the Retrieve Options parameter's value")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> FilePath { get; set; }



        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //We get all the files present at the given path and find the file with the oldest (or latest) creation date
                    string[] allFiles = Directory.GetFiles(SourcePath.Get(context));

                    // GetFiles above is called without a search option, so it lists only files
                    // directly in the folder, not in subfolders; with none found the method
                    // returns before FilePath is set.
                    if(allFiles.Length == 0)
                    {
                        TrackData("", "No files found at the given location", context);
                        return;
                    }

                    // Seeding with the first entry gives the comparison a baseline; on the first
                    // pass that file is compared with itself and, since ties are accepted, stays
                    // selected.
                    string fileofInterest = allFiles[0];


                    foreach (string thisFile in allFiles)
                    {
                        if(retrieveOptions.Get(context) == "Oldest"){
                            // The <= sends ties to the file listed later. Example: A created
                            // 10:00, B at 09:00 and C at 09:00, listed in that order. A is the
                            // seed, B replaces it (09:00 <= 10:00), and C replaces B (equal
                            // times), so "Oldest" yields C.
                            if(File.GetCreationTime(thisFile).CompareTo(File.GetCreationTime(fileofInterest)) <= 0)
                            {
                                fileofInterest = thisFile;
                            }
                        }else if(retrieveOptions.Get(context) == "Latest")
                        {
                            // Same tie rule with >=: among files sharing the newest creation time,
                            // the last one listed wins.
                            if (File.GetCreationTime(thisFile).CompareTo(File.GetCreationTime(fileofInterest)) >=0)
                            {
                                fileofInterest = thisFile;
                            }
                        }else
                        {
                            // Tracked only once because of the break; fileofInterest still holds
                            // allFiles[0], and that path is what gets written to FilePath.
                            TrackData("", "Invalid value for Retrieve Options parameter, use either 'Oldest' or 'Latest' ", context);
                            break;
                        }
                    }

                    FilePath.Set(context , fileofInterest);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("FilePath", fileofInterest, context);
                    }
                }
                catch (Exception err)
                {
                    // Reached, for example, when the folder does not exist, the path is invalid or
                    // access is denied; the full inner exception is appended when there is one.
                    string errmsg = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errmsg += "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }
                    TrackData("", errmsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errmsg);
                    }
                }
            }
        }



    }



}
