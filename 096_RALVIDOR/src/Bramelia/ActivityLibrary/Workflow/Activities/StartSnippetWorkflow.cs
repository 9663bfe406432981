/*
 * Starts a snippet workflow by creating a named bookmark, then waits for the host to resume that
 * bookmark with a response. The constructor subscribes a snippet-refresh handler that rebuilds the
 * parameter list from the selected snippet's declared parameters while keeping values already
 * entered under the same names. CacheMetadata registers a default BookmarksExtension and runs that
 * refresh once. Execute builds the bookmark name from a new GUID, the activity Id and the snippet
 * ID, and stores the prepared parameters under that GUID. BookmarkResumed either re-creates a
 * "Resumed" bookmark for intermediate responses or publishes the tracking data and output
 * arguments and removes all bookmarks so the parent workflow continues.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.DynamicUpdate;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows;
using System.Xaml;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Start Snippet Workflow")]
    [CustomDescription("Starts the specified snippet workflow")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(true)]
    [Designer(typeof(StartSnippetWorkflowDesigner))]
    public sealed class StartSnippetWorkflow : RALVIDORActivityBase
    {
        public StartSnippetWorkflow() : base()
        {
            this.SelectedSnippet = new WfSnippet();
            this.parametersCollection = new ObservableCollection<NameObjectValuePair>();

            this._CanInduceIdle = true;

            SnippetRefreshFinishedCallback += RALVIDORActivityBase_SnippetRefreshFinishedCallback;
        }

        private void RALVIDORActivityBase_SnippetRefreshFinishedCallback(object sender, EventArgs e)
        {
            // The handler does nothing when the snippet list is empty or has no snippet with the
            // selected name, so both the parameters and SelectedSnippet stay as they were.
            if (WfSnippets.Any())
            {
                var snippet = WfSnippets.FirstOrDefault(x => x.Name == this.SelectedSnippet.Name);
                if (snippet != null)
                {
                    // The new list follows the snippet's parameter order, and values are carried
                    // over by name: old {a=1, b=2} with snippet parameters [b, c] gives [b=2, c
                    // with no value set], and a is dropped.
                    var updatedList = snippet.Parameters.Select(x => new NameObjectValuePair { Name = x }).ToList();
                    foreach (var item in updatedList)
                    {
                        var param = parametersCollection.FirstOrDefault(x => x.Name == item.Name);
                        if (param != null)
                            item.Value = param.Value;
                    }

                    // The clear and refill run synchronously through the application dispatcher,
                    // so the observable collection is changed on the UI thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        parametersCollection.Clear();
                        updatedList.ForEach(x =>
                        {
                            parametersCollection.Add(x);
                        });
                    }));


                    // The selection is replaced by the refreshed instance from the list, so its ID
                    // and parameters match the snippet that was just read.
                    this.SelectedSnippet = snippet;
                }
            }
        }

        /// <summary>
        /// Allows a dynamic update map to change the activities inside this one.
        /// </summary>
        protected override void OnCreateDynamicUpdateMap(NativeActivityUpdateMapMetadata metadata, Activity originalActivity)
        {
            metadata.AllowUpdateInsideThisActivity();
        }

        #region Properties

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Snippet")]
        [Description("Choose the workflow snippet")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(WFSnippetsEditor), typeof(PropertyValueEditor))]
        public WfSnippet SelectedSnippet { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameters collection")]
        [Description("Specify the parameters that you want to start the Snippet with")]
        [Browsable(true)]
        [Editor(typeof(NamedObjectValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameObjectValuePair> parametersCollection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Tracking Data")]
        [Description("Outputs a list of KeyValuePairs containing the Snippet Workflow Tracking Data")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output OutArguments")]
        [Description("Outputs a list of KeyValuePairs containing the OutArguments names and values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, object>>> OutputArgs { get; set; }
        BookmarksExtension _extension;
        Guid bookmarkId = Guid.Empty;
        /// <summary>
        /// One entry is added for each Execute call, keyed by the GUID that also appears in that
        /// run's bookmark name; because every key is a fresh GUID, Add does not meet a duplicate
        /// key.
        /// </summary>
        Dictionary<Guid, List<NameObjectValuePair>> _params = new Dictionary<Guid, List<NameObjectValuePair>>();
        private Bookmark _bookmark { get; set; }
        #endregion

        #region Activity implementation
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            /*
             * Explicitly defines which resource is needed by this activity (Extensions)
             */
            metadata.AddDefaultExtensionProvider(() => new BookmarksExtension());

            // The refresh handler ignores its sender and arguments, so passing nulls realigns the
            // parameter list every time metadata is cached.
            RALVIDORActivityBase_SnippetRefreshFinishedCallback(null, null);
            base.CacheMetadata(metadata);
        }

        /// <summary>
        /// Starts the selected snippet by creating a bookmark that is resumed when the snippet finishes
        /// </summary>
        /// <param name="context">The execution context of the activity.</param>
        protected override void Execute(NativeActivityContext context)
        {
            //check if the activity is enabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null snippet or a blank name is raised here and then reported by the catch
                    // below, like any other failure in this block.
                    if (this.SelectedSnippet == null || String.IsNullOrWhiteSpace(this.SelectedSnippet.Name))
                    {
                        throw new Exception("No Snippet was specified");
                    }

                    this._extension = context.GetExtension<BookmarksExtension>();

                    bookmarkId = Guid.NewGuid();
                    // The list returned by OverwriteObjectAttribute is kept under this run's GUID,
                    // which ties it to the bookmark name built next.
                    _params.Add(bookmarkId, OverwriteObjectAttribute(context, parametersCollection));

                    // OutputArgs starts as an empty list, so it is not null even if the later
                    // response carries no output.
                    OutputArgs.Set(context, new List<KeyValuePair<string, object>>());

                    // Resulting form: "RALVIDORActivityStartSnippetBookmark_<guid>{<activity
                    // Id>}_S{<snippet ID>}". BookmarkResumed rewrites the leading prefix, so the
                    // two must stay in step.
                    bookmarkName = "RALVIDORActivityStartSnippetBookmark_" + bookmarkId.ToString() + "{" + Id + "}_S{" + SelectedSnippet.ID.ToString() + "}";

                    // Creating the bookmark leaves the activity waiting; BookmarkResumed runs when
                    // the host resumes a bookmark with this name.
                    this._bookmark = context.CreateBookmark(bookmarkName, new BookmarkCallback(BookmarkResumed));
                }
                catch (Exception ex)
                {
                    // Errors from removing the bookmark are swallowed, so the exception that is
                    // reported is the one from the try block.
                    try
                    {
                        context.RemoveBookmark(bookmarkName);
                    }
                    catch { }

                    string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", info, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(info);
                }
            }
        }

        private string bookmarkName { get; set; }
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // A byte array is a serialized response dictionary and a string is an error message;
            // any other value, including null, falls through with no action.
            byte[] data = value as byte[];
            if (data != null)
            {
                Dictionary<string, object> response = Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(data);

                // A response flagged ResumeWf, or one with no Tracking entry, is treated as
                // intermediate: the current bookmark is swapped for a new one and the activity
                // keeps waiting.
                if (response.ContainsKey("ResumeWf") || !response.ContainsKey("Tracking"))
                {
                    context.RemoveBookmark(bookmark.Name);

                    // The prefix is renamed only once, e.g.
                    // "RALVIDORActivityStartSnippetBookmark_<guid>…" becomes
                    // "RALVIDORActivityStartSnippetBookmarkResumed_<guid>…"; a name that already
                    // holds the Resumed form is reused as is, because Replace would otherwise
                    // match its leading part again and double the suffix.
                    if (!bookmark.Name.Contains("RALVIDORActivityStartSnippetBookmarkResumed"))
                        bookmarkName = bookmark.Name.Replace("RALVIDORActivityStartSnippetBookmark", "RALVIDORActivityStartSnippetBookmarkResumed");
                    else
                        bookmarkName = bookmark.Name;

                    this._bookmark = context.CreateBookmark(bookmarkName, new BookmarkCallback(BookmarkResumed));
                    return;
                }

                // The as-casts yield null when the stored value has another type, and the null
                // checks below then skip that output.
                List<Tuple<string, string, DateTime>> Tracking = response["Tracking"] as List<Tuple<string, string, DateTime>>;
                List<KeyValuePair<string, object>> outputArgs = response["Output"] as List<KeyValuePair<string, object>>;

                if (Tracking != null)
                {
                    // Each tracking tuple is reduced to its first two items, and the DateTime is
                    // dropped.
                    this.Output.Set(context, Tracking.Select(x => new KeyValuePair<string, string>(x.Item1, x.Item2)).ToList());
                }

                if (outputArgs != null)
                {
                    // Output arguments with null values are tracked as empty strings.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        foreach (KeyValuePair<string, object> pair in outputArgs)
                            TrackData(pair.Key, (pair.Value == null ? "" : pair.Value.ToString()), context);

                    this.OutputArgs.Set(context, outputArgs);
                }

                //check if the last Event of the returned Tracking is a termination
                if (Tracking != null && Tracking.Any() && Tracking.Last().Item2.Contains("Terminated"))
                {
                    var ex = new Exception("Snippet Aborted!");
                    TrackData("", "Snippet Aborted!", context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        context.RemoveAllBookmarks();
                        throw ex;
                    }
                }

                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("", "Resuming workflow", context);

                //resume the parent wf 
                try
                {
                    // Removing every bookmark lets the activity complete so the parent workflow
                    // resumes; a failure here is ignored.
                    context.RemoveAllBookmarks();
                }
                catch { }
            }
            else if (value != null && value is string)
            {
                // The string payload is wrapped in an exception so that it is reported in the same
                // format as other errors.
                var ex = new Exception(value.ToString());
                TrackData("", "Error: " + ex.Message, context);

                //process exception response and throw exception if is the case
                string info = "An error has occurred. The error is \"" +
                                    ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                TrackData("", info, context);
                // Only with StopOnError set to Yes are all bookmarks removed and the exception
                // rethrown; otherwise the error is only tracked.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    context.RemoveAllBookmarks();
                    throw ex;
                }
            }
        }

        #endregion
    }
}
