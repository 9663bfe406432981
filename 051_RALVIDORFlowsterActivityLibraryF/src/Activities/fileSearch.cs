/*
 * Workflow activity that lists the files under a directory whose full path matches a wildcard
 * mask, optionally descending into subfolders. Execute turns the mask into an anchored,
 * case-insensitive regular expression through the nested SearchMask class. It enumerates every
 * file with Directory.GetFiles and keeps those whose full path matches. Matches are published as a
 * count, as bare file names and as full paths, each optionally echoed to tracking. Any exception
 * is reported through TrackData and rethrown only when StopOnError is Yes.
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
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms.Design;
using System.Windows.Automation;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Files Search")]
    [CustomDescription("Searches for files that match a given name rule and a specified path")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [Designer(typeof(fileSearchDesigner))]
    [ShowInToolbox(true)]
    public sealed class fileSearch : RALVIDORActivityBase
    {
        public fileSearch()
            : base()
        {
            // Stores the enum name, so the property holds the text "No"; Execute compares against
            // that literal, and any other text selects a recursive search.
            this.searchSubfolders = YesNo.No.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Path"), Description("Enter the search path, example: \"c:\\\\Windows\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> path { get; set; }

        [DefaultValue("")]
        [Category("Parameters"), RequiredArgument, DisplayName("Search Filter"), Description("Search rule, example:*.* for all, \"*file*.xml\" <*> variable number of characters, \"file???.*\" <?> one character")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> searchString { get; set; }
        
        [DefaultValue(YesNo.No)]
        [Category("Parameters"), DisplayName("Search Subfolders"), Description("Search in selected path only or search in selected path and subfolders")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string searchSubfolders { get; set; }

        [Category("Read-Only Output"), DisplayName("Output files"), Description("Outputs a collection of found file names")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputFiles { get; set; }

        [Category("Read-Only Output"), DisplayName("Output Full Paths"), Description("Outputs a collection of found files full paths")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputPaths { get; set; }

        [Category("Read-Only Output"), DisplayName("Output Count"), Description("Outputs the number of found files according to the searching rule and specified path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputCount { get; set; }
        
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but "Yes", the activity does nothing and leaves all three
            // outputs unset.
            if (base.Enabled.Equals(YesNo.Yes.ToString()))
            {
                try
                {
                    Collection<string> resultsName = new Collection<string>();
                    Collection<string> resultsPath = new Collection<string>();
                    // A null filter throws here and an empty one throws at the indexer below; both
                    // land in the catch block.
                    String fMask = searchString.Get(context).ToString();
                    SearchOption subDirs = SearchOption.AllDirectories;
                    if (this.searchSubfolders.Equals("No"))
                    {
                        subDirs = SearchOption.TopDirectoryOnly;
                        // The mask is tested against each file's full path, so the prepended "*\"
                        // lets it skip over the directory part: "file???.*" becomes "*\file???.*",
                        // whose regex matches "C:\data\file123.txt" but not
                        // "C:\data\myfile123.txt".
                        if (!fMask[0].Equals("*")) 
                            fMask = "*\\" + fMask.ToString();
                    }
                    else
                    {
                        // In the recursive case only "*" is prepended, so the name part may also
                        // absorb a longer name: "file.xml" becomes "*file.xml" and matches both
                        // "C:\a\file.xml" and "C:\a\myfile.xml".
                        if (!fMask[0].Equals("*"))
                            fMask = "*" + fMask.ToString();
                    }
                    SearchMask fileMask = new SearchMask(fMask, RegexOptions.IgnoreCase);
                    // The "*.*" pattern asks the file system for every file, and the real
                    // filtering is the regex test below. A nonexistent or inaccessible path throws
                    // here, before any output is set.
                    foreach (string currentFile in Directory.GetFiles(path.Get(context), "*.*", subDirs))
                    {
                        if (fileMask.IsMatch(currentFile.ToString()))
                        {
                            // Names are bare file names, so two matches in different subfolders
                            // can add the same name twice; the parallel path list keeps them apart
                            // at equal indices.
                            resultsName.Add(Path.GetFileName(currentFile.ToString()));
                            resultsPath.Add(currentFile.ToString());
                        }
                    }
                    // Output 
                    OutputCount.Set(context, resultsName.Count);
                    // Tracking entries are written only when TrackOutputs is Yes; the outputs
                    // themselves are set either way.
                    if (base.TrackOutputs.Equals(YesNo.Yes.ToString()))
                        base.TrackData("Output files count", resultsName.Count.ToString(), context);
                    OutputFiles.Set(context, resultsName);
                    if (base.TrackOutputs.Equals(YesNo.Yes.ToString()))
                    {
                        // One tracking entry per element, keyed by index such as "Output
                        // files[0]", so the name and full path entries line up index for index.
                        for (int i = 0; i < resultsName.Count; i++)
                            base.TrackData("Output files[" + i.ToString() + "]", resultsName[i], context);
                    }
                    OutputPaths.Set(context, resultsPath);
                    if (base.TrackOutputs.Equals(YesNo.Yes.ToString()))
                    {
                        for (int i = 0; i < resultsPath.Count; i++)
                            base.TrackData("Output Full Paths[" + i.ToString() + "]", resultsPath[i], context);
                    }
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text plus the full text of any inner
                    // exception; it is tracked under an empty key.
                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                        if (ex.InnerException.ToString().Length > 0)
                            Error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    base.TrackData("", "Error : " + Error, context);
                    // Without StopOnError the failure is only tracked and the workflow carries on;
                    // outputs not reached before the failure stay unset.
                    if (base.StopOnError.Equals(YesNo.Yes.ToString()))
                    {
                        // Rethrown as a plain Exception carrying the built message, so the
                        // original exception type and stack are not passed up.
                        throw new Exception(Error);
                    }
                }
            }
        }

        public class SearchMask : Regex
        {
            public SearchMask(string pattern)
                : base(SearchMaskToRegex(pattern))
            { }

            public SearchMask(string pattern, RegexOptions options)
                : base(SearchMaskToRegex(pattern), options)
            { }

            /// <summary>
            /// Escapes every regex metacharacter first, then turns the escaped wildcards back into
            /// regex: "\*" becomes ".*" and "\?" becomes ".". Anchors force a whole-string match,
            /// e.g. "*.xml" gives "^.*\.xml$".
            /// </summary>
            public static string SearchMaskToRegex(string pattern)
            {
                return "^" +
                    Regex.Escape(pattern).
                    Replace(@"\*", ".*").
                    Replace(@"\?", ".") + "$";
            }
        }
    }
}
