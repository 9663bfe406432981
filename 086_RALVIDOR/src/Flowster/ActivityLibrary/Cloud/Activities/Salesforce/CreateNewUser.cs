/*
 * Workflow activity that creates a Salesforce User record from designer properties and bound
 * arguments, then sets that user's password. Execute runs only when the base Enabled setting is
 * "Yes". It resolves a SforceService from the session argument and packs fourteen field values
 * into XML elements of an sObject of type "user", including the profile id of the connected
 * account. It submits one create call and, on success, decrypts the chosen password and calls
 * setPassword for the new id. The status and id go to the outputs and, if TrackOutputs is "Yes",
 * to tracking. Exceptions become a tracked message and are rethrown only when StopOnError is
 * "Yes".
 */
#region Using

using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService;
using RALVIDOR.Flowster.ActivityLibrary.SalesForce.Classes;
using RALVIDOR.Helpers.Cryptography;
using System.Xml;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Salesforce
{
    /// <summary>
    /// Creates a new Salesforce user account
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Create User")]
    [CustomDescriptionAttribute("Creates a new Salesforce user account")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof (ActivityLibrary.Cloud.Designers.Salesforce.CreateNewUserDesigner))]
    public sealed class CreateNewUser : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the plain-string option properties with enum member names. A freshly dropped
        /// activity therefore sends "False" for the three permission flags, "D" for digest
        /// frequency and "N" for group notification frequency unless the designer changes them.
        /// These strings go into the request XML exactly as they are.
        /// </summary>
        public CreateNewUser()
        {
            userpermissionscallcenterautologin = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            userpermissionsmarketinguser = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            userpermissionsofflineuser = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            digestfrequency = DigestfrequencyEditor.Digestfrequency.D.ToString();
            DefaultGroupNotificationFrequency = DefaultGroupNotificationFrequencyEditor.DefaultGroupNotificationFrequency.N.ToString();
        }

        /// <summary>
        /// Evaluated twice in Execute: once to resolve the SforceService and once more when handing
        /// it to Utils.CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Salesforce Connection. The Output from Connect To Salesforce activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Alias")]
        [Description("Enter The user’s alias. E.g. jsmith")]
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Alias { get; set; }

        /// <summary>
        /// This is a plain string rather than an InArgument, so it is fixed at design time and
        /// copied into the request without being evaluated against the context. The same holds for
        /// digestfrequency and the three permission flags.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Default Group Notification Frequency")]
        [Description("Select the default frequency for sending the user's Chatter group email notifications when the user joins groups. The valid values are:\r\nP—Email on each post\r\nD—Daily digests\r\nW—Weekly digests\r\nN—Never\r\nThe default value is N.")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(DefaultGroupNotificationFrequencyEditor), typeof(PropertyValueEditor))]
        public string DefaultGroupNotificationFrequency { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Digest frequency")]
        [Description("Select the frequency at which the system sends the user’s Chatter personal email digest. The valid values are:\r\nD = Daily\r\nW = Weekly\r\nN = Never\r\nThe default value is D.")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(DigestfrequencyEditor), typeof(PropertyValueEditor))]
        public string digestfrequency { get; set; }

        [Category("Parameters")]
        [DisplayName("Email")]
        [Description("Enter the user’s email address.")]
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> email { get; set; }

        [Category("Parameters")]
        [DisplayName("Email encoding key")]
        [Description("Enter the email encoding for the user, such as ISO-8859-1 or UTF-8.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> emailencodingkey { get; set; }

        [Category("Parameters")]
        [DisplayName("Language locale key")]
        [Description("Enter the user’s language, such as for german - 'de', english - 'en_us' or french - 'fr' ")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> languagelocalekey { get; set; }

        [Category("Parameters")]
        [DisplayName("Last name")]
        [Description("Enter the user’s last name.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> lastname { get; set; }

        [Category("Parameters")]
        [DisplayName("Locales id key")]
        [Description("This field is a restricted picklist field. The value of the field affects formatting and parsing of values, especially numeric values, in the user interface. The field values are named according to the language, and country if necessary, using two-letter ISO codes. The set of names is based on the ISO standard. E.g. for german - 'de', english - 'en_us' or french - 'fr'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> localesidkey { get; set; }


        [Category("Parameters")]
        [DisplayName("Time zones id key")]
        [Description("Enter the time zone key according to ISO standards. E.g. america/los_angeles ")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> timezonesidkey { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Contains the name that a user enters to log into the API or the user interface. The value for this field must be in the form of an email address. It must also be unique across all organizations. If you try to create or update a User with a duplicate value for this field, the operation is rejected.\r\nEach inserted User also counts as a license. Every organization has a maximum number of licenses. If you attempt to exceed the maximum number of licenses by inserting User records, the create is rejected.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Sent as the text of the userpermissionscallcenterautologin element; it holds an editor's
        /// enum name such as "False", not a bool.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Call center auto login")]
        [Description("Required if Salesforce CRM Call Center is enabled. Indicates whether the user is enabled to use the auto login feature of the call center (true) or not (false).")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string userpermissionscallcenterautologin { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Marketing user")]
        [Description(" Indicates whether the user is enabled to manage campaigns in the user interface (true) or not (false).")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string userpermissionsmarketinguser { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Offline User")]
        [Description("Indicates whether the user is enabled to use Offline Edition (true) or not (false).")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string userpermissionsofflineuser { get; set; }

        /// <summary>
        /// Holds the password in encrypted form; Execute decrypts it with Decrypt.TripleDES only
        /// when PasswordBinding evaluates to null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the Password")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to a non-null value, including an
        /// empty string, and goes through the same decryption call.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Receives saveResults[0].id whether or not the create succeeded; it is left unset when
        /// Enabled is not "Yes" or an exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output user id")]
        [Description("Outputs the new user id.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputId { get; set; }

        /// <summary>
        /// Mirrors saveResults[0].success; like OutputId, it is not written on the exception path.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the item was uploaded successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Compares against the enum name string, so any value other than "Yes" skips the whole
            // body and leaves both outputs untouched.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Every Salesforce call below goes through this service object, which is
                    // obtained from the untyped session value.
                    SforceService oSforce = Utils.PersistanceConnectionCheck(session.Get(context));
                    string outputMessage = string.Empty;

                    sObject sObject = new sObject();
                    // The length must equal the number of slots filled below, indices 0 to 13. A
                    // new field needs both a larger array and a new index, because an unfilled
                    // slot would stay null inside sObject.Any.
                    XmlElement[] SObjContent = new XmlElement[14];
                    // Used only as a factory for the elements. They are never appended to this
                    // document, only referenced from the sObject.
                    XmlDocument x = new XmlDocument();
                    // Element names are the lower-case User field names; InArgument values are
                    // read from the workflow context at this point.
                    SObjContent[0] = x.CreateElement("alias");
                    SObjContent[0].InnerText = Alias.Get(context);

                    SObjContent[1] = x.CreateElement("defaultgroupnotificationfrequency");
                    SObjContent[1].InnerText = DefaultGroupNotificationFrequency;

                    SObjContent[2] = x.CreateElement("digestfrequency");
                    SObjContent[2].InnerText = digestfrequency;

                    SObjContent[3] = x.CreateElement("email");
                    SObjContent[3].InnerText = email.Get(context);

                    SObjContent[4] = x.CreateElement("emailencodingkey");
                    SObjContent[4].InnerText = emailencodingkey.Get(context);

                    SObjContent[5] = x.CreateElement("languagelocalekey");
                    SObjContent[5].InnerText = languagelocalekey.Get(context);

                    SObjContent[6] = x.CreateElement("lastname");
                    SObjContent[6].InnerText = lastname.Get(context);

                    SObjContent[7] = x.CreateElement("localesidkey");
                    SObjContent[7].InnerText = localesidkey.Get(context);
                   
                    SObjContent[8] = x.CreateElement("timezonesidkey");
                    SObjContent[8].InnerText = timezonesidkey.Get(context);
                    
                    SObjContent[9] = x.CreateElement("username");
                    SObjContent[9].InnerText = username.Get(context);

                    SObjContent[10] = x.CreateElement("userpermissionscallcenterautologin");
                    // ToString on a string returns the same string. A null property here throws,
                    // and the catch below handles it.
                    SObjContent[10].InnerText = userpermissionscallcenterautologin.ToString();

                    SObjContent[11] = x.CreateElement("userpermissionsmarketinguser");
                    SObjContent[11].InnerText = userpermissionsmarketinguser.ToString();

                    SObjContent[12] = x.CreateElement("userpermissionsofflineuser");
                    SObjContent[12].InnerText = userpermissionsofflineuser.ToString();

                    SObjContent[13] = x.CreateElement("profileid");
                    // Makes an extra getUserInfo round trip so that the new user gets the same
                    // profile as the account that owns the connection.
                    SObjContent[13].InnerText = oSforce.getUserInfo().profileId;

                    // Together, type and Any form the generic record that the create call sends;
                    // the type names the object to insert.
                    sObject.type = "user";
                    sObject.Any = SObjContent;

                    // Sends a single-record batch, so only index 0 of the results is ever read.
                    SaveResult[] saveResults = oSforce.create(new sObject[] { sObject });
                    if (saveResults[0].success)
                    {
                        string pass = string.Empty;
                        // Chooses the password source. For example, a binding that yields "" still
                        // wins over Password, while a binding that evaluates to null falls back to
                        // the designer value. Both branches pass Globals.GetString(Globals.lsb) as
                        // the second argument to Decrypt.TripleDES.
                        if (PasswordBinding.Get(context) == null)
                        {
                           pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        }
                        else
                        { 
                            pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                        // Runs only after a successful create. If setPassword throws, the catch
                        // runs with the user record already created and the outputs not yet set.
                        oSforce.setPassword(saveResults[0].id, pass);
                        outputMessage = saveResults[0].id;

                    }
                    else
                    {
                        // Builds "<statusCode>:<message>" from the first error only; any further
                        // entries in the errors array are not reported.
                        outputMessage = saveResults[0].errors[0].statusCode.ToString() + ":" + saveResults[0].errors[0].message;
                    }
                    // Placed after both branches, so the outputs are written for a rejected create
                    // as well as a successful one.
                    Output.Set(context, saveResults[0].success);
                    OutputId.Set(context, saveResults[0].id);
                    // Tracking uses outputMessage, which holds the new id on success and the error
                    // text on failure. It also adds a separate "Status " entry of "True" or
                    // "False".
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (saveResults[0].success)
                        {
                            base.TrackData("User has been successfully created", outputMessage, context);
                            base.TrackData("Status ", bool.TrueString.ToString(), context);
                        }
                        else
                        {
                            base.TrackData("Failed to create new user", outputMessage, context);
                            base.TrackData("Status ", bool.FalseString.ToString(), context);
                        }
                    }
                    // Passes both the original session value and the service. This line is reached
                    // only when nothing above threw, since the catch does not call it.
                    Utils.CloseConnection(session.Get(context), oSforce);
                }

                catch (Exception exc)
                {
                    // Starts from exc.Message. The inner exception is appended through ToString,
                    // so its type name and stack trace text are included as well.
                    string outputMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        outputMsg = outputMsg + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";

                    }
                    // Tracked with an empty label whether or not TrackOutputs is "Yes".
                    base.TrackData("", outputMsg, context);
                    // Rethrows as a new Exception that carries only the text, so the original
                    // exception object and its type are not passed on. Otherwise the error is only
                    // tracked and the workflow continues.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(outputMsg);
                    }
                }

            }
        }
    }
}
