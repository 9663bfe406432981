/*
 * Creates a JIRA user from workflow arguments. The activity checks that name, display name and
 * email are non-blank and optionally decrypts a password. It then builds a JSON body and sends it
 * as a POST to the user resource through the JIRAConnection passed in Session. The key from the
 * parsed response goes to OutputKey and Output becomes true. Failures in the request step set
 * Output to false and are rethrown to an outer handler, which logs one combined message and
 * rethrows only when StopOnError is Yes; nothing runs when Enabled is not Yes, leaving both
 * outputs unset.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.Jira.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    /// <summary>
    /// Workflow activity whose inputs and outputs are designer-editable arguments; the Enabled,
    /// TrackOutputs and StopOnError switches used in Execute are inherited and compared as strings
    /// against the YesNo enum name.
    /// </summary>
    [CustomDescription("Creates a new user")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create User")]
    [Designer(typeof(Designers.CreateUserDesigner))]
    public sealed class CreateUser : RALVIDORActivityBase
    {
        #region Constructor

        public CreateUser()
        {
        }

        #endregion

        #region Activity Properties

        /// <summary>
        /// Must hold a JIRAConnection at run time; Execute casts the value directly, so any other
        /// object type raises an InvalidCastException that goes to the outer catch before any
        /// output is set.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Name")]
        [Description("Enter the name for the new user")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Username { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Email Address")]
        [Description("Enter the email address for the new user")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> EmailAddress { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Display Name")]
        [Description("Enter the DisplayName for the new user")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UserDisplayName { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed in the workflow definition
        /// instead of bound at run time; Execute expects it encrypted and decrypts it, and
        /// PasswordBinding wins when both are set.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Description("Enter the Password. If this field is not set then the password will be randomly generated")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. " +
                     "(This parameter is used only when the user wants to send an encrypted password " +
                     "from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        /// <summary>
        /// Written only after the POST returns and its response parses; any failure leaves it
        /// unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Key")]
        [Description("Outputs the key for the new user")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputKey { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Method Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Stays empty when neither password source is non-blank, and then the body
                    // carries no password property; both sources are decrypted with the same key
                    // from Globals.
                    var strPassword = "";
                    if (!string.IsNullOrWhiteSpace(PasswordBinding.Get(context)))
                    {
                        strPassword = Decrypt.TripleDES(PasswordBinding.Get(context),
                            Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrWhiteSpace(Password))
                    {
                        strPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }

                    // Username
                    if (string.IsNullOrWhiteSpace(Username.Get(context)))
                    {
                        // These validation throws happen before the inner try, so they skip the
                        // Output=false branch and go straight to the outer handler with Output
                        // unset.
                        throw new Exception("Please specify a valid name");
                    }

                    // User Display Name
                    if (string.IsNullOrWhiteSpace(UserDisplayName.Get(context)))
                    {
                        throw new Exception("Please specify a valid displayname");
                    }

                    // Email Address
                    if (string.IsNullOrWhiteSpace(EmailAddress.Get(context)))
                    {
                        throw new Exception("Please specify a valid email address");
                    }

                    // The cast comes after validation, so a blank field is reported even when
                    // Session holds the wrong type.
                    var jiraConnection = (JIRAConnection) Session.Get(context);

                    // The JSON keys are fixed here; e.g. Username "u1", display name "U One",
                    // email "e1" and no password serialize to {"name":"u1","displayName":"U
                    // One","emailAddress":"e1"}.
                    var jsonObj = new JObject();
                    jsonObj.Add(new JProperty("name", Username.Get(context)));
                    jsonObj.Add(new JProperty("displayName", UserDisplayName.Get(context)));
                    jsonObj.Add(new JProperty("emailAddress", EmailAddress.Get(context)));
                    if (!string.IsNullOrWhiteSpace(strPassword))
                    {
                        jsonObj.Add(new JProperty("password", strPassword));
                    }

                    var jbody = JsonConvert.SerializeObject(jsonObj);
                    try
                    {
                        // The null second argument means no query suffix; the serialized JSON is
                        // the body and "POST" the method.
                        var result = jiraConnection.RunQuery(JIRAConnection.JiraResource.user, null,
                            jbody, "POST");
                        // global:: is required because inside this namespace the name JIRA would
                        // resolve to the enclosing RALVIDOR...JIRA namespace instead of the
                        // top-level JIRA namespace holding CreateResponse.
                        var createResponse =
                            JsonConvert.DeserializeObject<global::JIRA.Classes.Create.CreateResponse>(result);
                        OutputKey.Set(context, createResponse.Key);
                        Output.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("User Key", createResponse.Key, context);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception from the request, the parse or the output writes lands
                        // here; Output is set false and the exception is rethrown so the outer
                        // handler still builds and logs the message.
                        Output.Set(context, false);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Could not create the specified user", context);
                        }

                        throw e;
                    }
                }
                catch (Exception e)
                {
                    // throw back the error
                    var strMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The inner exception is appended through ToString, so its type, message and
                    // stack trace all appear; e.g. message "timeout" with no inner exception
                    // yields: An error has occurred. The error is "timeout".
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        strMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // Logged whatever TrackOutputs is, unlike the success and failure notes above.
                    TrackData("", strMessage, context);

                    // Otherwise the error is swallowed and the workflow continues, with Output
                    // false if the request step failed, or unset if validation or the cast failed.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(strMessage);
                }
            }
        }

        #endregion
    }
}
