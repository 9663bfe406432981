/*
 * Creates an inetOrgPerson entry in eDirectory as a workflow step. Execute collects cn, givenname,
 * sn, an optional telephone number, mail and a password into an LdapAttributeSet, then builds the
 * DN from the CN and container. It resolves the LdapConnection from the connection argument only
 * after that, adds the entry and writes its DN to OutputEntryPath. The password is taken either
 * from the bound PasswordBinding argument or from the design-time Password property. In both cases
 * it goes through Decrypt.TripleDES with a key from Globals.GetString(Globals.lsb) before being
 * sent. The Enabled, TrackOutputs and StopOnError strings from the base class control whether it
 * runs, what is tracked and whether failures propagate.
 */
#region using

using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.eDirectory.Classes;
using RALVIDOR.Flowster.ActivityLibrary.eDirectory.Designers;
using Novell.Directory.Ldap;
using RALVIDOR.Helpers.Cryptography;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.eDirectory.Activities
{
    /// <summary>
    /// Designer metadata for the toolbox; the Password property is edited with PasswordEditor,
    /// while the other inputs are bindable InArguments.
    /// </summary>
    [CustomDescription("Creates a new entry of class 'inetOrgPerson' in eDirectory")]
    [ActivityTreePath("Flowster Solutions/Directory/eDirectory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create User")]
    [Designer(typeof(CreateUserDesigner))]

    public sealed class CreateUser : RALVIDORActivityBase
    {

        public CreateUser()
            : base()
        {
        }

        #region Properties
        /// <summary>
        ///  Object Input Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("Connection"),
        Description("eDirectory Connection. The output parameter from Connect To eDirectory activity should be used as Input here"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> input { get; set; }

        /// <summary>
        ///  String ContainerName Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("Container DN"),
        Description("Enter the container DN where the user will be created"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ContainerName { get; set; }

        /// <summary>
        ///  String CNstring  Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("CN String"),
        Description("Enter CN string for the new user. For example 'Test' to have 'CN=Test'"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> CNstring { get; set; }

        /// <summary>
        ///  String givenName  Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("Given Name"),
        Description("Enter the given name for the new created user"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> givenName { get; set; }

        /// <summary>
        ///  String sn      Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("sn"),
        Description("Enter the sn for the new created user"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> sn { get; set; }

        /// <summary>
        ///  String Password  Property .    
        /// </summary>   
        [Category("Parameters"), DisplayName("Password"),
        Description("Enter password for the User"),
        Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        ///  String PasswordBinding Property .    
        /// </summary>   
        [Category("Parameters"), DisplayName("Password Binding"),
        Description("Bind to a variable containing the encrypted password for the User. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> PasswordBinding { get; set; }

        /// <summary>
        ///  String telephonenumber  Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Parameters"), DisplayName("Telephone number"),
        Description("Enter the telephone number for the new created user"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> telephonenumber { get; set; }

        /// <summary>
        ///  String mail  Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Parameters"), DisplayName("Mail"),
        Description("Enter the mail for the new created user"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> mail { get; set; }

        /// <summary>
        ///  String OutputEntryPath Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Read-Only Output"), DisplayName("Entry DN"),
        Description("Outputs the path of the new created user"),
        ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.String> OutputEntryPath { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" skips everything, so no entry is created and
            // OutputEntryPath is not written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    LdapAttributeSet attributeSet = new LdapAttributeSet();
                    // The object class is fixed, so the server checks the attributes below against
                    // the inetOrgPerson schema.
                    attributeSet.Add(new LdapAttribute("objectclass", "inetOrgPerson"));
                    string localCNstring = CNstring.Get(context);
                    // cn is passed as a one-element array. The same CN value is reused for the DN
                    // later, so the RDN value and the cn attribute always match.
                    attributeSet.Add(new LdapAttribute("cn", new String[] { localCNstring }));

                    String localGivenName = givenName.Get(context);
                    // RequiredArgument only makes the designer demand a binding; the value read
                    // here can still be empty and is added as is.
                    attributeSet.Add(new LdapAttribute("givenname", localGivenName));

                    string localsn = sn.Get(context);
                    // sn is added without any check, the same way as givenname.
                    attributeSet.Add(new LdapAttribute("sn", localsn));

                    string localtelephonenumber = telephonenumber.Get(context);
                    // The telephone number is optional: a null or empty value leaves the attribute
                    // out entirely.
                    if (!String.IsNullOrEmpty(localtelephonenumber))
                    {
                        attributeSet.Add(new LdapAttribute("telephonenumber", localtelephonenumber));
                    }

                    string localmail = mail.Get(context);
                    // Unlike the telephone number, mail is added without an emptiness check.
                    attributeSet.Add(new LdapAttribute("mail", localmail));

                    string pass = "";
                    // A non-null PasswordBinding takes precedence. An unbound or null binding
                    // falls back to the Password property set in the workflow definition. Example:
                    // if the binding yields an encrypted string X, X is decrypted and Password is
                    // ignored.
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Password is a plain string property, not an InArgument, so its value is
                        // fixed in the definition and must already be in the form
                        // Decrypt.TripleDES accepts.
                        pass = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.eDirectory.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.eDirectory.Classes.Globals.lsb));
                    }
                    else
                    {
                        // PasswordBinding is evaluated a second time here; both branches use the
                        // same key from Globals.GetString(Globals.lsb).
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.eDirectory.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.eDirectory.Classes.Globals.lsb));
                    }
                    // The decrypted value is what gets sent as userpassword.
                    attributeSet.Add(new LdapAttribute("userpassword", pass));

                    string localContainerName = ContainerName.Get(context);
                    // CN "Test" and container "ou=sales,o=Acme" give "cn=Test,ou=sales,o=Acme";
                    // the parts are not escaped.
                    string dn = "cn=" + localCNstring + "," + localContainerName;
                    LdapEntry newEntry = new LdapEntry(dn, attributeSet);

                    // Get the conn
                    LdapConnection connection = Utils.PersistanceConnectionCheck(input.Get(context));

                    // The connection is resolved only after every argument has been read and the
                    // password decrypted, so a failure in those steps never reaches
                    // Utils.PersistanceConnectionCheck.
                    connection.Add(newEntry);
                    // Written only once Add has returned, so any failure leaves the output unset.
                    OutputEntryPath.Set(context, newEntry.DN);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Entry Path", "Entry:" + dn + "  Added Successfully", context);
                    }
                    // Reached only on success; it receives both the original argument and the
                    // resolved connection.
                    Utils.CloseConnection(input.Get(context), connection);
                }
                catch (Exception e)
                {
                    // The message quotes e.Message and is used for both tracking and a possible
                    // rethrow.
                    string exceptionMessage = @"An error has occurred. The error is """ + e.Message.ToString() + @"""";

                    // The inner exception's ToString(), including its stack trace, is appended
                    // when present.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exceptionMessage, context);
                    // With StopOnError other than "Yes", the failure is only tracked and the
                    // workflow continues with no entry created.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new Exception carries only the text; the original exception is not
                        // kept as its inner exception.
                        throw new System.Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
