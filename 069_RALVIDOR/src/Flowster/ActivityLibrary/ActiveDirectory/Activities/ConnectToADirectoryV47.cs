using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;


namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Connects to Active Directory.The Output of this activity should be used as input for all " +
                       "Connection parameters used for activities placed under Active Directory category")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Connect to Active Directory")]
    [Designer(typeof(Designers.ConnectToADirectoryDesigner))]
    public sealed class ConnectToADirectoryV47 : RALVIDORActivityBase
    {
        /// <summary>
        /// Assigned by Execute before the bind and read by the catch block to call
        /// DisableImpersonation; it is still null if the first run fails before it is assigned.
        /// </summary>
        ADConnection adConn;
        /// <summary>
        /// Defaults match the designer editors: secure connection on, NETWORK logon, DEFAULT
        /// provider, persistence on and LDAP root. They are stored as enum member names because
        /// Execute compares and parses them by name.
        /// </summary>
        public ConnectToADirectoryV47()
        {
            ssl = TrueFalseEditor.TrueFalse.True.ToString();
            logonType = ADLogonTypeEditor.ADLogonType.NETWORK.ToString();
            logonProvider = ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            connectionRoot = ADRootEditor.ADRoot.LDAP.ToString();
        }


        [Category("Parameters")]
        [DisplayName("AD Path")]
        [Description("Enter Active Directory entry path (without \"LDAP:\\\\\\\\\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> hostName { get; set; }
        
        [Category("Parameters")]
        [DisplayName("AD Site")]
        [Description("Enter the AD site. The activity will connect to the Domain Controllers belonging to this Site only")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> adSite { get; set; }
        
        /// <summary>
        /// Passed to ADConnection as an int; the designer default of "" is not a number, so the
        /// argument is normally bound or typed in.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Enter the AD port on which you want to connect. " +
                     "Usually 636 for ssl and 389 for non ssl")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Port { get; set; }
       
        [Category("Parameters")]
        [DisplayName("Domain entry Path")]
        [Description("Enter Domain entry path 'LDAP://domain.com'. Only in conjuction with AD Site Filter " +
                     "parameter for cross domains. If left empty it will use the current domain entry path")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteLdapRootPath { get; set; }

        /// <summary>
        /// Hidden from the property grid, yet Execute still reads it, passes it to ADConnection and
        /// copies it into the persisted object.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Domain")]
        [Description("Enter the domain name. This parameter is used in conjunction with the AD Site in order" +
                     " to fetch the domain controllers")]
        [Browsable(false)]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> domain { get; set; }

        /// <summary>
        /// Compared against the string "True"; any other value, including null, leaves the protocol
        /// handed to ADConnection as "http" instead of "https".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Secure Connection")]
        [Description("This can be used as input when you need a secure connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ssl { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so Execute reads it without a context. An
        /// empty value or "True" selects output of the live connection; any other value selects
        /// output of the settings object.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        public string Persistable { get; set; }
        
        /// <summary>
        /// Becomes the prefix of the path, with "://" inserted between it and hostName.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Root")]
        [Description("Enter Root type: LDAP or GC")]
        [Browsable(true)]
        [Editor(typeof(ADRootEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> connectionRoot { get; set; }
        
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username with domain if required (example: \"domain\\\\user\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }
        
        /// <summary>
        /// Must hold a member name of ADLogonTypeEditor.ADLogonType. Enum.Parse throws on any other
        /// text, including an empty string, and the error path then handles it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Logon Type")]
        [Description("Choose from the drop down list the type of logon operation to perform")]
        [Browsable(true)]
        [Editor(typeof(ADLogonTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        public InArgument<string> logonType { get; set; }
        
        /// <summary>
        /// Parsed the same way as logonType, against ADLogonProviderEditor.ADLogonProvider.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Logon Provider")]
        [Description("Choose from the drop down list the logon provider")]
        [Browsable(true)]
        [Editor(typeof(ADLogonProviderEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        public InArgument<string> logonProvider { get; set; }
        /// <summary>
        /// Holds the encrypted password; Execute decrypts it only when PasswordBinding evaluates to
        /// null.
        /// </summary>
        [Description("Enter password for connection")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

       /// <summary>
       /// When this evaluates to any non-null value, it replaces Password as the text that gets
       /// decrypted.
       /// </summary>
       [Description("Bind to a variable containing the encrypted password for connection."
                     + " (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
       
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Receives either an ADConnection or a PersistanceConnectionAD, which is why the argument
        /// is typed as object.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs an Active Directory Connection. This parameter should be used as input " +
                     "for all Connection  parameters used for activities placed under Active Directory category")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }


        /// <summary>
        /// Accepts a certificate only when the error array is null or empty; the certificate itself
        /// is not inspected.
        /// </summary>
        private static bool ValidateServerCertificate(X509Certificate certificate, int[] certificateErrors)
        {
            try
            {
                return certificateErrors == null || certificateErrors.Length == 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs only when Enabled is "Yes". Errors are always tracked, and they are rethrown with
        /// inner-exception text only when StopOnError is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    DirectoryEntry adEntry = null;
                    string _protocol = "http";
                    if (ssl.Get(context) == TrueFalseEditor.TrueFalse.True.ToString())
                        _protocol = "https";

                    string pass = "";
                    // The null check picks the source, so a binding that evaluates to an empty
                    // string still wins over Password and is decrypted.
                    if (PasswordBinding.Get(context) == null)
                        pass = Decrypt.TripleDES(Password,
                            Globals.GetString(Globals.lsb));
                    else
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context),
                            Globals.GetString(Globals.lsb));

                    // Enum.Parse maps the name to its member, and the cast gives the underlying
                    // integer. ADConnection and the persisted object receive that integer as a
                    // decimal string.
                    int _LogonType = (int)Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), logonType.Get(context));
                    int _LogonProvider =
                        (int)Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), logonProvider.Get(context));

                    // Filled only in the non-default persistence branch. In the default branch it
                    // keeps its default values, yet it is still output when the bind fails.
                    PersistanceConnectionAD persistObj = new PersistanceConnectionAD();
                    // Set when Persistable holds something other than empty or True, and it forces
                    // Output to the settings object even after a successful bind.
                    Boolean No_Decript = false;



                    //============  Connection  ===============


                    TrackData("", "logon type: " + _LogonType.ToString(), context);
                    TrackData("", "logon provider: " + _LogonProvider.ToString(), context);
                    TrackData("", "root: " + connectionRoot.Get(context), context);


                    // An empty or whitespace Persistable is treated the same as True.
                    if (String.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        // If either the username or the decrypted password is empty, the literal
                        // "\" is sent as the username. A username that is set is therefore dropped
                        // whenever the password is empty.
                        if (string.IsNullOrEmpty(username.Get(context)) || string.IsNullOrEmpty(pass))
                        {
                            adConn = new ADConnection(connectionRoot.Get(context) + "://" + hostName.Get(context), @"\", pass, _protocol,
                             _LogonType.ToString(), _LogonProvider.ToString(), adSite.Get(context), domain.Get(context), siteLdapRootPath.Get(context),
                            Port.Get(context));
                            adEntry = adConn.getADConnection();
                        }
                        else
                        {
                            adConn = new ADConnection(connectionRoot.Get(context) + "://" + hostName.Get(context), username.Get(context), pass, _protocol,
                            _LogonType.ToString(), _LogonProvider.ToString(), adSite.Get(context), domain.Get(context), siteLdapRootPath.Get(context),
                            Port.Get(context));
                            adEntry = adConn.getADConnection();
                        }
                    }
                    else
                    {
                        // The same connection is built here as in the default branch, but its
                        // settings are also copied into persistObj as plain strings and values.
                        No_Decript = true;
                        if (string.IsNullOrEmpty(username.Get(context)) || string.IsNullOrEmpty(pass))
                        {
                            adConn = new ADConnection(connectionRoot.Get(context) + "://" + hostName.Get(context), @"\", pass, _protocol,
                             _LogonType.ToString(), _LogonProvider.ToString(), adSite.Get(context), domain.Get(context), siteLdapRootPath.Get(context),
                            Port.Get(context));
                            adEntry = adConn.getADConnection();
                            persistObj.LogonProvider = _LogonProvider.ToString();
                            persistObj.LogonType = _LogonType.ToString();
                            persistObj.Password = pass;
                            persistObj.Path = connectionRoot.Get(context) + "://" + hostName.Get(context);
                            persistObj.Username = @"\";
                            persistObj.Protocol = _protocol;
                            persistObj.adSite = adSite.Get(context);
                            persistObj.domain = domain.Get(context);
                            persistObj.port = Port.Get(context);
                        }
                        else
                        {
                            adConn = new ADConnection(connectionRoot.Get(context) + "://" + hostName.Get(context), username.Get(context), pass, _protocol,
                            _LogonType.ToString(), _LogonProvider.ToString(), adSite.Get(context), domain.Get(context), siteLdapRootPath.Get(context),
                            Port.Get(context));
                            adEntry = adConn.getADConnection();
                            persistObj.LogonProvider = _LogonProvider.ToString();
                            persistObj.LogonType = _LogonType.ToString();
                            persistObj.Password = pass;
                            persistObj.Path = connectionRoot.Get(context) + "://" + hostName.Get(context);
                            persistObj.Username = username.Get(context);
                            persistObj.Protocol = _protocol;
                            persistObj.adSite = adSite.Get(context);
                            persistObj.domain = domain.Get(context);
                        }

                    }


                    // check connection
                    bool _success = false;
                    try
                    {
                        // DirectoryEntry binds lazily, so reading Guid forces the bind. A
                        // COMException here means the entry could not be reached with the given
                        // settings.
                        Guid myGuid = adEntry.Guid;
                        _success = true;
                    }
                    catch (COMException e)
                    {
                        _success = false; // Cannot connect to specified entry
                    }

                    // The live adConn is output only after a successful bind in the default mode.
                    // A failed bind, or the non-default persistence mode, outputs persistObj
                    // instead.
                    if (_success && !No_Decript)
                        Output.Set(context, adConn); // needed to remain unhanged as other activities might be using this connection
                    else
                    {
                        Output.Set(context, persistObj);
                    }

                    // Runs after either output and logs the connection text together with the
                    // entry path.
                    TrackData("", adConn.ToString() + " - " + adEntry.Path, context);


                }
                catch (Exception ex)
                {
                    // Tries to turn off impersonation on adConn. Any exception from this call,
                    // including one caused by a null adConn, is swallowed so the original error is
                    // the one reported.
                    try
                    {
                        adConn.DisableImpersonation();
                    }
                    catch { }

                    // The message quotes the exception text, and the inner exception's full
                    // ToString is appended on a new line when it is non-empty.
                    var exc = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                            exc = exc + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exc, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exc);
                    }
                }
            }
        }        
           
    }
}
