/*
 * Creates a user in Azure Active Directory from individual workflow arguments, optionally extended
 * or replaced by CSV, JSON or dictionary input. Execute first requires display name, mail
 * nickname, UPN and at least one of three password inputs. It picks and, if needed, decrypts the
 * password, and builds a Microsoft.Graph.User. Then it applies the imports in a fixed order (CSV,
 * then JSON, then dictionary) and tracks a copy of the user with the password masked. The Graph
 * call runs in a BookmarkThread callback that writes Success and resumes the bookmark, while
 * errors raised before that point go to the outer catch.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.Graph;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;


namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("User Create V2")]
    [CustomDescription("Create a user with the specified parameters in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesigner))]
    public class UserCreateV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// The value is cast to AzureADConnectionToken in Execute; any other type is reported as an
        /// invalid token instead of throwing.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Display Name")] 
        [Description("Enter the display name for the new user. Gets or sets display name. The name displayed in the address book for the user. This is usually the combination of the user's first name, middle initial and last name. This property is required when a user is created and it cannot be cleared during updates.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserDisplayName { get; set; }

        /// <summary>
        /// Kept as the string form of a TrueFalse value and turned into a bool with Boolean.Parse,
        /// so only text such as "True" or "False" is accepted; anything else throws inside the
        /// outer try.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Account Enabled")]
        [Description("Sets account enabled. True if the account is enabled; otherwise, false. This property is required when a user is created. Default is 'True'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public String AccountEnabled { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Mail Nickname")]
        [Description("Enter the mail nickname. The mail alias for the user. This property must be specified when a user is created.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MailNickname { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        /// <summary>
        /// Expected to hold text encrypted with TripleDES; Execute decrypts it and uses it only
        /// when both the plaintext and binding arguments are blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password")]
        [Description("Enter the password for the new user. The password must satisfy minimum requirements as specified by the passwordPolicies property. By default, a strong password is required.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPassword { get; set; }

        /// <summary>
        /// Also decrypted with TripleDES; takes priority over UserPassword but yields to
        /// UserPasswordPlaintext.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password Binding")]
        [Description("Bind to a variable containing the encrypted user password (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordBinding { get; set; }

        /// <summary>
        /// Used as-is without decryption and wins over both encrypted password arguments when it is
        /// not blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Password as Plaintext")]
        [Description("Set Userpassword as Plaintext value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordPlaintext { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Force Change Password Next SignIn")]
        [Description("Sets forceChangePasswordNextSignIn. True if the user must change their password on the next login; otherwise False. Default is 'True'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public String ForceChangePasswordNextSignIn { get; set; }

        /// <summary>
        /// Parsed as entries split on ';', each split on ','. Only the first two pieces of an entry
        /// are used, and the value is assigned as a string, so it fits only string-typed User
        /// properties.
        /// </summary>
        [Category("Attributes")]
        [DisplayName("CSV Import")]
        [Description("Overrides the 'Attributes' parameters. The values must be entered with the format:  \"Attribute1Name,Attribute1Value;Attribute2Name,Attribute2Value\". Attention: The following properties cannot be updated by an app with only application permissions: aboutMe, birthday, employeeHireDate, interests, mySite, pastProjects, responsibilities, schools, and skills.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CSVImport { get; set; }

        /// <summary>
        /// When not blank, the deserialized JSON replaces the whole user built from the parameters
        /// and the CSV, including the password profile; only the dictionary import is applied after
        /// it.
        /// </summary>
        [Category("Attributes")]
        [DisplayName("JSON Import")]
        [Description("Overrides the 'Attributes' parameter and the csv import. The values must be entered with the format:  {\"Key\":\"Value\",\"Key\":\"Value\"}. Attention: The following properties cannot be updated by an app with only application permissions: aboutMe, birthday, employeeHireDate, interests, mySite, pastProjects, responsibilities, schools, and skills.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JSONImport { get; set; }

        /// <summary>
        /// Applied last, on top of whichever user object the earlier steps produced; each value is
        /// assigned as-is by reflection, so its runtime type must match the target property.
        /// </summary>
        [Category("Attributes")]
        [DisplayName("KeyValue Import")]
        [Description("Overrides the 'Attributes' parameter, the csv and the json import. The values must be imported by a Dictionary Object of type string,string. Attention: The following properties cannot be updated by an app with only application permissions: aboutMe, birthday, employeeHireDate, interests, mySite, pastProjects, responsibilities, schools, and skills.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Dictionary<string, object>> DictionaryImport { get; set; }



        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserCreate result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// Both flags default to the text "True", matching what Boolean.Parse expects in Execute.
        /// </summary>
        public UserCreateV2() : base()
        {
           AccountEnabled = TrueFalseEditor.TrueFalse.True.ToString();
           ForceChangePasswordNextSignIn = TrueFalseEditor.TrueFalse.True.ToString();

            // Set because Execute creates a bookmark and the workflow stays idle until the
            // background callback resumes it.
            _CanInduceIdle = true;
        }

    

        protected override void Execute(NativeActivityContext context)
        {
            // The non-short-circuit `|` evaluates all three password arguments, but the test
            // passes when any one is non-blank. When the gate fails nothing is tracked and Success
            // stays unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !String.IsNullOrWhiteSpace(UserDisplayName.Get(context)) &&
                !String.IsNullOrWhiteSpace(MailNickname.Get(context)) && !String.IsNullOrWhiteSpace(UserPrincipalName.Get(context))
                && (!String.IsNullOrWhiteSpace(UserPassword.Get(context)) 
                |  !String.IsNullOrWhiteSpace(UserPasswordBinding.Get(context)) 
                |  !String.IsNullOrWhiteSpace(UserPasswordPlaintext.Get(context))))
            {

                try
                {
                    AzureADConnectionToken _token = null;

                    _token = ConnectionToken.Get(context) as AzureADConnectionToken;

                    if (_token != null)
                    {
                        // Priority order: plaintext, then the binding, then UserPassword. For
                        // example, binding "abc" with a blank plaintext decrypts "abc"; adding
                        // plaintext "Pw1!" uses "Pw1!" and ignores the binding.
                        string _pwd = "";
                        if (!String.IsNullOrWhiteSpace(UserPasswordPlaintext.Get(context)))
                        {
                            _pwd = UserPasswordPlaintext.Get(context);
                        } else if (!String.IsNullOrWhiteSpace(UserPasswordBinding.Get(context)))
                        {
                            // The key comes from Globals.GetString(Globals.lsb); text that is not
                            // valid TripleDES ciphertext for that key throws and is handled by the
                            // outer catch.
                            _pwd = Decrypt.TripleDES(UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            _pwd = Decrypt.TripleDES(UserPassword.Get(context), Globals.GetString(Globals.lsb));
                        }

                        // MailNickname alone is trimmed; the display name and UPN are sent exactly
                        // as given.
                        var newUser = new Microsoft.Graph.User
                        {
                            AccountEnabled = Boolean.Parse(AccountEnabled),
                            DisplayName = UserDisplayName.Get(context),
                            MailNickname = MailNickname.Get(context).Trim(),
                            UserPrincipalName = UserPrincipalName.Get(context),
                            PasswordProfile = new PasswordProfile

                            {
                                Password = _pwd,
                                ForceChangePasswordNextSignIn = Boolean.Parse(ForceChangePasswordNextSignIn)
                            }

                        };

                        // Example: "jobTitle,Engineer;department,IT" sets JobTitle to "Engineer"
                        // and Department to "IT". An entry without a comma makes index 1 out of
                        // range and aborts through the outer catch.
                        if (!String.IsNullOrWhiteSpace(CSVImport.Get(context)))
                        {
                            //split attributes into attribute Name/value pairs
                            foreach (string _att in CSVImport.Get(context).Split(';'))
                            {
                                //split Name/value pair
                                string[] _att_nv_pairs = _att.Split(',');


                                //iterate over User Properties
                                foreach (System.Reflection.PropertyInfo _prop in newUser.GetType().GetProperties())
                                {
                                    // Matches the CSV name against each property's JsonProperty
                                    // name (the Graph camelCase name) rather than the C# name, and
                                    // skips names containing "@", such as OData annotation
                                    // properties. Properties without the attribute are passed
                                    // over, and a name that matches nothing is silently ignored.
                                    if (_prop != null && _prop.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>()?.PropertyName != null &&
                                          !_prop.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>().PropertyName.Contains("@") &&
                                          _prop.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>().PropertyName == _att_nv_pairs[0])
                                    {
                                        // SetValue with a string throws ArgumentException for
                                        // properties such as bool or collection types, which ends
                                        // the run in the outer catch.
                                        _prop.SetValue(newUser, _att_nv_pairs[1]); //set attribute value
                                        break; //stop iterating over properties
                                    }
                                }
                            }
                        }

                        if (!String.IsNullOrWhiteSpace(JSONImport.Get(context))) 
                        {
                            // Replaces newUser outright, so any password, flags or CSV values set
                            // above are lost unless the JSON repeats them.
                            newUser = JsonConvert.DeserializeObject<User>(JSONImport.Get(context));
                        }

                        if (DictionaryImport.Get(context) != null)
                        {
                            //iterate over dict items
                            foreach (KeyValuePair<string, object> _mapping in DictionaryImport.Get(context))
                            {

                                //iterate over User Properties
                                foreach (System.Reflection.PropertyInfo _prop in newUser.GetType().GetProperties())
                                {
                                    // Same lookup rule as the CSV import: the key must equal the
                                    // JsonProperty name exactly, with case mattering, and "@"
                                    // names are excluded.
                                    if (_prop != null && _prop.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>()?.PropertyName != null &&
                                            !_prop.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>().PropertyName.Contains("@") &&
                                            _prop.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>().PropertyName == _mapping.Key)
                                    {
                                        // The object value is assigned without conversion, so a
                                        // dictionary entry such as "accountEnabled" needs a bool
                                        // (or null), not the string "true".
                                        _prop.SetValue(newUser, _mapping.Value);
                                        break; //stop iterating over properties
                                    }
                                }
                            }
                        }

                        // Serializes a separate JSON copy using the Graph JSON names, so masking
                        // the password below changes only the tracked text and leaves newUser
                        // untouched.
                        JObject _trackedUser = JObject.FromObject(newUser);
                        JObject _trackedPasswordProfile = _trackedUser["passwordProfile"] as JObject;
                        // A user from a JSON import may lack passwordProfile or its password key;
                        // the null checks skip masking rather than fail in that case.
                        if (_trackedPasswordProfile != null && _trackedPasswordProfile["password"] != null)
                        {
                            _trackedPasswordProfile["password"] = "***";
                        }

                        // Tracked unconditionally, regardless of TrackOutputs, before the Graph
                        // call is made.
                        TrackData("", _trackedUser.ToString(Formatting.None), context);

                        String bmStr = CreateBookmark(context);

                        // The lambda captures _token, newUser and bmStr and runs outside Execute,
                        // so its exceptions are handled by its own try, not the outer catch.
                        BookmarkThread(context.WorkflowInstanceId, bmStr, () =>
                        {
                            try
                            {
                                IAzureADUserService _userManagementService = new AzureADUserService(_token);

                                // .Result blocks the callback thread until the Graph request
                                // completes; a failure in the task arrives wrapped in an
                                // AggregateException.
                                bool result = _userManagementService.CreateUser(newUser).Result;

                                //Status output in Flowster process data tracking
                                if (result)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result == true)
                                    {
                                        BookmarkTrackData(bmStr, "UserCreate did execute successfully. The user was successfully created!");
                                    }

                                    BookmarkSetValue(bmStr, Success, result);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Formats the full exception, including inner exceptions and
                                    // stack trace, into the tracked message.
                                    BookmarkTrackData(bmStr, String.Format("{0} could not be created. Please check your input parameters! Not all attributes can be specified when creating a user! |Exception -> '{1}'", "UserCreate", ex));
                                }

                                BookmarkSetValue(bmStr, Success, false);
                            }
                            finally
                            {
                                // Runs on success and failure alike, so the bookmark created in
                                // Execute is always resumed when the callback ends.
                                ResumeBookmark(bmStr);
                            }
                        });
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "UserCreate did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from token handling, password decryption, Boolean.Parse,
                    // the imports or tracking, all of which occur before the bookmark callback
                    // runs.
                    TrackData("", "Error: " + ex.Message, context);

                    String err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Example: a CryptographicException with an inner exception gets a second line
                    // carrying the inner exception's full ToString text.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", err, context);

                    // Unless StopOnError is Yes the error is only tracked and the workflow
                    // continues, with Success never written.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(err);
                    } 
                }
            }
        }


    }
}
