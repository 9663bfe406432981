/*
 * Workflow activity that creates an Azure AD user through the user service's CreateUser. Execute
 * first requires the activity to be enabled, the display name, mail nickname and UPN to be
 * non-blank, and at least one of three password arguments to be set. It then works out the clear
 * password and builds a Microsoft Graph User object. The blocking service call, the tracking and
 * the Success output run in a delegate passed to BookmarkThread under a bookmark created first,
 * and that bookmark is resumed when the delegate ends. Failures during the call give Success
 * false, while failures before the handoff go to ThrowException.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Statements;
using System.ComponentModel;
using System.IO;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.Graph;


namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// ShowInToolbox(false) hides this activity from the toolbox, and CreateDesigner draws it.
    /// </summary>
    [CustomDescriptionAttribute("Create a user with the specified parameters in Azure Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/User Management")]
    [DisplayName("User Create")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(CreateDesigner))]
    public class UserCreate : RALVIDORActivityBase
    {
        #region ### Properties (Input) ###

        /// <summary>
        /// Only an AzureADConnectionToken lets the create go ahead; any other value, including
        /// null, is tracked as an invalid token.
        /// </summary>
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Must be non-blank for Execute to run, and it is passed to the Graph user untrimmed.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Display Name")]
        [Description("Enter the display name for the new user. Gets or sets display name. The name displayed in the address book for the user. This is usually the combination of the user's first name, middle initial and last name. This property is required when a user is created and it cannot be cleared during updates.")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserDisplayName { get; set; }
      
        /// <summary>
        /// A plain string set at design time rather than a workflow argument. bool.Parse turns it
        /// into the Graph flag, accepting "True" or "False" in any case and throwing
        /// FormatException for anything else.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Account Enabled")]
        [Description("Sets account enabled. True if the account is enabled; otherwise, false. This property is required when a user is created. Default is 'True'.")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string AccountEnabled { get; set; }

        /// <summary>
        /// Required non-blank, and it is the only input trimmed before it goes into the User
        /// object.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mail Nickname")]
        [Description("Enter the mail nickname. The mail alias for the user. This property must be specified when a user is created.")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MailNickname { get; set; }

        /// <summary>
        /// Required non-blank and sent exactly as entered.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        /// <summary>
        /// Holds an encrypted value that is decrypted with TripleDES, used only when neither the
        /// plaintext nor the binding argument is set.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password")]
        [Description("Enter the password for the new user. The password must satisfy minimum requirements as specified by the passwordPolicies property. By default, a strong password is required.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserPassword { get; set; }

        /// <summary>
        /// Decrypted the same way as UserPassword; it takes priority over UserPassword but gives
        /// way to UserPasswordPlaintext.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password Binding")]
        [Description("Bind to a variable containing the encrypted user password " +
            "(This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordBinding { get; set; }

        /// <summary>
        /// Used as is, with no decryption, and preferred over both encrypted sources whenever it is
        /// non-blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password as Plaintext")]
        [Description("Set Userpassword as Plaintext value")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordPlaintext { get; set; }

        /// <summary>
        /// Design-time string parsed with bool.Parse in the same way as AccountEnabled and placed
        /// in the PasswordProfile.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Force Change Password Next SignIn")]
        [Description("Sets forceChangePasswordNextSignIn. True if the user must change their password on the next login; otherwise False. Default is 'True'.")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string ForceChangePasswordNextSignIn { get; set; }

        #endregion

        #region ### Properties (Output) ###

        /// <summary>
        /// Set only from the bookmark delegate, so it stays unset when Execute skips the create.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserCreate result. True if successful.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        #endregion

        public UserCreate()
        {
            // Both flags default to the string form of True, so bool.Parse succeeds on an activity
            // that was never edited.
            AccountEnabled = TrueFalseEditor.TrueFalse.True.ToString();
            ForceChangePasswordNextSignIn = TrueFalseEditor.TrueFalse.True.ToString();
            // Allows the workflow to idle while the background create runs under a bookmark.
            base._CanInduceIdle = true;
        }

        /// <summary>
        /// Because | binds tighter than &amp;&amp;, the three password checks form one group: at
        /// least one password source must be non-blank, and all three are evaluated. For example,
        /// with only UserPasswordBinding set, the group is true and the create proceeds.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //Check Activity State
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.UserDisplayName.Get(context)) &&
                !string.IsNullOrWhiteSpace(this.MailNickname.Get(context)) && !string.IsNullOrWhiteSpace(this.UserPrincipalName.Get(context)) &&
                (!string.IsNullOrWhiteSpace(this.UserPassword.Get(context))) | (!string.IsNullOrWhiteSpace(this.UserPasswordBinding.Get(context))) | (!string.IsNullOrWhiteSpace(this.UserPasswordPlaintext.Get(context))))
            {
                try
                {
                    // The as-cast gives null for a missing token or a value of the wrong type.
                    AzureADConnectionToken azureADConnectionToken = this.ConnectionToken.Get(context) as AzureADConnectionToken;
                    if (azureADConnectionToken != null)
                    {
                        #region ### Declare Global Variables ###

                        // The priority is plaintext, then binding, then UserPassword. For example,
                        // with a blank plaintext and a filled binding, the binding is decrypted
                        // and UserPassword is ignored even if it is set.
                        string clearPassword = "";

                        if (!string.IsNullOrWhiteSpace(this.UserPasswordPlaintext.Get(context)))
                        {
                            clearPassword = this.UserPasswordPlaintext.Get(context);
                        }
                        else if (!string.IsNullOrWhiteSpace(this.UserPasswordBinding.Get(context)))
                        {
                            // The key string comes from the same Globals call that is used for
                            // UserPassword below.
                            clearPassword = Decrypt.TripleDES(this.UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            // Reached only when the entry check passed on UserPassword alone, so
                            // it is non-blank here.
                            clearPassword = Decrypt.TripleDES(this.UserPassword.Get(context), Globals.GetString(Globals.lsb));
                        }

                        // Built before the bookmark so that the delegate only uses this captured
                        // object and not the context. A bool.Parse failure here throws before any
                        // bookmark exists and is handled by ThrowException.
                        User newUser = new User
                        {
                            DisplayName = this.UserDisplayName.Get(context),
                            AccountEnabled = bool.Parse(this.AccountEnabled),
                            MailNickname = this.MailNickname.Get(context).Trim(),
                            UserPrincipalName = this.UserPrincipalName.Get(context),
                            PasswordProfile = new PasswordProfile
                            {
                                Password = clearPassword,
                                ForceChangePasswordNextSignIn = bool.Parse(this.ForceChangePasswordNextSignIn)
                            }
                        };

                        #endregion

                        // The bookmark id links the delegate's tracking, output and resume calls
                        // to this activity instance.
                        string bookmarkId = base.CreateBookmark(context);
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, delegate
                        {
                            try
                            {
                                // .Result blocks the delegate until CreateUser finishes, and its
                                // bool decides both the tracking message and Success.
                                bool execResult = ((IAzureADUserService)new AzureADUserService(azureADConnectionToken)).CreateUser(newUser).Result;
                                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && execResult == true)
                                {
                                    base.BookmarkTrackData(bookmarkId, "UserCreate did execute successfully. The user was successfully created!");
                                }
                                else if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && execResult == false)
                                {
                                    base.BookmarkTrackData(bookmarkId, "UserCreate did NOT execute successfully. The user was NOT created!");
                                }
                                // Success mirrors the service result even when tracking is off.
                                base.BookmarkSetValue(bookmarkId, this.Success, execResult);
                            }
                            catch (Exception uc)
                            {
                                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The tracked message includes the full exception text.
                                    base.BookmarkTrackData(bookmarkId, string.Format("{0} could not be created. Please check your input parameters! |Exception -> '{1}'", "UserCreate", uc));
                                }
                                // A thrown failure reports false instead of faulting the workflow.
                                base.BookmarkSetValue(bookmarkId, this.Success, false);
                            }
                            finally
                            {
                                // Resumes on every path so the workflow instance does not stay
                                // idle on the bookmark.
                                base.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // An invalid token is only tracked, Success stays unset and no bookmark is
                        // created.
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("Error", "UserCreate did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in reading arguments, decrypting the password, parsing the
                    // flags or setting up the bookmark.
                    base.ThrowException(context, ex, "Execute");
                }
            }
        }
    }


}
