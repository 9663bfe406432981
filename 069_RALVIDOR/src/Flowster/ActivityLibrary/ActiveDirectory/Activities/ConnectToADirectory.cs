/*
 * Opens an Active Directory connection from designer settings and publishes it as the Output
 * object that other directory activities take as their Connection input. Execute picks http or
 * https from the ssl flag and decrypts either the bound or the stored password. It then parses the
 * logon type and provider names into enum numbers, builds an ADConnection for root plus "://" plus
 * host, and tests the bind by reading the entry's Guid. Output is set only when that bind
 * succeeds. Other failures call DisableImpersonation on the connection, are tracked, and are
 * rethrown when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to Active Directory")]
    [CustomDescription("Connects to Active Directory." +
                       @"The Output of this activity should be used as input for all Connection parameters used for activities placed under Active Directory category")]
    [Designer(typeof(ConnectToADirectoryDesigner))]
    [ShowInToolbox(false)]

    public sealed class ConnectToADirectory : RALVIDORActivityBase
    {
        /// <summary>
        /// Stored on the activity instance rather than in the workflow context, so the catch block
        /// can reach it. It is null until an ADConnection is first constructed.
        /// </summary>
        private ADConnection adConn;

        /// <summary>
        /// Sets the designer defaults: no SSL, NETWORK logon, DEFAULT provider and LDAP root. The
        /// strings assigned to InArgument properties become literal arguments through implicit
        /// conversion.
        /// </summary>
        public ConnectToADirectory()
        {
            ssl = YesNoEditor.YesNo.No.ToString();
            logonType = ADLogonTypeEditor.ADLogonType.NETWORK.ToString();
            logonProvider = ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();
            connectionRoot = ADRootEditor.ADRoot.LDAP.ToString();
        }

        [Category("Parameters")]
        [DisplayName("AD Path")]
        [Description(@"Enter Active Directory entry path (without ""LDAP:\\\\"")")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> hostName { get; set; }
        
        /// <summary>
        /// A plain string, not an InArgument, so it is fixed at design time and cannot be bound to
        /// a workflow variable.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Secure Connection")]
        [Description(@"This can be used as input when you need a secure connection")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [ShowDropDown(true)]
        public string ssl { get; set; }

        [Category("Parameters")]
        [DisplayName("Root")]
        [Description(@"Enter Root type: LDAP or GC")]
        [Browsable(true)]
        [Editor(typeof(ADRootEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> connectionRoot { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description(@"Enter the username with domain if required (example: ""domain\\user"")")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> username { get; set; }

        [Category("Parameters")]
        [DisplayName("Logon Type")]
        [Description(@"Choose from the drop down list the type of logon operation to perform")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ADLogonTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> logonType { get; set; }

        [Category("Parameters")]
        [DisplayName("Logon Provider")]
        [Description(@"Choose from the drop down list the logon provider")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ADLogonProviderEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> logonProvider { get; set; }
        
        /// <summary>
        /// Holds the password in encrypted form; Execute decrypts it only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter password for connection")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }
        
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Receives the ADConnection object itself, typed as Object to match the Object Connection
        /// inputs of the other activities.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs an Active Directory Connection. " +
            "This parameter should be used as input for all Connection  parameters used for activities placed under Active Directory category")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Object> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Lets get it done.
                try
                {

                    DirectoryEntry entry = null;

                    // The scheme string goes to ADConnection unchanged: a Yes in ssl gives https,
                    // and any other value gives http.
                    string sslIndicator = "http";

                    if (ssl == YesNoEditor.YesNo.Yes.ToString())
                    {
                        sslIndicator = "https";
                    }
                    string decryptedPass = "";

                    // Any non-null bound value wins, even an empty string. Both sources are
                    // decrypted with TripleDES using the same key obtained from Globals.
                    if (PasswordBinding.Get(context) == null)
                    {
                        decryptedPass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decryptedPass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Enum.Parse is case-sensitive here, so the names must match the enum members
                    // exactly; an unknown name throws ArgumentException into the outer catch.
                    // ADConnection receives the numeric value as a string, not the name.
                    int logonType_int = (int)Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), this.logonType.Get(context));
                    int logonProvider_int = (int)Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), this.logonProvider.Get(context));

                    TrackData("", "logon type: " + logonType_int.ToString(), context);
                    TrackData("", "logon provider: " + logonProvider_int.ToString(), context);
                    TrackData("", "root: " + connectionRoot.Get(context), context);

                    // An empty username or an empty decrypted password selects the first branch,
                    // which passes a single backslash as the username along with whatever password
                    // exists. Otherwise the entered username is used. Both branches pass the same
                    // three empty strings and 389.
                    if (String.IsNullOrEmpty(username.Get(context)) || String.IsNullOrEmpty(decryptedPass))
                    {
                        this.adConn = new ADConnection(connectionRoot.Get(context) + "://" + hostName.Get(context),
                                                       "\\",
                                                       decryptedPass,
                                                       sslIndicator,
                                                       logonType_int.ToString(),
                                                       logonProvider_int.ToString(),
                                                       "",
                                                       "",
                                                       "",
                                                       389);
                        entry = this.adConn.getADConnection();
                    }
                    else
                    {
                        this.adConn = new ADConnection(connectionRoot.Get(context) + "://" + hostName.Get(context),
                                                       username.Get(context),
                                                       decryptedPass,
                                                       sslIndicator,
                                                       logonType_int.ToString(),
                                                       logonProvider_int.ToString(),
                                                       "",
                                                       "",
                                                       "",
                                                       389);
                        entry = this.adConn.getADConnection();
                    }

                    bool connectionCreated = false;

                    // Reading Guid forces the real bind. A COMException only clears the flag,
                    // while any other exception type escapes to the outer catch.
                    try
                    {
                        Guid gui = entry.Guid;
                        connectionCreated = true;
                    }
                    catch (COMException)
                    {
                        connectionCreated = false;
                    }

                    // After a failed bind, Output is not assigned and nothing is thrown. The
                    // tracking line below is then the only sign of the failure.
                    if (connectionCreated)
                    {
                        Output.Set(context, this.adConn);
                    }

                    // Logged after both a successful and a failed bind; entry.Path is the
                    // root-plus-host path built above.
                    TrackData("", this.adConn.ToString() + " - " + entry.Path, context);
                }
                catch (Exception ex)
                {
                    // adConn may be null here, or left over from construction, so the call is
                    // wrapped and anything it throws is discarded, keeping the original error as
                    // the one reported.
                    try
                    {
                        adConn.DisableImpersonation();
                    }
                    catch
                    {

                    }
                    // The message has no "*commit changes" prefix, unlike the other directory
                    // activities, but it appends the inner exception in the same way.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Display the Additional Info as part of the Error
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }

                    TrackData("", "Error : " + errorMessage, context);

                    // When StopOnError is not Yes, the activity ends normally with Output unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Be sure to throw an exception to communicate to WF that the activity did not complete the work
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }

}
