/*
 * Lists the direct children of one Dropbox folder and turns each into a row of labelled strings.
 * The connection object is turned into a client through Helper.CheckPersistanceConnection, and one
 * ListFolderAsync call fetches the folder. The DocumentType value then decides which entries
 * become rows: folders only, files only, or both. Each folder row costs one more ListFolderAsync
 * call to count its subfolders. The rows, their lower-case paths and the row count go to three
 * output arguments and may be echoed through TrackData, and Helper.CloseConnection is called after
 * success and after a failed listing.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.DropBox.Classes;
using Dropbox.Api;
using Dropbox.Api.Files;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Dropbox;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Dropbox
{
    /// <summary>
    /// Every output is built from the single ListFolderResult fetched at the start of Execute, plus
    /// one extra listing per folder row.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Dropbox")]
    [DisplayName(displayName: "List Files and Folders")]
    [CustomDescription("Lists all files and folders from the specified Dropbox account")]
    [ShowInToolbox(true)]
    [Designer(typeof(ListFilesFoldersDesigner))]
    public sealed class ListFilesFolders : RALVIDORActivityBase
    {
        // Define activity inputs/outputs
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Dropbox Connection. The Output from Connect To Dropbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// An empty value is passed to ListFolderAsync as the empty string, which the Dropbox API
        /// treats as the account's root folder.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Parent folder")]
        [Description("Enter the full path of the folder from where you want to list all the SubItems. If left with the default value \"\", it will list all the items from the Home directory.")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> path { get; set; }

        /// <summary>
        /// Compared as a string against the DocumentTypeEditor.DocumentType names. Folders and
        /// Files each select their own branch, and every other value, including the constructor
        /// default All, lists both kinds.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Document type")]
        [Description("Select the document type which you would like to be listed")]
        [Browsable(true)]
        [Editor(typeof(DocumentTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DocumentType { get; set; }

        // Define activity inputs/outputs
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Document Type items and their properties.To use the elements of the collection, use Get Element From Collection activity")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Counts the rows in Output, so its meaning follows DocumentType; with Folders it counts
        /// folders only.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs the number of files and folders found on the specified Dropbox account")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<int> fileCounter { get; set; }

        /// <summary>
        /// Holds the PathLower of every entry that became a row, in the same order as Output, so
        /// OutputPaths[i] belongs to Output[i].
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output full paths")]
        [Description("Outputs a collection of paths found in the parent folder.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Collection<string>> OutputPaths { get; set; }

        public ListFilesFolders()
            : base()
        {
            // These defaults make an unconfigured activity list both files and folders from the
            // root.
            DocumentType = DocumentTypeEditor.DocumentType.All.ToString();
            path = "";
        }

        // Begin Execution of the Activity
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // list gets one Collection<string> per row; line is replaced by a new
                    // collection for each entry, so no two rows share a collection.
                    var list = new Collection<Collection<string>>();
                    var line= new Collection<string>();
                    var outputPaths = new Collection<string>();
                    var sessionHelper = Helper.CheckPersistanceConnection(session.Get(context));
                    ListFolderResult entry = null;
                    // Any failure of the listing call, whatever its cause, closes the connection
                    // and is reported as "Path not found". The outer catch then prefixes that
                    // message like any other error.
                    try
                    {
                        if (string.IsNullOrEmpty(path.Get(context).ToString()))
                        {
                            // .Result blocks the workflow thread until the Dropbox call finishes
                            // and wraps any failure in an AggregateException, which the catch
                            // below absorbs.
                            entry = sessionHelper.Files.ListFolderAsync("").Result;
                        }
                        else
                        {
                            entry = sessionHelper.Files.ListFolderAsync(path.Get(context).ToString()).Result;
                        }
                    }
                    catch
                    {
                        Helper.CloseConnection(session.Get(context), sessionHelper);
                        throw new Exception("Path not found");
                    }
                    

                    if (DocumentType.Get(context) == DocumentTypeEditor.DocumentType.Folders.ToString())
                    {
                        for (int i=0;i<entry.Entries.Count;i++)
                        {
                            if (entry.Entries[i].IsFolder)
                            {
                                line = new Collection<string>();
                                line.Add("Name: " + entry.Entries[i].Name);
                                line.Add("Path: " + entry.Entries[i].PathLower);
                                // The subfolder count needs a second listing call for each folder.
                                // If that call fails, finally still adds the row and its path,
                                // just without the Number of SubFolders item, so folder rows hold
                                // two or three strings.
                                try
                                {
                                    // Counts only the direct subfolders of the entry and ignores
                                    // files in it; a folder holding /a/x, /a/y and /a/file.txt
                                    // gives 2.
                                    int foldersCount = (from x in sessionHelper.Files.ListFolderAsync(entry.Entries[i].PathLower).Result.Entries
                                                        where x.IsFolder
                                                        select x).Count();
                                    line.Add("Number of SubFolders: " + foldersCount);
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    list.Add(line);
                                    outputPaths.Add(entry.Entries[i].PathLower);
                                }
                            }
                        }
                    }
                    else if (DocumentType.Get(context) == DocumentTypeEditor.DocumentType.Files.ToString())
                    {
                        for (int i = 0; i < entry.Entries.Count; i++)
                        {
                            if (entry.Entries[i].IsFile)
                            {
                                line = new Collection<string>();
                                line.Add("Name: " + entry.Entries[i].Name);
                                line.Add("Path: " + entry.Entries[i].PathLower);
                                // AsFile is reached only after IsFile is true, so each file row
                                // always has four items: Name, Path, ModifiedDate from
                                // ServerModified, and Size in bytes.
                                line.Add("ModifiedDate: " + entry.Entries[i].AsFile.ServerModified.ToString());
                                line.Add("Size: " + entry.Entries[i].AsFile.Size.ToString());
                                list.Add(line);
                                outputPaths.Add(entry.Entries[i].PathLower);
                            }
                        }
                    }
                    else
                    {
                        // This branch mixes the two row shapes: folders get the subfolder count,
                        // and every entry that is not a folder is read through AsFile as a file.
                        for (int i = 0; i < entry.Entries.Count; i++)
                        {
                            line = new Collection<string>();
                            line.Add("Name: " + entry.Entries[i].Name);
                            line.Add("Path: " + entry.Entries[i].PathLower);
                            if (entry.Entries[i].IsFolder)
                            {
                                try
                                {
                                    int foldersCount = (from x in sessionHelper.Files.ListFolderAsync(entry.Entries[i].PathLower).Result.Entries
                                                        where x.IsFolder
                                                        select x).Count();
                                    line.Add("Number of SubFolders: " + foldersCount);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                line.Add("ModifiedDate: " + entry.Entries[i].AsFile.ServerModified.ToString());
                                line.Add("Size: " + entry.Entries[i].AsFile.Size.ToString());
                            }
                            list.Add(line);
                            outputPaths.Add(entry.Entries[i].PathLower);
                        }
                    }

                    // counter is the number of rows; for example, 3 folders and 5 files with
                    // DocumentType All give 8.
                    int counter = list.Count();

                    fileCounter.Set(context, counter);
                    Output.Set(context, list);
                    OutputPaths.Set(context, outputPaths);

                    // Tracking reports the count under a label that matches DocumentType, then
                    // every cell as Output[i][j], then every path, with star lines between the
                    // groups. For example, the Path item of the first row is tracked as
                    // Output[0][1].
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (DocumentType.Get(context) == DocumentTypeEditor.DocumentType.Files.ToString())
                        {
                            TrackData("Number of output files", fileCounter.Get(context).ToString(), context);
                        }
                        else if (DocumentType.Get(context) == DocumentTypeEditor.DocumentType.Folders.ToString())
                        {
                            TrackData("Number of output folders", fileCounter.Get(context).ToString(), context);
                        }
                        else
                        {
                            TrackData("Number of output files and folders", fileCounter.Get(context).ToString(), context);
                        }
                        for (int i = 0; i < list.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < list[i].Count; j++)
                            {
                                TrackData("Output[" + i + "][" + j + "]", list[i][j].ToString(), context);
                            }
                        }
                        TrackData("", "***************************************", context);
                        for (int i = 0; i < outputPaths.Count; i++)
                        {
                            TrackData("-", outputPaths[i].ToString(), context);
                        }
                        TrackData("", "***************************************", context);
                    }
                    // The connection is closed only after all three outputs are set and tracked.
                    Helper.CloseConnection(session.Get(context), sessionHelper);
                }
                catch (Exception exc)
                {
                    // Gather information about the error
                    string exception = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // Same error report as the other Dropbox activities: the message, plus the
                    // inner exception's text when it is non-empty, is always tracked and rethrown
                    // only when StopOnError is Yes.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        exception += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    TrackData("", exception, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exception);
                    }
                }
            }
        }
    }
}
