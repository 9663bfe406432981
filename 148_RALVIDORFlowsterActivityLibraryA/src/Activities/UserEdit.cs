/*
 * Exposes a workflow activity that updates an existing Azure AD user through Microsoft Graph.
 * Execute reads the connection token, UPN and manager UPN, and calls CreateUpdateUser to build a
 * Graph User from the other arguments. It then creates a bookmark and runs the update inside the
 * callback given to BookmarkThread. That callback records the outcome in Success and resumes the
 * bookmark. Most inputs are workflow InArguments read through the NativeActivityContext, but
 * AccountEnabled is a plain string fixed at design time, and additional attributes are copied onto
 * the User by reflection after the fixed fields are set.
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
using System.Reflection;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// ShowInToolbox(false) keeps the activity out of the toolbox; the tree path, designer, display
    /// name and icon attributes describe how it is shown elsewhere.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/User Management")]
    [Designer(typeof(CreateDesigner))]
    [DisplayName("User Edit")]
    [CustomDescription("Updates a user with the specified parameters and properties in Azure Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(false)]
    public class UserEdit : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so any value can be bound; Execute casts it with 'as' to
        /// AzureADConnectionToken, so a value of any other type behaves like a missing token.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Besides being required, a blank or whitespace-only value makes Execute do nothing at
        /// all, and the same value is passed to UpdateUser to identify the user.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        /// <summary>
        /// A plain string, not an InArgument, so it is fixed when the workflow is designed;
        /// CreateUpdateUser passes it to bool.Parse, so it must read "True" or "False" in any
        /// casing.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Account Enabled")]
        [Description("Sets account enabled. True if the account is enabled; otherwise, false.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string AccountEnabled { get; set; }

        /// <summary>
        /// CreateUpdateUser splits this on ';', so "111;222" yields two numbers and a value without
        /// ';' yields a one-element list.
        /// </summary>
        [Category("Job Info")]
        [DisplayName("Business Phone")]
        [Description("Enter business phone number of the updated user, only one number can be set. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BusinessPhones { get; set; }

        [Category("Contact Info")]
        [DisplayName("City")]
        [Description("Enter the city in which the updated user is located.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> City { get; set; }

        /// <summary>
        /// Not put on the User object; Execute passes it to UpdateUser as its own argument.
        /// </summary>
        [Category("Job Info")]
        [DisplayName("Manager")]
        [Description("Enter the upn of the manager of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Manager { get; set; }

        [Category("Contact Info")]
        [DisplayName("Country")]
        [Description("Enter the Country of the updated user. F.e.: 'US' or 'UK'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Country { get; set; }

        [Category("Job Info")]
        [DisplayName("Department")]
        [Description("Enter the department in which the updated user works in.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Department { get; set; }

        [Category("Identity")]
        [DisplayName("Display Name")]
        [Description("Enter the name displayed in the address book for the user. This is usually the combination of the user's first name, middle initial and last name. This property cannot be cleared during updates.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserDisplayName { get; set; }

        [Category("Identity")]
        [DisplayName("Given Name")]
        [Description("Enter the given (first) name of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserGivenName { get; set; }

        [Category("Job Info")]
        [DisplayName("Job Title")]
        [Description("Enter the job title of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JobTitle { get; set; }

        [Category("Job Info")]
        [DisplayName("Company Name")]
        [Description("Enter the company name of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CompanyName { get; set; }

        [Category("Job Info")]
        [DisplayName("Employee ID")]
        [Description("Enter the employee id of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EmployeeId { get; set; }

        [Category("Contact Info")]
        [DisplayName("Mail Nickname")]
        [Description("Enter the mail alias of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MailNickname { get; set; }

        [Category("Contact Info")]
        [DisplayName("Mobile Phone")]
        [Description("Enter the primary cellular phone number of the updated user. Only one number can be set.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MobilePhone { get; set; }

        [Category("Job Info")]
        [DisplayName("Office Location")]
        [Description("Enter the office location of the user's place of business.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OfficeLocation { get; set; }

        [Category("Identity")]
        [DisplayName("User Password")]
        [Description("Enter the password for the updated user. The password needs to satisfy the minimum requirements as specified in the password policies property. By default, a strong password is required.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPassword { get; set; }

        /// <summary>
        /// When non-blank this wins over UserPassword; CreateUpdateUser decrypts it before use.
        /// </summary>
        [Category("Identity")]
        [DisplayName("User Password Binding")]
        [Description("Bind to a variable containing the encrypted user password (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordBinding { get; set; }

        [Category("Contact Info")]
        [DisplayName("Postal Code")]
        [Description("Enter the postal code for the updated user's postal address. The postal code is specific to the user's country/region. In the United States of America, this attribute contains the ZIP code.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PostalCode { get; set; }

        [Category("Identity")]
        [DisplayName("Preferred Language")]
        [Description("Enter the preferred language for the updated user. Should follow ISO 639-1 Code; for example 'en-US'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PreferredLanguage { get; set; }

        [Category("Contact Info")]
        [DisplayName("Other Mails")]
        [Description("Enter a semicolon separeted list of extra mails of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OtherMails { get; set; }

        [Category("Contact Info")]
        [DisplayName("State")]
        [Description("Enter the state or province of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> State { get; set; }

        [Category("Contact Info")]
        [DisplayName("Street Address")]
        [Description("Enter the street address of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> StreetAddress { get; set; }

        [Category("Identity")]
        [DisplayName("Surname")]
        [Description("Enter the surname (family or last name) of the updated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Surname { get; set; }

        [Category("Job Info")]
        [DisplayName("Usage Location")]
        [Description("Enter the country of the usage location. Necessary for users with assigned licences to check legal requirements. F.e.: 'US' or 'UK' (ISO-Standard 3166).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UsageLocation { get; set; }

        [Category("Connection")]
        [DisplayName("On Premises Immutable ID")]
        [Description("This property is used to associate an on-premises Active Directory user account to their Azure AD user object. This property must be specified when creating a new user account in the Graph if you are using a federated domain for the user’s userPrincipalName (UPN) property. Important: The $ and _ characters cannot be used when specifying this property.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OnPremisesImmutableId { get; set; }

        /// <summary>
        /// Copied unchanged as a single string, commas and all, into User.PasswordPolicies.
        /// </summary>
        [Category("Identity")]
        [DisplayName("Password Policies")]
        [Description("Enter the password policies for the updated user. Possible inputs separeted by comma. F.e.: 'DisableStrongPassword, DisablePasswordExpiration'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordPolicies { get; set; }

        [Category("Identity")]
        [DisplayName("User Type")]
        [Description("Enter the user type of the updated user, such as 'Member' and 'Guest'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserType { get; set; }

        /// <summary>
        /// Applied after every fixed field, so a key naming a property already set from another
        /// argument overwrites that value.
        /// </summary>
        [Category("Extras")]
        [DisplayName("Additional Attributes")]
        [Description("Enter a List<KeyValuePair<string,string>> to set additional attributes. Be aware that this might produce an error due to missing SPO licences. (NullReferenceException) ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<List<KeyValuePair<string,string>>> AdditionalAttributes { get; set; }

        /// <summary>
        /// Assigned only from the bookmark callback; when Execute skips the work or the token check
        /// fails, nothing assigns it here.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public UserEdit()
        {
            // Marks the activity as able to go idle, which Execute depends on because it creates a
            // bookmark and waits for it to be resumed.
            _CanInduceIdle = true;
            // Default that the design-time editor shows and that bool.Parse accepts.
            AccountEnabled = TrueFalseEditor.TrueFalse.True.ToString();
        }

        /// <summary>
        /// Skips all work when Enabled is not Yes or the UPN is blank.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
            {
                try
                {
                    // The 'as' cast gives null for a non-token value, which leads to the else
                    // branch below rather than an exception.
                    var connectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    var upn = UserPrincipalName.Get(context);
                    var upnManager = Manager.Get(context);
                    IAzureADUserService azureADUserService = new AzureADUserService(connectionToken);
                    // Built before the token check, so bad input here, such as an AccountEnabled
                    // value bool.Parse rejects, reaches the outer catch even when the token is
                    // missing.
                    var user = CreateUpdateUser(context);

                    if (connectionToken != null &&!string.IsNullOrWhiteSpace(upn))
                    {
                        // The bookmark lets the workflow wait while the Graph call runs;
                        // bookmarkId ties every later track, set and resume call to this wait.
                        var bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // Blocks on the asynchronous update with .Result; a failure
                                // arrives as an exception, usually wrapped in AggregateException,
                                // and is handled by the catch below.
                                var result = azureADUserService.UpdateUser(user, upn, upnManager).Result;

                                // The two tracking messages depend on both TrackOutputs and the
                                // result, so with tracking off only Success is written.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result)
                                    BookmarkTrackData(bookmarkId, string.Format("UserEdit did execute successfully. The user was successfully updated!"));
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !result)
                                    BookmarkTrackData(bookmarkId, string.Format("UserEdit did NOT execute successfully. The user was NOT updated!"));

                                // Writes the outcome through the bookmark instead of the context,
                                // because this code runs in the callback, not in Execute.
                                BookmarkSetValue(bookmarkId, Success, result);
                            }
                            catch (Exception exception)
                            {
                                // The same message is logged for every exception thrown inside the
                                // callback, with the full exception text appended.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. Token is NOT valid! |Exception -> '{1}'", nameof(UserEdit), exception));

                                // Any failure inside the callback reports Success as false instead
                                // of failing the workflow.
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Runs on success and on failure alike, so the waiting workflow is
                                // always resumed; without it the instance would stay idle.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Reached when the token is missing or of the wrong type; only a tracking
                        // entry is written, and Success is not assigned here.
                        if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", "UserEdit could not be updated. Please check your input parameters!", context);
                    }
                }
                catch (Exception exception)
                {
                    // Catches exceptions raised while reading arguments, building the User or
                    // scheduling the bookmark, but not those raised later inside the callback.
                    ThrowException(context, exception, "Execute");
                }
            }
        }

        /// <summary>
        /// Turns the activity's arguments into a Graph User for a partial update; unset string
        /// arguments stay null on the User.
        /// </summary>
        private User CreateUpdateUser(NativeActivityContext context)
        {
            // Read directly because AccountEnabled is a design-time string, not an InArgument.
            var accountEnabled = AccountEnabled;
            var businessPhones = BusinessPhones.Get(context);
            var city = City.Get(context);
            var country = Country.Get(context);
            var department = Department.Get(context);
            var displayName = UserDisplayName.Get(context);
            var givenName = UserGivenName.Get(context);
            var jobTitle = JobTitle.Get(context);
            var mailNickname = MailNickname.Get(context);
            var mobilePhone = MobilePhone.Get(context);
            var officeLocation = OfficeLocation.Get(context);
            // Chooses the password in order: a non-blank UserPasswordBinding, else a non-blank
            // UserPassword, else null. Both sources go through Decrypt.TripleDES with the key from
            // Globals.GetString(Globals.lsb), so each must hold encrypted text, not plain text.
            var password = !string.IsNullOrWhiteSpace(UserPasswordBinding.Get(context)) ?
                Decrypt.TripleDES(UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb)) : !string.IsNullOrWhiteSpace(UserPassword.Get(context)) ?
                Decrypt.TripleDES(UserPassword.Get(context), Globals.GetString(Globals.lsb)) : null;
            var postalCode  = PostalCode.Get(context);
            var preferredLanguage = PreferredLanguage.Get(context);
            var otherMails = OtherMails.Get(context);
            var state = State.Get(context);
            var streetAddress = StreetAddress.Get(context);
            var surname = Surname.Get(context);
            var usageLocation = UsageLocation.Get(context);
            var passwordPolicies = PasswordPolicies.Get(context);
            var onPremisesImmutableId = OnPremisesImmutableId.Get(context);
            var userType = UserType.Get(context);
            var companyName = CompanyName.Get(context);
            var employeeId = EmployeeId.Get(context);
            var additionalAttributes = AdditionalAttributes.Get(context);

            // Null-conditional Split keeps the phone and mail lists null when their inputs are
            // null, while an empty string gives a list holding one empty entry. PasswordProfile
            // stays null when no password was chosen.
            var user = new User
            {
                AccountEnabled = bool.Parse(accountEnabled),
                BusinessPhones = businessPhones?.Split(';').ToList(),
                City = city,
                Country = country,
                Department = department,
                DisplayName = displayName,
                GivenName = givenName,
                JobTitle = jobTitle,
                MailNickname = mailNickname,
                MobilePhone = mobilePhone,
                OfficeLocation = officeLocation,
                PasswordProfile = password == null ? null : new PasswordProfile {Password = password },
                PostalCode = postalCode,
                PreferredLanguage = preferredLanguage,
                OtherMails = otherMails?.Split(';').ToList(),
                PasswordPolicies = passwordPolicies,

                State = state,
                StreetAddress = streetAddress,
                Surname = surname,
                UsageLocation = usageLocation,

                OnPremisesImmutableId = onPremisesImmutableId,
                UserType = userType,
                CompanyName = companyName,
                EmployeeId = employeeId,
            };

            // Collects the User type's public properties once, so each attribute key can be
            // matched against their names.
            var properties = typeof(User).GetProperties();

            // A null or empty list skips the reflection step entirely.
            if (additionalAttributes != null && additionalAttributes.Any())
            {
                // Each key is compared with every property name using ordinal, case-sensitive ==,
                // so "department" matches nothing and is silently ignored. Duplicate keys are
                // applied in order, so the last one wins. The value is set as a string, so only
                // string-typed properties can take it; for others SetValue throws, and the
                // exception ends in ThrowException in Execute.
                foreach (var item in additionalAttributes)
                {
                    foreach (var property in properties)
                    {
                        if (item.Key == property.Name)
                            user.GetType().GetRuntimeProperty(item.Key).SetValue(user, item.Value);
                    }
                }
            }

            // The returned User carries the fixed fields plus any matched attributes, and Execute
            // passes it unchanged to UpdateUser.
            return user;
        }
    }
}
