/*
 * Pauses a workflow until a user supplies new values for chosen workflow variables, then writes
 * those values back into the workflow's data context. Execute checks the day count and builds a
 * bookmark name that encodes a fresh id, the activity Id, the chosen parameters or group, the
 * assigned users, the days and the mail setting. It then creates a bookmark under that name with
 * BookmarkResumed as its callback. When the bookmark is resumed with a serialized dictionary,
 * BookmarkResumed hands it to ChangeInputValues and, with TrackOutputs on, logs and outputs the
 * pairs; the bookmark is removed in every case. The name is kept in a property so the error path
 * in Execute can try to remove the bookmark it made.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
    using RALVIDOR.Helpers;
    using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Wait For More Input")]
    [CustomDescription("Waits for more user input")]
    [ShowInToolbox(true)]
    [Designer(typeof(WaitForMoreInputDesigner))]
    public sealed class WaitForMoreInputV47 : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaitForMoreInputV47"/> class.
        /// </summary>
        public WaitForMoreInputV47()
        {
            // An empty list sends Execute down the parameter-group path until entries are chosen.
            this.SelectedArguments = new List<ArgWithVisibility>();
            // The "False" text makes Execute append "_MailsEnabled", so default mails are on
            // unless this is changed.
            this.DeactivateDefaultMails = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            // Set true because Execute ends by creating a bookmark and waiting for it to be
            // resumed.
            _CanInduceIdle = true;
        }

        #region Variables

        Bookmark _bookmark;
        BookmarksExtension _extension;
        private Guid bookmarkId;
        /// <summary>
        /// Execute adds an entry here for each CurrentItems key whose name, with "Argument"
        /// removed, matches a data-context property.
        /// </summary>
        Dictionary<string, object> sessionVariables = new Dictionary<string, object>();

        /// <summary>
        /// "Unassigned Parameters" counts as a group for the required check but adds no "_G{...}"
        /// segment to the bookmark name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameter Group")]
        [Description("Specify the parameter group containing the parameters that need new input values")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterGroupsEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string ParameterGroup { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Text")]
        [Description("Specify the notification text in HTML format")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NotificationText { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Mail")]
        [Description("Specify the email notification text in HTML format")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> EmailNotificationText { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Deactivate Default Mails")]
        [Description("Specify whether to deactivate the default notification mail")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor),typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string DeactivateDefaultMails { get; set; }

        /// <summary>
        /// Execute maps no value to 365 and 0 to 3650, and throws for anything below 1, e.g. -5.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Days")]
        [Description("Specify the number of days to wait for the user action. 365 Days will be set, if no value is set. 3650 days will be set, if 0 is set.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int?> NbDays { get; set; }

        /// <summary>
        /// Any entry here overrides ParameterGroup; each entry's Name and Visible flag go into the
        /// bookmark name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Parameters")]
        [Description("Choose which parameters to be shown. If any parameters were selected the 'Parameter Group' value will be ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InArgumentsWithVisibilityDialogEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public List<ArgWithVisibility> SelectedArguments { get; set; }

        /// <summary>
        /// A non-blank value is appended to the bookmark name as "_AssingedUser{...}".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Assigned User(s)")]
        [Description("Specify the users that have to input new values for the flowster workflow, by domain and samaccount separated by semicolon ';'. E.g. Domain\\Username;Domain\\Username2. For users from Azure please use the following format: 'demoUserEmail@azure.com', for Google Auth users: 'demoUserEmail@google.com' and for custom users please use the following format: 'CustomUser1;CustomUser2'. Please note that only one user will be able to resume from the ones that were specified.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> startedBy { get; set; }

        /// <summary>
        /// Set only when the resumed value holds a dictionary and TrackOutputs is Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Parameters")]
        [Description("Outputs a list of KeyValuePairs containing the changed parameter names and values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, object>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Expired")]
        [Description("Outputs the expired status. 'True' if it is expired, otherwise 'False' (if the user chose to resume the workflow)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputExpired { get; set; }

        string _notificationText { get; set; }
        string _emailNotificationText { get; set; }

        #endregion
        
        #region overridden functions

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Registers a factory so WF creates a BookmarksExtension when the host has not added
            // one.
            metadata.AddDefaultExtensionProvider<BookmarksExtension>(() => new BookmarksExtension());

            base.CacheMetadata(metadata);
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    var selectedArgs = SelectedArguments;
                    // Null here drops the group segment from the bookmark name.
                    var _paramGroup = ParameterGroup == "Unassigned Parameters" ? null : ParameterGroup;
                    _extension = context.GetExtension<BookmarksExtension>();
                    _notificationText = NotificationText.Get(context);
                    _emailNotificationText = EmailNotificationText.Get(context);
                    bookmarkId = Guid.NewGuid();
                    int? nbDays = NbDays.Get(context);
                    // Defaults are applied before the range check, so only negative values reach
                    // the throw below.
                    if (!nbDays.HasValue)
                        nbDays = 365;
                    else if (nbDays == 0)
                        nbDays = 3650;
                    if (1 > nbDays || !nbDays.HasValue)
                        throw new Exception("Invalid value for Days parameter. The value must be greater than or equal to 1");
                    if (CurrentItems.Keys.Count() > 0)
                    {
                        foreach (var key in CurrentItems.Keys)
                        {
                            // A key such as "AmountArgument" looks up property "Amount"; Replace
                            // removes every "Argument", and the indexer gives null when nothing
                            // matches.
                            var dp = context.DataContext.GetProperties()[key.Replace("Argument", "")];
                            if (dp != null)
                            {
                                var dpValue = dp.GetValue(context.DataContext);
                                // Add throws on a name already in the dictionary, and that is
                                // handled by the catch below.
                                sessionVariables.Add(key.Replace("Argument", ""), dpValue);
                            }
                        }
                    }
                    // Selected arguments take precedence over the group. Example: Amount visible
                    // and Note hidden give
                    // "RALVIDORWaitingBookmark_<guid>{<Id>}_P{Amount(T)-Note(F)}".
                    if (selectedArgs != null && selectedArgs.Any())
                        bookmarkName = string.Format("RALVIDORWaitingBookmark_{0}{{{1}}}_P{{{2}}}", bookmarkId.ToString(), Id, string.Join("-", selectedArgs.Select(x => string.Format("{0}({1})", x.Name, x.Visible ? "T" : "F"))));
                    else
                    {
                        // The raw property is tested here, so "Unassigned Parameters" passes even
                        // though _paramGroup is null.
                        if(string.IsNullOrWhiteSpace(ParameterGroup))
                        {
                            throw new Exception("Please choose a parameter group or which parameters to be shown");
                        }
                        // Example: group "Orders" gives
                        // "RALVIDORWaitingBookmark_<guid>{<Id>}_G{Orders}".
                        bookmarkName = string.Format("RALVIDORWaitingBookmark_{0}{{{1}}}{2}", bookmarkId.ToString(), Id, string.IsNullOrWhiteSpace(_paramGroup) ? "" : "_G{" + _paramGroup + "}");
                    }
                    if (!string.IsNullOrWhiteSpace(startedBy.Get(context)))
                    {
                        bookmarkName += "_AssingedUser{" + startedBy.Get(context) + "}";
                    }
                    if (nbDays.HasValue)
                    {
                        bookmarkName += "_DaysValid{" + nbDays.Value + "}";
                    }
                    // Only the exact text "False" adds the suffix; any other value leaves mails
                    // off.
                    if (DeactivateDefaultMails == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        bookmarkName += "_MailsEnabled";
                    }
                    // The activity stays pending on this bookmark until BookmarkResumed runs.
                    _bookmark = context.CreateBookmark(bookmarkName, BookmarkResumed);
                }
                catch (Exception ex)
                {
                    // Errors from the removal are ignored, so the error reported is the original
                    // one.
                    try
                    {
                        context.RemoveBookmark(bookmarkName);
                    }
                    catch { }
                    
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The full inner exception text, with its stack trace, is added when present.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errMessage, context);

                    // With StopOnError off, the error is only logged and the workflow goes on.
                    if (StopOnError == YesNo.Yes.ToString())
                        throw new Exception(errMessage);
                }
            }
        }

        /// <summary>
        /// Expects the resumed value as a byte array; any other type leaves both outputs unset and
        /// only the finally block runs.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            byte[] serializedBookmarkResult = value as byte[];
            bool pExpired = false;
            try
            {
                if (serializedBookmarkResult != null)
                {
                    // A null dictionary means the bookmark expired rather than receiving user
                    // input.
                    var valueParams = Serialization.DeserializeObject<Dictionary<string, object>>(serializedBookmarkResult, true, false, false);

                    if (valueParams != null) // no Expiration
                    {
                        // ChangeInputValues always returns true, so TrackOutputs alone decides
                        // whether values are logged and Output is set.
                        if (ChangeInputValues(context, valueParams))
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                foreach (var item in valueParams)
                                {
                                    if ((item.Value != null) && item.Value.GetType().IsArray)
                                    {
                                        // Arrays are logged as comma-joined items, e.g. an int
                                        // array 1, 2 under "Tags" gives "Tags:1,2"; strings are
                                        // not arrays and use the else branch.
                                        var output_string = string.Join(",", ((System.Collections.IEnumerable)item.Value).Cast<object>());
                                        TrackData("", item.Key + ":" + output_string, context);
                                    }
                                    else
                                    {
                                        TrackData("", item.Key + ":" + (item.Value == null ? "null" : item.Value.ToString()), context);
                                    }
                                }
                                Output.Set(context, valueParams.ToList());
                            }
                    }
                    else // Expiration
                    {
                        Serialization.DeserializeObject<Boolean?>(serializedBookmarkResult, true, false, false);
                        if (!Boolean.TryParse(value == null ? "" : value.ToString(), out pExpired))
                            pExpired = false;
                        // pExpired starts false and stays false when parsing fails.
                        OutputExpired.Set(context, pExpired);
                    }
                }
            }
            finally
            {
                // The finally block runs even if deserializing or writing outputs throws, so the
                // bookmark is always removed before the exception goes on.
                if (TrackOutputs == YesNo.Yes.ToString())
                {
                    TrackData("", "Resuming workflow", context);
                    // Logs false unless the expiration branch parsed true.
                    TrackData("Output Expired", pExpired.ToString(), context);
                }
                context.RemoveBookmark(bookmark.Name);
            }
        }

        #endregion
        
        #region private helper functions

        /// <summary>
        /// Writes each pair into the data-context property of the same name, matched without regard
        /// to case.
        /// </summary>
        private bool ChangeInputValues(NativeActivityContext context, Dictionary<string, object>  parameters)
        {
            WorkflowDataContext wfContext = context.DataContext;
            var values = wfContext.GetProperties();
            foreach(var p in parameters)
            {
                try
                {
                    // An unknown name makes Find return null, and a value of the wrong type makes
                    // SetValue throw; both are swallowed, so the remaining pairs are still
                    // applied.
                    values.Find(p.Key, true).SetValue(wfContext, p.Value);
                }
                catch { }
            }
            return true;
        }
        
        /// <summary>
        /// Shared between Execute and its catch block; holds the last name built.
        /// </summary>
        string bookmarkName {get;set;}

        #endregion
    }
}
