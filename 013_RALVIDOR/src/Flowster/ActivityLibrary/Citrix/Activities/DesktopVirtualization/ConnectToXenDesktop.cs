/*
 * Produces the connection object that the XenDesktop activities take as their Connection input.
 * The password comes from PasswordBinding when that has a value, and from the Password field
 * otherwise. In both cases it is decrypted with the Globals.lsb key. Logon type and logon provider
 * names are parsed into their enum numbers. When Persistable is set to something other than False,
 * Output gets a PersistanceXenApp holding the settings, with the password re-encrypted. Otherwise
 * Output gets a DesktopVirtualizationConnection built at once from the plain values. Errors are
 * turned into one message that is tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    #region Imports

    using System;

    using RALVIDOR.Helpers.Cryptography;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Activities.Tracking;
    using Designers.DesktopVirtualization;
    using System.ComponentModel;
    using Citrix.Classes;
    using Common.ActivityLibrary.Attributes;
    using Common.ActivityLibrary.Classes;
    using Common.ActivityLibrary.ParameterEditors;

    #endregion


    #region Class: ConnectToXenDesktop

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To XenDesktop")]
    [CustomDescription("Establishes a connection to XenDesktop")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToXenDesktopDesigner))]

    public sealed class ConnectToXenDesktop : RALVIDORActivityBase
    {

        #region Methods
        /// <summary>
        /// These defaults must match enum member names exactly, because Execute reads them back
        /// with Enum.Parse.
        /// </summary>
        public ConnectToXenDesktop()
        {
            logonType = ADLogonTypeEditor.ADLogonType.INTERACTIVE.ToString();
            logonProvider = ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();
            ConnectionType = XenConnectionTypeEditor.XenConnection.Impersonation.ToString();


            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();


        }

        #region Parameters

     
   
        /// <summary>
        /// Server is not a required argument. Whatever it holds is passed on unchanged, including
        /// null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter Server IP")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> server { get; set; }

        /// <summary>
        /// This is a plain design-time string, not a workflow argument. Any non-blank value other
        /// than "False" selects the persisted-settings output.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]       
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter Username with domain if required (example: \"domain\\\\user\")")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// The value must name an ADLogonType member. Enum.Parse here is case-sensitive, so
        /// "interactive" throws an exception and goes to the catch block.
        /// </summary>
        [DefaultValue("INTERACTIVE")]
        [Category("Parameters")]
        [DisplayName("Logon Type")]
        [Description("Choose the type of logon operation to perform")]
        [Editor(typeof(ADLogonTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> logonType { get; set; }

        /// <summary>
        /// The constructor sets this to DEFAULT. An empty value would make Enum.Parse throw.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Logon Provider")]
        [Description("Choose the logon provider")]
        [Browsable(true)]
        [Editor(typeof(ADLogonProviderEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> logonProvider { get; set; }

        /// <summary>
        /// Only the exact text "Impersonation" turns impersonation on. Any other value passes
        /// false.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection Type")]
        [Description("Choose whether to use impersonation or pass the credentials remotely via invoke-command")]
        [Browsable(true)]
        [Editor(typeof(XenConnectionTypeEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public string ConnectionType { get; set; }

        /// <summary>
        /// Holds the password in encrypted form, because Execute runs it through Decrypt.TripleDES.
        /// It is used only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this binding yields a value, the Password field is ignored. The bound text must be
        /// encrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Typed as object because it carries either a PersistanceXenApp or a
        /// DesktopVirtualizationConnection, depending on Persistable.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a XenDesktop connection. The Output of this activity should be used as input for all Connection parameters used for activities placed under Citrix XenDesktop")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output{ get; set; }




        #endregion


        #endregion

        /// <summary>
        /// The title argument is not used. The message is stored under an empty key in a record
        /// named "*".
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*") { Data = { { "", data } } };
            context.Track(record);
        }
        #region Override Execute

        protected override void Execute(NativeActivityContext context)
        {

            // When Enabled is not exactly "Yes", nothing is done and Output stays unset.
            if (Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
            {
                #region Errorhandling
                try
                {
                    #region Settingvariables                    
                    // After the branch below, pw holds the decrypted plaintext password.
                    string pw = "";                    
                    //PasswordBinding is only relevant when called as persisted activity
                    if (PasswordBinding.Get(context) == null)
                    {
                        //using Password field
                        pw = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        //using PasswordBinding field
                        pw = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // Enum.Parse returns the boxed enum member, and the cast turns it into its
                    // underlying number. That number is passed on as text.
                    int e_logontype = (int)Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), logonType.Get(context));
                    int e_logonprovider = (int)Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), logonProvider.Get(context));
                    #endregion









                    //if the user chose to store as persistance...
                    if (!string.IsNullOrWhiteSpace(Persistable) && Persistable != TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {

                        // Stores the settings instead of opening a connection. The consuming
                        // activities pass this object through
                        // HelperXenapp.CheckPersistanceConnection before they use it.
                        PersistanceXenApp pcfg = new PersistanceXenApp();
                        // Logon provider and type are parsed again here, giving the same numbers
                        // as e_logonprovider and e_logontype.
                        pcfg.LogonProvider = ((int)Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), logonProvider.Get(context))).ToString();
                        pcfg.LogonType = ((int)Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), logonType.Get(context))).ToString();
                        pcfg.Server = server.Get(context);
                        // The plaintext is encrypted again, so the stored object holds the
                        // password in encrypted form rather than as pw.
                        pcfg.Password = Encrypt.TripleDES(pw, Globals.GetString(Globals.lsb));
                        pcfg.Username = username.Get(context);
                        
                        // Impersonation is stored as a bool, using the same exact-text test as the
                        // live branch.
                        pcfg.UseImpersonation = ConnectionType == XenConnectionTypeEditor.XenConnection.Impersonation.ToString();
                        Output.Set(context, pcfg);
                    }
                    else
                    {
                        // The live branch passes the decrypted password and the numeric logon
                        // values as strings.
                        string _server = server.Get(context);
                        string _username = username.Get(context);
                        string _password = pw;
                        string _logonType = e_logontype.ToString();
                        string _logonprovider = e_logonprovider.ToString();
                        string strPersistance = ConnectionType;

                        // The last argument is true only when ConnectionType is exactly
                        // "Impersonation".
                        DesktopVirtualizationConnection r = new DesktopVirtualizationConnection(
                               _server,
                               _username,
                               _password,
                               _logonType,
                               _logonprovider,
                            strPersistance == XenConnectionTypeEditor.XenConnection.Impersonation.ToString());
                        
                        Output.Set(context, r);
                    }
                }
                #endregion Errorhandling

                catch (Exception ex)
                {

                    string errormessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Inner-exception text is added only when an inner exception exists and its
                    // text is not empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errormessage = errormessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errormessage, context);
                    // When StopOnError is anything other than "Yes", the error is only tracked and
                    // Output remains unset.
                    if (StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    {
                        throw new Exception(errormessage);
                    }
                }
            }
        }
        #endregion Override Execute
    }
    #endregion Class: ConnectToXenDesktop
}
