/*
 * Pauses a workflow until more input arrives, then writes the supplied values into the workflow's
 * variables. Execute creates a bookmark. Its name holds a new GUID, the activity Id, either the
 * chosen parameter names or the parameter group, and an optional mail suffix. Whoever resumes that
 * bookmark passes a serialized dictionary of parameter names and values. BookmarkResumed
 * deserializes it and hands it to ChangeInputValues, which sets the matching data-context
 * properties. It may then track the values and publish them through Output, and in the end it
 * removes all of the activity's bookmarks so the workflow moves on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using System.Runtime.CompilerServices;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [DisplayName("Wait For More Input")]
    [CustomDescriptionAttribute("Waits for more user input")]
    [ActivityTreePathAttribute("Flowster Solutions/Workflow")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(WaitForMoreInputDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]

    public sealed class WaitForMoreInput : RALVIDORActivityBase
    {
        /// <summary>
        /// Read only when SelectedArguments is empty; the value "Unassigned Parameters" passes the
        /// blank check but is treated as no group, so the bookmark name then gets no _G suffix.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameter Group")]
        [Description("Specify the parameter group containing the parameters that need new input values")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterGroupsEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String ParameterGroup { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Text")]
        [Description("Specify the email notification text")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> EmailNotificationText { get; set; }
        #region EmailNotificationText Custom value
        /// <summary>
        /// Holds the notification text that Execute evaluates for the current run.
        /// </summary>
        private String _emailNotificationText { get; set; }
        #endregion

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Deactivate Default Mails")]
        [Description("Specify whether to deactivate the default notification mail")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String DeactivateDefaultMails { get; set; }

        /// <summary>
        /// Takes precedence over ParameterGroup: a non-empty list puts the names, joined with '-',
        /// into the bookmark name and the group is ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Parameters")]
        [Description("Choose which parameters to be shown. If any parameters were selected the 'Parameter Group' value will be ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InArgumentsDialogEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public List<string> SelectedArguments { get; set; }

        /// <summary>
        /// Set only on resume and only when TrackOutputs is Yes, to the received name/value pairs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Parameters")]
        [Description("Outputs a list of KeyValuePairs containing the changed parameter names and values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, object>>> Output { get; set; }

        /// <summary>
        /// State from the latest Execute; bookmarkName lives on the instance so the catch block can
        /// try to remove the same bookmark by name.
        /// </summary>
        private Bookmark _bookmark = null;
        private BookmarksExtension _extension;
        private Guid bookmarkId;
        private string bookmarkName { get; set; }

        public WaitForMoreInput()
        {
            // Defaults: an empty selection, so the group path applies until parameters are picked,
            // and the True value, which appends _MailsEnabled to the bookmark name.
            SelectedArguments = new List<string>();
            DeactivateDefaultMails = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            #region Custom constructor variables

            // Set so the activity can leave the workflow idle while its bookmark waits.
            this._CanInduceIdle = true;
            #endregion
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Registers a fallback BookmarksExtension so the GetExtension call in Execute finds
            // one even when the host adds none.
            metadata.AddDefaultExtensionProvider(() => new BookmarksExtension());
            base.CacheMetadata(metadata);
        }
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes no bookmark is created, so the activity completes at once
            // and the workflow does not wait.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var Parameters = this.SelectedArguments;
                    var ParamGroup = this.ParameterGroup == "Unassigned Parameters" ? null : this.ParameterGroup;
                    this._extension = context.GetExtension<BookmarksExtension>();
                    this._emailNotificationText = EmailNotificationText.Get(context);
                    this.bookmarkId = Guid.NewGuid();
                    if (Parameters != null && Parameters.Any())
                    {
                        // For SelectedArguments A and B this gives
                        // RALVIDORWaitingBookmark_<guid>{<Id>}_P{A-B}; the new GUID keeps names
                        // distinct across repeated executions.
                        bookmarkName = "RALVIDORWaitingBookmark_" + bookmarkId + "{" + this.Id + "}" + "_P{" + string.Join("-", Parameters) + "}";
                    }
                    else
                    {
                        if (String.IsNullOrWhiteSpace(this.ParameterGroup))
                        {
                            // Caught below, so this stops the workflow only when StopOnError is
                            // Yes; otherwise the activity completes without waiting.
                            throw new Exception("Please choose a parameter group or which parameters to be shown");
                        }
                        bookmarkName = "RALVIDORWaitingBookmark_" + bookmarkId + "{" + this.Id + "}" + (string.IsNullOrWhiteSpace(ParamGroup) ? "" : "_G{" + ParamGroup + "}");
                    }
                    if (this.DeactivateDefaultMails == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        bookmarkName += "_MailsEnabled";
                    }

                    // The activity stays running until this bookmark is resumed by name, and
                    // BookmarkResumed then receives the resume value.
                    this._bookmark = context.CreateBookmark(bookmarkName, this.BookmarkResumed);
                }
                catch (Exception exex)
                {
                    try
                    {
                        // A failure here is ignored, since the bookmark may never have been
                        // created.
                        context.RemoveBookmark(bookmarkName);
                    }
                    catch { }
                    #region Error Handling
                    string ErrMessage = "An error has occurred. The error is \"" + exex.Message.ToString() + "\"";
                    if (exex.InnerException != null && exex.InnerException.ToString().Length > 0)
                    {
                        ErrMessage += "\nAdditional error info: \"" + exex.InnerException.ToString() + "\"";
                    }
                    #endregion
                    #region Track error message
                    this.TrackData("", ErrMessage, context);
                    #endregion
                    #region "Stop On Error" handling
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(ErrMessage);
                    #endregion
                }
            }
        }
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // Only a byte array is processed; any other resume value, null included, skips
            // straight to removing the bookmarks, leaving the workflow's variables unchanged.
            var bytes = value as byte[];
            if (bytes != null)
            {
                var Parameters = Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(bytes);
                if (Parameters != null)
                {
                    // ChangeInputValues always returns true, so this branch runs whenever
                    // deserialization yields a dictionary.
                    var exChange = this.ChangeInputValues(context, Parameters);
                    if (exChange == true)
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            foreach (var p in Parameters)
                            {
                                // Arrays are tracked as comma-joined items: [1,2,3] builds
                                // ",1,2,3", the leading comma is dropped, and "key:1,2,3" is
                                // tracked.
                                if (p.Value != null && p.Value.GetType().IsArray)
                                {
                                    string arr = "";
                                    foreach (var item in (System.Collections.IEnumerable)p.Value)
                                    {
                                        arr += "," + item.ToString();
                                    }
                                    if (arr.Length > 0)
                                        arr = arr.Remove(0, 1);
                                    this.TrackData("", p.Key + ":" + arr, context);
                                }
                                else
                                {
                                    this.TrackData("", p.Key + ":" + p.Value?.ToString(), context);
                                }
                            }
                            Output.Set(context, Parameters.ToList());
                        }
                    }
                }
                else
                {
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("", "Resuming workflow", context);
                    }
                }
            }
            // Runs on every resume, whatever the value, clearing this activity's bookmarks so it
            // can complete.
            context.RemoveAllBookmarks();
        }
        private bool ChangeInputValues(NativeActivityContext context, Dictionary<string, object> parameters)
        {
            var data = context.DataContext;
            PropertyDescriptorCollection pd = data.GetProperties();
            foreach (var parameter in parameters)
            {
                try
                {
                    // Find matches the name ignoring case; an unknown name yields null, and that
                    // exception, like one from SetValue on a type mismatch, is swallowed so the
                    // remaining parameters are still applied.
                    pd.Find(parameter.Key, true).SetValue(data, parameter.Value);
                }
                catch { continue; }
            }
            return true;
        }

    }
}
