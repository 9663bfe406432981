/*
 * Searches a folder tree for subfolders whose own names match a wildcard mask, and returns their
 * names, full paths and count as three outputs. Execute turns the mask into an anchored,
 * case-insensitive regular expression through the nested SearchMask class. It lists directories
 * one level deep or through all descendants, depending on Recursive, and keeps those whose last
 * path segment matches. Names and paths are added in step, so index i refers to the same folder in
 * both collections. Outputs are set in the order count, names, paths, each optionally followed by
 * tracking records; errors are tracked and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;
using System.Activities.Expressions;
using System.IO;
using System.Text.RegularExpressions;
using System.Activities.Tracking;

using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("folderSearch")]
    [CustomDescriptionAttribute("Searches for folders that match a given name rule and outputs a collection of found folders names")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [Designer(typeof(folderSearchDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class folderSearch : RALVIDORActivityBase
    {
        string[] choices = { "Yes", "No" };

        public folderSearch()
            : base()
        {
            // Gives Recursive a value from the start; Execute calls CompareTo on it, which would
            // throw on null.
            this.Recursive = YesNoEditor.YesNo.No.ToString();
        }

        //properties here
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the path of the folder from which to start the search")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time and cannot be
        /// bound to a variable; only the exact text "No" limits the search to the top level.
        /// </summary>
        [DefaultValue(YesNoEditor.YesNo.No)]
        [Category("Parameters")]
        [DisplayName("Recursive")]
        [Description("Choose Yes if you wish the search to be recursive")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Recursive { get; set; }

        /// <summary>
        /// A null mask value makes the ToString call in Execute throw, which ends in the general
        /// catch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Mask")]
        [Description("Enter the Search rule. For example: \"*Folder*\" <*> variable number of characters, \"Folder???.*\" <?> one character")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Mask { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output folders")]
        [Description("Outputs a collection of folder names")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputFolders { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Full Paths")]
        [Description("Outputs a collection of found folders full paths")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputPaths { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of found folders")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// A Regex built from a wildcard mask, so Execute can call IsMatch directly on folder
        /// names.
        /// </summary>
        public class SearchMask : Regex
        {
            public SearchMask(string pattern) : base(SearchMaskToRegex(pattern)) { }
            public SearchMask(string pattern, RegexOptions options) : base(SearchMaskToRegex(pattern), options) { }
            /// <summary>
            /// Escapes the whole mask so every character is literal, then turns the escaped \* back
            /// into .* and the escaped \? into a single dot, and anchors both ends so the whole
            /// name must match. Example: "Folder???.*" escapes to Folder\?\?\?\.\* and becomes
            /// ^Folder...\..*$, which matches "Folder123.old" but not "Folder12.old".
            /// </summary>
            public static string SearchMaskToRegex(string pattern)
            {
                return "^" + Regex.Escape(pattern).
                             Replace("\\*", ".*").
                             Replace("\\?", ".") + "$";
            }
        }


        /// <summary>
        /// Builds a one-entry CustomTrackingRecord from the text and passes it to the context's
        /// tracking.
        /// </summary>
        void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord tr = new CustomTrackingRecord("*");
            tr.Data.Add("", data);
            context.Track(tr);
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Collection<string> foundFolders = new Collection<string>();
                    Collection<string> foundFolderPaths = new Collection<string>();


                    string Mask_val = Mask.Get(context).ToString();

                    // Defaults to all descendants; any Recursive value other than exactly "No"
                    // keeps the recursive search.
                    SearchOption recursive_val = SearchOption.AllDirectories;
                    if (Recursive.CompareTo("No") == 0)
                    {
                        recursive_val = SearchOption.TopDirectoryOnly;
                    }

                    // IgnoreCase lets a mask such as "*folder*" match "MyFolder".
                    SearchMask search = new SearchMask(Mask_val, RegexOptions.IgnoreCase);

                    // The "*.*" pattern is passed to the file system, but name filtering is done
                    // in the loop by SearchMask. An exception while listing any level aborts the
                    // whole search through the catch, with no partial outputs set.
                    foreach (string dir in Directory.GetDirectories(FolderPath.Get(context), "*.*", recursive_val))
                    {
                        // DirectoryInfo.Name is the last path segment, so for C:\Data\Reports the
                        // mask is tested against "Reports", never against the full path.
                        string curr_folder = new System.IO.DirectoryInfo(dir).Name;
                        if (search.IsMatch(curr_folder))
                        {
                            foundFolders.Add(curr_folder);
                            foundFolderPaths.Add(dir);
                        }
                    }

                    // The count is set first and always equals the number of entries placed in
                    // both collections.
                    OutputCount.Set(context, foundFolders.Count);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output folders count", foundFolders.Count.ToString(), context);
                    }

                    OutputFolders.Set(context, foundFolders);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // One record per folder name, with the index in the label so tracked
                        // entries line up with the collection order.
                        for (int i = 0; i < foundFolders.Count; i++)
                        {
                            TrackData("Output folders[" + i.ToString() + "]", foundFolders[i], context);
                        }
                    }

                    OutputPaths.Set(context, foundFolderPaths);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < foundFolderPaths.Count; i++)
                        {
                            TrackData("Output Full Paths[" + i.ToString() + "]", foundFolderPaths[i], context);
                        }
                    }

                }
                catch (DirectoryNotFoundException dirnotfounderr)
                {
                    TrackData("", "Error : " + dirnotfounderr.Message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(dirnotfounderr.Message);
                    }
                }
                catch (Exception err)
                {
                    // Covers every other failure, such as a null mask or denied access; the full
                    // inner exception is appended when one exists.
                    string errmsg = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errmsg += "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errmsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errmsg);
                    }
                }
            }
        }
    }
}
