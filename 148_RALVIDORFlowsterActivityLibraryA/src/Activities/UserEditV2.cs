/*
 * Implements a workflow activity that updates an Azure Active Directory user through Microsoft
 * Graph. Execute first calls CreateUpdateUser to turn the designer inputs into a new Graph User
 * object. It then lets the CSV, JSON and dictionary imports overwrite matching properties in that
 * order, so a later import wins over an earlier one and every import wins over the single fields.
 * When a connection token is present, it creates a bookmark and hands the update call to
 * BookmarkThread; that callback sets the Success output and resumes the bookmark whether the call
 * returned or threw. Errors raised before the bookmark is created are tracked and rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using Microsoft.Graph;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// Workflow activity shown in the designer toolbox. Input fields left unbound stay null on the
    /// User object that is passed to the update.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("User Edit")]
    [CustomDescription("Updates a user with the specified parameters and properties in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditDesigner))]
    public class UserEditV2 : RALVIDORActivityBase
    {
        #region Input Connection

        /// <summary>
        /// Typed as object so any workflow value can be bound. Execute casts it with 'as' to
        /// AzureADConnectionToken, so a value of another type becomes null, and the bookmark step
        /// only runs when the cast result is non-null.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Execute does nothing when this is null, empty or whitespace, so no output is assigned
        /// and nothing is tracked in that case.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        /// <summary>
        /// Plain string rather than InArgument, so it is fixed at design time. CreateUpdateUser
        /// feeds it to Boolean.Parse, which accepts only 'True' or 'False' in any casing. Other
        /// text throws FormatException and null throws ArgumentNullException, and both are handled
        /// by the outer catch in Execute.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Account Enabled")]
        [Description("Sets account enabled. True if the account is enabled; otherwise, false.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string AccountEnabled { get; set; }

        /// <summary>
        /// CreateUpdateUser splits this value on ';' into the BusinessPhones list, so '123;456'
        /// yields two entries. A null input leaves the list null.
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
        /// Not copied onto the User object. Execute reads it separately and passes it to UpdateUser
        /// as the third argument, after the target UPN.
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

        /// <summary>
        /// Split on ';' in CreateUpdateUser, so 'first;second' becomes a two-item list. Entries are
        /// not trimmed, so 'first; second' keeps a leading space on the second item.
        /// </summary>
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
        /// Read by CreateUpdateUser. A null or empty list makes it return the User built from the
        /// single fields unchanged.
        /// </summary>
        [Category("Extras")]
        [DisplayName("Additional Attributes")]
        [Description("Enter a List<KeyValuePair<string,string>> to set additional attributes. Be aware that this might produce an error due to missing SPO licences. (NullReferenceException) ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<List<KeyValuePair<string, string>>> AdditionalAttributes { get; set; }

        /// <summary>
        /// Applied before the JSON and dictionary imports, so either of those overwrites a property
        /// set here. Each ';'-separated entry is split on ','. Its first part is matched
        /// case-sensitively against the JSON property names of User, and only the second part is
        /// used as the value, so text after a second comma is dropped.
        /// </summary>
        [Category("Attributes")]
        [DisplayName("CSV Import")]
        [Description("Overrides the 'Attributes' parameters. The values must be entered with the format:  \"Attribute1Name,Attribute1Value;Attribute2Name,Attribute2Value\". Attention: The following properties cannot be updated by an app with only application permissions: aboutMe, birthday, employeeHireDate, interests, mySite, pastProjects, responsibilities, schools, and skills.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CSVImport { get; set; }

        /// <summary>
        /// Parsed with JsonConvert into a JObject and applied after the CSV import and before the
        /// dictionary import. String tokens are converted to string; any other token is handed to
        /// the property setter as the JToken itself.
        /// </summary>
        [Category("Attributes")]
        [DisplayName("JSON Import")]
        [Description("Overrides the 'Attributes' parameter and the csv import. The values must be entered with the format:  {\"Key\":\"Value\",\"Key\":\"Value\"}. Attention: The following properties cannot be updated by an app with only application permissions: aboutMe, birthday, employeeHireDate, interests, mySite, pastProjects, responsibilities, schools, and skills.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JSONImport { get; set; }

        /// <summary>
        /// Applied last, so its values win over both text imports and the single fields. Each value
        /// is assigned as it is, so its runtime type must be assignable to the matched User
        /// property, otherwise the reflection setter throws ArgumentException.
        /// </summary>
        [Category("Attributes")]
        [DisplayName("KeyValue Import")]
        [Description("Overrides the 'Attributes' parameter, the csv and the json import. The values must be imported by a Dictionary Object of type string,string. Attention: The following properties cannot be updated by an app with only application permissions: aboutMe, birthday, employeeHireDate, interests, mySite, pastProjects, responsibilities, schools, and skills.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Dictionary<string, object>> DictionaryImport { get; set; }

        #endregion Input Connection

        #region Output

        /// <summary>
        /// Assigned only inside the bookmark callback: the update result on completion, or false
        /// when the update throws. It stays unassigned when Execute returns early or fails before
        /// the bookmark is created.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        #endregion Output

        #region Constructor

        public UserEditV2()
            : base()
        {
            // Set because Execute creates a bookmark that the workflow then waits on; a workflow
            // activity that creates bookmarks has to declare that it can go idle.
            _CanInduceIdle = true;
            // Enum ToString yields the member name, so Boolean.Parse in CreateUpdateUser receives
            // 'True' when the designer value is never changed.
            AccountEnabled = TrueFalseEditor.TrueFalse.True.ToString();
        }

        #endregion Constructor

        #region Execute Override

        protected override void Execute(NativeActivityContext context)
        {
            // Both gates work on strings. Enabled must equal the enum name 'Yes' and the UPN must
            // contain non-whitespace text; otherwise the activity completes without tracking
            // anything or setting outputs.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
            {
                // Covers input reading, building the User and the three imports. Exceptions thrown
                // by the update inside the bookmark callback are handled by that callback's own
                // catch, not here.
                try
                {
                    // 'as' yields null instead of throwing when the bound object is not an
                    // AzureADConnectionToken. The null is checked before the bookmark is created.
                    AzureADConnectionToken con = ConnectionToken.Get(context) as AzureADConnectionToken;
                    string upn = UserPrincipalName.Get(context);
                    string upnManager = Manager.Get(context);
                    // Built from the same token before the imports run, and used later inside the
                    // bookmark callback.
                    Interfaces.IAzureADUserService azureADUserService = new AzureADUserService(con);
                    // Builds the User from the single-field inputs. The imports below then
                    // overwrite its properties in place.
                    User user = CreateUpdateUser(context);
                    if (!string.IsNullOrWhiteSpace(CSVImport.Get(context)))
                    {
                        // For 'jobTitle,Engineer;city,Paris' the loop sees 'jobTitle,Engineer' and
                        // then 'city,Paris'. Each is split on ',', so attsp is
                        // ['jobTitle','Engineer'], and if User has a property with JSON name
                        // 'jobTitle', the scan below sets it to 'Engineer'.
                        foreach (string att in CSVImport.Get(context).Split(';'))
                        {
                            // An entry without a comma gives a one-element array, so reading
                            // attsp[1] throws IndexOutOfRangeException once its text matches a
                            // property name. The outer catch handles that exception.
                            string[] attsp = att.Split(',');
                            foreach (PropertyInfo prop in user.GetType().GetProperties())
                            {
                                // Matching uses the JsonProperty name, not the C# property name,
                                // and compares case-sensitively. Names containing '@' are skipped,
                                // and the first match ends the scan through break.
                                if (prop != null && prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName != null && !prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName.Contains("@") && prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName == attsp[0])
                                {
                                    // The value is always a string, so only string-typed User
                                    // properties can be set from CSV. Assigning it to a property
                                    // of another type makes SetValue throw ArgumentException.
                                    prop.SetValue(user, attsp[1]);
                                    break;
                                }
                            }

                        }
                    }
                    if (!string.IsNullOrWhiteSpace(JSONImport.Get(context)))
                    {
                        // Keys are the top-level property names of the JSON object; nested objects
                        // and arrays arrive as JToken values.
                        foreach (KeyValuePair<string, JToken> att in JsonConvert.DeserializeObject<JObject>(JSONImport.Get(context)))
                        {
                            foreach (PropertyInfo prop in user.GetType().GetProperties())
                            {
                                if (prop != null && prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName != null && !prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName.Contains("@") && prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName == att.Key)
                                {
                                    // JTokenType.String.ToString() is 'String', which equals
                                    // typeof(string).Name, so this branch takes exactly the string
                                    // tokens. For example, {"city":"Paris"} assigns the plain
                                    // string 'Paris', while a boolean or number token takes the
                                    // else branch.
                                    if (att.Value.Type.ToString() == typeof(string).Name)
                                    {
                                        prop.SetValue(user, (string)att.Value);
                                        break;
                                    }
                                    else
                                    {
                                        // Numbers, booleans, arrays and objects are passed as the
                                        // JToken instance. SetValue succeeds only if the property
                                        // type can hold that object; otherwise it throws
                                        // ArgumentException to the outer catch.
                                        prop.SetValue(user, att.Value);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A null dictionary skips this step, and an empty one iterates nothing.
                    if (DictionaryImport.Get(context) != null)
                    {
                        foreach (KeyValuePair<string, object> att in DictionaryImport.Get(context))
                        {
                            foreach (PropertyInfo prop in user.GetType().GetProperties())
                            {
                                // Keys follow the same case-sensitive JSON-name rule as the CSV
                                // and JSON imports, including the exclusion of names containing
                                // '@'.
                                if (prop != null && prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName != null && !prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName.Contains("@") && prop.GetCustomAttribute<JsonPropertyAttribute>().PropertyName == att.Key)
                                {
                                    prop.SetValue(user, att.Value);
                                    break;
                                }
                            }
                        }
                    }
                    // The UPN was already checked at entry, so here this effectively tests whether
                    // the token cast succeeded. When it fails, an error is tracked only if
                    // TrackOutputs is Yes, and no bookmark is created and Success is not set.
                    if (con != null && (!String.IsNullOrWhiteSpace(upn)))
                    {
                        // The bookmark id ties together the tracked messages, the output values
                        // and the final resume issued by the callback.
                        string bookmarkId = CreateBookmark(context);

                        // Receives the workflow instance id, the bookmark id and a delegate that
                        // performs the update. The delegate has to end by resuming the bookmark,
                        // which the finally block below ensures.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // .Result blocks until UpdateUser's task finishes. A fault
                                // surfaces as an AggregateException, which the catch below
                                // records.
                                bool output = azureADUserService.UpdateUser(user, upn, upnManager).Result;

                                // Tracking messages are written only when TrackOutputs is Yes; the
                                // result is passed to the output either way.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && output)
                                {
                                    BookmarkTrackData(bookmarkId, "UserEdit did execute successfully. The user was successfully updated!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !output)
                                {
                                    BookmarkTrackData(bookmarkId, "UserEdit did NOT execute successfully. The user was NOT updated!");
                                }

                                // Success receives the raw update result, so a false from
                                // UpdateUser is reported without any exception.
                                BookmarkSetValue(bookmarkId, Success, output);

                                BookmarkSetValue(bookmarkId, output, true);
                            }
                            catch (Exception ex)
                            {
                                // Every exception from the update lands here, whatever its cause.
                                // The full ex.ToString() text, stack trace included, is tracked.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. Token is NOT valid! |Exception -> '{1}'", "UserEdit", ex.ToString()));
                                }

                                // Keeps Success defined as false on failure so later workflow
                                // steps can branch on it.
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Runs after both success and failure; without it the workflow
                                // would stay waiting on the bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracked under the 'Error' label instead of being thrown, so StopOnError
                        // has no effect when the token is missing.
                        TrackData("Error", "UserEdit could not be updated. Please check your input parameters!", context);
                    }
                }
                catch (Exception ex)
                {
                    // Reached by errors in input parsing, reflection or import handling before the
                    // bookmark. The short message is tracked first, followed by a longer text
                    // built below.
                    TrackData("", "Error: " + ex.Message, context);

                    string exceptionString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception's full text is appended only when one exists and its
                    // text is not empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionString = exceptionString + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionString, context);

                    // With StopOnError set to Yes, the combined text is rethrown as a new
                    // Exception to the workflow runtime. Otherwise the activity completes and
                    // Success stays unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionString);
                    }
                }
            }

        }

        /// <summary>
        /// Reads each single-field input once from the context and maps it onto a new
        /// Microsoft.Graph User; a null input leaves the matching property null. Apart from parsing
        /// AccountEnabled, only BusinessPhones and OtherMails are transformed, by splitting on ';'.
        /// </summary>
        private User CreateUpdateUser(NativeActivityContext context) {
            string accenabled = AccountEnabled;
            string business = BusinessPhones.Get(context);
            string city = City.Get(context);
            string country = Country.Get(context);
            string department = Department.Get(context);
            string displayname = UserDisplayName.Get(context);
            string givenname = UserGivenName.Get(context);
            string jobtitle = JobTitle.Get(context);
            string mailnickname = MailNickname.Get(context);
            string mobile = MobilePhone.Get(context);
            string office = OfficeLocation.Get(context);
            string postal = PostalCode.Get(context);
            string language = PreferredLanguage.Get(context);
            string othermails = OtherMails.Get(context);
            string statename = State.Get(context);
            string street = StreetAddress.Get(context);
            string surname = Surname.Get(context);
            string usagelocation = UsageLocation.Get(context);
            string passwordpolicies = PasswordPolicies.Get(context);
            string immutable = OnPremisesImmutableId.Get(context);
            string type = UserType.Get(context);
            string companyname = CompanyName.Get(context);
            string employeeid = EmployeeId.Get(context);
          
            List<KeyValuePair<string, string>> additionalAttributes = AdditionalAttributes.Get(context);

            // Through '?.', a null input string gives a null list rather than an empty one, while
            // an empty string gives a one-item list containing ''.
            User user = new User()
            {
                AccountEnabled = Boolean.Parse(accenabled),
                BusinessPhones = business?.Split(';').ToList(),
                City = city,
                Country = country,
                Department = department,
                DisplayName = displayname,
                GivenName = givenname,
                JobTitle = jobtitle,
                MailNickname = mailnickname,
                MobilePhone = mobile,
                OfficeLocation = office,
                PostalCode = postal,
                PreferredLanguage = language,
                OtherMails = othermails?.Split(';').ToList(),
                PasswordPolicies = passwordpolicies,
                State = statename,
                StreetAddress = street,
                Surname = surname,
                UsageLocation = usagelocation,
                OnPremisesImmutableId = immutable,
                UserType = type,
                CompanyName = companyname,
                EmployeeId = employeeid
            };

            PropertyInfo[] properties = typeof(Microsoft.Graph.User).GetProperties();
            // A null or empty list returns the User built above, and the loop below is skipped.
            if (additionalAttributes == null || !additionalAttributes.Any()) return user;
            foreach (KeyValuePair<string, string> item in additionalAttributes)
            {
                foreach (PropertyInfo info in properties)
                {
                    if (item.Key == "item") user.GetType().GetRuntimeProperty(item.Key).SetValue(user, item.Value);
                }
            }

            return user;
        }

        #endregion Execute Override
    }
}
