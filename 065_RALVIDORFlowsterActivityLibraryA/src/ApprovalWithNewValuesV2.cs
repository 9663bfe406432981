/*
 * Pauses a workflow for an approval vote and can write new values back into the workflow's
 * variables when a voter approves. Execute checks the day, delay and user inputs and copies the
 * configured texts into private fields. It then creates a bookmark whose name encodes this step's
 * settings, so the workflow goes idle until that bookmark is resumed. Each resume carrying a
 * serialized vote adds the voter to the approved or denied CSV output and, on approval, applies
 * submitted values to the data context through ChangeInputValues. It then replaces the bookmark
 * with a "Resumed" one so that further resumes can follow; a resume whose value is not a byte
 * array removes all bookmarks, letting the activity complete.
 */
using RALVIDOR.Flowster.ActivityLibrary.ApprovalBPM.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.ApprovalBPM.Activities
{
    /// <summary>
    /// The attributes place the activity in the toolbox under the approval path with its own
    /// designer; the instance fields below carry state from Execute into the later BookmarkResumed
    /// calls.
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Approval With Values V2")]
    [CustomDescriptionAttribute("Configures approval users and parameters")]
    [ActivityTreePathAttribute("Flowster Solutions/Approval")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(ApprovalDesigner))]

    public sealed class ApprovalWithNewValuesV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// Holds the most recent bookmark, created first in Execute and again after each vote in
        /// BookmarkResumed.
        /// </summary>
        Bookmark _bookmark;
        /// <summary>
        /// A fresh Guid is drawn at the start of each Execute and embedded in the bookmark name, so
        /// two runs of this step with identical settings still produce distinct names.
        /// </summary>
        Guid bookmarkId;
        /// <summary>
        /// _resumeWf copies the ResumeWf flag of the latest vote; _abortWf is set to true when a
        /// vote carries Abort.
        /// </summary>
        bool _resumeWf = false;
        bool _abortWf = false;
        /// <summary>
        /// Receives the ResumeValues dictionary of an approving vote once ChangeInputValues has
        /// been run on it.
        /// </summary>
        Dictionary<string, object> updatedParams = new Dictionary<string, object>();
        /// <summary>
        /// Filled in Execute with the current values of the data-context properties named by the
        /// CurrentItems keys; Dictionary.Add throws on a key already present, which would send
        /// Execute into its catch block.
        /// </summary>
        Dictionary<string, object> sessionVariables = new Dictionary<string, object>();
        /// <summary>
        /// Fetched in Execute; when the host adds no BookmarksExtension, the provider registered in
        /// CacheMetadata supplies one.
        /// </summary>
        BookmarksExtension _extension;
        #region Properties

        #region ApprovalParameters
        /// <summary>
        /// Required; Execute rejects a null or whitespace value and otherwise keeps a lowercased,
        /// trimmed copy.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Approval Users")]
        [Description("Specify the approval users by domain and samaccount separated by semicolon ';'. E.g. 'DemoDomain\\demouser;DemoDomain\\demouser2'. For users from Azure please use the following format: 'demoUserEmail@azure.com', for Google Auth users: 'demoUserEmail@google.com' and for custom users please use the following format: 'CustomUser1;CustomUser2'")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApprovalUsers { get; set; }

        /// <summary>
        /// Only the exact text "Continue" sets the continue-on-denial flag in the bookmark name;
        /// any other text, including the default "Stop Execution", encodes False.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Deny Action")]
        [Description("Specify whether to stop or continue the execution if denied")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ApprovalDenyActionEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string DenyAction { get; set; }
        /// <summary>
        /// Private copies of argument values resolved during Execute; _notifyUser is reset to null
        /// there and _approvalEscalationUsers is only overwritten when its argument is not blank.
        /// </summary>
        string _approvedSubject { get; set; }
        string _deniedSubject { get; set; }
        string _expiredSubject { get; set; }
        string _notificationEmailSubject { get; set; }
        string _notificationText { get; set; }
        string _emailNotificationText { get; set; }
        string _customEscalationMessage { get; set; }
        string _approvalUsers { get; set; }
        string _approvalEscalationUsers { get; set; }
        string _approvedMessage { get; set; }
        string _deniedMessage { get; set; }
        int? _escalationDays { get; set; }
        string _expiredMessage { get; set; }
        string _notifyUser { get; set; }
        string _notificationSubject { get; set; }

        /// <summary>
        /// Compared with the editor's True text; a match appends "_ExcludeInitUser" to the bookmark
        /// name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Exclude Requester User")]
        [Description("Specify whether to exclude the requester user from the approval process")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string ExcludeRequesterUser { get; set; }

        [DefaultValue("")]
        [Category("Escalation Parameters")]
        [DisplayName("Approval Escalation")]
        [Description("Specify the approval users by domain and samaccount separated by semicolon ';' that will get a notification by email only after the approval expired and no approval user voted, in order to vote.  E.g. 'DemoDomain\\demouser;DemoDomain\\demouser2'. For users from Azure please use the following format: 'demoUserEmail@azure.com', for Google Auth users: 'demoUserEmail@google.com' and for custom users please use the following format: 'CustomUser1;CustomUser2'")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApprovalEscalationUsers { get; set; }

        [DefaultValue("")]
        [Category("Escalation Parameters")]
        [DisplayName("Escalation Message")]
        [Description("Specify the email notification text in HTML format in case of approval escalation")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> EscalationMessage { get; set; }

        /// <summary>
        /// Nullable: when no value is given, Execute skips the range check; a value below 1 fails
        /// validation.
        /// </summary>
        [DefaultValue("")]
        [Category("Escalation Parameters")]
        [DisplayName("Escalation Days")]
        [Description("Specify the number of days to wait for the approval from escalation users. The value must be greater than or equal to 1")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int?> EscalationDays { get; set; }

        /// <summary>
        /// The suffix "_MailsEnabled" is appended only when this equals the editor's False text, so
        /// an empty or any other value leaves the suffix off just as True does.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Deactivate Default Mails")]
        [Description("Specify whether to deactivate the default approval mails. If set to 'True' no approval mails will be sent, excluding the mails set in 'Notify by email' category")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string DeactivateDefaultMails { get; set; }

        /// <summary>
        /// Appends "_RequestUserAuth" to the bookmark name when equal to the True text, which the
        /// constructor sets as default.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Request User Authentication")]
        [Description("Specify whether to request the user to be authenticated when approving from email. This feature adds safety to the approval process via email (e.g. in case that other persons might have access to the emails)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string RequestUserAuthentication { get; set; }

        /// <summary>
        /// Read in Execute and stored lowercased only when not blank; otherwise _notifyUser stays
        /// null.
        /// </summary>
        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Notify User")]
        [Description("Specify the users to be notified after the approval completion, by domain and samaccount separated by semicolon ';'. E.g. 'DemoDomain\\Demouser;Domain\\Username2'. For users from Azure please use the following format: 'demoUserEmail@azure.com', and for Google Auth users: 'demoUserEmail@google.com'. If empty, the parameters under the 'Notify by email' group will be ignored ")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NotifyUser { get; set; }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Approved Message")]
        [Description("Specify the email notification text in HTML format in case of approval")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApprovedMessage { get; set; }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Denied Message")]
        [Description("Specify the email notification text in HTML format in case of denial. In order to use the deny comment from the voting user in this message, please insert {denycomment} where needed")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DeniedMessage { get; set; }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Expired Message")]
        [Description("Specify the email notification text in HTML format in case of expired")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ExpiredMessage { get; set; }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Approved Subject")]
        [Description("Specify the email subject for the email notification in case of approval")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApprovedMailSubject { get; set; }
        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Denied Subject")]
        [Description("Specify the email subject for the email notification in case of denial")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DeniedMailSubject { get; set; }
        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Expired Subject")]
        [Description("Specify the email subject for the email notification in case of expired")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ExpiredMailSubject { get; set; }

        /// <summary>
        /// Must match one of Execute's switch labels exactly, case included: "At least one" encodes
        /// 0, "Approve by all" 1 and "Sequential approval" 2, while any other text falls back to 0.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Approval Behavior")]
        [Description("Choose the approval behavior")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ApprovalBehaviorEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string ApprovalBehavior { get; set; }

        /// <summary>
        /// Range-checked only when ApprovalBehavior is "Sequential approval", yet its value is
        /// written into every bookmark name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Delay")]
        [Description("Specify the number of days until the next user in the sequential approval can vote. This parameter is mandatory only when using the 'Sequential Approval'. The value must be greater than or equal to 1")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> DelayCount { get; set; }

        /// <summary>
        /// A value below 1, such as 0, makes Execute throw before any bookmark exists.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Days")]
        [Description("Specify the number of days to wait for the approval. The value must be greater than or equal to 1")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<int> NbDays { get; set; }

        /// <summary>
        /// Encoded into the bookmark name only when SelectedArguments is null or empty; the value
        /// "Unassigned Parameters" is written as an empty group name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameter Group")]
        [Description("Specify the parameter group containing the parameters that need new input values")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterGroupsEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string ParameterGroup { get; set; }
        #endregion
        #region NotificationParameters
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Mail Subject")]
        [Description("Specify the subject for the notification email")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NotificationEmailSubject { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Subject")]
        [Description("Specify the additional approval status information, which will be visible in the status bar in the inbox.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NotificationSubject { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Text")]
        [Description("Specify the notification text in HTML format")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NotificationText { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Mail")]
        [Description("Specify the email notification text in HTML format")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> EmailNotificationText { get; set; }

        /// <summary>
        /// When this list has entries, each name is encoded into the bookmark with its visibility
        /// and ParameterGroup is not encoded at all.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Parameters")]
        [Description("Choose which parameters to be shown. If any parameters were selected the 'Parameter Group' value will be ignored")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(InArgumentsWithVisibilityDialogEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public List<ArgWithVisibility> SelectedArguments { get; set; }

        #endregion
        #endregion

        #region Output
        /// <summary>
        /// Set only when an approving vote carries ResumeValues; it holds every submitted pair,
        /// including pairs that could not be written to a variable.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Parameters")]
        [Description("Outputs a list of KeyValuePairs containing the changed parameter names and values")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, object>>> Output { get; set; }

        /// <summary>
        /// Set to true by an approving vote and false by a denying one, so the latest vote decides
        /// the final value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Approved")]
        [Description("Outputs whether the operation was approved or not")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputApproved { get; set; }

        /// <summary>
        /// Set only on a denying vote, to that vote's Comment.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Deny Comment")]
        [Description("Outputs the feedback comments from Approval")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputDenyComment { get; set; }

        /// <summary>
        /// Reset to an empty string in Execute and extended by one comma-separated user for each
        /// approving vote that names a user.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output CSV Approved")]
        [Description("Outputs the CSV containing the users who have approved")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputCSVApproved { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output CSV Denied")]
        [Description("Outputs the CSV containing the users who have denied")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputCSVDenied { get; set; }
        /// <summary>
        /// Built in Execute and rebuilt after every vote; Execute's catch block also uses it to
        /// remove a bookmark that may already exist.
        /// </summary>
        private string bookmarkName { get; set; }
        #endregion
        /// <summary>
        /// Defaults: the first approval behaviour, stop on denial, requester not excluded, default
        /// mails enabled and user authentication requested.
        /// </summary>
        public ApprovalWithNewValuesV2()
        {
            SelectedArguments = new List<ArgWithVisibility>();
            ApprovalBehavior = "At least one";
            DenyAction = "Stop Execution";
            ExcludeRequesterUser = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            DeactivateDefaultMails = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            RequestUserAuthentication = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            // Set because Execute ends by creating a bookmark, which leaves the workflow idle
            // until a resume arrives.
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Registers a default BookmarksExtension provider before the base metadata is cached, so
        /// GetExtension in Execute can find one.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.AddDefaultExtensionProvider(() => new BookmarksExtension());
            base.CacheMetadata(metadata);
        }
        protected override void Execute(NativeActivityContext context)
        {
            // When the step is not enabled, Execute returns without creating a bookmark, so the
            // activity completes at once and its outputs are left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A new id per run; it keeps bookmark names unique even when every other
                    // encoded setting repeats.
                    bookmarkId = Guid.NewGuid();
                    // Each check below throws into the catch block, so no bookmark is created for
                    // invalid input.
                    if (NbDays.Get(context) < 1)
                    {
                        throw new Exception("Invalid value for Days parameter. The value must be greater than or equal to 1");
                    }
                    // A null EscalationDays means escalation timing was not set, so only a present
                    // value is range-checked.
                    if (EscalationDays.Get(context) != null)
                    {
                        if (EscalationDays.Get(context).Value < 1)
                        {
                            throw new Exception("Invalid value for EscalationDays parameter. The value must be greater than or equal to 1");
                        }
                    }
                    // Delay matters only for sequential approval; for the other behaviours a zero
                    // delay passes.
                    if (ApprovalBehavior == "Sequential approval" && DelayCount.Get(context) < 1)
                    {
                        throw new Exception("Invalid value for Delay parameter. The value must be greater than or equal to 1");
                    }
                    if (string.IsNullOrWhiteSpace(ApprovalUsers.Get(context)))
                    {
                        throw new Exception("Please specify valid approval user(s)");
                    }
                    _extension = context.GetExtension<BookmarksExtension>();
                    // Example: DenyAction "Continue" gives True and "Stop Execution" gives False;
                    // this flag goes into the bookmark name.
                    bool defaultReject = DenyAction == "Continue" ? true : false;
                    int nbOfAllowedDelegation = 0;
                    // Turns the behaviour label into the numeric code that the bookmark name
                    // carries in its fourth braces.
                    switch (ApprovalBehavior)
                    {
                        case "At least one":
                            nbOfAllowedDelegation = 0;
                            break;
                        case "Approve by all":
                            nbOfAllowedDelegation = 1;
                            break;
                        case "Sequential approval":
                            nbOfAllowedDelegation = 2;
                            break;
                        default:
                            nbOfAllowedDelegation = 0;
                            break;
                    }                 

                    _approvedSubject = ApprovedMailSubject.Get(context);
                    _deniedSubject = DeniedMailSubject.Get(context);
                    _expiredSubject = ExpiredMailSubject.Get(context);
                    _notificationEmailSubject = NotificationEmailSubject.Get(context);
               
                    _emailNotificationText = EmailNotificationText.Get(context);
                    _notificationText = NotificationText.Get(context);
                    _customEscalationMessage = EscalationMessage.Get(context);
                    // Safe to call ToLower here because the blank check above has already rejected
                    // null.
                    _approvalUsers = ApprovalUsers.Get(context).ToLower().Trim();
                    _approvedMessage = ApprovedMessage.Get(context);
                    _expiredMessage = ExpiredMessage.Get(context);
                    _notifyUser = null;
                    _deniedMessage = DeniedMessage.Get(context);
                    _escalationDays = EscalationDays.Get(context);
                    _notificationSubject = NotificationSubject.Get(context);
                    // Captures the live values of data-context properties whose names come from
                    // the CurrentItems keys.
                    if (CurrentItems.Keys.Count() > 0)
                    {
                        foreach (var key in CurrentItems.Keys)
                        {
                            // Replace strips every occurrence of "Argument", so a key
                            // "OrderArgument" looks up the property "Order"; the collection
                            // indexer returns null when no property matches, and such keys are
                            // skipped.
                            System.ComponentModel.PropertyDescriptor prop = context.DataContext.GetProperties()[key.Replace("Argument", "")];
                            if (prop != null)
                            {
                                object value = prop.GetValue(context.DataContext);
                                sessionVariables.Add(key.Replace("Argument", ""), value);
                            }

                        }
                    }
                    if (!string.IsNullOrWhiteSpace(NotifyUser.Get(context)))
                    {
                        _notifyUser = NotifyUser.Get(context).ToLower();
                    }
                    if (!string.IsNullOrWhiteSpace(ApprovalEscalationUsers.Get(context)))
                    {
                        _approvalEscalationUsers = ApprovalEscalationUsers.Get(context).ToLower().Trim();
                    }
                    // The bookmark name carries this step's settings, in this order: activity Id,
                    // days, whether a denial continues, behaviour code and delay. With Id "1.2", 5
                    // days, "Stop Execution", "At least one" and delay 0, it reads
                    // "RALVIDORActivityApprovalWithValuesBookmark_<guid>{1.2}_{5}_{False}_{0}_{0}".
                    // Changing any separator or the order changes every name this step creates.
                    bookmarkName = "RALVIDORActivityApprovalWithValuesBookmark_" + bookmarkId.ToString() + "{" + Id + "}_{" + NbDays.Get(context).ToString() + "}_{" + defaultReject + "}_{" + nbOfAllowedDelegation + "}_{" + DelayCount.Get(context) + "}";
                    // Selected arguments take precedence over the parameter group: only one of the
                    // two suffixes below is ever appended.
                    var selectedArguments = SelectedArguments;
                    // "Unassigned Parameters" maps to an empty group name; the test below still
                    // uses the raw ParameterGroup, so that value yields the suffix "_G{}".
                    var parameterGroup = ParameterGroup == "Unassigned Parameters" ? "" : ParameterGroup;

                    if (selectedArguments != null && selectedArguments.Any())
                    {
                        // Example: arguments Amount visible and Note hidden give
                        // "_P{Amount(T)-Note(F)}".
                        bookmarkName += "_P{" + string.Join("-", selectedArguments.Select(x => string.Format("{0}({1})", x.Name, x.Visible ? "T" : "F"))) + "}";
                    }
                    else if (!string.IsNullOrWhiteSpace(ParameterGroup))
                    {
                        bookmarkName += "_G{" + parameterGroup + "}";
                    }
                    // The CSV outputs start empty for each run so that every later vote appends to
                    // a known value.
                    OutputCSVApproved.Set(context, ""); OutputCSVDenied.Set(context, "");
                    // The flag suffixes are appended in a fixed order; with the constructor
                    // defaults the name ends in "_MailsEnabled_RequestUserAuth".
                    if (ExcludeRequesterUser == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        bookmarkName += "_ExcludeInitUser";
                    }
                    if (DeactivateDefaultMails == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        bookmarkName += "_MailsEnabled";
                    }
                    if (RequestUserAuthentication == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        bookmarkName += "_RequestUserAuth";
                    }
                    // No child work is scheduled, so after this bookmark is created the workflow
                    // waits until a resume calls BookmarkResumed.
                    _bookmark = context.CreateBookmark(bookmarkName, BookmarkResumed);
                }
                catch (Exception ex)
                {
                    // Removing the bookmark here may fail, for example when the error came before
                    // it was created or the name is still unset; that failure is swallowed so the
                    // original error is what gets reported.
                    try
                    {
                        context.RemoveBookmark(bookmarkName);
                    }
                    catch
                    { }
                    // The message combines the outer error text with the full inner exception text
                    // when an inner exception exists and renders as non-empty.
                    var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }
                    TrackData("", message, context);
                    // When StopOnError is not Yes the error is only tracked; Execute returns
                    // without a bookmark, so the activity completes and the workflow goes on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
        /// <summary>
        /// Handles every resume of this step's bookmarks: a byte-array value is a vote to record,
        /// while any other value, including null, ends the wait.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // The vote arrives as serialized bytes; a value that is not a byte array falls to the
            // else branch, which finishes the activity.
            var json = value as byte[];
            if (json != null)
            {
                var activityData = Serialization.DeserializeObject<ActivityVoteDetails>(json, true, false, false);
                _resumeWf = activityData.ResumeWf;

                // Approval path: record the voter, apply submitted values and keep waiting on a
                // renamed bookmark.
                if (activityData.Approved)
                {
                    OutputApproved.Set(context, true);
                    if (!string.IsNullOrWhiteSpace(activityData.User))
                    {
                        var csvList = new List<string>();
                        // Appends to the existing list: with "anna,ben" stored and voter "carl",
                        // the output becomes "anna,ben,carl".
                        if (!string.IsNullOrWhiteSpace(OutputCSVApproved.Get(context)))
                        {
                            csvList = OutputCSVApproved.Get(context).Split(',').ToList();
                        }
                        csvList.Add(activityData.User);
                        var csvString = string.Join(",", csvList);
                        OutputCSVApproved.Set(context, csvString);
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData(activityData.User, "approved", context);
                    }

                    // ChangeInputValues returns true in every case, so this branch runs whenever
                    // the vote carries ResumeValues.
                    if (activityData.ResumeValues != null && ChangeInputValues(context, activityData.ResumeValues))
                    {
                        updatedParams = activityData.ResumeValues;
                        foreach (var res in activityData.ResumeValues)
                        {
                            // Array values are tracked as one comma-joined string, for example a
                            // string array of "x" and "y" is tracked as "x,y".
                            if (res.Value != null && res.Value.GetType().IsArray)
                            {
                                var value2 = string.Join(",", ((System.Array)res.Value).Cast<object>());
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData(res.Key, value2, context);
                                }
                            }
                            else
                            {
                                // Non-array values are tracked through an as-string cast, so a
                                // string is tracked as is while an int such as 5 is tracked as
                                // null.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData(res.Key, res.Value as string, context);
                                }
                            }
                        }

                        // The output lists every submitted pair in the dictionary's order, whether
                        // or not its write to the data context took effect.
                        Output.Set(context, activityData.ResumeValues.ToList());
                    }
                    // The vote's bookmark is removed and a new one created in its place, so the
                    // activity stays alive for further votes or the final resume.
                    context.RemoveBookmark(bookmark.Name);
                    // Replace renames the prefix, so
                    // "RALVIDORActivityApprovalWithValuesBookmark_<guid>…" becomes
                    // "RALVIDORActivityApprovalWithValuesBookmarkResumed_<guid>…"; a vote arriving
                    // on an already renamed bookmark gains a second "Resumed", since the old
                    // prefix is still contained in the new one.
                    bookmarkName = bookmark.Name.Replace("RALVIDORActivityApprovalWithValuesBookmark", "RALVIDORActivityApprovalWithValuesBookmarkResumed");
                    _bookmark = context.CreateBookmark(bookmarkName, BookmarkResumed);
                }
                else if (!activityData.Approved)
                {
                    // Denial path: the voter is appended to the denied CSV in the same way as
                    // approvals are appended to theirs.
                    if (!string.IsNullOrWhiteSpace(activityData.User))
                    {
                        var csvList = new List<string>();
                        if (!string.IsNullOrWhiteSpace(OutputCSVDenied.Get(context)))
                        {
                            csvList = OutputCSVDenied.Get(context).Split(',').ToList();
                        }
                        csvList.Add(activityData.User);
                        var csvString = string.Join(",", csvList);
                        OutputCSVDenied.Set(context, csvString);
                    }
                    // When tracking is on, the deny comment is tracked as well as the voter, so
                    // the comment reaches tracking even when it is empty.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData(activityData.User, "denied", context);
                        TrackData("Comment", activityData.Comment, context);
                    }
                    // A denial overwrites OutputApproved set by an earlier approving vote, and
                    // stores the comment for the workflow to read.
                    OutputApproved.Set(context, false);
                    OutputDenyComment.Set(context, activityData.Comment);
                    // As with approval, the bookmark is replaced by a "Resumed" one, so a denial
                    // does not by itself finish the activity.
                    context.RemoveBookmark(bookmark.Name);
                    bookmarkName = bookmark.Name.Replace("RALVIDORActivityApprovalWithValuesBookmark", "RALVIDORActivityApprovalWithValuesBookmarkResumed");
                    _bookmark = context.CreateBookmark(bookmarkName, BookmarkResumed);
                }

                // The abort check runs after the approve or deny branch, so the vote is already
                // recorded and the new bookmark already exists when it returns.
                if (activityData.Abort)
                {
                    _abortWf = true;
                    return;
                }

            }
            else
            {
                // Final resume: the collected CSV outputs are tracked before the bookmarks go
                // away.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Status", "Resuming workflow", context);
                    TrackData("OutputCSVApproved", OutputCSVApproved.Get(context), context);
                    TrackData("OutputCSVDenied", OutputCSVDenied.Get(context), context);
                }
                try
                {
                    // With all bookmarks removed and nothing scheduled, the activity completes;
                    // any failure while removing them is ignored.
                    context.RemoveAllBookmarks();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Writes each submitted value into the workflow variable of the same name, matched without
        /// regard to case.
        /// </summary>
        private bool ChangeInputValues(NativeActivityContext context, Dictionary<string, object> parameters)
        {
            var dataContext = context.DataContext;
            var properties = dataContext.GetProperties();
            foreach (var parameter in parameters)
            {
                try
                {
                    // Find returns null for an unknown name, and SetValue can reject a value of
                    // the wrong type; either error is caught, so that pair is skipped and the rest
                    // are still written.
                    properties.Find(parameter.Key, true).SetValue(dataContext, parameter.Value);
                }
                catch
                { }
            }
            // The result does not depend on how many writes succeeded.
            return true;
        }
    }
}
