/*
 * Builds the connection object that the other desktop virtualization activities take as their
 * Connection input. Execute first recovers the plain password by decrypting either the bound
 * PasswordBinding value or the designer Password property. Depending on Persistable, it then emits
 * either a PersistanceXenApp holding the settings with the password encrypted again, or a
 * DesktopVirtualizationConnection built directly with the plain password. In both branches, logon
 * type and provider names from the editors are turned into their enum numbers as strings. Errors
 * follow the shared pattern: a message is tracked and rethrown only when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Tracking;
using System.Data;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Runtime.CompilerServices;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To XenApp ")]
    [CustomDescription("Establishes a connection to XenApp")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToXenAppDesigner))]
    public sealed class ConnectToXenApp : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the designer defaults of interactive logon, default provider, impersonation, and
        /// persistence off. The string assignments to logonType and logonProvider use the implicit
        /// conversion from a string to a constant InArgument&lt;string&gt;.
        /// </summary>
        public ConnectToXenApp()
            : base()
        {
            this.logonType = ADLogonTypeEditor.ADLogonType.INTERACTIVE.ToString();
            logonProvider = ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();
            ConnectionType = XenConnectionTypeEditor.XenConnection.Impersonation.ToString();
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [Category("Parameters"), DisplayName("Server"), Description("Enter Server IP")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> server
        {
            get;
            set;
        }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time; Execute treats
        /// any non-blank value other than False as on.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Persistance"), Description("Enable this parameter in order to serialize activities for persistance")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public string Persistable
        {
            get;
            set;
        }

        [Category("Parameters"), DisplayName("Username"), Description("Enter Username with domain if required (example: \"domain\\\\user\")")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username
        {
            get;
            set;
        }

        /// <summary>
        /// Must hold an ADLogonType member name or a numeric string, because Execute passes it to
        /// Enum.Parse; any other text throws and ends up in the catch.
        /// </summary>
        [DefaultValue("INTERACTIVE")]
        [Category("Parameters"), DisplayName("Logon Type"), Description("Choose the type of logon operation to perform")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ADLogonTypeEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> logonType
        {
            get;
            set;
        }

        /// <summary>
        /// Parsed the same way against ADLogonProvider, so the same naming rule applies.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Logon Provider"), Description("Choose the logon provider")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ADLogonProviderEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> logonProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Compared with the Impersonation name; any other value, including blank, gives
        /// UseImpersonation false.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Connection Type"), Description("Choose whether to use impersonation or pass the credentials remotely via invoke-command")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(XenConnectionTypeEditor), typeof(PropertyValueEditor))]
        public string ConnectionType
        {
            get;
            set;
        }

        /// <summary>
        /// Expected to hold text that Decrypt.TripleDES can read with the Globals key; it is used
        /// only when PasswordBinding yields null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters"), DisplayName("Password"), Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password
        {
            get; 
            set;
        }

        /// <summary>
        /// Also run through Decrypt.TripleDES, so it must be bound to an already encrypted value.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password")]
        [Category("Parameters"), DisplayName("Password Binding"), Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding
        {
            get;
            set;
        }

        /// <summary>
        /// Holds a PersistanceXenApp or a DesktopVirtualizationConnection depending on Persistable,
        /// hence the object type. It stays unset when Enabled is not Yes or when an error is
        /// swallowed.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Connection"), Description("Outputs a XenApp connection. The Output of this activity should be used as input for all Connection parameters used for activities placed under Citrix XenApp")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output
        {
            get;
            set;
        }

        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*");

            record.Data.Add("", data);
            context.Track(record);

        }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";

                    // A bound value wins over the designer property even when it is an empty
                    // string, since only null falls back to Password.
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // For example, True selects this persistable branch, while blank or False
                    // builds a connection object directly.
                    if (!string.IsNullOrWhiteSpace(Persistable) && Persistable != TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        PersistanceXenApp persistObject = new PersistanceXenApp();

                        // Stored as the enum's integer value rendered as text, not as the member
                        // name the editor shows.
                        persistObject.LogonProvider = ((Int32)Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), logonProvider.Get(context))).ToString();
                        persistObject.LogonType = ((Int32)Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), logonType.Get(context))).ToString();
                        persistObject.Server = server.Get(context);
                        // The recovered plain password is encrypted again, so this object carries
                        // only the encrypted form.
                        persistObject.Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));
                        persistObject.Username = username.Get(context);
                        // A boolean computed from the ConnectionType string, with the same rule as
                        // the other branch.
                        persistObject.UseImpersonation = (ConnectionType == XenConnectionTypeEditor.XenConnection.Impersonation.ToString());

                        Output.Set(context, persistObject);
                    }
                    else
                    {
                        // The same conversions as the persistable branch, done into locals before
                        // the constructor call; Enum.Parse throws on a null or unknown name, and
                        // the catch below handles it.
                        int logonTypeVal = ((int)Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), logonType.Get(context)));
                        int logonProviderVal = ((int)Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), logonProvider.Get(context)));
                        string serverVal = server.Get(context);
                        string usernameVal = username.Get(context);
                        string passwordVal = password;
                        string logonTypeValAsString = logonTypeVal.ToString();
                        string logonProviderValAsString = logonProviderVal.ToString();
                        bool useImpersonation = (ConnectionType == XenConnectionTypeEditor.XenConnection.Impersonation.ToString());

                        // Receives the decrypted password in plain form, unlike the persistable
                        // branch.
                        Classes.DesktopVirtualizationConnection DesktopVirtualizationConnectionInstance = new Classes.DesktopVirtualizationConnection(serverVal, usernameVal, passwordVal, logonTypeValAsString, logonProviderValAsString, useImpersonation);

                        Output.Set(context, DesktopVirtualizationConnectionInstance);
                    }
                }
                catch (Exception Ex)
                {


                    // Built from the caught exception's message; when an inner exception exists,
                    // its full ToString text, including its stack trace, is appended on a second
                    // line.
                    string sCatchMessage = "An error has occurred. The error is \"" + Ex.Message.ToString() + "\"";


                    if (Ex.InnerException != null && Ex.InnerException.ToString().Length > 0)
                    {

                        sCatchMessage += "\nAdditional error info: \"" + Ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", sCatchMessage, context);

                    // Otherwise the error is only tracked, Output is left unset, and the workflow
                    // continues.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(sCatchMessage));
                    }
                }
            }
        }
    }
}
