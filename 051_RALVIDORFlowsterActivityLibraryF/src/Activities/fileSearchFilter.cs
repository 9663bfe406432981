/*
 * Finds files in a folder whose names match a wildcard rule and whose creation or last-write time
 * is at least a given number of days old. Execute turns the rule into a case-insensitive, anchored
 * regular expression through the nested SearchMask class. It then lists every file in the folder,
 * or in its whole tree, and keeps those that pass both the name test and the date test. Names and
 * full paths go into two collections kept in the same order, which are published with their count
 * and tracked when TrackOutputs is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Files Search Filter")]
    [CustomDescription("Searches for files that match a given name rule and a specified path")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers.fileSearchDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class fileSearchFilter : RALVIDORActivityBase
    {
        public fileSearchFilter()
        {
            // Fills the DateAttribute drop-down with the only two values Execute recognises. The
            // defaults filter on last-write time, use a zero-day age, and search the top folder
            // only.
            DynamicValuesEditor.LoadValues(new string[] { "CreationTime", "LastWriteTime" });
            this.DateAttribute = "LastWriteTime";
            this.FileAge = 0;
            this.searchSubfolders = YesNoEditor.YesNo.No.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the search path, example: \"c:\\Windows\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> path { get; set; }

        /// <summary>
        /// Compared as an exact string in Execute, so any value other than "LastWriteTime" or
        /// "CreationTime" lets no file through.
        /// </summary>
        [Description("Choose wether you would like to filter by the creation time or the last change time.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Date Attribute")]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public string DateAttribute { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Search Filter")]
        [Description("Search rule, example:*.* for all, \"*file*.xml\" <*> variable number of characters, \"file???.*\" <?> one character")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> searchString { get; set; }

        /// <summary>
        /// Number of days subtracted from today's midnight to form the cutoff. A negative value
        /// moves the cutoff into the future.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("File age in days")]
        [Description("Min. file age in days. 0 = now, 1 = yesterday aso.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> FileAge { get; set; }

        /// <summary>
        /// Only the exact text "No" limits the search to the top folder; any other value searches
        /// all subfolders.
        /// </summary>
        [DefaultValue(YesNoEditor.YesNo.No)]
        [Category("Parameters")]
        [DisplayName("Search Subfolders")]
        [Description("Search in selected path only or search in selected path and subfolders")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string searchSubfolders { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output files")]
        [Description("Outputs a collection of found file names")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputFiles { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Full Paths")]
        [Description("Outputs a collection of found files full paths")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputPaths { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of found files according to the searching rule and specified path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    int days = FileAge.Get(context);
                    Collection<string> collection = new Collection<string>();
                    Collection<string> collection2 = new Collection<string>();

                    // A null argument throws here, and an empty rule throws on the index [0]
                    // below; both cases land in the catch.
                    string searchingString = searchString.Get(context).ToString();

                    SearchOption subfolders = SearchOption.AllDirectories;

                    if (searchSubfolders.Equals("No"))
                    {
                        subfolders = SearchOption.TopDirectoryOnly;
                        if (!searchingString[0].Equals("*"))
                        {
                            searchingString = "*" + searchingString.ToString();
                        }
                    }
                    else
                    {
                        if (!searchingString[0].Equals("*"))
                        {
                            searchingString = "*" + searchingString.ToString();
                        }
                    }

                    SearchMask mask = new SearchMask(searchingString,RegexOptions.IgnoreCase);

                    // GetFiles returns every file in scope, including the whole tree when
                    // AllDirectories is set, and the name test is left to the regex.
                    foreach (FileInfo objFile in new DirectoryInfo(path.Get(context)).GetFiles("*.*", subfolders))
                    {
                        if (mask.IsMatch(objFile.Name.ToString()))
                        {
                            // The cutoff is local midnight minus days. With days = 2, a file
                            // qualifies only if its chosen timestamp is at or before midnight two
                            // days ago. With days = 0, files changed after today's midnight are
                            // left out.
                            DateTime Today = DateTime.Today.AddDays(-days);
                            if (DateAttribute == "LastWriteTime" && objFile.LastWriteTime <= Today)
                            {
                                collection.Add(Path.GetFileName(objFile.Name.ToString()));
                                collection2.Add(objFile.FullName.ToString());
                            }
                            else if (DateAttribute == "CreationTime" && objFile.CreationTime <= Today)
                            {
                                collection.Add(Path.GetFileName(objFile.Name.ToString()));
                                collection2.Add(objFile.FullName.ToString());
                            }
                        }
                    }

                    // The count and both collections are set only when the whole scan succeeds; on
                    // an error the outputs stay unset.
                    this.OutputCount.Set(context, collection.Count);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output files count", collection.Count.ToString(), context);
                    }
                    this.OutputFiles.Set(context, collection);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each entry is tracked on its own with its index, so names and full paths
                        // can be paired by index.
                        for (int i = 0; i < collection.Count; i++)
                        {
                            this.TrackData("Output files[" + i.ToString() + "]", collection[i], context);
                        }
                    }
                    this.OutputPaths.Set(context, collection2);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int j = 0; j < collection2.Count; j++)
                        {
                            this.TrackData("Output Full Paths[" + j.ToString() + "]", collection2[j], context);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The message includes the inner exception's full text when there is one, and
                    // it is rethrown only when StopOnError is Yes.
                    string errorMessage = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", "Error : " + errorMessage, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        /// <summary>
        /// Regex subclass that matches a file-name wildcard rule against the whole name.
        /// SearchMaskToRegex escapes the rule, turns the escaped * back into .* and the escaped ?
        /// into ., and anchors both ends. For example, "file???.*" escapes to file\?\?\?\.\* and
        /// becomes ^file...\..*$, which matches "file123.xml" but not "myfile123.xml".
        /// </summary>
        public class SearchMask : Regex
        {
            public SearchMask(string pattern) : base(SearchMask.SearchMaskToRegex(pattern))
            {
            }

            public SearchMask(string pattern, RegexOptions options) : base(SearchMask.SearchMaskToRegex(pattern), options)
            {
            }

            public static string SearchMaskToRegex(string pattern)
            {
                return ('^' + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + '$');
            }
        }
    }
}
