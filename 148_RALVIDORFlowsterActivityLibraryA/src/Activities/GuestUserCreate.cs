/*
 * Invites a guest user into Azure Active Directory from the workflow's arguments and reports
 * whether the invitation worked. Execute reads every argument on the workflow thread and builds a
 * Graph User object from them. It then creates a bookmark and gives a thread to BookmarkThread.
 * That thread calls AzureADUserService.CreateGuestUser, writes Success through BookmarkSetValue
 * and resumes the bookmark in its finally block, so the activity ends once the call finishes.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.Graph;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Guest User Create")]
    [CustomDescription("Invite a user with the specified parameters in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesigner))]
    public class GuestUserCreate : RALVIDORActivityBase
    {
        #region Parameter

        #region Connection

        /// <summary>
        /// Typed as object so any workflow value can be bound; Execute accepts it only when it is
        /// an AzureADConnectionToken, and a null or any other type goes to the "Token is not valid"
        /// branch.
        /// </summary>
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> ConnectionToken { get; set; }

        #endregion

        #region Parameters

        /// <summary>
        /// Blank or whitespace here makes Execute return without doing anything, so no output is
        /// set and nothing is tracked.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Display Name")]
        [Description("Enter the display name for the new user. The name displayed in the address book for the user. This is usually the combination of the user's first name, middle initial and last name. This property is required when a user is created and it cannot be cleared during updates.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserDisplayName { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time; Execute runs it
        /// through Boolean.Parse, so text other than True or False (in any case) throws and ends up
        /// in ThrowException.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Account Enabled")]
        [Description("Sets account enabled. True if the account is enabled; otherwise, false. This property is required when a user is created. Default is 'True'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string AccountEnabled { get; set; }

        /// <summary>
        /// Read on the workflow thread and passed as the redirect target to CreateGuestUser.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Invite Redirect Url")]
        [Description("Enter the URL the user should be redirected to once the invitation is redeemed.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> InviteRedirectUrl { get; set; }

        /// <summary>
        /// Copied into User.Mail as given; nothing here checks its format.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Mail")]
        [Description("Enter the mail address of the invited user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Mail { get; set; }

        #endregion

        #region Read-Only Output

        /// <summary>
        /// Written only from the background thread through BookmarkSetValue; on the skip path and
        /// the invalid-token path it is never assigned.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the GuestUserCreate result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        #endregion

        #endregion

        #region Constructor
        public GuestUserCreate() : base()
        {
            // The enum name gives the string "True", which Boolean.Parse later accepts, so
            // accounts are enabled unless the designer changes it.
            this.AccountEnabled = TrueFalseEditor.TrueFalse.True.ToString();

            // The activity waits on a bookmark while the thread runs, so it is marked as able to
            // go idle.
            this._CanInduceIdle = true;
        }
        #endregion

        #region Execute
        /// <summary>
        /// Runs only when Enabled is Yes and a display name is given; otherwise it returns at once.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Check if the parameter is set to deactivate and check if required parameter are set
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !String.IsNullOrWhiteSpace(UserDisplayName.Get(context)))
            {
                try
                {
                    // The as cast yields null both for an unbound argument and for a value of
                    // another type.
                    var azureADConnectionToken = (ConnectionToken.Get(context) as AzureADConnectionToken);

                    // check if the token object is not null
                    if (azureADConnectionToken != null)
                    {
                        // Create a new user object
                        User newUser = new User
                        {
                            DisplayName = UserDisplayName.Get(context),
                            AccountEnabled = Boolean.Parse(AccountEnabled),
                            Mail = Mail.Get(context)
                        };

                        // Get bookmark id for next async call
                        var bookmarkId = CreateBookmark(context);

                        // Read here because the thread below only uses captured locals and never
                        // the activity context.
                        var iRedirectUrl = InviteRedirectUrl.Get(context);

                        // Create the thread so that the connection wait does not block the designer's execution.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                // declare connection object
                                IAzureADUserService _azureADConnection = new AzureADUserService(azureADConnectionToken);

                                // Result blocks only the background thread; a failed task arrives
                                // as an AggregateException and is handled by the catch below.
                                bool result = _azureADConnection.CreateGuestUser(newUser, iRedirectUrl).Result;

                                // Tracking messages appear only when TrackOutputs is Yes, but
                                // Success is written in every case.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == true)
                                {
                                    // track results to UI
                                    BookmarkTrackData(bookmarkId, "GuestUserCreate did execute successfully. The user was successfully created!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == false)
                                {
                                    // track results to UI
                                    BookmarkTrackData(bookmarkId, "GuestUserCreate did NOT execute successfully. The user was NOT created!");
                                }

                                BookmarkSetValue(bookmarkId, Success, result);
                            }
                            catch (Exception excep)
                            {
                                // The full exception, including its stack trace, goes into the
                                // tracked message.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, String.Format("{0} could not be created. Please check your input parameters! |Exception -> '{1}'", "GuestUserCreate", excep));
                                }

                                // Any exception counts as a failed invite, so Success is false
                                // rather than left unset.
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resume the bookmark to end this activity's execution
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else
                    {
                        // No bookmark exists on this path, so the activity completes at once and
                        // Success stays unassigned.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // track results to UI
                            TrackData("Error", "GuestUserCreate did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Exceptions from reading arguments, Boolean.Parse or setting up the thread
                    // are passed on with the "Execute" label.
                    ThrowException(context, exc, "Execute");
                }
            }
        }

        #endregion
    }
}
