/*
 * Holds a workflow run at an approval step until votes arrive, and can also collect new values for
 * workflow variables. Execute checks the arguments and copies them into fields. It then packs the
 * settings into a bookmark name and creates that bookmark with BookmarkResumed as its callback.
 * Each vote arrives as a serialized byte payload, and BookmarkResumed records it in the outputs,
 * writes any returned values through ChangeInputValues, and swaps the bookmark for a "Resumed" one
 * so the activity keeps waiting. A resume with any other payload removes all bookmarks, which lets
 * the activity complete with the outputs built up so far.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Xaml;
using System.Windows;
using System.ComponentModel;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.ApprovalBPM.Activities
{
    /// <summary>
    /// Plain string properties are set at design time and read directly. InArgument properties are
    /// evaluated for each run through the activity context, which is why Execute reads them with
    /// Get(context).
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Approval With Values")]
    [CustomDescription("Configures approval users and parameters")]
    [ActivityTreePath("Flowster Solutions/Approval")]
    [ShowInToolbox(false)]
    [Designer(typeof(Designers.ApprovalDesigner))]
    public sealed class ApprovalWithNewValues : RALVIDORActivityBase
    {

        #region Inputs 

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Approval Users")]
        [Description("Specify the approval users by domain and samaccount separated by semicolon ';'. " +
            "E.g. 'DemoDomain\\demouser;DemoDomain\\demouser2'. For users from Azure please use the following format: 'demoUserEmail@azure.com', " +
            "for Google Auth users: 'demoUserEmail@google.com' and for custom users please use the following format: 'CustomUser1;CustomUser2'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApprovalUsers
        {
            get;
            set;
        }

        /// <summary>
        /// Only the exact text "Continue" makes continueOnDeny true. Every other value, including
        /// the default "Stop Execution", is written as "{False}" in the bookmark name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Deny Action")]
        [Description("Specify whether to stop or continue the execution if denied")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ApprovalDenyActionEditor), typeof(PropertyValueEditor))]
        public string DenyAction
        {
            get;
            set;
        }

        /// <summary>
        /// Compared with TrueFalse.True.ToString(). A match appends "_ExcludeInitUser" to the
        /// bookmark name, and any other text leaves the name unchanged.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Exclude Requester User")]
        [Description("Specify whether to exclude the requester user from the approval process")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string ExcludeRequesterUser
        {
            get;
            set;
        }

        /// <summary>
        /// Copied lower-cased and trimmed only when it is not whitespace. Otherwise the field keeps
        /// whatever value it held before.
        /// </summary>
        [DefaultValue("")]
        [Category("Escalation Parameters")]
        [DisplayName("Approval Escalation")]
        [Description("Specify the approval users by domain and samaccount separated by semicolon ';' that will get a notification by email only after the approval expired " +
            "and no approval user voted, in order to vote.  E.g. 'DemoDomain\\demouser;DemoDomain\\demouser2'. For users from Azure please use the following format: 'demoUserEmail@azure.com', " +
            "for Google Auth users: 'demoUserEmail@google.com' and for custom users please use the following format: 'CustomUser1;CustomUser2'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApprovalEscalationUsers
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Escalation Parameters")]
        [DisplayName("Escalation Message")]
        [Description("Specify the email notification text in HTML format in case of approval escalation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EscalationMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable. A null value skips the range check, while any value below 1 (for example 0)
        /// throws before a bookmark is created.
        /// </summary>
        [DefaultValue("")]
        [Category("Escalation Parameters")]
        [DisplayName("Escalation Days")]
        [Description("Specify the number of days to wait for the approval from escalation users. The value must be greater than or equal to 1")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> EscalationDays
        {
            get;
            set;
        }

        /// <summary>
        /// The check is against the False text. Only that exact value appends "_MailsEnabled", so
        /// an empty or unexpected value behaves like True and omits the suffix.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Deactivate Default Mails")]
        [Description("Specify whether to deactivate the default approval mails. If set to 'True' no approval mails will be sent, excluding the mails set in 'Notify by email' category")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string DeactivateDefaultMails
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor defaults this to True. A value equal to the True text appends
        /// "_RequestUserAuth" to the bookmark name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Request User Authentication")]
        [Description("Specify whether to request the user to be authenticated when approving from email. This feature adds safety to the approval process via email (e.g. in case that other persons might have access to the emails)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string RequestUserAuthentication
        {
            get;
            set;
        }

        /// <summary>
        /// When this is whitespace, _notifyUser stays null, because Execute clears it before
        /// checking. Otherwise the value is only lower-cased, not trimmed.
        /// </summary>
        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Notify User")]
        [Description("Specify the users to be notified after the approval completion, by domain and samaccount separated by semicolon ';'. E.g. 'DemoDomain\\Demouser;Domain\\Username2'. For users from Azure please use the following format: 'demoUserEmail@azure.com', and for Google Auth users: 'demoUserEmail@google.com'. If empty, the parameters under the 'Notify by email' group will be ignored ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NotifyUser
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Approved Message")]
        [Description("Specify the email notification text in HTML format in case of approval")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApprovedMessage
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Denied Message")]
        [Description("Specify the email notification text in HTML format in case of denial. In order to use the deny comment from the voting user in this message, please insert {denycomment} where needed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeniedMessage
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Expired Message")]
        [Description("Specify the email notification text in HTML format in case of expired")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ExpiredMessage
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Approved Subject")]
        [Description("Specify the email subject for the email notification in case of approval")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApprovedMailSubject
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Denied Subject")]
        [Description("Specify the email subject for the email notification in case of denial")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeniedMailSubject
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Notify by email")]
        [DisplayName("Expired Subject")]
        [Description("Specify the email subject for the email notification in case of expired")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ExpiredMailSubject
        {
            get;
            set;
        }

        /// <summary>
        /// Mapped in Execute to a number written into the bookmark name: "At least one" gives 0,
        /// "Approve by all" gives 1 and "Sequential approval" gives 2. Any other text falls back to
        /// 0.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Approval Behavior")]
        [Description("Choose the approval behavior")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ApprovalBehaviorEditor), typeof(PropertyValueEditor))]
        public string ApprovalBehavior
        {
            get;
            set;
        }

        /// <summary>
        /// The range check runs only for "Sequential approval", but the value is always written
        /// into the bookmark name. An unset argument yields the int default, giving "{0}".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Delay")]
        [Description("Specify the number of days until the next user in the sequential approval can vote. This parameter is mandatory only when using the 'Sequential Approval'. The value must be greater than or equal to 1")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> DelayCount
        {
            get;
            set;
        }

        /// <summary>
        /// Required and checked to be at least 1. It becomes the first numeric segment of the
        /// bookmark name, for example "{3}" for three days.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Days")]
        [Description("Specify the number of days to wait for the approval. The value must be greater than or equal to 1")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<int> NbDays
        {
            get;
            set;
        }

        /// <summary>
        /// Used only when SelectedArguments is null or empty. The value "Unassigned Parameters" is
        /// written as an empty group, so the name gets "_G{}".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameter Group")]
        [Description("Specify the parameter group containing the parameters that need new input values")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterGroupsEditor), typeof(PropertyValueEditor))]
        public string ParameterGroup
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Mail Subject")]
        [Description("Specify the subject for the notification email")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NotificationEmailSubject
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Text")]
        [Description("Specify the notification text in HTML format")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NotificationText
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Notification Mail")]
        [Description("Specify the email notification text in HTML format")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EmailNotificationText
        {
            get;
            set;
        }

        /// <summary>
        /// When this list has entries, they are encoded into the bookmark name and ParameterGroup
        /// is ignored. The constructor starts it as an empty list.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Parameters")]
        [Description("Choose which parameters to be shown. If any parameters were selected the 'Parameter Group' value will be ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InArgumentsWithVisibilityDialogEditor), typeof(DialogPropertyValueEditor))]
        public List<ArgWithVisibility> SelectedArguments
        {
            get;
            set;
        }



        #endregion

        #region Output Arguments

        /// <summary>
        /// Set only by an approved vote whose payload carries ResumeValues. It holds those
        /// name/value pairs as a list.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Parameters")]
        [Description("Outputs a list of KeyValuePairs containing the changed parameter names and values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, object>>> Output
        {
            get;
            set;
        }

        /// <summary>
        /// Overwritten on every vote, so it reflects the most recent vote received.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Approved")]
        [Description("Outputs whether the operation was approved or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputApproved
        {
            get;
            set;
        }

        /// <summary>
        /// Set from the comment of each denied vote, so a later denial replaces an earlier comment.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Deny Comment")]
        [Description("Outputs the feedback comments from Approval")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputDenyComment
        {
            get;
            set;
        }

        /// <summary>
        /// Reset to "" in Execute. Each approved vote with a user name appends that name
        /// comma-separated, so votes from "a" and then "b" give "a,b".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output CSV Approved")]
        [Description("Outputs the CSV containing the users who have approved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputCSVApproved
        {
            get;
            set;
        }

        /// <summary>
        /// Built the same way as OutputCSVApproved, but from denied votes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output CSV Denied")]
        [Description("Outputs the CSV containing the users who have denied")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputCSVDenied
        {
            get;
            set;
        }

        #endregion

        #region Class Members

        /// <summary>
        /// The name of the bookmark currently open. The catch block in Execute uses it to remove a
        /// bookmark left from a failed step.
        /// </summary>
        private string bookmarkName { get; set; }
        /// <summary>
        /// A new Guid is drawn on every Execute so that each run's bookmark name is unique.
        /// </summary>
        private Guid bookmarkId;
        private Bookmark _bookmark;
        /// <summary>
        /// Obtained from the context in Execute. CacheMetadata supplies a default instance, so the
        /// lookup has one to return.
        /// </summary>
        private BookmarksExtension _extension;

        /// <summary>
        /// Snapshots of the evaluated input arguments, taken in Execute while the context is
        /// available.
        /// </summary>
        private string _approvedSubject;
        private string _deniedSubject;
        private string _expiredSubject;
        private string _notificationEmailSubject;
        private string _notificationText;
        private string _emailNotificationText;
        private string _customEscalationMessage;
        private string _approvalUsers;
        private string _approvalEscalationUsers;
        private string _approvedMessage;
        private string _deniedMessage;
        private int? _escalationDays;
        private string _expiredMessage;
        private string _notifyUser;
        /// <summary>
        /// Copied from the ResumeWf flag of the latest deserialized vote.
        /// </summary>
        private bool _resumeWf;
        /// <summary>
        /// Set to true once a vote arrives with Abort set. Nothing in the shown code clears it.
        /// </summary>
        private bool _abortWf;
        /// <summary>
        /// Replaced by a vote's ResumeValues when an approved vote carries them.
        /// </summary>
        private Dictionary<string, object> updatedParams = new Dictionary<string, object>();
        /// <summary>
        /// Filled in Execute with the current data-context values of the items named in
        /// CurrentItems. The keys have "Argument" removed from them.
        /// </summary>
        private Dictionary<string, object> sessionVariables = new Dictionary<string, object>();

        #endregion

        /// <summary>
        /// Sets the design-time defaults: the "At least one" behavior, stop on deny, keep the
        /// requester, default mails on, and user authentication requested.
        /// </summary>
        public ApprovalWithNewValues() : base()
        {
            this.SelectedArguments = new List<ArgWithVisibility>();
            this.ApprovalBehavior = "At least one";
            this.DenyAction = "Stop Execution";
            this.ExcludeRequesterUser = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            this.DeactivateDefaultMails = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            this.RequestUserAuthentication = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();

            // Flag kept by the base class. Execute creates a bookmark and waits on it, which a
            // native activity may do only when it reports that it can induce idle.
            this._CanInduceIdle = true;
        }

        /// <summary>
        /// Registers a provider so the runtime creates a BookmarksExtension when the host has not
        /// added one. Without it, the GetExtension call in Execute could find none.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.AddDefaultExtensionProvider(() => new BookmarksExtension());
            base.CacheMetadata(metadata);
        }
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, no bookmark is created. The activity then completes at
            // once, with its outputs unset.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                bookmarkId = Guid.NewGuid();

                // Each validation failure below throws into the catch block. There the error is
                // tracked and rethrown only when StopOnError is Yes.
                if (this.NbDays.Get(context) < 1)
                {
                    throw new Exception("Invalid value for Days parameter. The value must be greater than or equal to 1");
                }

                if (this.EscalationDays.Get(context).HasValue)
                {
                    if (this.EscalationDays.Get(context).Value < 1)
                    {
                        throw new Exception("Invalid value for EscalationDays parameter. The value must be greater than or equal to 1");
                    }
                }

                // The Delay check applies only to the exact text "Sequential approval". Other
                // behaviors accept a Delay of 0.
                if (this.ApprovalBehavior == "Sequential approval" && this.DelayCount.Get(context) < 1)
                {
                    throw new Exception("Invalid value for Delay parameter. The value must be greater than or equal to 1");
                }

                if (string.IsNullOrWhiteSpace(this.ApprovalUsers.Get(context)))
                {
                    throw new Exception("Please specify valid approval user(s)");
                }

                this._extension = context.GetExtension<BookmarksExtension>();
                bool continueOnDeny = this.DenyAction == "Continue" ? true : false;
                int approvalBehavior = 0;
                switch (this.ApprovalBehavior)
                {
                    case "At least one":
                        approvalBehavior = 0;
                        break;
                    case "Approve by all":
                        approvalBehavior = 1;
                        break;
                    case "Sequential approval":
                        approvalBehavior = 2;
                        break;
                    default:
                        approvalBehavior = 0;
                        break;
                }

                this._approvedSubject = this.ApprovedMailSubject.Get(context);
                this._deniedSubject = this.DeniedMailSubject.Get(context);
                this._expiredSubject = this.ExpiredMailSubject.Get(context);
                this._notificationEmailSubject = this.NotificationEmailSubject.Get(context);
                this._emailNotificationText = this.EmailNotificationText.Get(context);
                this._notificationText = this.NotificationText.Get(context);
                this._customEscalationMessage = this.EscalationMessage.Get(context);
                this._approvalUsers = this.ApprovalUsers.Get(context).ToLower().Trim();
                this._approvedMessage = this.ApprovedMessage.Get(context);
                this._expiredMessage = this.ExpiredMessage.Get(context);
                this._notifyUser = null;
                this._deniedMessage = this.DeniedMessage.Get(context);
                this._escalationDays = this.EscalationDays.Get(context);

                // Copies the current value of each tracked item from the workflow data context.
                // For example, key "CountArgument" looks up property "Count". Replace removes
                // every occurrence of "Argument" in the key, not just a trailing one.
                if (this.CurrentItems.Keys.Count() > 0)
                {
                    foreach (var key in this.CurrentItems.Keys)
                    {
                        // The PropertyDescriptorCollection indexer returns null for an unknown
                        // name. Such keys are skipped rather than failing.
                        var propertyDescriptor = context.DataContext.GetProperties()[key.Replace("Argument", "")];
                        if (propertyDescriptor != null)
                        {
                            var value = propertyDescriptor.GetValue(context.DataContext);
                            // Dictionary.Add throws when the same stripped name is added twice.
                            // The catch block below would then handle that.
                            sessionVariables.Add(key.Replace("Argument", ""), value);
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(this.NotifyUser.Get(context)))
                {
                    this._notifyUser = this.NotifyUser.Get(context).ToLower();
                }
                if (!string.IsNullOrWhiteSpace(this.ApprovalEscalationUsers.Get(context)))
                {
                    this._approvalEscalationUsers = this.ApprovalEscalationUsers.Get(context).ToLower().Trim();
                }

                // Example name for Days 3, deny stops, sequential approval, Delay 1:
                // "RALVIDORActivityApprovalWithValuesBookmark_<guid>{<Id>}_{3}_{False}_{2}_{1}".
                // There is no separator between the guid and "{". The settings travel only in this
                // name, so the order of the segments must stay fixed.
                this.bookmarkName = "RALVIDORActivityApprovalWithValuesBookmark_" + this.bookmarkId + "{" + base.Id + "}_{" + this.NbDays.Get(context) + "}_{" + continueOnDeny.ToString() + "}_{" + approvalBehavior.ToString() + "}_{" + this.DelayCount.Get(context).ToString() + "}";

                List<ArgWithVisibility> selectedArguments = SelectedArguments;
                // The substitution happens before the check below, so "Unassigned Parameters"
                // still takes the group branch and produces "_G{}".
                string selectedGroup = this.ParameterGroup == "Unassigned Parameters" ? "" : this.ParameterGroup;
                if (selectedArguments != null && selectedArguments.Any())
                {
                    // Each selected argument becomes Name(T) when visible or Name(F) when hidden,
                    // joined with "-". For example, visible "A" and hidden "B" give
                    // "_P{A(T)-B(F)}".
                    this.bookmarkName += "_P{" + string.Join("-", selectedArguments.Select(x => string.Format("{0}({1})", x.Name, (x.Visible ? "T" : "F")))) + "}";
                }
                else if (!string.IsNullOrWhiteSpace(this.ParameterGroup))
                {
                    this.bookmarkName += "_G{" + selectedGroup + "}";
                }


                // Clears both CSV outputs at the start of a run. BookmarkResumed builds them up by
                // appending to whatever value these currently hold.
                this.OutputCSVApproved.Set(context, "");
                this.OutputCSVDenied.Set(context, "");

                // The flag suffixes are appended in a fixed order after the parameter segment:
                // "_ExcludeInitUser", then "_MailsEnabled", then "_RequestUserAuth".
                if (this.ExcludeRequesterUser == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                {
                    this.bookmarkName += "_ExcludeInitUser";
                }
                if (this.DeactivateDefaultMails == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                {
                    this.bookmarkName += "_MailsEnabled";
                }
                if (this.RequestUserAuthentication == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                {
                    this.bookmarkName += "_RequestUserAuth";
                }

                // While this bookmark exists, the activity does not complete. Execution continues
                // only when the host resumes the bookmark by its exact name.
                this._bookmark = context.CreateBookmark(this.bookmarkName, this.BookmarkResumed);
            }
            catch (Exception ex)
            {
                // The removal is wrapped in its own try because the failure may have happened
                // before any bookmark was created. Any error from the removal is ignored.
                try
                {
                    context.RemoveBookmark(bookmarkName);
                }
                catch
                {

                }

                // Builds a single text from the exception and its inner exception, if there is
                // one. That text is both tracked and used as the message of a rethrown exception.
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                this.TrackData("", message, context);

                // With StopOnError not Yes, the error is only tracked. The activity then completes
                // without a bookmark, and the outputs keep whatever was set before the failure.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(message);
            }
        }

        /// <summary>
        /// A byte[] payload is treated as one vote. Any other payload, including null, ends the
        /// approval by removing every bookmark.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            byte[] result = value as byte[];
            if (result != null)
            {
                // The vote decides which branch runs. Its ResumeWf and Abort flags are stored in
                // fields, and its ResumeValues may overwrite workflow variables.
                ActivityVoteDetails _voteDetails = RALVIDOR.Helpers.Serialization.DeserializeObject<ActivityVoteDetails>(result, true, false, false);
                this._resumeWf = _voteDetails.ResumeWf;
                if (_voteDetails.Approved)
                {
                    this.OutputApproved.Set(context, true);
                    if (!string.IsNullOrWhiteSpace(_voteDetails.User))
                    {
                        List<string> users = new List<string>();
                        // Splitting the current CSV and joining it again with the new user appends
                        // one entry. For example, "a" plus vote "b" becomes "a,b".
                        if (!string.IsNullOrWhiteSpace(this.OutputCSVApproved.Get(context)))
                        {
                            users = this.OutputCSVApproved.Get(context).Split(',').ToList();
                        }

                        users.Add(_voteDetails.User);
                        string outputCSV = string.Join(",", users);
                        this.OutputCSVApproved.Set(context, outputCSV);
                    }

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData(_voteDetails.User, "approved", context);
                    }
                    // ChangeInputValues returns true in every case, so this branch runs exactly
                    // when ResumeValues is not null.
                    if (_voteDetails.ResumeValues != null && this.ChangeInputValues(context, _voteDetails.ResumeValues))
                    {
                        updatedParams = _voteDetails.ResumeValues;
                        foreach (var kvp in _voteDetails.ResumeValues)
                        {

                            // Array values are tracked as comma-joined text; for example, an int[]
                            // of 1 and 2 is tracked as "1,2". Non-array values are tracked through
                            // "as string", so any non-string value is tracked as null.
                            if (kvp.Value != null && kvp.Value.GetType().IsArray)
                            {
                                string val = string.Join(",", ((System.Collections.IEnumerable)kvp.Value).Cast<object>());
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    this.TrackData(kvp.Key, val, context);
                                }
                            }
                            else
                            {
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    this.TrackData(kvp.Key, kvp.Value as string, context);
                                }
                            }
                        }

                        // The pairs are exposed exactly as received, before any tracking
                        // conversion. Entries that ChangeInputValues could not apply are still
                        // included.
                        this.Output.Set(context, _voteDetails.ResumeValues.ToList());
                    }

                    // Swaps the open bookmark for one named with "Resumed" after the prefix, so
                    // the activity keeps waiting for more votes or the final resume. The new name
                    // still contains the old prefix, so each further vote inserts another
                    // "Resumed", as in "...BookmarkResumedResumed_...".
                    context.RemoveBookmark(bookmark.Name);
                    this.bookmarkName = bookmark.Name.Replace("RALVIDORActivityApprovalWithValuesBookmark", "RALVIDORActivityApprovalWithValuesBookmarkResumed");
                    this._bookmark = context.CreateBookmark(this.bookmarkName, this.BookmarkResumed);
                }
                else if (!_voteDetails.Approved)
                {
                    // A denied vote records its user in OutputCSVDenied, in the same way approved
                    // votes are appended.
                    if (!string.IsNullOrWhiteSpace(_voteDetails.User))
                    {
                        List<string> users = new List<string>();
                        if (!string.IsNullOrWhiteSpace(this.OutputCSVDenied.Get(context)))
                        {
                            users = this.OutputCSVDenied.Get(context).Split(',').ToList();
                        }

                        users.Add(_voteDetails.User);
                        string outputCSV = string.Join(",", users);
                        this.OutputCSVDenied.Set(context, outputCSV);
                    }

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData(_voteDetails.User, "denied", context);
                        this.TrackData("Comment", _voteDetails.Comment, context);
                    }
                    // Denial overwrites OutputApproved even after earlier approvals, and it leaves
                    // Output unchanged.
                    this.OutputApproved.Set(context, false);
                    this.OutputDenyComment.Set(context, _voteDetails.Comment);

                    // A denial does not end the wait. A new "Resumed" bookmark is opened exactly
                    // as in the approved branch.
                    context.RemoveBookmark(bookmark.Name);
                    this.bookmarkName = bookmark.Name.Replace("RALVIDORActivityApprovalWithValuesBookmark", "RALVIDORActivityApprovalWithValuesBookmarkResumed");
                    this._bookmark = context.CreateBookmark(this.bookmarkName, this.BookmarkResumed);
                }

                // Checked after either branch, so any vote can set the abort flag.
                if (_voteDetails.Abort)
                {
                    this._abortWf = true; ;
                }
            }
            else
            {
                // The final resume tracks the accumulated CSV outputs before all bookmarks are
                // removed. Once no bookmarks remain, the activity completes.
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    this.TrackData("Status", "Resuming workflow", context);
                    this.TrackData("OutputCSVApproved", this.OutputCSVApproved.Get(context), context);
                    this.TrackData("OutputCSVDenied", this.OutputCSVDenied.Get(context), context);
                }
                try
                {
                    // Errors from removing the bookmarks are ignored, so the final resume always
                    // finishes without throwing.
                    context.RemoveAllBookmarks();
                }
                catch { }
            }
        }
        /// <summary>
        /// Writes each pair into the workflow data context property of the same name; Find is
        /// called with ignoreCase true, so "count" matches "Count". An unknown name makes Find
        /// return null, and the resulting exception is swallowed, as are type-mismatch errors from
        /// SetValue. Such pairs are skipped, and the method returns true regardless.
        /// </summary>
        private bool ChangeInputValues(NativeActivityContext context, Dictionary<string, object> parameters)
        {
            var wfDataContext = context.DataContext;
            var properties = wfDataContext.GetProperties();
            foreach (var p in parameters)
            {
                try
                {
                    properties.Find(p.Key, true).SetValue(wfDataContext, p.Value);
                }
                catch { }
            }
            return true;
        }

    }
}
