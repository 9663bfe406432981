/*
 * Workflow activity that creates an Azure AD user through Microsoft Graph with a display name, a
 * password that does not expire, and an optional federated sign-in identity. Execute first checks
 * that the activity is enabled and that a display name and at least one of the three password
 * inputs are set. It then builds the Graph User in CreateUser and, if the connection input is an
 * AzureADConnectionToken, creates a bookmark and runs the create call inside BookmarkThread. That
 * callback tracks the outcome, writes the Success output and always resumes the bookmark.
 * Exceptions raised before the bookmark, including CreateUser's identity validation, go to
 * base.ThrowException.
 */
using RALVIDOR.Helpers.Cryptography;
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
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// The class attributes register the activity in the toolbox and activity tree and assign
    /// CreateDesigner as its designer surface.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("User Create Social Identity")]
    [CustomDescription("Create a user with social identity and the specified parameters in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesigner))]
    public class UserCreate_SocialIdentity : RALVIDORActivityBase
    {
        /// <summary>
        /// Execute reads this with an "as AzureADConnectionToken" cast, so an object of any other
        /// type behaves like a missing token and no user is created.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User Display Name")]
        [Description("Enter the display name for the new user. Gets or sets display name. The name displayed in the address book for the user. This is usually the combination of the user's first name, middle initial and last name. This property is required when a user is created and it cannot be cleared during updates.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserDisplayName { get; set; }

        /// <summary>
        /// CreateUser decrypts this value with Decrypt.TripleDES and uses it only when both
        /// UserPasswordPlaintext and UserPasswordBinding are blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password")]
        [Description("Enter the password for the new user. The password must satisfy minimum requirements as specified by the passwordPolicies property. By default, a strong password is required.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPassword { get; set; }

        /// <summary>
        /// This is decrypted with the same TripleDES call as UserPassword and takes precedence over
        /// it, but not over UserPasswordPlaintext.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password Binding")]
        [Description("Bind to a variable containing the encrypted user password (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordBinding { get; set; }

        /// <summary>
        /// This input has the highest precedence and is placed in the password profile as given,
        /// with no decryption.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password as Plaintext")]
        [Description("Set Userpassword as Plaintext value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordPlaintext { get; set; }

        /// <summary>
        /// This becomes the Issuer of a "federated" identity, and CreateUser throws if it is set
        /// while IdentityFederatedIdentifier is blank, or the other way round.
        /// </summary>
        [Category("Federated Identity")]
        [DisplayName("Domain")]
        [Description("Specifies the domain name of the external identity with the signin type 'federate'. For local accounts (where signInType is not federated), this property is the local B2C tenant default domain name, for example contoso.onmicrosoft.com. For external users from other Azure AD organization, this will be the domain of the federated organization, for example contoso.com. 512 character limit.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IdentityFederatedDomain { get; set; }

        /// <summary>
        /// This becomes IssuerAssignedId and is used only together with IdentityFederatedDomain.
        /// </summary>
        [Category("Federated Identity")]
        [DisplayName("Identifier")]
        [Description("Specifies the unique identifier assigned to the user by the issuer. The combination of domain and identifier must be unique within the organization.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IdentityFederatedIdentifier { get; set; }

        /// <summary>
        /// Only the bookmark callback writes this output, so it is not assigned when the activity
        /// is disabled, when inputs are missing, or when the token cast fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserCreate result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public UserCreate_SocialIdentity ()
        {
            // This marks the activity as able to go idle, which the bookmark-based wait in Execute
            // depends on.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Because | binds tighter than &&, the three password checks are grouped, so any one
            // non-blank password input is enough. All three are evaluated with no short-circuit.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(UserDisplayName.Get(context))
                && !string.IsNullOrWhiteSpace(UserPassword.Get(context)) | !string.IsNullOrWhiteSpace(UserPasswordBinding.Get(context)) | !string.IsNullOrWhiteSpace(UserPasswordPlaintext.Get(context)))
            {
                try
                {
                    //We will need the connToken no matter what!
                    AzureADConnectionToken connToken = null;
                    connToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    // The user is built before the token check, so a half-filled federated
                    // identity throws here even when the token is missing.
                    var user = CreateUser(context);

                    if (connToken != null)
                    {
                        // The bookmark name is shared by every tracking, output and resume call in
                        // the callback below.
                        string bookmark = CreateBookmark(context);

                        base.BookmarkThread(context.WorkflowInstanceId, bookmark, () =>
                        {
                            try
                            {
                                //Excecute/"Do Work"
                                IAzureADUserService userService = new AzureADUserService(connToken);
                                // .Result blocks until the Graph task ends, and any failure it
                                // raises is caught by the catch below.
                                var result = userService.CreateUser(user).Result;

                                // Tracking messages are written only when TrackOutputs is Yes, but
                                // Success is set either way.
                                if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == true)
                                    BookmarkTrackData(bookmark, "UserCreate_SocialIdentity did execute successfully. The user was successfully created!");
                                else 
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == false)
                                    BookmarkTrackData(bookmark, "UserCreate_SocialIdentity did NOT execute successfully. The user was NOT created!");

                                BookmarkSetValue(bookmark, Success, result);
                            }
                            catch (Exception wfE)
                            {
                                // Any exception from the service or its task, not only a token
                                // problem, is reported with this message and turns into Success =
                                // false.
                                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmark, string.Format("{0} did not execute successfully. Token is NOT valid! |Exception -> '{1}'", "UserCreate_SocialIdentity", wfE));
                                //Return false if Create kills any error!
                                BookmarkSetValue(bookmark, Success, false);
                            }
                            finally
                            {
                                // The bookmark is resumed in finally, so the workflow continues
                                // whether the create call succeeded, returned false or threw.
                                ResumeBookmark(bookmark);
                            }
                        });
                    }//End if connToken was not null!
                    else
                    {
                        // A null or wrongly typed token only produces a tracked error. No
                        // exception is thrown and Success is left unset.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", "UserCreate_SocialIdentity could not be created. Please check your input parameters!", context);
                    }
                }
                catch (Exception e)
                {
                    // This handles exceptions from reading inputs and from CreateUser, not those
                    // raised inside the bookmark callback, which that callback catches itself.
                    base.ThrowException(context, e, "Execute");
                }
            }//End if activity is enabled!
        }//End method Execute

        /// <summary>
        /// Builds the Graph User from the activity inputs. The Execute guard ensures that at least
        /// one password input is non-blank.
        /// </summary>
        private User CreateUser(NativeActivityContext context)
        {
            List<ObjectIdentity> identities = new List<ObjectIdentity>();
            var userP = "";
            // The order is plaintext, then binding, then UserPassword. For example, if plaintext
            // is blank and binding holds a value, the binding is decrypted and UserPassword is
            // ignored.
            if (!string.IsNullOrWhiteSpace(UserPasswordPlaintext.Get(context)))
            {
                userP = UserPasswordPlaintext.Get(context);
            }
            else if (!string.IsNullOrWhiteSpace(UserPasswordBinding.Get(context)))
            {
                // The decryption key comes from Globals.GetString(Globals.lsb), the same key used
                // for UserPassword below.
                userP = Decrypt.TripleDES(UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }
            else
            {
                // This branch is reached only when the other two are blank, so the guard in
                // Execute ensures UserPassword is non-blank here.
                userP = Decrypt.TripleDES(UserPassword.Get(context), Globals.GetString(Globals.lsb));
            }

            User user = new User
            {
                DisplayName = UserDisplayName.Get(context)
            };
            // The user is not asked to change this password at first sign-in.
            user.PasswordProfile = new PasswordProfile
            {
                Password = userP,
                ForceChangePasswordNextSignIn = false
            };
            // The password policy is set so that this password never expires.
            user.PasswordPolicies = "DisablePasswordExpiration";

            var identityFederatedDomain = IdentityFederatedDomain.Get(context);
            var identityFederatedIdentifier = IdentityFederatedIdentifier.Get(context);

            // Counting blanks covers all three cases: both blank gives 2 and adds no identity,
            // both filled gives 0 and adds one, and only one filled gives 1 and throws.
            var list = new List<string> { identityFederatedDomain, identityFederatedIdentifier };
            // if one is filled, but the other is empty - throw an exception
            var emptyStrings = list.Count(x => string.IsNullOrWhiteSpace(x));
            if (emptyStrings == 1) {
                throw new Exception($"When adding a federated identity, please provide both Domain and Identifier");
            }

            // After the check above, a non-blank domain means the identifier is also non-blank.
            if (!string.IsNullOrWhiteSpace(identityFederatedDomain)) {
                identities.Add(new ObjectIdentity()
                {
                    SignInType = "federated",
                    Issuer = identityFederatedDomain,
                    IssuerAssignedId = identityFederatedIdentifier,
                });
            }

            // When no federated identity was given, an empty list is assigned rather than leaving
            // Identities null.
            user.Identities = identities;

            return user;
        }
    }
}
